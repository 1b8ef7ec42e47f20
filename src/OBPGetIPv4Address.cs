/*
 * Reads one IPv4 address entry of an interface, chosen by InterfaceIndex and AddressIndex. Send
 * writes both indexes into mRequest, calls base.Send, and on a good reply fills IPv4Address and
 * NetMask; IPv4AddressString formats the bytes as dotted decimal, e.g. {10,0,0,7} as 10.0.0.7.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetIPv4Address : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000a02;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mAddressIndex = 0;
    public byte AddressIndex { get { return mAddressIndex; } set { mAddressIndex = value; } }
    
    protected byte[] mIPv4Address = new byte[4];
    public byte[] IPv4Address { get { return mIPv4Address; } }

    public string IPv4AddressString { get { return string.Format("{0}.{1}.{2}.{3}", mIPv4Address[0], mIPv4Address[1], mIPv4Address[2], mIPv4Address[3]); } }
    
    protected byte mNetMask = 0;
    public byte NetMask { get { return mNetMask; } }
    
    
    public OBPGetIPv4Address() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetIPv4Address(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetIPv4Address(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetIPv4Address(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      mRequest.SetImmediateData(mAddressIndex, 1);
      
      bool result = base.Send();
      if (result && !mResponse.IsError) {
          // The reply carries the four address bytes at offsets 0 to 3 and the mask byte at offset
          // 4.
          mResponse.GetImmediateData(0, mIPv4Address);
          mNetMask = mResponse.GetImmediateByte(4);
      } else {
          // On failure or an error reply both values are zeroed so no earlier result lingers; the
          // array is cleared in place, which callers holding it will see.
          Array.Clear(mIPv4Address, 0, mIPv4Address.Length);
          mNetMask = 0;
      }
      return result;
    }
  }
}
