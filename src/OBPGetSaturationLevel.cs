/*
 * Sends message 0x1D01 with no request data and keeps the unsigned 32-bit value read from the
 * reply's immediate data, exposed through SaturationLevel after Send.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetSaturationLevel : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x1D01;

        // Data members:
        protected UInt32 mSaturationLevel = 0;

        public OBPGetSaturationLevel()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetSaturationLevel(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetSaturationLevel(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetSaturationLevel(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        // Properties:
        public UInt32 SaturationLevel
        {
            get { return mSaturationLevel; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // Only a successful send with a non-error response is read; otherwise zero is stored,
            // erasing an earlier reading. A true return with IsError set still leaves zero.
            mSaturationLevel = ((ret && !mResponse.IsError) ? mResponse.GetImmediateUInt() : (UInt32)0);
            return ret;
        }
    }
}
