namespace OBP_Library_V2
{
    /// <summary>
    /// Reads the multicast TTL byte for one interface. InterfaceIndex is written into the request
    /// before the base send, and the first immediate byte of a good reply becomes TTL. The value
    /// stays until the next Send, and the index must be set before calling it.
    /// </summary>
    public class OBPGetMulticastTTL : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A83; // 2691
        #endregion
		#region Constructors

        public OBPGetMulticastTTL() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetMulticastTTL(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetMulticastTTL(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetMulticastTTL(ISendReceive io, OBPBuffer request, OBPBuffer response) 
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

        public byte TTL
        {
            // Read-only. It changes only through Send.
            get { return mTTL; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            // Placed ahead of base.Send so that the request identifies the interface. The default
            // index is 0.
            mRequest.SetImmediateData(mInterfaceIndex);

            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                mTTL = mResponse.ImmediateData0;
            }
            else
            {
                // Set to 0 when the send fails or the reply is flagged IsError, the same as a
                // genuine zero reply.
                mTTL = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected byte mTTL = 0;

        #endregion Member Data
    }
}
