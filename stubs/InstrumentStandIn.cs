// Stand-in for the instrument at the other end of the link, a spectrometer that these machines
// lack. It is not the device: it plays the device's side of ISendReceive in-process, so the
// library's messages can run end to end in the example and the tests. It reads each request and
// builds each reply with OBPBuffer, keeps what it is sent, answers a Get with what its Set wrote
// or with what the caller gave it through Preset, and refuses what it has nothing for with an
// error reply. It has no timing, no acquisition engine and no state machine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBP_Library_V2
{
    /// <summary>
    /// The instrument's side of the link, in-process.
    /// </summary>
    public class InstrumentStandIn : ISendReceive
    {
        /// <summary>
        /// Each OBPGetX message ID with the ID of OBPSetX, whose kept data answers it.
        /// </summary>
        private static readonly Dictionary<uint, uint> mSetOfGet = typeof(OBPMessage).Assembly.GetTypes()
            .Where(get => get.Name.StartsWith("OBPGet") && SetClass(get) != null)
            .ToDictionary(get => MessageId(get), get => MessageId(SetClass(get)));

        private readonly Dictionary<uint, List<byte[]>> mKept = new Dictionary<uint, List<byte[]>>();
        private readonly Dictionary<uint, List<byte[]>> mPresets = new Dictionary<uint, List<byte[]>>();

        /// <summary>
        /// Per interface, each address with its netmask after it, five bytes.
        /// </summary>
        private readonly Dictionary<byte, List<byte[]>> mIPv4Addresses = new Dictionary<byte, List<byte[]>>();

        private readonly OBPBuffer mReply = new OBPBuffer();

        /// <summary>
        /// The library's own instrument side of OBPGetRawSpectrumWithMetadata builds its replies in
        /// mSpectraFrame.
        /// </summary>
        private readonly OBPBuffer mSpectraFrame = new OBPBuffer();
        private readonly OBPGetRawSpectrumWithMetadata mSpectra;
        private uint mSpectrumCounter = 0;
        private ulong mMicrosecondCounter = 0;

        /// <summary>
        /// The reply that the next Receive hands over, or null.
        /// </summary>
        private OBPBuffer mPending = null;

        public InstrumentStandIn(uint numPixels = 1024)
        {
            mSpectra = new OBPGetRawSpectrumWithMetadata(mSpectraFrame, new OBPBuffer());
            mSpectra.InitServerOneTime(numPixels);
        }

        /// <summary>
        /// Gives a read-only value: a Get of messageId whose request data starts data's bytes is
        /// answered with the rest of data.
        /// </summary>
        public void Preset(uint messageId, byte[] data)
        {
            Entries(mPresets, messageId).Add(data);
        }

        /// <summary>
        /// The data of the last request of messageId, or null when none came.
        /// </summary>
        public byte[] Kept(uint messageId)
        {
            return mKept.TryGetValue(messageId, out List<byte[]> kept) ? kept.Last() : null;
        }

        public bool Send(byte[] buffer, int length)
        {
            OBPBuffer request = new OBPBuffer(buffer.Length);
            Array.Copy(buffer, request.IOBuffer, length);
            uint type = request.MessageType;
            byte[] data = (request.ImmediateDataLen > 0) ? request.GetImmediateData() : request.GetPayload();
            Entries(mKept, type).Add(data);
            UpdateIPv4Addresses(type, data);

            mPending = null;
            if ((request.Flags & OBPBuffer.FLAG_REPLY_WANTED) == 0)
            {
                return true;
            }
            if (type == OBPGetRawSpectrumWithMetadata.MESSAGE_ID)
            {
                mSpectra.InitServerResponse(request.GetImmediateUInt(), mSpectrumCounter, mMicrosecondCounter);
                mSpectrumCounter += (uint)mSpectra.Spectrum.Length;
                mMicrosecondCounter += 1000;
                mPending = mSpectraFrame;
            }
            else
            {
                mPending = Reply(type, Answer(type, data));
            }
            return true;
        }

        public bool Receive(byte[] buffer)
        {
            if (mPending == null)
            {
                return false;
            }
            Array.Copy(mPending.IOBuffer, buffer, mPending.FrameLength);
            mPending = null;
            return true;
        }

        /// <summary>
        /// The reply data for a Get whose request data is prefix, or null when there is none.
        /// </summary>
        private byte[] Answer(uint type, byte[] prefix)
        {
            if (type == OBPWriteSPIMasterFullDuplex.MESSAGE_ID)
            {
                return prefix.Skip(2).ToArray();
            }
            if (type == OBPGetNumIPv4Addresses.MESSAGE_ID || type == OBPGetIPv4Address.MESSAGE_ID)
            {
                if (!mIPv4Addresses.TryGetValue(prefix[0], out List<byte[]> addresses))
                {
                    return null;
                }
                if (type == OBPGetNumIPv4Addresses.MESSAGE_ID)
                {
                    return new byte[] { (byte)addresses.Count };
                }
                return (prefix[1] < addresses.Count) ? addresses[prefix[1]] : null;
            }
            byte[] entry = (mSetOfGet.TryGetValue(type, out uint set) ? Latest(mKept, set, prefix) : null) ?? Latest(mPresets, type, prefix);
            return entry?.Skip(prefix.Length).ToArray();
        }

        private void UpdateIPv4Addresses(uint type, byte[] data)
        {
            if (type == OBPAddIPv4Address.MESSAGE_ID)
            {
                Entries(mIPv4Addresses, data[0]).Add(data.Skip(1).Take(5).ToArray());
            }
            else if (type == OBPDeleteIPv4AddressByIndex.MESSAGE_ID && mIPv4Addresses.TryGetValue(data[0], out List<byte[]> byIndex) && data[1] < byIndex.Count)
            {
                byIndex.RemoveAt(data[1]);
            }
            else if (type == OBPDeleteIPv4AddressByAddress.MESSAGE_ID && mIPv4Addresses.TryGetValue(data[0], out List<byte[]> byAddress))
            {
                byAddress.RemoveAll(address => address.Take(4).SequenceEqual(data.Skip(1).Take(4)));
            }
        }

        /// <summary>
        /// A reply of type carrying answer, in immediate data up to 16 bytes and in the payload
        /// beyond; a null answer gives an error reply.
        /// </summary>
        private OBPBuffer Reply(uint type, byte[] answer)
        {
            mReply.MessageType = type;
            mReply.Flags = (ushort)((answer == null) ? 3 | OBPBuffer.FLAG_ERROR : 3);
            mReply.ErrorNum = (ushort)((answer == null) ? 1 : 0);
            if (answer != null && answer.Length > 16)
            {
                mReply.SetPayload(answer);
            }
            else
            {
                mReply.SetImmediateData(answer ?? new byte[0]);
            }
            mReply.ComputeChecksum();
            mReply.SetFooter();
            return mReply;
        }

        /// <summary>
        /// The latest entry of id that starts with prefix, or null.
        /// </summary>
        private static byte[] Latest(Dictionary<uint, List<byte[]>> entries, uint id, byte[] prefix)
        {
            return entries.TryGetValue(id, out List<byte[]> list) ? list.LastOrDefault(entry => entry.Take(prefix.Length).SequenceEqual(prefix)) : null;
        }

        private static List<byte[]> Entries<TKey>(Dictionary<TKey, List<byte[]>> entries, TKey id)
        {
            if (!entries.ContainsKey(id))
            {
                entries[id] = new List<byte[]>();
            }
            return entries[id];
        }

        private static Type SetClass(Type get)
        {
            return get.Assembly.GetType(get.FullName.Replace("OBPGet", "OBPSet"));
        }

        private static uint MessageId(Type message)
        {
            return (uint)message.GetField("MESSAGE_ID").GetValue(null);
        }
    }
}
