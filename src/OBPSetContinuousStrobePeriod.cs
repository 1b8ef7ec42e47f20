/*
 * Writes a 32-bit continuous strobe period to the device. The constructors register MESSAGE_ID and
 * mark the message as having no response. The caller assigns Period, and Send places it in the
 * request's immediate data before passing control to OBPMessage.
 */
namespace OBP_Library_V2
{
    public class OBPSetContinuousStrobePeriod : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1801;

        protected uint mPeriod = 0;

        public OBPSetContinuousStrobePeriod()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobePeriod(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobePeriod(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobePeriod(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
        //---------Properties------------
        public uint Period
        {
            get { return mPeriod; }
            set { mPeriod = value; }
        }

        public override bool Send()
        {
            // Filled fresh on each call, so the value sent is whatever Period holds at that
            // moment; it defaults to 0.
            mRequest.SetImmediateData(mPeriod);
            bool ret = base.Send();

            return ret;
        }

    }
}
