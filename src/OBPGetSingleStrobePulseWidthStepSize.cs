/*
 * Asks for the single strobe pulse width step size as a 32-bit value. The constructors differ only
 * in the io channel and buffers they pass with MESSAGE_ID. Send stores the decoded reply for
 * PulseWidthStepSize.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobePulseWidthStepSize : OBPMessage
    {
        public const uint MESSAGE_ID = 0x300008;

        protected uint mPulseWidthStepSize = 0;

        public OBPGetSingleStrobePulseWidthStepSize()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseWidthStepSize(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseWidthStepSize(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseWidthStepSize(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint PulseWidthStepSize
        {
            get { return mPulseWidthStepSize; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // Without a successful, non-error reply the step size becomes 0, replacing any value
            // from an earlier Send.
            mPulseWidthStepSize = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
