/*
 * Wraps the TEC commands as OBPMessage subclasses. Each getter class runs the base exchange and
 * keeps one value from the response's immediate data. Each setter class writes its property into
 * the request's immediate data before the base exchange. Getters set mHasResponse true and read
 * mResponse after base.Send; setters set it false and never read the response. Callers set any
 * input property, call Send, then read the output property, which keeps its value until the next
 * Send on the same instance.
 */
using WinUsbNet;

namespace OBP_Library_V2
{
    public class OBPGetTecEnable : OBPMessage
    {
        public const uint MESSAGE_ID = 0x420000;

        /// <summary>
        /// Holds the last enable byte read. It is 0 before any Send and after a failed or
        /// error-flagged exchange.
        /// </summary>
        protected byte mTecEnable = 0;

        public OBPGetTecEnable() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetTecEnable(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        public OBPGetTecEnable(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetTecEnable(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }
        public byte TecEnable
        {
            get { return (mTecEnable); }
        }
        public override bool Send()
        {
            bool result = base.Send();

            // Only the first immediate byte is read. If base.Send returns true but the response is
            // flagged as an error, TecEnable becomes 0 while Send still returns true.
            mTecEnable = (result && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;

            return (result);
        }
    }

    public class OBPSetTecEnable : OBPMessage
    {
        public const uint MESSAGE_ID = 0x420010;

        protected byte mTecEnable = 0;

        public OBPSetTecEnable() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSetTecEnable(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        public OBPSetTecEnable(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSetTecEnable(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }

        public byte TecEnable { get { return (mTecEnable); } set { mTecEnable = value; } }

	    public override bool Send()
        {
		    // The byte is copied into the request only here, just before base.Send, so a change to
		    // TecEnable made after Send goes out only on the next Send.
		    mRequest.SetImmediateData(mTecEnable);
		
		    bool result = base.Send();
		
		    return (result);
	    }
    }

    public class OBPGetTecSetpoint : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1A00;

        /// <summary>
        /// The setpoint is decoded as a float from immediate data and reset to 0 on failure. A real
        /// setpoint of 0 looks the same, so only the Send result and the response error flag tell
        /// the two apart.
        /// </summary>
        protected float mTecSetpoint = 0;

        public OBPGetTecSetpoint() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetTecSetpoint(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        public OBPGetTecSetpoint(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetTecSetpoint(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }
        public float TecSetpoint
        {
            get { return (mTecSetpoint); }
        }
        public override bool Send()
        {
            bool result = base.Send();

            mTecSetpoint = (result && !mResponse.IsError) ? mResponse.GetImmediateFloat() : (float)0;

            return (result);
        }
    }

    public class OBPSetTecSetpoint : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1A01;

        protected float mTecSetpoint = 0;

        public OBPSetTecSetpoint() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSetTecSetpoint(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        public OBPSetTecSetpoint(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSetTecSetpoint(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }
        public float TecSetpoint { get { return (mTecSetpoint); } set { mTecSetpoint = value; } }

	    public override bool Send()
        {
		    // The float goes through the float overload of SetImmediateData with no range check
		    // here, so any value, including NaN, is passed on unchanged.
		    mRequest.SetImmediateData(mTecSetpoint);
		
		    bool result = base.Send();
		
		    return (result);
	    }
    }

    public class OBPGetTecStable : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1A03;

        protected byte mTecStable = 0;

        public OBPGetTecStable() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetTecStable(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        public OBPGetTecStable(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetTecStable(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }
        public byte TecStable
        {
            get { return (mTecStable); }
        }
        public override bool Send()
        {
            bool result = base.Send();

            // Extraction works as in OBPGetTecEnable: the first immediate byte, or 0 on failure or
            // an error response.
            mTecStable = (result && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;

            return (result);
        }
    }

    public class OBPGetTecTemperature : OBPMessage
    {
        public const uint MESSAGE_ID = 0x1A02;

        protected float mTecTemperature = 0;

        public OBPGetTecTemperature() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetTecTemperature(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        public OBPGetTecTemperature(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetTecTemperature(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }
        public float TecTemperature
        {
            get { return (mTecTemperature); }
        }
        public override bool Send()
        {
            bool result = base.Send();

            // The reading is a float from immediate data, or 0 on failure, so a reading of exactly
            // 0 should be checked against the Send result and the response error flag.
            mTecTemperature = (result && !mResponse.IsError) ? mResponse.GetImmediateFloat() : (float)0;

            return (result);
        }
    }

}
