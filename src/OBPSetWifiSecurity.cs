/*
 * Sets the Wi-Fi security byte of an interface: callers fill InterfaceIndex and WifiSecurity, then
 * Send writes the index and the security byte at offset 1 into mRequest before base.Send. No reply
 * data is read.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetWifiSecurity : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000972;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mWifiSecurity = 0;
    public byte WifiSecurity { get { return mWifiSecurity; } set { mWifiSecurity = value; } }
    
    
    public OBPSetWifiSecurity() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetWifiSecurity(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetWifiSecurity(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetWifiSecurity(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      // The byte goes out as set with no range check; rewriting both bytes on every Send lets one
      // object be reused after changing either property.
      mRequest.SetImmediateData(mWifiSecurity, 1); // 1 byte immediate data offset
      
      bool result = base.Send();      
      return result;
    }
  }
}
