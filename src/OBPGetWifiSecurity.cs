/*
 * Reads the Wi-Fi security byte of an interface: Send writes InterfaceIndex into mRequest, calls
 * base.Send, and on a good reply copies ImmediateData0 into WifiSecurity.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetWifiSecurity : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000962;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mWifiSecurity = 0;
    public byte WifiSecurity { get { return mWifiSecurity; } }
    
    
    public OBPGetWifiSecurity() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetWifiSecurity(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetWifiSecurity(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetWifiSecurity(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      
      bool result = base.Send();
      // Both a false result and an error reply set WifiSecurity to 0, so stale values from a
      // previous Send are dropped; the returned bool is not checked against IsError here.
      if (result && !mResponse.IsError) {
          mWifiSecurity = mResponse.ImmediateData0;
      } else {
          mWifiSecurity = 0;
      }
      return result;
    }
  }
}
