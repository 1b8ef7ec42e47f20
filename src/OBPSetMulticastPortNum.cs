namespace OBP_Library_V2
{
    /// <summary>
    /// Sets the multicast port number for one interface. Send writes InterfaceIndex into the
    /// request and the 16-bit PortNum from offset 1, then passes the request to the base class with
    /// no reply expected. Both values must be set before Send, which reads them at call time.
    /// </summary>
    public class OBPSetMulticastPortNum : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A92; // 2706
        #endregion
		#region Constructors

        public OBPSetMulticastPortNum() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPSetMulticastPortNum(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPSetMulticastPortNum(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPSetMulticastPortNum(ISendReceive io, OBPBuffer request, OBPBuffer response) 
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
        /// Any ushort from 0 to 65535 is accepted without a check.
        /// </summary>
        public ushort PortNum
        {
            get { return mPortNum; }
            set { mPortNum = value; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            mRequest.SetImmediateData(mInterfaceIndex);
            // The ushort overload decides how many bytes the port takes after the interface byte
            // and in what order.
            mRequest.SetImmediateData(mPortNum, 1);
            
            // The return reflects only the base exchange. Nothing is parsed from a reply.
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected ushort mPortNum = 0;

        #endregion Member Data
    }
}
