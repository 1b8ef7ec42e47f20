/*
 * Sends message 0x912 with two bytes of immediate data: the interface index and the enabled value
 * set through InterfaceEnabled. No response is expected, so the only result is the bool from
 * base.Send.
 */
namespace OBP_Library_V2
{
    public class OBPSetNetworkInterfaceEnabled : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x912;

        protected byte mInterfaceIndex = 0;
        protected byte mInterfaceEnabled = 0;

        public OBPSetNetworkInterfaceEnabled()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetNetworkInterfaceEnabled(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetNetworkInterfaceEnabled(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetNetworkInterfaceEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public byte InterfaceEnabled
        {
            get { return mInterfaceEnabled; }
            set { mInterfaceEnabled = value; }
        }

        public override bool Send()
        {
            // The index goes in the first immediate byte and the enabled value follows in the
            // second, so InterfaceEnabled never overwrites the index.
            mRequest.SetImmediateData(mInterfaceIndex);
            mRequest.SetImmediateData(mInterfaceEnabled, 1); // Immediate Data Byte1 is at byte offset = 1
            // Both values are copied into the request before this call, so changing the properties
            // afterward affects only the next Send.
            bool ret = base.Send();
            return ret;
        }
    }
}
