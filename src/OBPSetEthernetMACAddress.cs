using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetEthernetMACAddress : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000950;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte[] mMACAddress = new byte[6];
    /// <summary>
    /// Exactly six bytes are copied. A shorter array throws, extra bytes are ignored, and later
    /// edits to the caller's array do not reach the message.
    /// </summary>
    public byte[] MACAddress { get { return mMACAddress; } set { Array.Copy(value, 0, mMACAddress, 0, mMACAddress.Length); } }

    public string MACAddressString
    {
      get
      {
        return string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", mMACAddress[0], mMACAddress[1], mMACAddress[2], mMACAddress[3], mMACAddress[4], mMACAddress[5]);
      }
      
      set
      {
        // Fields are hex, split on ':'. For example, "00:1A:2B:3C:4D:5E" gives
        // {0x00,0x1A,0x2B,0x3C,0x4D,0x5E}. A field that fails to parse or exceeds FF throws a
        // FormatException once the fields before it are stored, fields past the sixth are
        // dropped, and missing trailing fields keep their old bytes.
        char[] delimiter = { ':' };
            string[] fields = value.Split(delimiter);
            int index = 0;
            foreach(string field in fields) {
                byte addressByte = 0;
                try {
                    addressByte = Convert.ToByte(field, 16);
                }
                catch(Exception e) { throw new FormatException("Not a MAC address: " + value, e); }
                if (index < mMACAddress.Length) {
                    mMACAddress[index++] = addressByte;
                }
            }

      }
    }
    
    
    public OBPSetEthernetMACAddress() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetEthernetMACAddress(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetEthernetMACAddress(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetEthernetMACAddress(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      // The six address bytes follow the interface index, at offsets 1 to 6.
      mRequest.SetImmediateDataAtOffset(mMACAddress, 1);
      
      bool result = base.Send();      
      return result;
    }
  }
}
