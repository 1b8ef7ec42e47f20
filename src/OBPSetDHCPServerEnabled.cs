/*
 * Sets the DHCP server flag of an interface: callers fill InterfaceIndex and DHCPEnabled, then
 * Send writes them as two request bytes, index then flag, before base.Send. No reply data is read.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetDHCPServerEnabled : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000990;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mDHCPEnabled = 0;
    public byte DHCPEnabled { get { return mDHCPEnabled; } set { mDHCPEnabled = value; } }
    
    
    public OBPSetDHCPServerEnabled() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetDHCPServerEnabled(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetDHCPServerEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetDHCPServerEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      // Placing the flag at offset 1 keeps it from overwriting the interface index at the front;
      // the byte goes out as set, with no check that it is 0 or 1.
      mRequest.SetImmediateData(mDHCPEnabled, 1); // 1 byte immediate data offset
      
      bool result = base.Send();      
      return result;
    }
  }
}
