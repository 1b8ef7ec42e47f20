/*
 * Sets the multicast IPv4 address of one interface. The address is given as dotted text through
 * IPv4AddressString and parsed into a four-byte array. Send writes InterfaceIndex and then those
 * four bytes from offset 1 into the request, and sends it through the base class with no reply
 * expected. Set both the index and the address before calling Send.
 */
using System;

namespace OBP_Library_V2
{
    public class OBPSetMulticastAddress : OBPMessage
    {
        #region Enumerations

        public const uint MESSAGE_ID = 0x0A91; // 2705
        #endregion
		#region Constructors

        public OBPSetMulticastAddress() : base(MESSAGE_ID) 
		{
            mHasResponse = false;
		}
		
        public OBPSetMulticastAddress(ISendReceive io) : base(MESSAGE_ID, io) 
		{ 
            mHasResponse = false;
		}
		
        public OBPSetMulticastAddress(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) 
		{
            mHasResponse = false;
		}
		
        public OBPSetMulticastAddress(ISendReceive io, OBPBuffer request, OBPBuffer response) 
			: base(MESSAGE_ID, io, request, response) 
		{
			mHasResponse = false;
		}
		
		#endregion     

		#region Public Properties

        /// <summary>
        /// Chooses the interface whose multicast address is set. It is read at send time and
        /// defaults to 0.
        /// </summary>
        public byte InterfaceIndex
        {
            get { return mInterfaceIndex; }
            set { mInterfaceIndex = value; }
        }
        
        public string IPv4AddressString
        {
            // Shows whatever the array holds, including bytes kept from earlier assignments. A new
            // instance reads 0.0.0.0.
            get { return String.Format("{0}.{1}.{2}.{3}", mIPv4Address[0], mIPv4Address[1], mIPv4Address[2], mIPv4Address[3]); }
            // A part that is not a number from 0 to 255 throws a FormatException once the parts
            // before it are stored, only the first four parts are used, and missing parts leave
            // earlier bytes unchanged. For example, "239.1" stores 239, 1 and keeps bytes 2 and 3.
            set 
            {
                char[] split = { '.' };
                // A null value throws a NullReferenceException here, before anything is stored.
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
                        // Every conversion error, an empty part from a doubled dot as well as a
                        // number above 255, is rethrown as a FormatException that carries the
                        // original exception as its inner one.
                        throw new FormatException("Not an IPv4 address: " + value, e);
                    }
                    
                    // Extra parts are still converted, so a fifth part that is not a byte throws
                    // even though it would never be stored.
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
            
            bool result = base.Send();
            return result;
        }

        #endregion Public Methods

        #region Member Data 

        protected byte mInterfaceIndex = 0;
        protected byte[] mIPv4Address = new byte[4];

        #endregion Member Data
    }
}
