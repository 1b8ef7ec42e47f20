/*
 * Queries the Bluetooth L2CAP port number. No request data is set, the base class performs the
 * exchange, and GetImmediateUShort on a good reply supplies the 16-bit value. That value stays in
 * L2CAPPort until the next Send.
 */
namespace OBP_Library_V2
{
    public class OBPGetBluetoothL2CAPPort : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0FE3; // 4067
        #endregion
		#region Constructors

        public OBPGetBluetoothL2CAPPort() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothL2CAPPort(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBluetoothL2CAPPort(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothL2CAPPort(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        public ushort L2CAPPort
        {
            get { return mL2CAPPort; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // The byte order of the two port bytes is decided inside GetImmediateUShort, not
                // here.
                mL2CAPPort = mResponse.GetImmediateUShort();
            }
            else
            {
                // Reset to 0 on failure or an error reply, so a port from an earlier successful
                // call is not left behind.
                mL2CAPPort = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected ushort mL2CAPPort = 0;

        #endregion Member Data
    }
}
