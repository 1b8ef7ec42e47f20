/*
 * Sends message 0x1D04 carrying the unsigned 32-bit value from BaselineLevel as immediate data. No
 * response is expected or read, so success is judged only by the bool from base.Send.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPSetBaselineLevel : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x1D04;

        // Data members:
        protected UInt32 mBaselineLevel = 0;

        public OBPSetBaselineLevel()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetBaselineLevel(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetBaselineLevel(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetBaselineLevel(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        // Properties:
        public UInt32 BaselineLevel
        {
            get { return mBaselineLevel; }
            set { mBaselineLevel = value; }
        }

        public override bool Send()
        {
            // The UInt32 overload of SetImmediateData is chosen by the field's type. The value is
            // taken at Send time, so set BaselineLevel beforehand.
            mRequest.SetImmediateData(mBaselineLevel);
            bool ret = base.Send();
            return ret;
        }
    }
}
