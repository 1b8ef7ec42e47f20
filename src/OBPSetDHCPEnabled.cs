/*
 * Enables or disables DHCP for one interface. Send writes InterfaceIndex into the request at the
 * default position and DHCPEnabled at offset 1, then hands the request to the base class with no
 * reply expected. Both properties must be set before Send, which reads them only at call time.
 */
namespace OBP_Library_V2
{
    public class OBPSetDHCPEnabled : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A10; // 2576
        #endregion
		#region Constructors

        public OBPSetDHCPEnabled() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPSetDHCPEnabled(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPSetDHCPEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPSetDHCPEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = false;
		}
		
		#endregion     

		#region Public Properties

        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        /// <summary>
        /// Sent as a raw byte with no check, so any value reaches the device.
        /// </summary>
        public byte DHCPEnabled
        {
            get { return mDHCPEnabled; }
            set { mDHCPEnabled = value; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            mRequest.SetImmediateData(mInterfaceIndex);
            // Written after the interface byte. For example, interface 3 with value 1 gives a
            // request holding 3, followed by 1 at offset 1.
            mRequest.SetImmediateData(mDHCPEnabled, 1);
            
            // Nothing is read back, and the result is only that of base.Send.
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected byte mDHCPEnabled = 0;

        #endregion Member Data
    }
}
