/*
 * Sends message 0x602 carrying the unsigned 16-bit value from VID as immediate data. No response
 * is expected or read.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPSetVID : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x602;

        // Data members:
        protected UInt16 mVID = 0;

        public OBPSetVID()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetVID(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetVID(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetVID(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public UInt16 VID
        {
            get { return mVID; }
            set { mVID = value; }
        }

        public override bool Send()
        {
            // The UInt16 overload is chosen by the field's type, and the value is taken at Send
            // time. An unset VID sends its initial 0.
            mRequest.SetImmediateData(mVID);
            bool ret = base.Send();
            return ret;
        }
    }
}
