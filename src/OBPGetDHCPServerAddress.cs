/*
 * Reads the IPv4 address and net mask configured for one interface. InterfaceIndex goes into the
 * request before the base send. A good reply supplies the four address bytes, read from immediate
 * data starting at 0, and the mask from byte 4, while a failure zeroes both. IPv4AddressString
 * renders the stored bytes in dotted decimal.
 */
using System;

namespace OBP_Library_V2
{
    public class OBPGetDHCPServerAddress : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0981; // 2433
        #endregion
		#region Constructors

        public OBPGetDHCPServerAddress() : base(MESSAGE_ID) 
		{
            mHasResponse = true;
		}
		
        public OBPGetDHCPServerAddress(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = true;
		}
		
        public OBPGetDHCPServerAddress(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = true;
		}
		
        public OBPGetDHCPServerAddress(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = true;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// Chooses the interface. It must be set before Send, which reads it only at call time, and
        /// it defaults to 0.
        /// </summary>
        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }

        public byte NetMask
        {
            get { return mNetMask; }
        }

        /// <summary>
        /// Returns the internal array by reference, so its contents change on the next Send.
        /// </summary>
        public byte[] IPv4Address
        {
            get { return mIPv4Address; }
        }

        public string IPv4AddressString
        {
            // For example, bytes 192, 168, 1, 1 become 192.168.1.1. A new or failed instance shows
            // 0.0.0.0.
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
                // Index 4 sits just past the four address bytes read from index 0.
                mNetMask = mResponse.GetImmediateByte(4);
            }
            else
            {
                // Cleared in place, so arrays already handed out through IPv4Address also read as
                // zero.
                Array.Clear(mIPv4Address, 0, mIPv4Address.Length);
                mNetMask = 0;
            }
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected byte[] mIPv4Address = new byte[4];
        protected byte mNetMask = 0;

        #endregion Member Data
    }
}
