/*
 * Queries the largest allowed single strobe pulse delay as a 32-bit value. All constructors share
 * MESSAGE_ID and expect a reply. Send decodes the reply's immediate uint into mMaxPulseDelay,
 * exposed read-only through MaxPulseDelay.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobeMaxPulseDelay : OBPMessage
    {
        public const uint MESSAGE_ID = 0x300004;

        protected uint mMaxPulseDelay = 0;

        public OBPGetSingleStrobeMaxPulseDelay()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMaxPulseDelay(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMaxPulseDelay(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMaxPulseDelay(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint MaxPulseDelay
        {
            get { return mMaxPulseDelay; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // A failed send or an error reply stores 0 here. Send returns the base result, even
            // when the reply is marked as an error.
            mMaxPulseDelay = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
