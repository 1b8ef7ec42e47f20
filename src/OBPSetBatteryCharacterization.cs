/*
 * Sends a battery characterization command that puts nothing into the request and expects no
 * reply. The four constructors forward the ID, io channel and buffers to OBPMessage, then clear
 * mHasResponse.
 */
namespace OBP_Library_V2
{
    public class OBPSetBatteryCharacterization : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x1D0004; // 1900548
        #endregion
		#region Constructors

        public OBPSetBatteryCharacterization() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPSetBatteryCharacterization(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPSetBatteryCharacterization(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPSetBatteryCharacterization(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = false;
		}
		
		#endregion     
		
		#region Public Methods

        /// <summary>
        /// Only forwards to base.Send, so the return is whatever the base exchange reports and no
        /// state here changes.
        /// </summary>
        public override bool Send()
        {
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods
    }
}
