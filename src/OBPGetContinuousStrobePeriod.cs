/*
 * Reads the current continuous strobe period from the device. Each constructor passes MESSAGE_ID
 * to the base and expects a response. Send decodes the reply's immediate data as a uint into
 * mPeriod for the Period property.
 */
namespace OBP_Library_V2
{
    public class OBPGetContinuousStrobePeriod : OBPMessage
    {
        public const uint MESSAGE_ID = 0x001800;

        protected uint mPeriod = 0;

        public OBPGetContinuousStrobePeriod()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobePeriod(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobePeriod(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobePeriod(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint Period
        {
            get { return mPeriod; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // Only a successful, non-error reply is decoded. Otherwise mPeriod becomes 0, which
            // overwrites whatever an earlier Send had stored.
            mPeriod = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }

    }
}
