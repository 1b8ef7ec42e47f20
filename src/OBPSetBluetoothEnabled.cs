/*
 * Tells the device to enable or disable Bluetooth by writing the BluetoothEnabled byte into the
 * request before the base send. No reply is expected. Assign BluetoothEnabled first, because Send
 * reads it only when it runs.
 */
namespace OBP_Library_V2
{
    public class OBPSetBluetoothEnabled : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0F10; // 3856
        #endregion
		#region Constructors

        public OBPSetBluetoothEnabled() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPSetBluetoothEnabled(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPSetBluetoothEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPSetBluetoothEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = false;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// The byte is sent as given, with no range check, so any value is passed to the device
        /// unchanged.
        /// </summary>
        public byte BluetoothEnabled
        {
            get { return mBluetoothEnabled; }
            set { mBluetoothEnabled = value; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            // Rewritten into the request on every Send, so a reused instance picks up a new value
            // without any reset.
            mRequest.SetImmediateData(mBluetoothEnabled);
            
            // The return comes straight from the base send. No reply data is read.
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mBluetoothEnabled = 0;

        #endregion Member Data
    }
}
