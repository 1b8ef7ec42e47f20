/*
 * Sets the mode of one EGPIO pin, together with a float argument. PinNum, EGPIOMode and
 * EGPIOModeValue are set by the caller. Send packs all three into the request's immediate data and
 * sends it without expecting a reply.
 */
namespace OBP_Library_V2
{
    public class OBPSetEGPIOMode : OBPMessage
    {
        public const uint MESSAGE_ID = 0x280012;

        protected byte mPinNum = 0;
        protected byte mEGPIOMode = 0;
        protected float mEGPIOModeValue = 0;

        public OBPSetEGPIOMode()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOMode(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOMode(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOMode(ISendReceive io, OBPBuffer request, OBPBuffer response)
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
        public byte EGPIOMode
        {
            get { return mEGPIOMode; }
            set { mEGPIOMode = value; }
        }
        public float EGPIOModeValue
        {
            get { return mEGPIOModeValue; }
            set { mEGPIOModeValue = value; }
        }

        public override bool Send()
        {
            // The layout is fixed: the pin byte comes first, the mode byte at offset 1, and the
            // float from offset 2 right after them. Moving a field would shift what the device
            // reads.
            mRequest.SetImmediateData(mPinNum);
            mRequest.SetImmediateData(mEGPIOMode, 1);
            mRequest.SetImmediateData(mEGPIOModeValue, 2);

            // The bool result comes straight from base.Send; no reply is decoded.
            bool ret = base.Send();

            return ret;
        }
    }
}
