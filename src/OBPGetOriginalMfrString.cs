/*
 * Requests a string with message 0x606 and keeps the decoded text in OriginalMfrString. Send takes
 * the bytes from the immediate data when any are present, otherwise from the payload, and decodes
 * them with BytesToString using 32 as the second argument.
 */
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetOriginalMfrString : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x606;

        // Data members:
        protected string mOriginalMfrString = "";

        public OBPGetOriginalMfrString()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalMfrString(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalMfrString(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalMfrString(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public string OriginalMfrString
        {
            get { return mOriginalMfrString; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // Decoding happens only for a successful send whose response is not an error;
            // ImmediateDataLen above zero selects the immediate bytes.
            if (ret && !mResponse.IsError)
            {
                // string sent in immediate data fields or in the payload
                byte[] Bytes = ((mResponse.ImmediateDataLen > 0) ? mResponse.GetImmediateData() : mResponse.GetPayload() );
                mOriginalMfrString = OBPMessage.BytesToString(Bytes, 32);
            }
            else
            {
                // This clears any earlier value. Because the return is base.Send's result alone,
                // true with an empty string signals an error reply.
                mOriginalMfrString = "";
            }
            return ret;
        }
    }
}
