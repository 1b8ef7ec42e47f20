namespace OBP_Library_V2
{
    /// <summary>
    /// Reads the multicast port number for one interface. Send places InterfaceIndex in the
    /// request, performs the base exchange, and takes a 16-bit value from a good reply with
    /// GetImmediateUShort. The port stays in PortNum until the next Send, and InterfaceIndex must
    /// be assigned before that call.
    /// </summary>
    public class OBPGetMulticastPortNum : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A82; // 2690
        #endregion
		#region Constructors

        public OBPGetMulticastPortNum() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetMulticastPortNum(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetMulticastPortNum(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetMulticastPortNum(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public ushort PortNum
        {
            get { return mPortNum; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            // Written on each Send, so reusing one instance for another interface needs only a new
            // InterfaceIndex.
            mRequest.SetImmediateData(mInterfaceIndex);

            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // The byte order of the port is set by GetImmediateUShort, not here.
                mPortNum = mResponse.GetImmediateUShort();
            }
            else
            {
                // A failed send or an error reply reports port 0 rather than a value from an
                // earlier call.
                mPortNum = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected ushort mPortNum = 0;

        #endregion Member Data
    }
}
