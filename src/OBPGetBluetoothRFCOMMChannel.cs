/*
 * Queries the Bluetooth RFCOMM channel number, a single byte read from the first immediate byte of
 * a good reply. The request carries no data of its own. The channel is kept in RFCOMMChannel until
 * the next Send.
 */
namespace OBP_Library_V2
{
    public class OBPGetBluetoothRFCOMMChannel : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0FE2; // 4066
        #endregion
		#region Constructors

        public OBPGetBluetoothRFCOMMChannel() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothRFCOMMChannel(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBluetoothRFCOMMChannel(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothRFCOMMChannel(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// Read-only. It reflects the last Send, or 0 if Send has not run.
        /// </summary>
        public byte RFCOMMChannel
        {
            get { return mRFCOMMChannel; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // Read only after a successful send with no IsError flag on the reply.
                mRFCOMMChannel = mResponse.ImmediateData0;
            }
            else
            {
                // Set to 0 on any failure, so a 0 channel is ambiguous unless the return of Send
                // is checked.
                mRFCOMMChannel = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mRFCOMMChannel = 0;

        #endregion Member Data
    }
}
