/*
 * Builds the message with identifier 0x06 and sends it with no request data. Every constructor
 * sets mHasResponse to false after the base constructor has run, and Send adds nothing to the base
 * send.
 */
namespace OBP_Library_V2
{
    public class OBPEnterReprogrammingMode : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x06;

        public OBPEnterReprogrammingMode()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPEnterReprogrammingMode(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPEnterReprogrammingMode(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPEnterReprogrammingMode(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public override bool Send()
        {
            // The result is base.Send's value unchanged, and no response field is read afterward.
            bool ret = base.Send();
            return ret;
        }
    }
}
