/*
 * Queries the smallest continuous strobe period as a 32-bit value. All four constructors share
 * MESSAGE_ID and set the reply flag. Send fills mMinPeriod from the reply's immediate uint, and
 * MinPeriod exposes it read-only.
 */
namespace OBP_Library_V2
{
    public class OBPGetContinuousStrobeMinPeriod : OBPMessage
    {
        public const uint MESSAGE_ID = 0x310002;

        protected uint mMinPeriod = 0;

        public OBPGetContinuousStrobeMinPeriod()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeMinPeriod(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeMinPeriod(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeMinPeriod(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint MinPeriod
        {
            get { return mMinPeriod; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // Falls back to 0 when base.Send returns false or the reply is an error. A caller
            // therefore cannot tell a real zero from a failure without the return value.
            mMinPeriod = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
