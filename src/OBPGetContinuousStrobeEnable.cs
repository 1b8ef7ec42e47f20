/*
 * Reads the continuous strobe enable flag as a single byte. Each constructor hands MESSAGE_ID to
 * OBPMessage and marks the message as expecting a reply. Send then stores the reply's immediate
 * byte, which the Enabled property returns.
 */
namespace OBP_Library_V2
{
    public class OBPGetContinuousStrobeEnable : OBPMessage
    {
        public const uint MESSAGE_ID = 0x001802;

        protected byte mEnabled = 0;

        public OBPGetContinuousStrobeEnable()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeEnable(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeEnable(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeEnable(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public byte Enabled
        {
            get { return mEnabled; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // A false return from base.Send or an error reply resets the flag to 0, so a value
            // from an earlier successful call never survives a failed one.
            mEnabled = (ret && !mResponse.IsError) ? mResponse.GetImmediateByte() : (byte)0;

            return ret;
        }
    }
}
