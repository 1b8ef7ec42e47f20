/*
 * Issues one command that takes no arguments and is built on OBPMessage. The four constructors
 * differ only in whether an io channel and request and response buffers are passed on, and all of
 * them mark the message as having no response.
 */
namespace OBP_Library_V2
{
    public class OBPBluetoothSaveSettings : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0FD0; // 4048
        #endregion
		#region Constructors

        public OBPBluetoothSaveSettings() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPBluetoothSaveSettings(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPBluetoothSaveSettings(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPBluetoothSaveSettings(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = false;
		}
		
		#endregion     
		
		#region Public Methods

        /// <summary>
        /// Only forwards to OBPMessage.Send, so the return value is whatever the base exchange
        /// reports.
        /// </summary>
        public override bool Send()
        {
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods
    }
}
