/*
 * Writes a 32-bit single strobe pulse delay. Each constructor registers MESSAGE_ID and expects no
 * response. The caller sets PulseDelay, and Send copies it into the request's immediate data
 * before handing off to OBPMessage.
 */
namespace OBP_Library_V2
{
    public class OBPSetSingleStrobePulseDelay : OBPMessage
    {
        public const uint MESSAGE_ID = 0x001701;

        protected uint mPulseDelay = 0;

        public OBPSetSingleStrobePulseDelay()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobePulseDelay(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobePulseDelay(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobePulseDelay(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
        //---------Properties------------
        public uint PulseDelay
        {
            get { return mPulseDelay; }
            set { mPulseDelay = value; }
        }

        public override bool Send()
        {
            // The request is refilled on every call, so repeated Sends always carry the current
            // PulseDelay, which defaults to 0.
            mRequest.SetImmediateData(mPulseDelay);
            bool ret = base.Send();

            return ret;
        }

    }
}
