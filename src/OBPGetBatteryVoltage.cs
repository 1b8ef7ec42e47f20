/*
 * Reads the battery voltage. The NumSamples byte is copied into the request's immediate data, the
 * base class sends the request, and GetImmediateFloat on a good reply supplies BatteryVoltage. The
 * voltage stays until the next Send overwrites it. NumSamples is read only when Send runs, so it
 * must be assigned beforehand.
 */
namespace OBP_Library_V2
{
    public class OBPGetBatteryVoltage : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x1D0003; // 1900547
        #endregion
		#region Constructors

        public OBPGetBatteryVoltage() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBatteryVoltage(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBatteryVoltage(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBatteryVoltage(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        public byte NumSamples
        {
            get { return mNumSamples; }
            set { mNumSamples = value; }
        }

        public float BatteryVoltage
        {
            get { return mBatteryVoltage; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            // Refreshed on every Send, so one instance can be reused with a different sample
            // count.
            mRequest.SetImmediateData(mNumSamples);

            bool result = base.Send();

            // The voltage is 0 after a false result or a reply flagged IsError. Because the
            // returned boolean comes only from base.Send, it can be true even when the 0 stands
            // for an error reply.
            mBatteryVoltage = (result && !mResponse.IsError) ? mResponse.GetImmediateFloat() : (float)0.0;
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mNumSamples = 0;
        protected float mBatteryVoltage = 0f;

        #endregion Member Data
    }
}
