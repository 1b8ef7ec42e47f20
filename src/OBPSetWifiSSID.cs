/*
 * Sets the Wi-Fi SSID of an interface: callers fill InterfaceIndex and SSID, and Send writes the
 * index then the UTF-8 bytes of the name, in immediate data or payload by length, before
 * base.Send. No reply data is read.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPSetWifiSSID : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000970;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected string mSSID =   "";
    public string SSID { get { return mSSID; } set { mSSID = value; } }
    
    
    public OBPSetWifiSSID() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPSetWifiSSID(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPSetWifiSSID(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPSetWifiSSID(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      if (mSSID.Length < 16) {
          mRequest.SetImmediateData(mInterfaceIndex);
          mRequest.SetImmediateDataAtOffset(Encoding.UTF8.GetBytes(mSSID), 1);
      } else {
          mRequest.SetPayload(mInterfaceIndex, 0);
          mRequest.SetPayloadAtOffset(Encoding.UTF8.GetBytes(mSSID), 1);
      }
      
      bool result = base.Send();      
      return result;
    }
  }
}
