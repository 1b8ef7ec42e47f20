/*
 * Sends one fixed command, identified by MESSAGE_ID, with nothing put into the request and no
 * reply data read back. Each constructor passes the ID, plus any io channel or buffers it was
 * given, to the OBPMessage base, then clears mHasResponse.
 */
namespace OBP_Library_V2
{
    public class OBPBluetoothEnableDiscoverableMode : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0F33; // 3891
        #endregion
		#region Constructors

        public OBPBluetoothEnableDiscoverableMode() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPBluetoothEnableDiscoverableMode(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPBluetoothEnableDiscoverableMode(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPBluetoothEnableDiscoverableMode(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = false;
		}
		
		#endregion     
		
		#region Public Methods

        /// <summary>
        /// Adds nothing to the base send. The boolean comes straight from base.Send and no field
        /// changes.
        /// </summary>
        public override bool Send()
        {
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods
    }
}
