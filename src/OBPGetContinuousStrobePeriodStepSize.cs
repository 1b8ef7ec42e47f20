/*
 * Asks the device for the continuous strobe period step size as a 32-bit value. The constructors
 * differ only in which io channel and buffers they pass on with MESSAGE_ID. Send stores the
 * decoded reply for the StepSize property.
 */
namespace OBP_Library_V2
{
    public class OBPGetContinuousStrobePeriodStepSize : OBPMessage
    {
        public const uint MESSAGE_ID = 0x310004;

       
        protected uint mStepSize = 0;

        public OBPGetContinuousStrobePeriodStepSize()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobePeriodStepSize(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobePeriodStepSize(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobePeriodStepSize(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint StepSize
        {
            get { return mStepSize; }
        }
      

        public override bool Send()
        {
            bool ret = base.Send();

            // If the send fails or the reply is flagged as an error, StepSize reads 0 afterwards.
            // The bool result is the base result, even when IsError is set.
            mStepSize = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;
            
            return ret;
        }
    }
}
