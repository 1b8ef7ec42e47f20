/*
 * Reads the multicast enabled byte for one interface. InterfaceIndex is placed in the request's
 * immediate data, the base class sends it, and the reply's first immediate byte is kept in
 * MulticastEnabled. InterfaceIndex is read only when Send runs, so set it beforehand.
 */
namespace OBP_Library_V2
{
    public class OBPGetMulticastEnabled : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A80; // 2688
        #endregion
		#region Constructors

        public OBPGetMulticastEnabled() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetMulticastEnabled(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetMulticastEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetMulticastEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) 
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

        public byte MulticastEnabled
        {
            get { return mMulticastEnabled; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            // Must come before base.Send so that the request names the interface being asked
            // about.
            mRequest.SetImmediateData(mInterfaceIndex);

            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // Stored unchanged, so any byte the device returns is passed through as it is.
                mMulticastEnabled = mResponse.ImmediateData0;
            }
            else
            {
                // Set to 0 on failure or an IsError reply, which cannot be told apart from a real
                // 0 without the return value.
                mMulticastEnabled = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected byte mMulticastEnabled = 0;

        #endregion Member Data
    }
}
