/*
 * Reads the SSH flag byte, which takes no interface index: Send writes nothing into mRequest
 * before base.Send and then takes ImmediateData0 of a good reply into SSHEnabled.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetSSHEnabled : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000c00;
    
    protected byte mSSHEnabled = 0;
    public byte SSHEnabled { get { return mSSHEnabled; } }
    
    
    public OBPGetSSHEnabled() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetSSHEnabled(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetSSHEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetSSHEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      
      bool result = base.Send();
      // Failure or an error reply resets SSHEnabled to 0, so it never keeps a value from an
      // earlier Send.
      if (result && !mResponse.IsError) {
          mSSHEnabled = mResponse.ImmediateData0;
      } else {
          mSSHEnabled = 0;
      }
      return result;
    }
  }
}
