namespace OBP_Library_V2
{
    /// <summary>
    /// Sets the multicast TTL for one interface. Send writes InterfaceIndex into the request and
    /// TTL at offset 1, then sends it through the base class with no reply expected. Both bytes are
    /// read only when Send runs.
    /// </summary>
    public class OBPSetMulticastTTL : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A93; // 2707
        #endregion
		#region Constructors

        public OBPSetMulticastTTL() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPSetMulticastTTL(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPSetMulticastTTL(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPSetMulticastTTL(ISendReceive io, OBPBuffer request, OBPBuffer response) 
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
        /// Any byte value is accepted and passed on as it is.
        /// </summary>
        public byte TTL
        {
            get { return mTTL; }
            set { mTTL = value; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            mRequest.SetImmediateData(mInterfaceIndex);
            // Follows the interface byte. For example, interface 2 with TTL 16 gives a request
            // holding 2, then 16 at offset 1.
            mRequest.SetImmediateData(mTTL, 1);
            
            // The result comes only from base.Send. No reply data is read.
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected byte mTTL = 0;

        #endregion Member Data
    }
}
