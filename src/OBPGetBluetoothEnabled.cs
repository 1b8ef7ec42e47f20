/*
 * Reads whether Bluetooth is enabled, as the raw first immediate byte of the reply. Nothing is
 * written into the request. The byte is stored unchanged, so any value the device returns passes
 * through as it is. It stays until the next Send.
 */
namespace OBP_Library_V2
{
    public class OBPGetBluetoothEnabled : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0F00; // 3840
        #endregion
		#region Constructors

        public OBPGetBluetoothEnabled() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothEnabled(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBluetoothEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// Read-only. The only way it changes is a call to Send.
        /// </summary>
        public byte BluetoothEnabled
        {
            get { return mBluetoothEnabled; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                mBluetoothEnabled = mResponse.ImmediateData0;
            }
            else
            {
                // A failed send or an IsError reply reports 0, the same byte as a genuine zero
                // reply. Check the return value of Send before trusting a 0.
                mBluetoothEnabled = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mBluetoothEnabled = 0;

        #endregion Member Data
    }
}
