/*
 * Sends message 0x600 with no request data and keeps the unsigned 16-bit value from the reply's
 * immediate data in OriginalVID, overwriting it on each Send.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetOriginalVID : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x600;

        // Data members:
        protected UInt16 mOriginalVID = 0;

        public OBPGetOriginalVID()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalVID(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalVID(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetOriginalVID(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public UInt16 OriginalVID
        {
            get { return mOriginalVID; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // Zero is stored unless the send succeeded and the response is not an error, so a real
            // zero and a failure look the same through OriginalVID.
            mOriginalVID = ((ret && !mResponse.IsError) ? mResponse.GetImmediateUShort() : (UInt16)0);
            return ret;
        }
    }
}
