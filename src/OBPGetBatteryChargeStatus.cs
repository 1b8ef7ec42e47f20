/*
 * Queries the battery charge status as one byte. The base class sends a request with no data set,
 * and the first immediate byte of a good reply becomes ChargeStatus. That value stays until the
 * next Send.
 */
namespace OBP_Library_V2
{
    public class OBPGetBatteryChargeStatus : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x1D0001; // 1900545
        #endregion
		#region Constructors

        public OBPGetBatteryChargeStatus() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBatteryChargeStatus(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBatteryChargeStatus(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBatteryChargeStatus(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        public byte ChargeStatus
        {
            get { return mChargeStatus; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            bool result = base.Send();

            // ChargeStatus becomes 0 when the send fails or the reply is flagged IsError. A true
            // return therefore does not by itself mean the byte came from the device, and a real 0
            // status looks the same as a failure.
            mChargeStatus = (result && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mChargeStatus = 0;

        #endregion Member Data
    }
}
