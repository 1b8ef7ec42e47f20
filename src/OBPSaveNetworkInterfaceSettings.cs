/*
 * Sends message 0x911 carrying the byte index from InterfaceIndex as immediate data. The
 * constructors set mHasResponse to false and Send reads nothing back, so the only outcome is the
 * bool from base.Send.
 */
namespace OBP_Library_V2
{
    public class OBPSaveNetworkInterfaceSettings : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x911;

        protected byte mInterfaceIndex = 0;

        public OBPSaveNetworkInterfaceSettings()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSaveNetworkInterfaceSettings(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSaveNetworkInterfaceSettings(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSaveNetworkInterfaceSettings(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public override bool Send()
        {
            // The index must be written before base.Send, which transmits the request. Because the
            // object keeps the index, sending it again reuses the last value set.
            mRequest.SetImmediateData(mInterfaceIndex);
            bool ret = base.Send();
            return ret;
        }
    }
}
