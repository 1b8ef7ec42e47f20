/*
 * Reads the device's six-byte Bluetooth address. Send has the base class exchange the request,
 * then either reads the reply's immediate data into mBluetoothAddress or zeroes that array on
 * failure. The two properties expose the same array, raw or as colon-separated hex.
 */
using System;

namespace OBP_Library_V2
{
    public class OBPGetBluetoothAddress : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0FE0; // 4064
        #endregion
		#region Constructors

        public OBPGetBluetoothAddress() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothAddress(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetBluetoothAddress(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetBluetoothAddress(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// Returns the field itself, not a copy, so a later Send changes the bytes an earlier
        /// caller is holding.
        /// </summary>
        public byte[] BluetoothAddress
        {
            get { return mBluetoothAddress; }
        }

        public string BluetoothAddressString
        {
            get
            {
                // Formats each byte as two uppercase hex digits. For example, bytes 0x0A, 0x1B,
                // 0x2C, 0x3D, 0x4E, 0x5F give 0A:1B:2C:3D:4E:5F. Before any Send, or after a
                // failure, the result is 00:00:00:00:00:00.
                return String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", 
                mBluetoothAddress[0],
                mBluetoothAddress[1],
                mBluetoothAddress[2],
                mBluetoothAddress[3],
                mBluetoothAddress[4],
                mBluetoothAddress[5]); 
            }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                // Asks for immediate data starting at index 0, with the address array as the
                // target.
                mResponse.GetImmediateData(0, mBluetoothAddress);
            }
            else
            {
                // Clears the array in place rather than replacing it, so references already taken
                // from BluetoothAddress see the zeroes.
                Array.Clear(mBluetoothAddress, 0, mBluetoothAddress.Length);
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte[] mBluetoothAddress = new byte[6];

        #endregion Member Data
    }
}
