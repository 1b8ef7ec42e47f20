/*
 * Reads temperature sensors. OBPGetTemperatureSensor sends one sensor index and keeps one float
 * reading. OBPGetAllTemperatureSensors sends no arguments and keeps an array of readings taken
 * from either immediate data or the payload. Both reset their results after a failed or
 * error-flagged exchange.
 */
using WinUsbNet;


namespace OBP_Library_V2
{
    public class OBPGetTemperatureSensor : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1901;

        protected byte mTempSensorIndex = 0;
        protected float mTempSensor = 0.0f;

        public OBPGetTemperatureSensor() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetTemperatureSensor(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        public OBPGetTemperatureSensor(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetTemperatureSensor(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte TempSensorIndex { get { return mTempSensorIndex; } set { mTempSensorIndex = value; } }
        public float TempSensor { get { return mTempSensor; } }

        public override bool Send()
        {
            // The index is written before each base.Send, so changing TempSensorIndex and calling
            // Send again on the same instance reads a different sensor.
            mRequest.SetImmediateData(mTempSensorIndex);

            bool result = base.Send();

            mTempSensor = (result && !mResponse.IsError) ? mResponse.GetImmediateFloat() : (float)0.0;

            return result;
        }
    }

    public class OBPGetAllTemperatureSensors : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1902;

        protected float[] mTempSensors = new float[0];

        public OBPGetAllTemperatureSensors() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetAllTemperatureSensors(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        public OBPGetAllTemperatureSensors(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetAllTemperatureSensors(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public float[] TempSensors { get { return mTempSensors; } }

        public override bool Send()
        {
            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // A non-zero immediate data length selects the immediate-data float array.
                // Otherwise the floats are decoded from the payload starting at offset 0, so a
                // reply with no immediate data takes the payload path.
                mTempSensors = (mResponse.ImmediateDataLen > 0) ? mResponse.GetImmediateDataFloatArray() : Response.GetPayloadFloatArray(0);
            }
            else
            {
                // On failure the result becomes an empty array rather than keeping the previous
                // readings, so callers can check Length without a null test.
                mTempSensors = new float[0];
            }

            return result;
        }
    }
}
