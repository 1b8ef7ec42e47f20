/*
 * Queries the largest continuous strobe period as a 32-bit value. Every constructor binds
 * MESSAGE_ID and flags a reply as expected. Send copies the reply's immediate uint into
 * mMaxPeriod, which the MaxPeriod property reads back.
 */
namespace OBP_Library_V2
{
    public class OBPGetContinuousStrobeMaxPeriod : OBPMessage
    {
        public const uint MESSAGE_ID = 0x310003;

        protected uint mMaxPeriod = 0;

        public OBPGetContinuousStrobeMaxPeriod()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeMaxPeriod(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeMaxPeriod(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeMaxPeriod(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint MaxPeriod
        {
            get { return mMaxPeriod; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // A failed send or an error reply stores 0, so check the result of Send before
            // trusting a zero. Send still returns true when the reply itself carries an error.
            mMaxPeriod = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
