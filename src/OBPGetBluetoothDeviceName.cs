/*
 * Fetches the Bluetooth device name as text. After the base send, the name bytes come from the
 * reply's immediate data, or from its payload when there is no immediate data.
 * OBPMessage.BytesToString turns them into a string. DeviceName keeps the last result until the
 * next Send.
 */
namespace OBP_Library_V2
{
    public class OBPGetBluetoothDeviceName : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0FE1; // 4065
        #endregion
		#region Constructors

        public OBPGetBluetoothDeviceName() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothDeviceName(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBluetoothDeviceName(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothDeviceName(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        public string DeviceName
        {
            get { return mDeviceName; }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // Either part of the reply can carry the name. An empty immediate section, where
                // ImmediateDataLen is 0, means the payload is used instead.
                byte[] temp = (mResponse.ImmediateDataLen > 0) ? mResponse.GetImmediateData() : mResponse.GetPayload();
                mDeviceName = OBPMessage.BytesToString(temp, 32);
            }
            else
            {
                // A failed send or an error reply leaves an empty string, not null, so callers can
                // use DeviceName without a null check.
                mDeviceName = "";
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected string mDeviceName = "";

        #endregion Member Data
    }
}
