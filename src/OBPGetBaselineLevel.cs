/*
 * Sends message 0x1D03 with no request data and keeps the unsigned 32-bit value read from the
 * reply's immediate data. The value is exposed through BaselineLevel and is refreshed on each
 * Send.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetBaselineLevel : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x1D03;

        // Data members:
        protected UInt32 mBaselineLevel = 0;

        public OBPGetBaselineLevel()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetBaselineLevel(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetBaselineLevel(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetBaselineLevel(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        // Properties:
        public UInt32 BaselineLevel
        {
            get { return mBaselineLevel; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // Zero is stored when the send fails or the response is an error, so a failed call
            // clears any earlier reading. A true return with IsError set still leaves zero, and a
            // real reading of zero looks the same.
            mBaselineLevel = ((ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : (UInt32)0);
            return ret;
        }
    }
}
