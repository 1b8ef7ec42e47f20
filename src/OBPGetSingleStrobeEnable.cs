/*
 * Reads the single strobe enable flag as one byte. Every constructor registers MESSAGE_ID and
 * flags a reply. Send stores the reply's immediate byte, which Enabled returns.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobeEnable : OBPMessage
    {
        public const uint MESSAGE_ID = 0x001704;

        protected byte mEnabled = 0;

        public OBPGetSingleStrobeEnable()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeEnable(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeEnable(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeEnable(ISendReceive io, OBPBuffer request, OBPBuffer response)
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
            // Without a successful, non-error reply the flag is set to 0, which overwrites any
            // earlier reading.
            mEnabled = (ret && !mResponse.IsError) ? mResponse.GetImmediateByte() : (byte)0;

            return ret;
        }
    }
}
