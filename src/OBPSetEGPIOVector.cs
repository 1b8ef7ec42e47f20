/*
 * Writes a 32-bit EGPIO vector together with a 32-bit mask. The caller sets EGPIOVector and,
 * optionally, EGPIOMask. Send places the vector first and the mask right after it in the request's
 * immediate data, and expects no reply.
 */
namespace OBP_Library_V2
{
    public class OBPSetEGPIOVector : OBPMessage
    {
        public const uint MESSAGE_ID = 0x284010;

        protected uint mEGPIOVector = 0;
        /// <summary>
        /// Defaults to all 32 bits set, so a caller who never touches EGPIOMask sends a mask with
        /// every bit on.
        /// </summary>
        protected uint mEGPIOMask = 0xffffffff;

        public OBPSetEGPIOVector()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOVector(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOVector(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }
        public OBPSetEGPIOVector(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
        //---------Properties------------
        public uint EGPIOVector
        {
            get { return mEGPIOVector; }
            set { mEGPIOVector = value; }
        }
        public uint EGPIOMask
        {
            get { return mEGPIOMask; }
            set { mEGPIOMask = value; }
        }

        public override bool Send()
        {
            mRequest.SetImmediateData(mEGPIOVector);
            // Offset 4 puts the mask directly after the four-byte vector, giving eight bytes of
            // immediate data in total.
            mRequest.SetImmediateData(mEGPIOMask, 4);

            bool ret = base.Send();

            return ret;
        }

    }
}
