/*
 * Sends message 0x900 with no request data and stores the first immediate byte of the reply in
 * NumInterfaces. The count fits in one byte, so it ranges from 0 to 255.
 */
namespace OBP_Library_V2
{
    public class OBPGetNumNetworkInterfaces : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x900;

        protected byte mNumInterfaces = 0;

        public OBPGetNumNetworkInterfaces()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetNumNetworkInterfaces(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetNumNetworkInterfaces(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetNumNetworkInterfaces(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public byte NumInterfaces
        {
            get { return mNumInterfaces; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            if (ret && !mResponse.IsError)
            {
                // This is read only when base.Send succeeded and the response is not flagged as an
                // error.
                mNumInterfaces = mResponse.ImmediateData0;
            }
            else
            {
                // Zero on failure means a failed query and a device reporting no interfaces give
                // the same NumInterfaces.
                mNumInterfaces = 0;
            }
            return ret;
        }
    }
}
