/*
 * Writes a float value to one EGPIO pin. The caller sets PinNum and EGPIOValue. Send packs the pin
 * byte and then the float into the request's immediate data, and passes the base result back
 * without reading a reply.
 */
namespace OBP_Library_V2
{
    public class OBPSetEGPIOValue : OBPMessage
    {
        public const uint MESSAGE_ID = 0x284011;

        protected byte mPinNum = 0;
        protected float mEGPIOValue = 0;

        public OBPSetEGPIOValue()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOValue(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOValue(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOValue(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
        //---------Properties------------
        public byte PinNum
        {
            get { return mPinNum; }
            set { mPinNum = value; }
        }
        public float EGPIOValue
        {
            get { return mEGPIOValue; }
            set { mEGPIOValue = value; }
        }

        public override bool Send()
        {
            // The pin sits first and the float starts at offset 1, directly after the one-byte pin
            // number. Both are rewritten on every Send.
            mRequest.SetImmediateData(mPinNum);
            mRequest.SetImmediateData(mEGPIOValue, 1);

            bool ret = base.Send();

            return ret;
        }

    }
}
