/*
 * Sends message 0x603 with no request data and keeps the unsigned 16-bit value read from the
 * reply's immediate data in OriginalPID, refreshed on every Send.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetOriginalPID : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x603;

        // Data members:
        protected UInt16 mOriginalPID = 0;

        public OBPGetOriginalPID()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalPID(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalPID(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalPID(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public UInt16 OriginalPID
        {
            get { return mOriginalPID; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // A failed send or an error response stores zero, which clears an earlier value. The
            // method can still return true when the response is an error.
            mOriginalPID = ((ret && !mResponse.IsError) ? mResponse.GetImmediateUShort() : (UInt16)0);
            return ret;
        }
    }
}
