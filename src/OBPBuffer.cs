using System;
using System.Buffers.Binary;

namespace OBP_Library_V2
{
    /// <summary>
    /// One message frame over a byte array: a 44-byte header that holds up to 16 bytes of immediate
    /// data, then the payload, a 16-byte checksum and a 4-byte footer. Numbers are little-endian.
    /// Header: start bytes at 0, flags at 4, error number at 6, message type at 8, checksum type at
    /// 22, immediate data length at 23, immediate data at 24, bytes remaining at 40.
    /// </summary>
    public class OBPBuffer
    {
        /// <summary>
        /// Flag bits: 1 and 2 mark a reply, 4 asks the device for a reply, 8 marks an error reply.
        /// </summary>
        public const ushort FLAG_REPLY_WANTED = 0x0004;
        public const ushort FLAG_ERROR = 0x0008;

        /// <summary>
        /// Room for a reply of MAX_SPECTRA_PER_REQUEST spectra of 1024 u16 pixels, each with 64
        /// bytes of metadata and a 4-byte checksum.
        /// </summary>
        public const int DEFAULT_SIZE = PAYLOAD_OFFSET + OBPGetRawSpectrumWithMetadata.MAX_SPECTRA_PER_REQUEST * (64 + 1024 * 2 + 4) + TRAILER_SIZE;

        protected const int FLAGS_OFFSET = 4;
        protected const int ERROR_NUM_OFFSET = 6;
        protected const int MESSAGE_TYPE_OFFSET = 8;
        protected const int CHECKSUM_TYPE_OFFSET = 22;
        protected const int IMMEDIATE_LENGTH_OFFSET = 23;
        protected const int IMMEDIATE_OFFSET = 24;
        protected const int IMMEDIATE_SIZE = 16;
        protected const int BYTES_REMAINING_OFFSET = 40;
        protected const int PAYLOAD_OFFSET = 44;
        protected const int CHECKSUM_SIZE = 16;
        /// <summary>
        /// The checksum and the footer that follow the payload; BytesRemaining counts them too.
        /// </summary>
        protected const int TRAILER_SIZE = 20;

        protected byte[] mIOBuffer;

        public OBPBuffer(int size = DEFAULT_SIZE)
        {
            mIOBuffer = new byte[size];
            mIOBuffer[0] = 0xC1;
            mIOBuffer[1] = 0xC0;
            BytesRemaining = TRAILER_SIZE;
        }

        public byte[] IOBuffer
        {
            get { return mIOBuffer; }
        }

        /// <summary>
        /// Header and BytesRemaining: the bytes a transport moves for this frame.
        /// </summary>
        public int FrameLength
        {
            get { return PAYLOAD_OFFSET + (int)BytesRemaining; }
        }

        public uint MessageType
        {
            get { return ReadUInt(MESSAGE_TYPE_OFFSET); }
            set { BinaryPrimitives.WriteUInt32LittleEndian(mIOBuffer.AsSpan(MESSAGE_TYPE_OFFSET), value); }
        }

        public ushort Flags
        {
            get { return ReadUShort(FLAGS_OFFSET); }
            set { BinaryPrimitives.WriteUInt16LittleEndian(mIOBuffer.AsSpan(FLAGS_OFFSET), value); }
        }

        public ushort ErrorNum
        {
            get { return ReadUShort(ERROR_NUM_OFFSET); }
            set { BinaryPrimitives.WriteUInt16LittleEndian(mIOBuffer.AsSpan(ERROR_NUM_OFFSET), value); }
        }

        /// <summary>
        /// 0 means no checksum.
        /// </summary>
        public byte ChecksumType
        {
            get { return mIOBuffer[CHECKSUM_TYPE_OFFSET]; }
            set { mIOBuffer[CHECKSUM_TYPE_OFFSET] = value; }
        }

        /// <summary>
        /// The payload length plus the 20 bytes of checksum and footer that follow it.
        /// </summary>
        public uint BytesRemaining
        {
            get { return ReadUInt(BYTES_REMAINING_OFFSET); }
            set { BinaryPrimitives.WriteUInt32LittleEndian(mIOBuffer.AsSpan(BYTES_REMAINING_OFFSET), value); }
        }

        /// <summary>
        /// True when the error flag of a reply is set.
        /// </summary>
        public bool IsError
        {
            get { return (Flags & FLAG_ERROR) != 0; }
        }

        /// <summary>
        /// Never more than the 16 bytes the header holds, whatever a received frame claims.
        /// </summary>
        public byte ImmediateDataLen
        {
            get { return Math.Min(mIOBuffer[IMMEDIATE_LENGTH_OFFSET], (byte)IMMEDIATE_SIZE); }
        }

        public byte ImmediateData0
        {
            get { return mIOBuffer[IMMEDIATE_OFFSET]; }
        }

        /// <summary>
        /// Never more than the array holds after the header and trailer, whatever a received frame
        /// claims.
        /// </summary>
        public int PayloadLen
        {
            get { return (int)Math.Min(Math.Max(BytesRemaining, TRAILER_SIZE) - TRAILER_SIZE, (uint)(mIOBuffer.Length - PAYLOAD_OFFSET - TRAILER_SIZE)); }
        }

        public void SetImmediateData(byte value, int offset = 0)
        {
            WriteImmediate(offset, 1)[0] = value;
        }

        public void SetImmediateData(ushort value, int offset = 0)
        {
            BinaryPrimitives.WriteUInt16LittleEndian(WriteImmediate(offset, 2), value);
        }

        public void SetImmediateData(uint value, int offset = 0)
        {
            BinaryPrimitives.WriteUInt32LittleEndian(WriteImmediate(offset, 4), value);
        }

        public void SetImmediateData(float value, int offset = 0)
        {
            BinaryPrimitives.WriteSingleLittleEndian(WriteImmediate(offset, 4), value);
        }

        public void SetImmediateData(byte[] value, int offset = 0)
        {
            value.CopyTo(WriteImmediate(offset, value.Length));
        }

        public void SetImmediateDataAtOffset(byte[] value, int offset)
        {
            SetImmediateData(value, offset);
        }

        public void SetPayload(byte[] value)
        {
            SetPayloadAtOffset(value, 0);
        }

        public void SetPayload(byte value, int offset)
        {
            WritePayload(offset, 1)[0] = value;
        }

        public void SetPayloadAtOffset(byte[] value, int offset)
        {
            value.CopyTo(WritePayload(offset, value.Length));
        }

        public byte GetImmediateByte(int offset = 0)
        {
            return mIOBuffer[IMMEDIATE_OFFSET + offset];
        }

        public ushort GetImmediateUShort()
        {
            return ReadUShort(IMMEDIATE_OFFSET);
        }

        public uint GetImmediateUInt(int offset = 0)
        {
            return ReadUInt(IMMEDIATE_OFFSET + offset);
        }

        public float GetImmediateFloat()
        {
            return ReadFloat(IMMEDIATE_OFFSET);
        }

        /// <summary>
        /// A copy of the ImmediateDataLen bytes of immediate data.
        /// </summary>
        public byte[] GetImmediateData()
        {
            return mIOBuffer.AsSpan(IMMEDIATE_OFFSET, ImmediateDataLen).ToArray();
        }

        /// <summary>
        /// Fills into with the immediate data bytes from offset on.
        /// </summary>
        public void GetImmediateData(int offset, byte[] into)
        {
            Array.Copy(mIOBuffer, IMMEDIATE_OFFSET + offset, into, 0, into.Length);
        }

        public float[] GetImmediateDataFloatArray()
        {
            return ReadArray(IMMEDIATE_OFFSET, IMMEDIATE_OFFSET + ImmediateDataLen, 4, ReadFloat);
        }

        /// <summary>
        /// A copy of the PayloadLen bytes of payload.
        /// </summary>
        public byte[] GetPayload()
        {
            return mIOBuffer.AsSpan(PAYLOAD_OFFSET, PayloadLen).ToArray();
        }

        public byte GetPayloadByte(int offset)
        {
            return mIOBuffer[PAYLOAD_OFFSET + offset];
        }

        public uint GetPayloadUInt(int offset)
        {
            return ReadUInt(PAYLOAD_OFFSET + offset);
        }

        public ulong GetPayloadULong(int offset)
        {
            return BinaryPrimitives.ReadUInt64LittleEndian(mIOBuffer.AsSpan(PAYLOAD_OFFSET + offset));
        }

        /// <summary>
        /// The array getters return what lies from offset to the end of the payload, empty when
        /// there is none.
        /// </summary>
        public uint[] GetPayloadUIntArray(int offset)
        {
            return ReadArray(PAYLOAD_OFFSET + offset, PAYLOAD_OFFSET + PayloadLen, 4, ReadUInt);
        }

        public ushort[] GetPayloadUShortArray(int offset)
        {
            return ReadArray(PAYLOAD_OFFSET + offset, PAYLOAD_OFFSET + PayloadLen, 2, ReadUShort);
        }

        public float[] GetPayloadFloatArray(int offset)
        {
            return ReadArray(PAYLOAD_OFFSET + offset, PAYLOAD_OFFSET + PayloadLen, 4, ReadFloat);
        }

        /// <summary>
        /// ChecksumType 0, the only type this library sends, means no checksum: the field is
        /// zeroed.
        /// </summary>
        public void ComputeChecksum()
        {
            Array.Clear(mIOBuffer, PAYLOAD_OFFSET + PayloadLen, CHECKSUM_SIZE);
        }

        /// <summary>
        /// Writes the footer after the checksum, so BytesRemaining must be set first.
        /// </summary>
        public void SetFooter()
        {
            BinaryPrimitives.WriteUInt32LittleEndian(mIOBuffer.AsSpan(PAYLOAD_OFFSET + PayloadLen + CHECKSUM_SIZE), 0xC5C4C3C2);
        }

        /// <summary>
        /// Writing at offset 0 starts the frame's data afresh, so a reused message sends only what
        /// it wrote last; a write at a higher offset extends the data.
        /// </summary>
        private Span<byte> WriteImmediate(int offset, int length)
        {
            if (offset + length > IMMEDIATE_SIZE)
            {
                throw new ArgumentOutOfRangeException(nameof(length), "Immediate data holds at most 16 bytes.");
            }
            if (offset == 0)
            {
                ClearData();
            }
            mIOBuffer[IMMEDIATE_LENGTH_OFFSET] = (byte)Math.Max(ImmediateDataLen, offset + length);
            return mIOBuffer.AsSpan(IMMEDIATE_OFFSET + offset, length);
        }

        private Span<byte> WritePayload(int offset, int length)
        {
            // Taken with the trailer's 20 bytes, so a payload that leaves no room for them throws
            // before anything is changed.
            Span<byte> target = mIOBuffer.AsSpan(PAYLOAD_OFFSET + offset, length + TRAILER_SIZE).Slice(0, length);
            if (offset == 0)
            {
                ClearData();
            }
            BytesRemaining = (uint)(Math.Max(PayloadLen, offset + length) + TRAILER_SIZE);
            return target;
        }

        private void ClearData()
        {
            Array.Clear(mIOBuffer, IMMEDIATE_OFFSET, IMMEDIATE_SIZE);
            mIOBuffer[IMMEDIATE_LENGTH_OFFSET] = 0;
            BytesRemaining = TRAILER_SIZE;
        }

        private ushort ReadUShort(int position)
        {
            return BinaryPrimitives.ReadUInt16LittleEndian(mIOBuffer.AsSpan(position));
        }

        private uint ReadUInt(int position)
        {
            return BinaryPrimitives.ReadUInt32LittleEndian(mIOBuffer.AsSpan(position));
        }

        private float ReadFloat(int position)
        {
            return BinaryPrimitives.ReadSingleLittleEndian(mIOBuffer.AsSpan(position));
        }

        private T[] ReadArray<T>(int start, int end, int size, Func<int, T> read)
        {
            T[] values = new T[Math.Max(0, end - start) / size];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = read(start + i * size);
            }
            return values;
        }
    }
}
