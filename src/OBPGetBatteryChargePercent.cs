/*
 * Requests a battery charge reading. Send writes NumSamples into the request's immediate data, the
 * base class performs the exchange, and the float in a good reply is kept for ChargePercent.
 * NumSamples must be set before calling Send because it is read only at send time. The reading
 * stays until the next Send replaces it.
 */
namespace OBP_Library_V2
{
    public class OBPGetBatteryChargePercent : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x1D0000; // 1900544
        #endregion
		#region Constructors

        public OBPGetBatteryChargePercent() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBatteryChargePercent(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBatteryChargePercent(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBatteryChargePercent(ISendReceive io, OBPBuffer request, OBPBuffer response) 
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

        public float ChargePercent
        {
            get { return mChargePercent; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            // Written on every call, so a change to NumSamples made after Send has no effect until
            // Send runs again.
            mRequest.SetImmediateData(mNumSamples);

            bool result = base.Send();

            // Both a false result and a reply flagged IsError set ChargePercent to 0. Because an
            // error reply can still come back with a true result, the return value alone does not
            // show that the 0 is not a real reading.
            mChargePercent = (result && !mResponse.IsError) ? mResponse.GetImmediateFloat() : (float)0.0;
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mNumSamples = 0;
        protected float mChargePercent = 0f;

        #endregion Member Data
    }
}
