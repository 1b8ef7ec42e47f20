/*
 * Reads the continuous strobe width as a 32-bit value. Every constructor registers MESSAGE_ID and
 * expects a reply. Send puts the reply's immediate uint into mWidth, which is exposed through
 * Width.
 */
namespace OBP_Library_V2
{
    public class OBPGetContinuousStrobeWidth : OBPMessage
    {
        public const uint MESSAGE_ID = 0x310005;

        protected uint mWidth = 0;

        public OBPGetContinuousStrobeWidth()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeWidth(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeWidth(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetContinuousStrobeWidth(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint Width
        {
            get { return mWidth; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // Zero is stored whenever base.Send reports failure or the reply is an error,
            // replacing any earlier width.
            mWidth = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }
    }
}
