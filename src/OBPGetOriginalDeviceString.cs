/*
 * Requests a string with message 0x607 and stores the decoded reply in OriginalDeviceString. Send
 * picks the reply bytes from the immediate data or the payload and passes them to BytesToString
 * with 32 as its second argument.
 */
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetOriginalDeviceString : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x607;

        // Data members:
        protected string mOriginalDeviceString = "";

        public OBPGetOriginalDeviceString()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalDeviceString(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalDeviceString(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalDeviceString(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public string OriginalDeviceString
        {
            get { return mOriginalDeviceString; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // When ImmediateDataLen is zero the payload is decoded instead. This branch runs only
            // if the send succeeded and the response carries no error flag.
            if (ret && !mResponse.IsError)
            {
                // string sent in immediate data fields or in the payload
                byte[] Bytes = ((mResponse.ImmediateDataLen > 0) ? mResponse.GetImmediateData() : mResponse.GetPayload());
                mOriginalDeviceString = OBPMessage.BytesToString(Bytes, 32);
            }
            else
            {
                // The string is emptied on failure so a value from an earlier call is not
                // reported. The returned bool still reflects only base.Send, so an error reply can
                // return true with an empty string.
                mOriginalDeviceString = "";
            }
            return ret;
        }
    }
}
