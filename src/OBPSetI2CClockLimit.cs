/*
 * Sends message 0x600090 with a bus number byte and an unsigned 32-bit clock limit packed into the
 * immediate data. No response is expected. Both properties should be set before Send, because Send
 * copies them into the request every time it runs.
 */
using System;
using System.Xml.Serialization;

namespace OBP_Library_V2
{
    public class OBPSetI2CClockLimit : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x600090;

        // Data Members:
        protected Byte mI2CBusNum = 0;
        protected UInt32 mClockLimit = 0;

        public OBPSetI2CClockLimit()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetI2CClockLimit(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetI2CClockLimit(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetI2CClockLimit(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public Byte I2CBusNum
        {
            get { return mI2CBusNum; }
            set { mI2CBusNum = value; }
        }

        public UInt32 ClockLimit
        {
            get { return mClockLimit; }
            set { mClockLimit = value; }
        }

        public override bool Send()
        {
            // The bus number goes in first at the default position, and the clock limit follows at
            // offset 1, so the two writes fill separate bytes of the immediate data.
            mRequest.SetImmediateData(mI2CBusNum);
            // Immediate Data Byte1 is at byte offset 1
            mRequest.SetImmediateData(mClockLimit, 1);
            // The request is complete only after both writes, so base.Send must follow them.
            bool ret = base.Send();
            return ret;
        }
    }
}
