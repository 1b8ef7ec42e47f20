/*
 * Asks for the maximum number of paired Bluetooth devices and stores it as a 32-bit unsigned value
 * read with GetImmediateUInt. The request carries no data. The count stays until the next Send
 * replaces it.
 */
namespace OBP_Library_V2
{
    public class OBPGetBluetoothMaxPairedDevices : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0F20; // 3872
        #endregion
		#region Constructors

        public OBPGetBluetoothMaxPairedDevices() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothMaxPairedDevices(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBluetoothMaxPairedDevices(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothMaxPairedDevices(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// Has a setter, but the value is never put into the request, and Send overwrites the field
        /// on every call, whether it succeeds or fails.
        /// </summary>
        public uint MaxPairedDevices
        {
            get { return mMaxPairedDevices; }
            set { mMaxPairedDevices = value; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // Read only when the send succeeded and the reply is not flagged IsError.
                mMaxPairedDevices = mResponse.GetImmediateUInt();
            }
            else
            {
                // 0 here stands both for failure and for a device that truly reports zero.
                mMaxPairedDevices = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected uint mMaxPairedDevices = 0;

        #endregion Member Data
    }
}
