/*
 * Reads a floating-point value for one EGPIO pin. PinNum is set by the caller and written into the
 * request's immediate data before sending. The reply's immediate data is decoded as a float into
 * EGPIOValue.
 */
namespace OBP_Library_V2
{
    public class OBPGetEGPIOValue : OBPMessage
    {
        public const uint MESSAGE_ID = 0x284001;

        protected byte mPinNum = 0;
        protected float mEGPIOValue = 0;

        public OBPGetEGPIOValue()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOValue(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOValue(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOValue(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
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
        }

        public override bool Send()
        {
            // Changing PinNum after Send has no effect until Send is called again, because the
            // request is filled only here.
            mRequest.SetImmediateData(mPinNum);
            bool ret = base.Send();

            // Falls back to 0 when the send fails or the reply is an error, so a 0.0 reading is
            // ambiguous without the return value.
            mEGPIOValue = (ret && !mResponse.IsError) ? mResponse.GetImmediateFloat() : 0;

            return ret;
        }

    }
}
