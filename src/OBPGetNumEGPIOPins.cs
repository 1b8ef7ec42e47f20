/*
 * Asks how many EGPIO pins the device reports, as a single byte. The constructors set MESSAGE_ID
 * and flag a reply. Send keeps the reply's first immediate byte, which NumPins returns.
 */
namespace OBP_Library_V2
{
    public class OBPGetNumEGPIOPins : OBPMessage
    {
        public const uint MESSAGE_ID = 0x280000;

        protected byte mNumPins = 0;

        public OBPGetNumEGPIOPins()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetNumEGPIOPins(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetNumEGPIOPins(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetNumEGPIOPins(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public byte NumPins
        {
            get { return mNumPins; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // A failed send or an error reply leaves NumPins at 0, which reads the same as a
            // device that reports no pins.
            mNumPins = (ret && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;

            return ret;
        }
    }
}
