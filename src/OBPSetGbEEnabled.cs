/*
 * Sets the GbE enable byte of an interface: callers fill InterfaceIndex and GbEEnabled, and Send
 * writes the index then the flag at offset 1 into mRequest before base.Send. No reply data is
 * read.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetGbEEnabled : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000930;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mGbEEnabled =   0;
    public byte GbEEnabled { get { return mGbEEnabled; } set { mGbEEnabled = value; } }
    
    public OBPSetGbEEnabled() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetGbEEnabled(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetGbEEnabled(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetGbEEnabled(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      // The flag byte is passed on as given, so any value 0 to 255 is sent unchanged; both bytes
      // are rewritten on every Send, so the object can be reused after changing either property.
      mRequest.SetImmediateData(mGbEEnabled, 1); // 1 byte immediate data offset
      
      bool result = base.Send();      
      return result;
    }
  }
}
