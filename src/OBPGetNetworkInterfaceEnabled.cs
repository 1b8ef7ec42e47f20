/*
 * Sends message 0x902 with the interface index in the immediate data and keeps the reply's first
 * immediate byte in InterfaceEnabled. The index is read at Send time, so set InterfaceIndex first;
 * the same object can be resent for other indexes.
 */
namespace OBP_Library_V2
{
    public class OBPGetNetworkInterfaceEnabled : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x902;

        protected byte mInterfaceIndex = 0;
        protected byte mInterfaceEnabled = 0;

        public OBPGetNetworkInterfaceEnabled()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetNetworkInterfaceEnabled(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetNetworkInterfaceEnabled(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetNetworkInterfaceEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public byte InterfaceEnabled
        {
            get { return mInterfaceEnabled; }
        }

        public override bool Send()
        {
            // The index is placed in the request before base.Send runs; setting it after Send
            // would only affect the next call.
            mRequest.SetImmediateData(mInterfaceIndex);
            bool ret = base.Send();
            if (ret && !mResponse.IsError)
            {
                mInterfaceEnabled = mResponse.ImmediateData0;
            }
            else
            {
                // Zero replaces the stored byte on a failed send or an error reply, and it cannot
                // be told apart from a device that reports zero.
                mInterfaceEnabled = 0;
            }
            return ret;
        }
    }
}
