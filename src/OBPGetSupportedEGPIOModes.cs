/*
 * Lists the modes one EGPIO pin supports, as a byte array. The caller sets PinNum, and Send writes
 * it into the request's immediate data before sending. The reply may carry the list either as
 * immediate data or as a payload, so Send checks both and keeps whichever one is present.
 */
namespace OBP_Library_V2
{
    public class OBPGetSupportedEGPIOModes : OBPMessage
    {
        public const uint MESSAGE_ID = 0x280001;

        protected byte mPinNum = 0;
        /// <summary>
        /// Starts as an empty array, so SupportedModes has length zero rather than null before the
        /// first Send.
        /// </summary>
        protected byte[] mSupportedModes = new byte[0];

        public OBPGetSupportedEGPIOModes()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetSupportedEGPIOModes(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetSupportedEGPIOModes(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetSupportedEGPIOModes(ISendReceive io, OBPBuffer request, OBPBuffer response)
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
        public byte[] SupportedModes
        {
            get { return mSupportedModes; }
        }

        public override bool Send()
        {
            // The pin goes into the request on every call, so PinNum must be set before Send; it
            // defaults to pin 0.
            mRequest.SetImmediateData(mPinNum);
            bool ret = base.Send();

            // Immediate data is checked first and wins over a payload. The payload is read only
            // when the immediate length is 0. In each branch, a failed send or an error reply
            // still gives an empty array.
            if (mResponse.ImmediateDataLen > 0)
            {
                mSupportedModes = (ret && !mResponse.IsError) ? mResponse.GetImmediateData() : new byte[0];
            }
            else if(mResponse.PayloadLen > 0)
            {
                mSupportedModes = (ret && !mResponse.IsError) ? mResponse.GetPayload() : new byte[0];
            }
            else
            {
                // Neither immediate data nor payload is present, so the list is emptied regardless
                // of ret.
                mSupportedModes = new byte[0];
            }

            return ret;
        }
    }
}
