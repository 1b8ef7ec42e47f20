/*
 * Queries the DHCP server flag for an interface: Send puts InterfaceIndex into mRequest, calls
 * base.Send, and on a good reply takes ImmediateData0 into DHCPEnabled.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetDHCPServerEnabled : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000980;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mDHCPEnabled = 0;
    public byte DHCPEnabled { get { return mDHCPEnabled; } }
    
    
    public OBPGetDHCPServerEnabled() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetDHCPServerEnabled(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetDHCPServerEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetDHCPServerEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      
      bool result = base.Send();
      // Both a false result and an error reply clear the flag to 0, so DHCPEnabled never keeps the
      // answer of an earlier Send; the bool returned does not reflect IsError.
      if (result && !mResponse.IsError) {
          mDHCPEnabled = mResponse.ImmediateData0;
      } else {
          mDHCPEnabled = 0;
      }
      return result;
    }
  }
}
