/*
 * Requests a string with message 0x60A and decodes the reply into DeviceString during Send,
 * passing the bytes to BytesToString with 32 as its second argument.
 */
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetDeviceString : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x60A;

        // Data members:
        protected string mDeviceString = "";

        public OBPGetDeviceString()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetDeviceString(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetDeviceString(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetDeviceString(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public string DeviceString
        {
            get { return mDeviceString; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // The immediate data is used whenever its length is above zero, and the payload only
            // when it is empty. Only a successful, non-error response is decoded; otherwise the
            // string is reset to empty so no earlier value survives.
            if (ret && !mResponse.IsError)
            {
                // string sent in immediate data fields or in the payload
                byte[] Bytes = ((mResponse.ImmediateDataLen > 0) ? mResponse.GetImmediateData() : mResponse.GetPayload());
                mDeviceString = OBPMessage.BytesToString(Bytes, 32);
            }
            else
            {
                mDeviceString = "";
            }
            // The value is base.Send's result alone, so true can come back with an empty string
            // when the response is an error.
            return ret;
        }
    }
}
