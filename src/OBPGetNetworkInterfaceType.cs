/*
 * Sends message 0x901 with the byte from InterfaceIndex as immediate data and records the first
 * immediate byte of the response in InterfaceType. Send writes the index into the request on every
 * call, so the property must hold the wanted index beforehand.
 */
namespace OBP_Library_V2
{
    public class OBPGetNetworkInterfaceType : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x901;

        protected byte mInterfaceIndex = 0;
        protected byte mInterfaceType = 0;

        public OBPGetNetworkInterfaceType()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetNetworkInterfaceType(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetNetworkInterfaceType(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetNetworkInterfaceType(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public byte InterfaceType
        {
            get { return mInterfaceType; }
        }

        public override bool Send()
        {
            // This must come before base.Send, because the request is transmitted inside that
            // call.
            mRequest.SetImmediateData(mInterfaceIndex);
            bool ret = base.Send();
            if (ret && !mResponse.IsError)
            {
                mInterfaceType = mResponse.ImmediateData0;
            }
            else
            {
                // The field is cleared on a failed send or an error response. A true return with
                // an error reply therefore still yields zero here.
                mInterfaceType = 0;
            }
            return ret;
        }
    }
}
