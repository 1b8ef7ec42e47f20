/*
 * Sends message 0x601 with no request data and stores the unsigned 16-bit immediate value of the
 * reply in VID, refreshing it on each Send.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetVID : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x601;

        // Data members:
        protected UInt16 mVID = 0;

        public OBPGetVID()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetVID(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetVID(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetVID(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public UInt16 VID
        {
            get { return mVID; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // A failed send or an error response stores zero. That is indistinguishable from a
            // reported zero, and the method may still return true.
            mVID = ((ret && !mResponse.IsError) ? mResponse.GetImmediateUShort() : (UInt16)0);
            return ret;
        }
    }
}
