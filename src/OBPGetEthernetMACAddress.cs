/*
 * Reads an interface's six-byte Ethernet MAC address: Send puts InterfaceIndex into mRequest,
 * calls base.Send, and on a good reply fills MACAddress from the reply's immediate data.
 * MACAddressString renders it as upper-case hex pairs, so {0x00,0x1A,0x2B,0x3C,0x4D,0x5E} shows as
 * 00:1A:2B:3C:4D:5E.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPGetEthernetMACAddress : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000940;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte[] mMACAddress = new byte[6];
    public byte[] MACAddress { get { return mMACAddress; } }

    public string MACAddressString { get { return string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", mMACAddress[0], mMACAddress[1], mMACAddress[2], mMACAddress[3], mMACAddress[4], mMACAddress[5]); } }
    
    
    public OBPGetEthernetMACAddress() : base(MESSAGE_ID) {
      mHasResponse = true;
    }
    
    public OBPGetEthernetMACAddress(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = true;
    }
    
    public OBPGetEthernetMACAddress(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = true;
    }

    public OBPGetEthernetMACAddress(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = true;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      
      bool result = base.Send();
      if (result && !mResponse.IsError) {
          // The reply bytes go into the same array the getter hands out, so references taken
          // earlier see the new address; on failure or an error reply that array is zeroed
          // instead.
          mResponse.GetImmediateData(0, mMACAddress);
      } else {
          Array.Clear(mMACAddress, 0, mMACAddress.Length);
      }
      return result;
    }
  }
}
