/*
 * Reads the mode of one EGPIO pin. The caller sets PinNum first. Send writes that pin number into
 * the request's immediate data, sends it, and keeps the first immediate byte of the reply as
 * EGPIOMode.
 */
namespace OBP_Library_V2
{
    public class OBPGetEGPIOMode : OBPMessage
    {
        public const uint MESSAGE_ID = 0x280002;

        protected byte mPinNum = 0;
        protected byte mEGPIOMode = 0;

        public OBPGetEGPIOMode()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOMode(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOMode(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetEGPIOMode(ISendReceive io, OBPBuffer request, OBPBuffer response)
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
        public byte EGPIOMode
        {
            get { return mEGPIOMode; }
        }

        public override bool Send()
        {
            // The pin is copied into the request on every Send, so PinNum must be set before the
            // call. Left untouched, it asks about pin 0.
            mRequest.SetImmediateData(mPinNum);
            bool ret = base.Send();
            // The mode is the reply's first immediate byte. A failed send or an error reply gives
            // 0 instead.
            mEGPIOMode = (ret && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;

            return ret;
        }

    }
}
