/*
 * Writes a 32-bit continuous strobe width. Each constructor passes MESSAGE_ID on and marks no
 * reply as expected. Send copies Width into the request's immediate data and returns whatever
 * base.Send reports.
 */
namespace OBP_Library_V2
{
    public class OBPSetContinuousStrobeWidth : OBPMessage
    {
        public const uint MESSAGE_ID = 0x310015;

        protected uint mWidth = 0;

        public OBPSetContinuousStrobeWidth()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobeWidth(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobeWidth(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobeWidth(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
        //---------Properties------------
        public uint Width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }

        public override bool Send()
        {
            // Width must be set before Send; left unset, a width of 0 is sent.
            mRequest.SetImmediateData(mWidth);
            bool ret = base.Send();

            return ret;
        }

    }
}
