/*
 * Sets the Wi-Fi mode byte of an interface: callers fill InterfaceIndex and WifiMode, then Send
 * writes the index and the mode at offset 1 into mRequest before base.Send. No reply data is read.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetWifiMode : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000971;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mWifiMode =   0;
    public byte WifiMode { get { return mWifiMode; } set { mWifiMode = value; } }
    
    
    public OBPSetWifiMode() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetWifiMode(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetWifiMode(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetWifiMode(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      // The mode byte is sent unchecked, so any value 0 to 255 goes out as set.
      mRequest.SetImmediateData(mWifiMode, 1); // 1 byte immediate data offset
      
      bool result = base.Send();      
      return result;
    }
  }
}
