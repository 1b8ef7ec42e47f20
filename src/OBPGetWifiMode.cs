/*
 * Reads the Wi-Fi mode byte of an interface: Send writes InterfaceIndex into mRequest, calls
 * base.Send, and on a good reply copies ImmediateData0 into WifiMode.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetWifiMode : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000961;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mWifiMode = 0;
    public byte WifiMode { get { return mWifiMode; } }
    
    
    public OBPGetWifiMode() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetWifiMode(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetWifiMode(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetWifiMode(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      
      bool result = base.Send();
      // A false result or error reply sets WifiMode to 0, so no earlier reading survives; a true
      // return can still come with an error reply, in which case the mode reads 0.
      if (result && !mResponse.IsError) {
          mWifiMode = mResponse.ImmediateData0;
      } else {
          mWifiMode = 0;
      }
      return result;
    }
  }
}
