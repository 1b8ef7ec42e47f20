/*
 * Asks how many temperature sensors the device reports. Each constructor passes MESSAGE_ID on to
 * OBPMessage and expects a reply. Send stores the reply's first immediate byte in mNumTempSensors
 * for the NumTempSensors property.
 */
namespace OBP_Library_V2
{
    public class OBPGetNumTemperatureSensors : OBPMessage
    {
        public const uint MESSAGE_ID = 0x001900;

        protected byte mNumTempSensors = 0;

        public OBPGetNumTemperatureSensors()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }
        public OBPGetNumTemperatureSensors(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }
        public OBPGetNumTemperatureSensors(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }
        public OBPGetNumTemperatureSensors(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }
        //---------Properties------------
        public byte NumTempSensors
        {
            get { return mNumTempSensors; }
        }

        public override bool Send()
        {
            bool ret = base.Send();

            // Resets the count to 0 whenever the send fails or the reply is an error, so 0 does
            // not by itself mean the device has no sensors.
            mNumTempSensors = (ret && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;

            return ret;
        }
    }
}
