/*
 * Queries the smallest allowed single strobe pulse width as a 32-bit value. The constructors
 * register MESSAGE_ID and flag a reply. Send decodes the reply's immediate uint into
 * mMinPulseWidth for the MinPulseWidth property.
 */
namespace OBP_Library_V2
{
    public class OBPGetSingleStrobeMinPulseWidth: OBPMessage
    {
        public const uint MESSAGE_ID = 0x300006;

        protected uint mMinPulseWidth = 0;

        public OBPGetSingleStrobeMinPulseWidth()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMinPulseWidth(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMinPulseWidth(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSingleStrobeMinPulseWidth(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint MinPulseWidth
        {
            get { return mMinPulseWidth; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // Stores 0 unless the send succeeded and the reply is not an error, so any earlier
            // value is lost on failure.
            mMinPulseWidth = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
