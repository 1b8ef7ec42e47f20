/*
 * Reads how many Bluetooth devices are currently paired. The request carries no data. After the
 * base exchange, GetImmediateUInt on a good reply yields the count, which NumPairedDevices holds
 * until the next Send.
 */
namespace OBP_Library_V2
{
    public class OBPGetBluetoothNumPairedDevices : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0F21; // 3873
        #endregion
		#region Constructors

        public OBPGetBluetoothNumPairedDevices() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothNumPairedDevices(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBluetoothNumPairedDevices(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothNumPairedDevices(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// Assigning a value changes only the local copy. It is not sent, and the next Send
        /// replaces it in every case.
        /// </summary>
        public uint NumPairedDevices
        {
            get { return mNumPairedDevices; }
            set { mNumPairedDevices = value; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // Taken only when base.Send returned true and the reply is not flagged IsError.
                mNumPairedDevices = mResponse.GetImmediateUInt();
            }
            else
            {
                // A failure or error reply sets 0, which looks the same as having no paired
                // devices, so check the return of Send.
                mNumPairedDevices = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected uint mNumPairedDevices = 0;

        #endregion Member Data
    }
}
