using System;
using System.Linq;
using System.Text;
using Xunit;

namespace OBP_Library_V2.Tests
{
    /// <summary>
    /// Helpers shared by the tests: send a message, and lay values out as the wire carries them.
    /// </summary>
    internal static class TestWire
    {
        /// <summary>
        /// Sends message, checks that the transport took it, and hands it back for reading.
        /// </summary>
        public static T Sent<T>(T message) where T : OBPMessage
        {
            Assert.True(message.Send());
            return message;
        }

        /// <summary>
        /// The values' little-endian bytes, one after the other; strings as UTF-8.
        /// </summary>
        public static byte[] Join(params object[] values)
        {
            return values.SelectMany(value => value switch
            {
                byte one => new[] { one },
                byte[] bytes => bytes,
                string text => Encoding.UTF8.GetBytes(text),
                ushort u16 => BitConverter.GetBytes(u16),
                uint u32 => BitConverter.GetBytes(u32),
                ulong u64 => BitConverter.GetBytes(u64),
                float f32 => BitConverter.GetBytes(f32),
                _ => throw new ArgumentException("No wire form for " + value.GetType()),
            }).ToArray();
        }
    }
}
