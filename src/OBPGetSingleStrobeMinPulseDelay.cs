/*
 * Queries the smallest allowed single strobe pulse delay as a 32-bit value. Every constructor
 * binds MESSAGE_ID and expects a response. Send stores the reply's immediate uint, which
 * MinPulseDelay returns.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobeMinPulseDelay : OBPMessage
    {
        public const uint MESSAGE_ID = 0x300003;

        protected uint mMinPulseDelay = 0;

        public OBPGetSingleStrobeMinPulseDelay()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMinPulseDelay(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMinPulseDelay(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMinPulseDelay(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint MinPulseDelay
        {
            get { return mMinPulseDelay; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // A failure and a genuine minimum of zero both leave 0 here, so the bool result is the
            // only way to tell them apart.
            mMinPulseDelay = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
