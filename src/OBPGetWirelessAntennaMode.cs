/*
 * Sends message 0x904 with no request data and stores the first immediate byte of the reply in
 * AntennaMode. Unlike the interface queries, no index is placed in the request.
 */
using System;

namespace OBP_Library_V2
{
    public class OBPGetWirelessAntennaMode : OBPMessage
    {
        public new const uint MESSAGE_ID = 0x904;

        protected byte mAntennaMode = 0;

        public OBPGetWirelessAntennaMode()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        public OBPGetWirelessAntennaMode(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        public OBPGetWirelessAntennaMode(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        public OBPGetWirelessAntennaMode(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public byte AntennaMode
        {
            get { return mAntennaMode; }
        }

        public override bool Send()
        {
            bool ret = base.Send();
            // The byte is read only after a successful, non-error response; otherwise zero is
            // stored, which also clears any earlier value.
            mAntennaMode = ((ret && !mResponse.IsError) ? mResponse.ImmediateData0 : (Byte)0);
            return ret;
        }
    }
}
