/*
 * Reads the current single strobe pulse delay from the device. Each constructor passes MESSAGE_ID
 * on to OBPMessage and expects a reply. Send decodes the reply's immediate data as a uint into
 * mPulseDelay for PulseDelay.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobePulseDelay : OBPMessage
    {
        public const uint MESSAGE_ID = 0x001700;

        protected uint mPulseDelay = 0;

        public OBPGetSingleStrobePulseDelay()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseDelay(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseDelay(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobePulseDelay(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint PulseDelay
        {
            get { return mPulseDelay; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // The delay is decoded only from a successful, non-error reply; otherwise it resets to
            // 0 and the previous reading is gone.
            mPulseDelay = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }

    }
}
