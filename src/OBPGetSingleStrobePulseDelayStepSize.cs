/*
 * Asks for the single strobe pulse delay step size as a 32-bit value. All four constructors bind
 * MESSAGE_ID and expect a reply. Send stores the decoded reply in mPulseDelayStepSize, returned by
 * PulseDelayStepSize.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobePulseDelayStepSize : OBPMessage
    {
        public const uint MESSAGE_ID = 0x300005;

        protected uint mPulseDelayStepSize = 0;

        public OBPGetSingleStrobePulseDelayStepSize()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseDelayStepSize(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseDelayStepSize(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseDelayStepSize(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint PulseDelayStepSize
        {
            get { return mPulseDelayStepSize; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // A false return from base.Send or an error reply gives a step size of 0. Send still
            // returns true in the error-reply case.
            mPulseDelayStepSize = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
