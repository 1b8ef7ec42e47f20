/*
 * Sets the continuous strobe enable flag to one byte given by the caller. Every constructor binds
 * MESSAGE_ID and marks the message as expecting no reply. Send copies Enabled into the request's
 * immediate data and returns the base result unchanged.
 */
namespace OBP_Library_V2
{
    public class OBPSetContinuousStrobeEnable : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1803;

        protected byte mEnabled = 0;

        public OBPSetContinuousStrobeEnable()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobeEnable(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobeEnable(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetContinuousStrobeEnable(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
        //---------Properties------------
        public byte Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public override bool Send()
        {
            // Enabled is read at send time, so it must be assigned before Send. A value set
            // afterwards is only sent by the next call.
            mRequest.SetImmediateData(mEnabled);

            bool ret = base.Send();

            return ret;
        }

    }
}
