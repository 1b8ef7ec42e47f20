/*
 * Sends message 0x604 with no request data and stores the unsigned 16-bit immediate value of the
 * reply in PID each time Send runs.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPGetPID : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x604;

        // Data members:
        protected UInt16 mPID = 0;

        public OBPGetPID()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetPID(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetPID(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetPID(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public UInt16 PID
        {
            get { return mPID; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // Zero replaces the value on a failed send or an error reply. The returned bool comes
            // from base.Send alone, so it can be true even then.
            mPID = ((ret && !mResponse.IsError) ? mResponse.GetImmediateUShort() : (UInt16)0);
            return ret;
        }
    }
}
