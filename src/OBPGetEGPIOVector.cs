/*
 * Reads the EGPIO vector as one 32-bit word; the request carries no arguments. Every constructor
 * registers MESSAGE_ID and expects a reply. Send decodes the reply's immediate uint into
 * mEGPIOVector.
 */
namespace OBP_Library_V2
{
    public class OBPGetEGPIOVector : OBPMessage
    {
        public const uint MESSAGE_ID = 0x284000;

        protected uint mEGPIOVector = 0;



        public OBPGetEGPIOVector()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOVector(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOVector(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOVector(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public uint EGPIOVector
        {
            get { return mEGPIOVector; }
        }



        public override bool Send()
        {
            bool ret = base.Send();
            // Any failure, whether a false return or an error reply, clears the stored vector to
            // 0.
            mEGPIOVector = (ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return ret;
        }


    }
}
