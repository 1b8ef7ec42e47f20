/*
 * Enables or disables multicast for one interface. Send writes InterfaceIndex into the request and
 * MulticastEnabled at offset 1, then sends it through the base class without expecting a reply.
 * Both properties are read only when Send runs, so assign them first.
 */
namespace OBP_Library_V2
{
    public class OBPSetMulticastEnabled : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A90; // 2704
        #endregion
		#region Constructors

        public OBPSetMulticastEnabled() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPSetMulticastEnabled(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPSetMulticastEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPSetMulticastEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) 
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
        /// Sent as a raw byte with no validation, so any value goes to the device unchanged.
        /// </summary>
        public byte MulticastEnabled
        {
            get { return mMulticastEnabled; }
            set { mMulticastEnabled = value; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            mRequest.SetImmediateData(mInterfaceIndex);
            // Follows the interface byte. For example, interface 1 with value 0 gives a request
            // carrying 1, then 0 at offset 1.
            mRequest.SetImmediateData(mMulticastEnabled, 1);
            
            // Only the base result is returned. Nothing is read from a reply.
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected byte mMulticastEnabled = 0;

        #endregion Member Data
    }
}
