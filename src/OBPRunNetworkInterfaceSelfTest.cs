/*
 * Sends message 0x903 with InterfaceIndex as immediate data and keeps the unsigned 32-bit value
 * read back from offset 0 of the reply in SelfTestResult. The index here is a UInt32, so the
 * UInt32 overload of SetImmediateData is chosen, unlike the byte index used by the other interface
 * messages.
 */
using System;

namespace OBP_Library_V2
{
    public class OBPRunNetworkInterfaceSelfTest : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x903;

        protected UInt32 mInterfaceIndex = 0;
        protected UInt32 mSelfTestResult = 0;

        public OBPRunNetworkInterfaceSelfTest()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPRunNetworkInterfaceSelfTest(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPRunNetworkInterfaceSelfTest(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPRunNetworkInterfaceSelfTest(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public UInt32 InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public UInt32 SelfTestResult
        {
            get { return mSelfTestResult; }
        }

        public override bool Send()
        {
            // The index is copied into the request before base.Send transmits it, so
            // InterfaceIndex must be set beforehand.
            mRequest.SetImmediateData(mInterfaceIndex);
            bool ret = base.Send();
            if (ret && !mResponse.IsError)
            {
                // The result is read from offset 0 of the response's immediate data, and only for
                // a successful, non-error reply.
                mSelfTestResult = mResponse.GetImmediateUInt(0);
            }
            else
            {
                // Zero on failure clears an earlier result, and a true return with an error reply
                // also leaves zero.
                mSelfTestResult = 0;
            }
            return ret;
        }
    }
}
