/*
 * Sets the single strobe enable flag to a byte chosen by the caller. Every constructor binds
 * MESSAGE_ID and marks no reply as expected. Send writes Enabled into the request's immediate data
 * and returns the base result.
 */
namespace OBP_Library_V2
{
    public class OBPSetSingleStrobeEnable : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1705;

        protected byte mEnabled = 0;

        public OBPSetSingleStrobeEnable()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobeEnable(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobeEnable(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobeEnable(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
        //---------Properties------------
        public byte Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public override bool Send()
        {
            // Enabled is copied at send time, so assign it before calling Send; it defaults to 0.
            mRequest.SetImmediateData(mEnabled);

            bool ret = base.Send();

            return ret;
        }

    }
}
