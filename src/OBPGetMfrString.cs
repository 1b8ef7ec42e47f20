/*
 * Requests a string with message 0x608 and decodes the reply into MfrString during Send, handing
 * the chosen bytes to BytesToString with 32 as its second argument.
 */
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetMfrString : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x608;

        // Data members:
        protected string mMfrString = "";

        public OBPGetMfrString()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetMfrString(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetMfrString(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetMfrString(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public string MfrString
        {
            get { return mMfrString; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // Non-empty immediate data takes precedence over the payload. A failed send or an
            // error response skips decoding, and the else branch clears the string so a value from
            // an earlier call is not kept.
            if (ret && !mResponse.IsError)
            {
                // string sent in immediate data fields or in the payload
                byte[] Bytes = ((mResponse.ImmediateDataLen > 0) ? mResponse.GetImmediateData() : mResponse.GetPayload());
                mMfrString = OBPMessage.BytesToString(Bytes, 32);
            }
            else
            {
                mMfrString = "";
            }
            // Only the base send result is returned, so a caller must also check the response or
            // the empty string to spot an error reply.
            return ret;
        }
    }
}
