/*
 * Reads the IPv4 default gateway of an interface: Send writes InterfaceIndex into mRequest, calls
 * base.Send, and on a good reply fills the four gateway bytes from the reply's immediate data at
 * offset 0. IPv4AddressString shows them dotted, e.g. {192,168,0,1} as 192.168.0.1.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetIPv4DefaultGateway : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000a08;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte[] mIPv4Address = new byte[4];
    public byte[] IPv4Address { get { return mIPv4Address; } }

    public string IPv4AddressString { get { return string.Format("{0}.{1}.{2}.{3}", mIPv4Address[0], mIPv4Address[1], mIPv4Address[2], mIPv4Address[3]); } }
    
    
    public OBPGetIPv4DefaultGateway() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetIPv4DefaultGateway(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetIPv4DefaultGateway(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetIPv4DefaultGateway(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      
      bool result = base.Send();
      if (result && !mResponse.IsError) {
          mResponse.GetImmediateData(0, mIPv4Address);
      } else {
          Array.Clear(mIPv4Address, 0, mIPv4Address.Length);
      }
      return result;
    }
  }
}
