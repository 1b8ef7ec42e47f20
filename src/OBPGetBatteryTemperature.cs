/*
 * Requests a battery temperature reading. Send puts NumSamples into the request's immediate data,
 * lets the base class do the exchange, and stores the float from a good reply in
 * BatteryTemperature. Set NumSamples first, since Send reads it only when it runs. The stored
 * value stays until the next call.
 */
namespace OBP_Library_V2
{
    public class OBPGetBatteryTemperature : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x1D0002; // 1900546
        #endregion
		#region Constructors

        public OBPGetBatteryTemperature() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBatteryTemperature(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBatteryTemperature(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBatteryTemperature(ISendReceive io, OBPBuffer request, OBPBuffer response) 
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

        public float BatteryTemperature
        {
            get { return mBatteryTemperature; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            // Must come before base.Send so that the outgoing request carries the current sample
            // count. The default count is 0.
            mRequest.SetImmediateData(mNumSamples);

            bool result = base.Send();

            // A failed send or an IsError reply both produce 0. The method can still return true
            // for an error reply, so 0 on its own does not show where the value came from.
            mBatteryTemperature = (result && !mResponse.IsError) ? mResponse.GetImmediateFloat() : (float)0.0;
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mNumSamples = 0;
        protected float mBatteryTemperature = 0f;

        #endregion Member Data
    }
}
