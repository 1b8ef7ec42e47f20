/*
 * Sets the SSH flag, which has no interface index: callers fill SSHEnabled and Send writes that
 * single byte into mRequest before base.Send. No reply data is read.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetSSHEnabled : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000c10;
    
    protected byte mSSHEnabled = 0;
    public byte SSHEnabled { get { return mSSHEnabled; } set { mSSHEnabled = value; } }
    
    
    public OBPSetSSHEnabled() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetSSHEnabled(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetSSHEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetSSHEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mSSHEnabled);

      
      // The flag is the only request byte here, unlike the per-interface setters that put it at
      // offset 1.
      bool result = base.Send();      
      return result;
    }
  }
}
