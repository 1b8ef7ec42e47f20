/*
 * Reads the Wi-Fi SSID of an interface: Send writes InterfaceIndex into mRequest, calls base.Send,
 * and turns the reply bytes into SSID through BytesToString.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetWifiSSID : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000960;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected string mSSID =   "";
    public string SSID { get { return mSSID; } }
    
    
    public OBPGetWifiSSID() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetWifiSSID(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetWifiSSID(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetWifiSSID(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      
      bool result = base.Send();
      if (result && !mResponse.IsError) {
          // The reply may carry the name in immediate data or, when that is empty, in the payload,
          // so both places are checked in that order.
          byte[] data = mResponse.ImmediateDataLen > 0 ? mResponse.GetImmediateData() : mResponse.GetPayload();
          mSSID = BytesToString(data);
      } else {
          // Failure or an error reply leaves an empty string, never an older SSID or null.
          mSSID = "";
      }
      return result;
    }
  }
}
