/*
 * Sends message 0x914 with the byte from AntennaMode as immediate data. The constructors set
 * mHasResponse to false, so success is judged only by base.Send's result.
 */
namespace OBP_Library_V2
{
    public class OBPSetWirelessAntennaMode : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x914;

        protected byte mAntennaMode = 0;

        public OBPSetWirelessAntennaMode()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        public OBPSetWirelessAntennaMode(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        public OBPSetWirelessAntennaMode(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        public OBPSetWirelessAntennaMode(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        public byte AntennaMode
        {
            get { return mAntennaMode; }
            set { mAntennaMode = value; }
        }

        public override bool Send()
        {
            // This is written before base.Send because that call transmits the request. An object
            // never given a mode sends 0.
            mRequest.SetImmediateData(mAntennaMode);
            bool ret = base.Send();
            return ret;
        }
    }
}
