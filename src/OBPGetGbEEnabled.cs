/*
 * Sends message 0x920 carrying the index set through InterfaceIndex, and stores the first
 * immediate byte of the reply in GbEEnabled. The index must be set before Send, because Send
 * copies it into the request each time it runs.
 */
namespace OBP_Library_V2
{
    public class OBPGetGbEEnabled : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x920;

        protected byte mInterfaceIndex = 0;
        protected byte mGbEEnabled = 0;

        public OBPGetGbEEnabled()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetGbEEnabled(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetGbEEnabled(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetGbEEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public byte GbEEnabled
        {
            get { return mGbEEnabled; }
        }

        public override bool Send()
        {
            // This is written before base.Send so the request carries the current index. A
            // repeated Send after changing the index sends the new value.
            mRequest.SetImmediateData(mInterfaceIndex);
            bool ret = base.Send();
            if (ret && !mResponse.IsError)
            {
                mGbEEnabled = mResponse.ImmediateData0;
            }
            else
            {
                // It is reset on failure or on an error response so that a stale byte from an
                // earlier call is not reported.
                mGbEEnabled = 0;
            }
            return ret;
        }
    }
}
