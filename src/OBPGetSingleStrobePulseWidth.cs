/*
 * Reads the current single strobe pulse width from the device. Every constructor sets MESSAGE_ID
 * and flags a reply. Send decodes the reply's immediate uint into mPulseWidth, which the
 * PulseWidth property returns.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobePulseWidth : OBPMessage
    {
        public const uint MESSAGE_ID = 0x001702;

        protected uint mPulseWidth = 0;

        public OBPGetSingleStrobePulseWidth()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseWidth(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseWidth(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseWidth(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint PulseWidth
        {
            get { return mPulseWidth; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // Resets to 0 when the send fails or the reply reports an error, so callers should
            // check the return value first.
            mPulseWidth = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }

    }
}
