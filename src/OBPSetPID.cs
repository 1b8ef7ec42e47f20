/*
 * Sends message 0x605 carrying the unsigned 16-bit value from PID as immediate data. The
 * constructors set mHasResponse to false and nothing is read back.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPSetPID : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x605;

        // Data members:
        protected UInt16 mPID = 0;

        public OBPSetPID()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetPID(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetPID(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetPID(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public UInt16 PID
        {
            get { return mPID; }
            set { mPID = value; }
        }

        public override bool Send()
        {
            // The UInt16 overload of SetImmediateData is chosen by the field's type. PID defaults
            // to 0, so an unset property sends zero.
            mRequest.SetImmediateData(mPID);
            bool ret = base.Send();
            return ret;
        }
    }
}
