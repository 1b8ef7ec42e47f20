using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    /// <summary>
    /// Request that writes a manufacturer name string, sent inline when short and as a payload when
    /// long.
    /// </summary>
    public class OBPSetMfrString : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x609;

        // Data members:
        protected string mMfrString = "";

        public OBPSetMfrString()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetMfrString(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetMfrString(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetMfrString(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public string MfrString
        {
            get { return mMfrString; }
            // Null is stored as empty, so Send can always encode the string without a null check.
            set { mMfrString = ((value == null) ? "" : value); }
        }

        public override bool Send()
        {
            // The length test below counts UTF-8 bytes, not characters; for example, eight
            // two-byte characters make 16 bytes and still fit inline.
            byte[] tempBytes = System.Text.Encoding.UTF8.GetBytes(mMfrString);
            // Strings of up to 16 bytes fit in the immediate data field; longer ones go in the
            // payload.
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
                mRequest.SetImmediateData(tempBytes);
            }
            bool ret = base.Send();
            return ret;
        }
    }
}
