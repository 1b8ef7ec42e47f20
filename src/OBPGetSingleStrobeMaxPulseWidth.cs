/*
 * Queries the largest allowed single strobe pulse width as a 32-bit value. Each constructor passes
 * MESSAGE_ID to the base and sets the reply flag. Send copies the reply's immediate uint into
 * mMaxPulseWidth for MaxPulseWidth.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobeMaxPulseWidth : OBPMessage
    {
        public const uint MESSAGE_ID = 0x300007;

        protected uint mMaxPulseWidth = 0;

        public OBPGetSingleStrobeMaxPulseWidth()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMaxPulseWidth(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMaxPulseWidth(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMaxPulseWidth(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint MaxPulseWidth
        {
            get { return mMaxPulseWidth; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // Falls back to 0 when base.Send returns false or IsError is set, so check the return
            // value before relying on a zero maximum.
            mMaxPulseWidth = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
