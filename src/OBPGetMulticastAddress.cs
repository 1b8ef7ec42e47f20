/*
 * Reads the multicast IPv4 address configured for one interface. Send writes InterfaceIndex into
 * the request, lets the base class exchange it, and then reads the reply's immediate data into the
 * four-byte array, or zeroes that array on failure. IPv4Address exposes the array itself, and
 * IPv4AddressString formats it in dotted decimal.
 */
using System;

namespace OBP_Library_V2
{
    public class OBPGetMulticastAddress : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A81; // 2689
        #endregion
		#region Constructors

        public OBPGetMulticastAddress() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetMulticastAddress(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetMulticastAddress(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetMulticastAddress(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// Read by Send only when it runs, so set it first. The default is interface 0.
        /// </summary>
        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public byte[] IPv4Address
        {
            // Returns the same array each time, not a copy, so its bytes change after the next
            // Send.
            get { return mIPv4Address; }
        }

        public string IPv4AddressString
        {
            get { return String.Format("{0}.{1}.{2}.{3}", mIPv4Address[0], mIPv4Address[1], mIPv4Address[2], mIPv4Address[3]); }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            mRequest.SetImmediateData(mInterfaceIndex);

            bool result = base.Send();

            if (result && !mResponse.IsError)
            {
                mResponse.GetImmediateData(0, mIPv4Address);
            }
            else
            {
                // Zeroing in place keeps the array length at four, which the formatter above
                // depends on.
                Array.Clear(mIPv4Address, 0, mIPv4Address.Length);
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected byte[] mIPv4Address = new byte[4];

        #endregion Member Data
    }
}
