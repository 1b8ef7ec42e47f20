/*
 * Asks how many IPv4 addresses an interface holds: Send writes InterfaceIndex into mRequest, calls
 * base.Send, and on a good reply takes the first reply byte as the count, so the range is 0 to
 * 255.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetNumIPv4Addresses : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000a01;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mNumIPv4Addresses = 0;
    public byte NumIPv4Addresses { get { return mNumIPv4Addresses; } }
    
    
    public OBPGetNumIPv4Addresses() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetNumIPv4Addresses(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetNumIPv4Addresses(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetNumIPv4Addresses(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      
      bool result = base.Send();
      // A failed send or error reply sets the count to 0, which reads the same as an interface
      // with no addresses; the returned bool does not tell an error reply apart.
      if (result && !mResponse.IsError) {
          mNumIPv4Addresses = mResponse.GetImmediateByte(0);
      } else {
          mNumIPv4Addresses = 0;
      }
      return result;
    }
  }
}
