using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    /// <summary>
    /// Request that writes a device name string, sent inline when short and as a payload when long.
    /// </summary>
    public class OBPSetDeviceString : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x60B;

        // Data members:
        protected string mDeviceString = "";

        public OBPSetDeviceString()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetDeviceString(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetDeviceString(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetDeviceString(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public string DeviceString
        {
            get { return mDeviceString; }
            // Null is stored as empty, so Send can always encode the string without a null check.
            set { mDeviceString = ((value == null) ? "" : value); }
        }

        public override bool Send()
        {
            // convert string to an array of bytes
            byte[] tempBytes = System.Text.Encoding.UTF8.GetBytes(mDeviceString);
            // The limit counts UTF-8 bytes, so a 10-character string with multibyte characters can
            // exceed 16 and be sent as a payload.
            if (tempBytes.Length > 16)
            {
                // SPECIFICATION NOTE:  it is not clear from the spec
                // what to do if the string will not fit in 16 bytes.  The spec says
                // that DATA_LEN is a value 9 through 16 only.
                // It also says the OBP_MAX_STR_LEN is 32.  Either the string can be
                // truncated to be between 9 & 16 bytes and sent as immediate data.,
                // or the whole immediate data field can be set to zero, the payload
                // length set to the number of string bytes and the
                // HAS_PAYLOAD bit set to 1.  We chose the latter.
                mRequest.SetPayload(tempBytes);
            }
            else
            {
                // An empty string encodes to zero bytes and is sent as empty immediate data.
                mRequest.SetImmediateData(tempBytes);
            }
            bool ret = base.Send();
            return ret;
        }
    }
}
