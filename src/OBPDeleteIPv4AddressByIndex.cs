/*
 * Sends a request that removes the IPv4 address at a given position on an interface, identified by
 * two bytes: InterfaceIndex and AddressIndex. Send writes the interface index and then the address
 * index at offset 1 into mRequest before calling base.Send; no reply data is read.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;

namespace OBP_Library_V2
{
  public class OBPDeleteIPv4AddressByIndex : OBPMessage
  {
    public const UInt32 MESSAGE_ID = 0x00000a11;
    
    protected byte mInterfaceIndex = 0;
    public byte InterfaceIndex { get { return mInterfaceIndex; } set { mInterfaceIndex = value; } }
    
    protected byte mAddressIndex = 0;
    public byte AddressIndex { get { return mAddressIndex; } set { mAddressIndex = value; } }
    
    
    public OBPDeleteIPv4AddressByIndex() : base(MESSAGE_ID) {
      mHasResponse = false;
    }
    
    public OBPDeleteIPv4AddressByIndex(ISendReceive io) : base(MESSAGE_ID, io) {
      mHasResponse = false;
    }
    
    public OBPDeleteIPv4AddressByIndex(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) {
      mHasResponse = false;
    }

    public OBPDeleteIPv4AddressByIndex(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) {
      mHasResponse = false;
    }

    public override bool Send() {
      // Populate request fields, prior to Send
      mRequest.SetImmediateData(mInterfaceIndex);
      // Offset 1 keeps this byte from overwriting the interface index written just before.
      mRequest.SetImmediateData(mAddressIndex, 1);
      
      bool result = base.Send();      
      return result;
    }
  }
}
