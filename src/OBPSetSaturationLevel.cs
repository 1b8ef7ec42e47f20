/*
 * Sends message 0x1D02 carrying the unsigned 32-bit value from SaturationLevel as immediate data.
 * No response is expected, and the returned bool is base.Send's result.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPSetSaturationLevel : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x1D02;

        // Data members:
        protected UInt32 mSaturationLevel = 0;

        public OBPSetSaturationLevel()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetSaturationLevel(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetSaturationLevel(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetSaturationLevel(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        // Properties:
        public UInt32 SaturationLevel
        {
            get { return mSaturationLevel; }
            set { mSaturationLevel = value; }
        }

        public override bool Send()
        {
            // The value is copied into the request just before base.Send, so it must be set first.
            // A default object sends zero, because the field starts at 0.
            mRequest.SetImmediateData(mSaturationLevel);
            bool ret = base.Send();
            return ret;
        }
    }
}
