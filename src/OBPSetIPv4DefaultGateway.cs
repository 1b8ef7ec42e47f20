/*
 * Sets the IPv4 default gateway of an interface. Callers fill InterfaceIndex and the gateway, as
 * bytes or dotted text, then Send writes the index and the four gateway bytes from offset 1 into
 * mRequest before base.Send; no reply data is read.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetIPv4DefaultGateway : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000a18;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte[] mIPv4Address = new byte[4];
    /// <summary>
    /// Only the first four bytes are copied into the held array; a shorter array makes Array.Copy
    /// throw, and the getter returns the array itself.
    /// </summary>
    public byte[] IPv4Address { get { return mIPv4Address; } set { Array.Copy(value, 0, mIPv4Address, 0, mIPv4Address.Length); } }

    public string IPv4AddressString
    {
      get
      {
        return string.Format("{0}.{1}.{2}.{3}", mIPv4Address[0], mIPv4Address[1], mIPv4Address[2], mIPv4Address[3]);
      }
      
      set
      {
        char[] delimiter = { '.' };
            string[] fields = value.Split(delimiter);
            int index = 0;
            foreach(string field in fields) {
                byte addressByte = 0;
                try {
                    addressByte = Convert.ToByte(field);
                }
                catch(Exception e) { throw new FormatException("Not an IPv4 address: " + value, e); }
                if (index < mIPv4Address.Length) {
                    mIPv4Address[index++] = addressByte;
                }
            }

      }
    }
    
    
    public OBPSetIPv4DefaultGateway() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetIPv4DefaultGateway(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetIPv4DefaultGateway(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetIPv4DefaultGateway(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      mRequest.SetImmediateDataAtOffset(mIPv4Address, 1);
      
      bool result = base.Send();      
      return result;
    }
  }
}
