/*
 * Asks the device how many I2C buses it has. Send runs the base exchange and then keeps the first
 * immediate response byte, which NumI2CBuses returns until the next Send.
 */
using WinUsbNet;


namespace OBP_Library_V2
{
    public class OBPGetNumI2CBuses : OBPMessage
    {
        public const uint MESSAGE_ID = 0x600000;

        protected byte mNumI2CBuses = 0;

        public OBPGetNumI2CBuses() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetNumI2CBuses(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        public OBPGetNumI2CBuses(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetNumI2CBuses(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte NumI2CBuses { get { return mNumI2CBuses; } }

        public override bool Send()
        {
            bool result = base.Send();

            // If base.Send returns true but the response is flagged as an error, the count becomes
            // 0 while Send still returns true, so a 0 alone does not mean there are no buses.
            mNumI2CBuses = (result && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;

            return (result);
        }
    }
}
