/*
 * Writes a 32-bit single strobe pulse width. The constructors pass MESSAGE_ID on and mark the
 * message as having no reply. Send places PulseWidth into the request's immediate data and returns
 * whatever base.Send returns.
 */
namespace OBP_Library_V2
{
    public class OBPSetSingleStrobePulseWidth : OBPMessage
    {
        public const uint MESSAGE_ID = 0x001703;

        protected uint mPulseWidth = 0;

        public OBPSetSingleStrobePulseWidth()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobePulseWidth(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobePulseWidth(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetSingleStrobePulseWidth(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
        //---------Properties------------
        public uint PulseWidth
        {
            get { return mPulseWidth; }
            set { mPulseWidth = value; }
        }

        public override bool Send()
        {
            // PulseWidth is read here at send time, so a value assigned after Send is not sent
            // until the next call.
            mRequest.SetImmediateData(mPulseWidth);
            bool ret = base.Send();

            return ret;
        }

    }
}
