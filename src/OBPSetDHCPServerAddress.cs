/*
 * Sets the IPv4 address and net mask of one interface. Callers give the address as dotted text
 * through IPv4AddressString, which parses it into a four-byte array. Send then places
 * InterfaceIndex, the four address bytes starting at offset 1, and NetMask at offset 5 into the
 * request, and sends it with no reply expected. All three values are read only when Send runs.
 */
using System;

namespace OBP_Library_V2
{
    public class OBPSetDHCPServerAddress : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0991; // 2449
        #endregion
		#region Constructors

        public OBPSetDHCPServerAddress() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPSetDHCPServerAddress(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPSetDHCPServerAddress(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPSetDHCPServerAddress(ISendReceive io, OBPBuffer request, OBPBuffer response) 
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

        public byte NetMask
        {
            get { return mNetMask; }
            set { mNetMask = value; }
        }

        /// <summary>
        /// The getter echoes the stored bytes, so after a partial or failed assignment it shows
        /// which bytes were actually changed.
        /// </summary>
        public string IPv4AddressString
        {
            get { return String.Format("{0}.{1}.{2}.{3}", mIPv4Address[0], mIPv4Address[1], mIPv4Address[2], mIPv4Address[3]); }
            set 
            {
                char[] split = { '.' };
                // A null value throws here, before any byte is changed.
                string[] stringComponents = value.Split(split);
                
                int i = 0;
                foreach (string s in stringComponents)
                {
                    byte b = 0;
                    try
                    {
                        b = System.Convert.ToByte(s);
                    }
                    catch (Exception e)
                    {
                        throw new FormatException("Not an IPv4 address: " + value, e);
                    }
                    
                    if (i < mIPv4Address.Length)
                    {
                        mIPv4Address[i++] = b;
                    }
                }
            }
        }
		
		#endregion Public Properties
		
		#region Public Methods

        public override bool Send()
        {
            mRequest.SetImmediateData(mInterfaceIndex);
            mRequest.SetImmediateDataAtOffset(mIPv4Address, 1);
            mRequest.SetImmediateData(mNetMask, 5);
            
            bool result = base.Send();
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
