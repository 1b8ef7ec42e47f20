using Xunit;

namespace OBP_Library_V2.Tests
{
    public class MessageTests
    {
        [Fact]
        public void MessageWithNoTransportReturnsFalse()
        {
            Assert.False(new OBPGetVID().Send());
        }
    }
}
