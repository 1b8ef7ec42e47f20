/*
 * Sets the Wi-Fi passphrase of an interface: callers fill InterfaceIndex and Passphrase, then Send
 * encodes the text as UTF-8 and writes it after the index, choosing immediate data or payload by
 * length, before base.Send. No reply data is read.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetWifiPassphrase : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000973;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected string mPassphrase =   "";
    public string Passphrase { get { return mPassphrase; } set { mPassphrase = value; } }
    
    
    public OBPSetWifiPassphrase() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetWifiPassphrase(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetWifiPassphrase(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetWifiPassphrase(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      if (mPassphrase.Length < 16) {
          mRequest.SetImmediateData(mInterfaceIndex);
          mRequest.SetImmediateDataAtOffset(Encoding.UTF8.GetBytes(mPassphrase), 1);
      } else {
          mRequest.SetPayload(mInterfaceIndex, 0);
          mRequest.SetPayloadAtOffset(Encoding.UTF8.GetBytes(mPassphrase), 1);
      }
      
      bool result = base.Send();      
      return result;
    }
  }
}
