/*
 * Queries one DHCP flag byte for an interface. Send puts InterfaceIndex into mRequest, calls
 * base.Send, and on success copies the first reply byte into DHCPEnabled.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetDHCPEnabled : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000a00;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mDHCPEnabled = 0;
    public byte DHCPEnabled { get { return mDHCPEnabled; } }
    
    
    public OBPGetDHCPEnabled() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetDHCPEnabled(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetDHCPEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetDHCPEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      
      bool result = base.Send();
      // A failed send or an error reply resets the flag to 0, so a value from an earlier Send
      // never survives; a true return with an error reply still reads 0.
      if (result && !mResponse.IsError) {
          mDHCPEnabled = mResponse.GetImmediateByte(0);
      } else {
          mDHCPEnabled = 0;
      }
      return result;
    }
  }
}
