namespace OBP_Library_V2
{
    /// <summary>
    /// GetStatusLed.
    /// </summary>
    public class OBPGetStatusLED : OBPMessage
    {
        /// <summary>
        /// GetStatusLed message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x000700;

        /// <summary>
        /// Backing field for LedStatus.
        /// </summary>
        protected uint mLedStatus = 0;

        /// <summary>
        /// GetStatusLED constructor.
        /// </summary>
        public OBPGetStatusLED()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetStatusLED constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPGetStatusLED(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetStatusLED constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetStatusLED(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetStatusLED constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetStatusLED(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// Gets the status of the single OBP status LED.
        /// </summary>
        public uint LedStatus
        {
            get { return mLedStatus; }
        }

        /// <summary>
        /// Sends this message to an OBP spectrometer and receives a response.
        /// </summary>
        /// <returns>True if the message was successfully sent and if a response was received.</returns>
        public override bool Send()
        {
            bool status = base.Send();
            // The LED state comes from the response's immediate data; a failed or error response
            // reports 0.
            mLedStatus = (status && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;
            return status;
        }
    }
    /// <summary>
    /// SetStatusLed.
    /// </summary>
    public class OBPSetStatusLED : OBPMessage
    {
        /// <summary>
        /// SetStatusLed message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x000701;

        /// <summary>
        /// Backing field for LedStatus.
        /// </summary>
        protected uint mLedStatus = 0;

        /// <summary>
        /// SetStatusLED constructor.
        /// </summary>
        public OBPSetStatusLED()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// SetStatusLED constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPSetStatusLED(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// SetStatusLED constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPSetStatusLED(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// SetStatusLED constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPSetStatusLED(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// Gets or sets the status of the single OBP status LED.
        /// </summary>
        public uint LedStatus
        {
            get { return mLedStatus; }
            set { mLedStatus = value; }
        }

        /// <summary>
        /// Sends this message to an OBP spectrometer and receives a response.
        /// </summary>
        /// <returns>True if the message was successfully sent and if a response was received.</returns>
        public override bool Send()
        {
            // The LED value travels as the request's immediate data, so it must be set before the
            // base send.
            mRequest.SetImmediateData(mLedStatus);
            bool status = base.Send();
            return status;
        }
    }

    /// <summary>
    /// AbortAcquisition.
    /// </summary>
    public class OBPAbortAcquisition : OBPMessage
    {
        /// <summary>
        /// AbortAcquisition message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x001C03;

        /// <summary>
        /// AbortAcquisition constructor.
        /// </summary>
        public OBPAbortAcquisition()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// AbortAcquisition constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPAbortAcquisition(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// AbortAcquisition constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPAbortAcquisition(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// AbortAcquisition constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPAbortAcquisition(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
    }

    /// <summary>
    /// Requests a single spectrum for use with a low-level interface.
    /// </summary>
    public class OBPGetBufferedSpectrum : OBPMessage
    {
        /// <summary>
        /// GetBufferedSpectrum message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x001C00;

        /// <summary>
        /// Backing field for BufferedSpectrum.
        /// </summary>
        protected uint[] mBufferedSpectrum = null;

        protected uint[] mPixels = null;

        protected uint mMaxValue = 0;

        protected int mMaxValuePixelNum = 0;

        protected uint mSpectrumCount = 0;

        protected ulong mTickCount = 0;

        protected uint mIntegrationTime = 0;

        protected byte mTriggerMode = 0;

        /// <summary>
        /// GetBufferedSpectrum constructor.
        /// </summary>
        public OBPGetBufferedSpectrum()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetBufferedSpectrum constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPGetBufferedSpectrum(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetBufferedSpectrum constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetBufferedSpectrum(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetBufferedSpectrum constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetBufferedSpectrum(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public uint[] BufferedSpectrum
        {
            get { return mBufferedSpectrum; }
        }

        public uint[] Pixels
        {
            get { return mPixels; }
        }

        public uint MaxValue
        {
            get { return mMaxValue; }
        }

        public int MaxValuePixelNum
        {
            get { return mMaxValuePixelNum; }
        }

        public uint SpectrumCount
        {
            get { return mSpectrumCount; }
        }

        public ulong TickCount
        {
            get { return mTickCount; }
        }

        public uint IntegrationTime
        {
            get { return mIntegrationTime; }
        }

        public uint TriggerMode
        {
            get { return mTriggerMode; }
        }

        /// <summary>
        /// Metadata offsets within the payload: spectrum count at 0, tick count at 4, integration
        /// time at 12 and trigger mode at 18; pixels start at byte 32.
        /// </summary>
        public override bool Send()
        {
            bool status = base.Send();
            if (status && !mResponse.IsError)
            {
                mBufferedSpectrum = mResponse.GetPayloadUIntArray(32);
                mSpectrumCount = mResponse.GetPayloadUInt(0);
                mTickCount = mResponse.GetPayloadULong(4);
                mIntegrationTime = mResponse.GetPayloadUInt(12);
                mTriggerMode = mResponse.GetPayloadByte(18);
            }
            else
            {
                // On failure all results are reset, so values from an earlier call are never
                // mistaken for new ones.
                mBufferedSpectrum = new uint[0];
                mSpectrumCount = 0;
                mTickCount = 0;
                mIntegrationTime = 0;
                mTriggerMode = 0;
            }

            // fill in the pixels and calculate max value and pixel index
            mPixels = new uint[mBufferedSpectrum.Length];

            mMaxValue = 0;
            mMaxValuePixelNum = 0;
            // Only a strictly larger value replaces the maximum, so with ties the first pixel
            // wins; an all-zero or empty spectrum leaves value 0 at pixel 0.
            for (uint i = 0; i < mBufferedSpectrum.Length; i++)
            {
                mPixels[i] = i;

                // filling in MVandMVpix requires traversing the spectrum array, which also allows us to compute pixel values
                if (mBufferedSpectrum[i] > mMaxValue)
                {
                    mMaxValue = mBufferedSpectrum[i];
                    mMaxValuePixelNum = (int)i;
                }
            }

            return status;
        }
    }

    /// <summary>
    /// Reads one spectrum whose pixel width is given by a container size byte in the metadata: 1
    /// means u16 pixels, any other value u32.
    /// </summary>
    public class OBPGetRawSpectrumMetadata : OBPMessage
    {
        /// <summary>
        /// GetRawSpectrumMetadata message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x001C00;

        /// <summary>
        /// Backing fields for BufferedSpectrumUint and BufferedSpectrumShort.
        /// </summary>
        protected uint[] mSpectrumUint = null;
        protected ushort[] mSpectrumShort = null;

        protected uint[] mPixelsUint = null;
        protected ushort[] mPixelsShort = null;

        protected uint mMaxValue = 0;

        protected int mMaxValuePixelNum = 0;

        protected byte mTriggerMode = 0;

        protected uint mSpectrumCount = 0;

        protected ulong mTickCount = 0;

        protected uint mIntegrationTime = 0;

        protected byte mPixelContainerSize = 0;
        /// <summary>
        /// GetRawSpectrumMetadata constructor.
        /// </summary>
        public OBPGetRawSpectrumMetadata()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetRawSpectrumMetadata constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPGetRawSpectrumMetadata(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetRawSpectrumMetadata constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetRawSpectrumMetadata(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetRawSpectrumMetadata constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetRawSpectrumMetadata(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        public uint[] BufferedSpectrumUint
        {
            get { return mSpectrumUint; }
        }

        public uint[] PixelsUint
        {
            get { return mPixelsUint; }
        }

        public ushort[] BufferedSpectrumShort
        {
            get { return mSpectrumShort; }
        }

        public ushort[] PixelsShort
        {
            get { return mPixelsShort; }
        }

        public uint MaxValue
        {
            get { return mMaxValue; }
        }

        public int MaxValuePixelNum
        {
            get { return mMaxValuePixelNum; }
        }

        public uint SpectrumCount
        {
            get { return mSpectrumCount; }
        }

        public ulong TickCount
        {
            get { return mTickCount; }
        }

        public uint IntegrationTime
        {
            get { return mIntegrationTime; }
        }

        public uint TriggerMode
        {
            get { return mTriggerMode; }
        }

        public byte PixelContainerSize
        {
            get { return mPixelContainerSize; }
        }

        /// <summary>
        /// Metadata offsets within the payload: trigger mode at 1, spectrum count at 6, tick count
        /// at 10, integration time at 18 and container size at 22; pixels start at byte 32.
        /// </summary>
        public override bool Send()
        {
            bool status = base.Send();
            if (status && !mResponse.IsError)
            {
                mTriggerMode = mResponse.GetPayloadByte(1);
                mSpectrumCount = mResponse.GetPayloadUInt(6);
                mTickCount = mResponse.GetPayloadULong(10);
                mIntegrationTime = mResponse.GetPayloadUInt(18);
                mPixelContainerSize = mResponse.GetPayloadByte(22);
            }
            else
            {
                mSpectrumUint = new uint[0];
                mSpectrumShort = new ushort[0];
                mPixelsUint = new uint[0];
                mPixelsShort = new ushort[0];
                mSpectrumCount = 0;
                mTickCount = 0;
                mIntegrationTime = 0;
                mTriggerMode = 0;
                mPixelContainerSize = 0;
            }

            // fill in the pixels and calculate max value and pixel index
            mMaxValue = 0;
            mMaxValuePixelNum = 0;

            // After a good reply only the array for the width that was read is refreshed; the
            // other width's arrays keep whatever they held before. After a failure all stay empty.
            if (mPixelContainerSize == 1)
            {
                mSpectrumShort = mResponse.GetPayloadUShortArray(32);
                mPixelsShort = new ushort[mSpectrumShort.Length];
                // As with the u32 path, ties keep the first pixel as the maximum, and the u16
                // value is widened into the uint MaxValue.
                for (uint i = 0; i < mSpectrumShort.Length; i++)
                {
                    mPixelsShort[i] = (ushort)i;

                    // filling in MVandMVpix requires traversing the spectrum array, which also allows us to compute pixel values
                    if (mSpectrumShort[i] > mMaxValue)
                    {
                        mMaxValue = mSpectrumShort[i];
                        mMaxValuePixelNum = (int)i;
                    }
                }
            }
            else if (status && !mResponse.IsError)
            {
                mSpectrumUint = mResponse.GetPayloadUIntArray(32);
                mPixelsUint = new uint[mSpectrumUint.Length];
                for (uint i = 0; i < mSpectrumUint.Length; i++)
                {
                    mPixelsUint[i] = i;
                    // filling in MVandMVpix requires traversing the spectrum array, which also allows us to compute pixel values
                    if (mSpectrumUint[i] > mMaxValue)
                    {
                        mMaxValue = mSpectrumUint[i];
                        mMaxValuePixelNum = (int)i;
                    }
                }
            }

            return status;
        }

    }

    /// <summary>
    /// A view over a spectrum record inside a shared byte array, starting at a given offset; it
    /// copies nothing, and every offset passed to its accessors is relative to that start. Members
    /// prefixed v1 read the version 1 header layout; the others read the later layout at different
    /// offsets.
    /// </summary>
    public class RawSpectrumWithMetadataBuffer
    {
        public const uint MESSAGE_ID = 0x10_09_80;

        protected byte[] mBuffer;
        protected int mStartOffset;

        /// <summary>
        /// The buffer is referenced, not copied, so writes through this object change the caller's
        /// array.
        /// </summary>
        public RawSpectrumWithMetadataBuffer(byte[] buffer, int startOffset)
        {
            Init(buffer, startOffset);
        }

        /// <summary>
        /// Re-pointing lets one instance be reused for successive spectra or buffers without
        /// allocation.
        /// </summary>
        public void Init(byte[] buffer, int startOffset)
        {
            mBuffer = buffer;
            mStartOffset = startOffset;
        }

        /// <summary>
        /// BitConverter uses the machine's byte order, while the integer accessors below assemble
        /// bytes least-significant first, so the two agree only on little-endian hosts.
        /// </summary>
        public ulong GetULong(int offset)
        {
            return System.BitConverter.ToUInt64(mBuffer, mStartOffset + offset);
        }

        public void SetULong(int offset, ulong value)
        {
            System.Array.Copy(System.BitConverter.GetBytes(value), 0, mBuffer, mStartOffset + offset, sizeof(ulong));
        }

        public float GetFloat(int offset)
        {
            return System.BitConverter.ToSingle(mBuffer, mStartOffset + offset);
        }

        public void SetFloat(int offset, float value)
        {
            System.Array.Copy(System.BitConverter.GetBytes(value), 0, mBuffer, mStartOffset + offset, sizeof(float));
        }

        /// <summary>
        /// Bytes are assembled least-significant first. Example: bytes 0x78, 0x56, 0x34, 0x12 give
        /// 0x12345678.
        /// </summary>
        public uint GetUInt(int offset)
        {
            return (uint)mBuffer[mStartOffset + 3 + offset] << 24 | (uint)mBuffer[mStartOffset + 2 + offset] << 16 | (uint)mBuffer[mStartOffset + 1 + offset] << 8 | (uint)mBuffer[mStartOffset + 0 + offset];
        }

        public void SetUInt(int offset, uint value)
        {
            mBuffer[mStartOffset + 0 + offset] = (byte)(value & 0xff);
            mBuffer[mStartOffset + 1 + offset] = (byte)(value >> 8);
            mBuffer[mStartOffset + 2 + offset] = (byte)(value >> 16);
            mBuffer[mStartOffset + 3 + offset] = (byte)(value >> 24);
        }

        /// <summary>
        /// A three-byte little-endian value; the top byte of the result is always zero, so the
        /// range is 0 to 0xFFFFFF. Example: 0x56, 0x34, 0x12 give 0x123456.
        /// </summary>
        public uint GetU24(int offset)
        {
            return (uint)mBuffer[mStartOffset + 2 + offset] << 16 | (uint)mBuffer[mStartOffset + 1 + offset] << 8 | (uint)mBuffer[mStartOffset + 0 + offset];
        }

        /// <summary>
        /// Only the low 24 bits of value are stored; anything above them is dropped.
        /// </summary>
        public void SetU24(int offset, uint value)
        {
            mBuffer[mStartOffset + 0 + offset] = (byte)(value & 0xff);
            mBuffer[mStartOffset + 1 + offset] = (byte)(value >> 8);
            mBuffer[mStartOffset + 2 + offset] = (byte)(value >> 16);
        }

        public ushort GetUShort(int offset)
        {
            return (ushort)((ushort)mBuffer[mStartOffset + 1 + offset] << 8 | (ushort)mBuffer[mStartOffset + 0 + offset]);
        }

        public void SetUShort(int offset, ushort value)
        {
            mBuffer[mStartOffset + 0 + offset] = (byte)(value & 0xff);
            mBuffer[mStartOffset + 1 + offset] = (byte)(value >> 8);
        }

        public byte GetByte(int offset)
        {
            return mBuffer[mStartOffset + offset];
        }

        public void SetByte(int offset, byte value)
        {
            mBuffer[mStartOffset + offset] = value;
        }

        /// <summary>
        /// Pixels start right after the metadata, two bytes each. Example: with 64 bytes of
        /// metadata, pixel 10 is at offset 64 + 20 = 84.
        /// </summary>
        public ushort v1GetPixelU16(int pixelIndex)
        {
            return GetUShort(v1MetadataLength + (pixelIndex << 1));
        }
        public void v1GetPixelU16(int pixelIndex, ushort value)
        {
            SetUShort(v1MetadataLength + (pixelIndex << 1), value);
        }
        public ushort GetPixelU16(int pixelIndex)
        {
            return GetUShort(MetadataLength + (pixelIndex << 1));
        }
        public void SetPixelU16(int pixelIndex, ushort value)
        {
            SetUShort(MetadataLength + (pixelIndex << 1), value);
        }

        /// <summary>
        /// Packed three-byte pixels. Example: with 64 bytes of metadata, pixel 10 is at offset 64 +
        /// 30 = 94.
        /// </summary>
        public uint v1GetPixelU24(int pixelIndex)
        {
            return GetU24(v1MetadataLength + pixelIndex * 3);
        }
        public void v1SetPixelU24(int pixelIndex, uint value)
        {
            SetU24(v1MetadataLength + pixelIndex * 3, value);
        }
        public uint GetPixelU24(int pixelIndex)
        {
            return GetU24(MetadataLength + pixelIndex * 3);
        }
        public void SetPixelU24(int pixelIndex, uint value)
        {
            SetU24(MetadataLength + pixelIndex * 3, value);
        }

        /// <summary>
        /// Four-byte pixels. Example: with 64 bytes of metadata, pixel 10 is at offset 64 + 40 =
        /// 104.
        /// </summary>
        public uint v1GetPixelU32(int pixelIndex)
        {
            return GetUInt(v1MetadataLength + (pixelIndex << 2));
        }
        public void v1SetPixelU32(int pixelIndex, uint value)
        {
            SetUInt(v1MetadataLength + (pixelIndex << 2), value);
        }
        public uint GetPixelU32(int pixelIndex)
        {
            return GetUInt(MetadataLength + (pixelIndex << 2));
        }
        public void SetPixelU32(int pixelIndex, uint value)
        {
            SetUInt(MetadataLength + (pixelIndex << 2), value);
        }

        /// <summary>
        /// Float pixels share the four-byte stride of u32 pixels; the format field, not this
        /// method, says which one the data holds.
        /// </summary>
        public float v1GetPixelFloat(int pixelIndex)
        {
            return GetFloat(v1MetadataLength + (pixelIndex << 2));
        }
        public void v1SetPixelFloat(int pixelIndex, float value)
        {
            SetFloat(v1MetadataLength + (pixelIndex << 2), value);
        }
        public float GetPixelFloat(int pixelIndex)
        {
            return GetFloat(MetadataLength + (pixelIndex << 2));
        }
        public void SetPixelFloat(int pixelIndex, float value)
        {
            SetFloat(MetadataLength + (pixelIndex << 2), value);
        }

        public byte[] Buffer
        {
            get { return mBuffer; }
        }

        public int BufferStartOffset
        {
            get { return mStartOffset; }
        }

        /// <summary>
        /// The version 1 layout has a one-byte version, while the later layout reads two bytes at
        /// the same offset; byte 0 is common to both, which lets a reader test for version 1 first.
        /// </summary>
        public byte v1ProtocolVersion
        {
            get { return GetByte(0); }
            set { SetByte(0, value); }
        }
        /// <summary>
        /// Read the two-byte form only after v1ProtocolVersion has shown the record is not version
        /// 1.
        /// </summary>
        public ushort ProtocolVersion
        {
            get { return GetUShort(0); }
            set { SetUShort(0, value); }
        }
        
        /// <summary>
        /// The version 1 metadata length is one byte, so its header can be at most 255 bytes.
        /// </summary>
        public byte v1MetadataLength
        {
            get { return GetByte(1); }
            set { SetByte(1, value); }
        }
        public ushort MetadataLength
        {
            get { return GetUShort(2); }
            set { SetUShort(2, value); }
        }
        
        /// <summary>
        /// Bytes 2 and 3 mean pixel data length in version 1 but metadata length in the later
        /// layout, so reading the wrong property for a record gives a wrong value, not an error.
        /// </summary>
        public ushort v1PixelDataLength
        {
            get { return GetUShort(2); }
            set { SetUShort(2, value); }
        }
        public uint PixelDataLength
        {
            get { return GetUInt(4); }
            set { SetUInt(4, value); }
        }

        /// <summary>
        /// The version 1 counter is stored as two little-endian 32-bit words with the high word
        /// first, at offset 4 then 8, unlike the single little-endian 64-bit value of the later
        /// layout.
        /// </summary>
        public ulong v1MicrosecondCounter
        {
            get { return (ulong)GetUInt(4) << 32 | (ulong)GetUInt(8); }
            set { SetUInt(4, (uint)(value >> 32)); SetUInt(8, (uint)(value & 0xffffffff)); }
        }
        public ulong MicrosecondCounter
        {
            get { return GetULong(8); }
            set { SetULong(8, value); }
        }
        
        public uint v1IntegrationTime
        {
            get { return GetUInt(12); }
            set { SetUInt(12, value); }
        }
        public uint IntegrationTime
        {
            get { return GetUInt(16); }
            set { SetUInt(16, value); }
        }

        public uint v1PixelDataFormat
        {
            get { return GetUInt(16); }
            set { SetUInt(16, value); }
        }
        public uint PixelDataFormat
        {
            get { return GetUInt(20); }
            set { SetUInt(20, value); }
        }

        /// <summary>
        /// Bytes per pixel for the format code: 1 gives 2, 2 gives 3, and any other code is treated
        /// as 4 bytes.
        /// </summary>
        public uint v1PixelDataSize
        {
            get
            {
                switch (v1PixelDataFormat)
                {
                    case 1: // u16
                        return 2;
                    case 2: // u24
                        return 3;
                    default: // u32, f32
                        return 4;
                }
            }
        }
        public uint PixelDataSize
        {
            get
            {
                switch (PixelDataFormat)
                {
                    case 1: // u16
                        return 2;
                    case 2: // u24
                        return 3;
                    default: // u32, f32
                        return 4;
                }
            }
        }

        public uint v1SpectrumCounter
        {
            get { return GetUInt(20); }
            set { SetUInt(20, value); }
        }
        public uint SpectrumCounter
        {
            get { return GetUInt(24); }
            set { SetUInt(24, value); }
        }

        public uint LastSpectrumCounter
        {
            get { return GetUInt(28); }
            set { SetUInt(28, value); }
        }

        public ulong LastMicrosecondCounter
        {
            get { return GetULong(32); }
            set { SetULong(32, value); }
        }
        
        public ushort ScansAveraged
        {
            get { return GetUShort(40); }
            set { SetUShort(40, value); }
        }

        /// <summary>
        /// This is an absolute index into Buffer, including the start offset, unlike the relative
        /// offsets taken by the accessors.
        /// </summary>
        public int v1PixelDataOffset
        {
            get { return mStartOffset + v1MetadataLength; }
        }
        public int PixelDataOffset
        {
            get { return mStartOffset + MetadataLength; }
        }

        /// <summary>
        /// The checksum sits right after the pixel data, so header lengths must be set before it is
        /// read or written.
        /// </summary>
        public uint v1Checksum
        {
            get { return GetUInt(v1MetadataLength + v1PixelDataLength); }
            set { SetUInt(v1MetadataLength + v1PixelDataLength, value); }
        }
        public uint Checksum
        {
            get { return GetUInt(MetadataLength + (int)PixelDataLength); }
            set { SetUInt(MetadataLength + (int)PixelDataLength, value); }
        }
        
        /// <summary>
        /// Metadata plus pixel data plus the 4-byte checksum. Example: 64 + 2048 + 4 = 2116.
        /// </summary>
        public int v1TotalSize
        {
            get { return v1MetadataLength + v1PixelDataLength + 4; }
        }
        public int TotalSize
        {
            get { return (int)MetadataLength + (int)PixelDataLength + 4; }
        }

        /// <summary>
        /// Integer division drops any bytes that do not fill a whole pixel. Example: 2048 bytes of
        /// u24 pixels give 682 pixels.
        /// </summary>
        public int v1NumPixels
        {
            get { return (int)(v1PixelDataLength / v1PixelDataSize); }
        }
        public int NumPixels
        {
            get { return (int)(PixelDataLength / PixelDataSize); }
        }
    }

    /// <summary>
    /// Receives several raw spectra with metadata in one response, exposing each as a view over the
    /// shared response buffer rather than as copied arrays.
    /// </summary>
    public class OBPGetRawSpectrumWithMetadata : OBPMessage
    {
        /// <summary>
        /// GetRawSpectrumWithMetadata message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x10_09_80;

        /// <summary>
        /// Upper limit on spectra per response; counts beyond it are clamped when simulating a
        /// response and rejected when parsing one.
        /// </summary>
        public const int MAX_SPECTRA_PER_REQUEST = 30;

        protected RawSpectrumWithMetadataBuffer[] mSpectrum;

        /// <summary>
        /// Views are created once and reused for every response, so the size given at construction
        /// caps how many spectra can ever be exposed.
        /// </summary>
        protected RawSpectrumWithMetadataBuffer[] mSpectrumPool;

        protected uint mNumSpectraPerRequest = 0;

        /// <summary>
        /// GetRawSpectrumWithMetadata constructor.
        /// </summary>
        public OBPGetRawSpectrumWithMetadata(int numSpectraPerRequest = MAX_SPECTRA_PER_REQUEST)
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
            initMetadataPool(numSpectraPerRequest);
        }

        /// <summary>
        /// GetRawSpectrumWithMetadata constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPGetRawSpectrumWithMetadata(ISendReceive io, int numSpectraPerRequest = MAX_SPECTRA_PER_REQUEST)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
            initMetadataPool(numSpectraPerRequest);
        }

        /// <summary>
        /// GetRawSpectrumWithMetadata constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetRawSpectrumWithMetadata(
            OBPBuffer request, 
            OBPBuffer response, 
            int numSpectraPerRequest = MAX_SPECTRA_PER_REQUEST)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
            initMetadataPool(numSpectraPerRequest);
        }

        /// <summary>
        /// GetRawSpectrumWithMetadata constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetRawSpectrumWithMetadata(
            ISendReceive io, 
            OBPBuffer request, 
            OBPBuffer response, 
            int numSpectraPerRequest = MAX_SPECTRA_PER_REQUEST)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
            initMetadataPool(numSpectraPerRequest);
        }

        /// <summary>
        /// Each pool entry starts out pointed at the response buffer at offset 0 and is re-pointed
        /// before use; a negative count would fail the array allocation.
        /// </summary>
        private void initMetadataPool(int numSpectraPerRequest)
        {
            mSpectrumPool = new RawSpectrumWithMetadataBuffer[numSpectraPerRequest];
            for (int i = 0; i < numSpectraPerRequest; i++)
            {
                mSpectrumPool[i] = new RawSpectrumWithMetadataBuffer(mResponse.IOBuffer, 0);
            }
        }

        /// <summary>
        /// Sent as the request's immediate data by Send and SendOnly; it does not resize the pool.
        /// </summary>
        public uint NumSpectraPerRequest
        {
            get { return mNumSpectraPerRequest; }
            set { mNumSpectraPerRequest = value; }
        }

        /// <summary>
        /// The elements are shared pool objects backed by the I/O buffer, so their contents stay
        /// valid only until the next receive or server setup.
        /// </summary>
        public RawSpectrumWithMetadataBuffer[] Spectrum
        {
            get { return mSpectrum; }
        }

        protected void InitFromResponse()
        {
            byte[] responseBuffer = mResponse.IOBuffer;
            // The response's BytesRemaining count includes 20 bytes that are not spectrum data, so
            // they are taken off first; a smaller count is treated as zero rather than letting the
            // unsigned subtraction wrap.
            uint bytesRemaining = (mResponse.BytesRemaining >= 20) ? mResponse.BytesRemaining - 20 : 0;
            // Spectrum data starts at byte 44 of the I/O buffer, so only the bytes after that
            // offset can hold spectra; a null or too-short buffer gives zero.
            uint bytesAvailable = (responseBuffer != null && responseBuffer.Length > 44) ? (uint)(responseBuffer.Length - 44) : 0;
            // The usable byte count is capped at what the buffer actually holds, so the spectrum
            // views laid over it never index past its end.
            if (bytesRemaining > bytesAvailable)
            {
                bytesRemaining = bytesAvailable;
            }

            // At least 64 bytes are needed before the first spectrum's header can be read, and an
            // empty pool cannot hold any view, so either case yields an empty Spectrum array.
            if (bytesRemaining >= 64 && mSpectrumPool.Length > 0)
            {
                // The first pool entry is pointed at offset 44 only to read its header; the
                // spectrum size it reports is then used for every spectrum in the response, so all
                // spectra must share one size.
                mSpectrumPool[0].Init(responseBuffer, 44);

                // Version 1 headers keep a one-byte metadata length and a two-byte pixel length,
                // while later versions use wider fields at other offsets, so the version byte
                // picks the layout. Widening to long keeps the sum from overflowing int. Example:
                // metadata 64, 1024 u16 pixels (2048 bytes) and the 4-byte checksum give 2116
                // bytes.
                long spectrumSize = (mSpectrumPool[0].v1ProtocolVersion == 1)
                    ? (long)mSpectrumPool[0].v1TotalSize
                    : (long)mSpectrumPool[0].MetadataLength + (long)mSpectrumPool[0].PixelDataLength + 4;
                int numSpectraInResponse = 0;
                // A zero size would divide by zero, so that header leaves no spectra.
                if (spectrumSize > 0)
                {
                    // Example: 4232 usable bytes with 2116-byte spectra gives 2 spectra; any
                    // trailing partial spectrum is ignored.
                    long count = bytesRemaining / spectrumSize;
                    // A count above MAX_SPECTRA_PER_REQUEST is treated as unreadable and gives no
                    // spectra at all rather than a truncated list.
                    numSpectraInResponse = (count > MAX_SPECTRA_PER_REQUEST) ? 0 : (int)count;
                }
                // Only as many spectra as there are pool entries can be exposed, because each
                // exposed spectrum is a pool entry rather than a new object.
                if (numSpectraInResponse > mSpectrumPool.Length)
                {
                    numSpectraInResponse = mSpectrumPool.Length;
                }

                // The array is reused when its length already matches, so a steady stream of
                // same-sized responses allocates nothing here.
                if (mSpectrum == null || mSpectrum.Length != numSpectraInResponse)
                {
                    mSpectrum = new RawSpectrumWithMetadataBuffer[numSpectraInResponse];
                }

                int responseOffset = 44;
                for (int i = 0; i < numSpectraInResponse; i++)
                {
                    // Pool entries are re-pointed at the response buffer in place, so a Spectrum
                    // element read earlier reflects whatever the buffer holds now, and its
                    // contents change on the next receive.
                    mSpectrum[i] = mSpectrumPool[i];
                    mSpectrum[i].Init(responseBuffer, responseOffset);

                    // Spectra are packed back to back with no padding, each spectrumSize bytes
                    // after the previous one.
                    responseOffset += (int)spectrumSize;
                }
            }
            else
            {
                // An empty array, not null, is left when nothing is usable, so callers can always
                // read Length.
                if (mSpectrum == null || mSpectrum.Length != 0)
                {
                    mSpectrum = new RawSpectrumWithMetadataBuffer[0];
                }
            }
        }

        /// <summary>
        /// Builds simulated spectra in the request buffer so this object can act as the responding
        /// side; it must run once before InitServerResponse, which only updates counters in these
        /// records.
        /// </summary>
        public void InitServerOneTime(uint numPixels, uint pixelDataFormat = 1) //  u16
        {
            byte[] requestBuffer = mRequest.IOBuffer;
            // Records are written from offset 44, matching the offset InitFromResponse reads from.
            int requestOffset = 44;

            // pre-allocate spectrum objects

            for (int spectrumIndex = 0; spectrumIndex < mSpectrumPool.Length; spectrumIndex++)
            {
                RawSpectrumWithMetadataBuffer spectrum = mSpectrumPool[spectrumIndex];

                // initialize pool
                spectrum.Init(requestBuffer, requestOffset);

                // Version 2 with a 64-byte header makes the records use the non-v1 layout, so the
                // later accessors apply.
                spectrum.ProtocolVersion = 2;
                spectrum.MetadataLength = 64;

                // override integration time
                spectrum.IntegrationTime = 10;

                // initialize consistent metadata values
                spectrum.SpectrumCounter = 0;
                spectrum.MicrosecondCounter = 0;

                // initialize metadata for 16-bit pixel values
                spectrum.PixelDataFormat = pixelDataFormat;
                // The size comes from the first pool entry, whose format was set on the first pass
                // of this loop, so every record gets the same pixel data length. Example: 1024
                // pixels in u16 format give 2048 bytes.
                spectrum.PixelDataLength = numPixels * mSpectrumPool[0].PixelDataSize;

                // The first half of the pixels ramps up and the second half ramps back down.
                // Example: 1024 pixels give 512 rising pixels.
                int numPixelsLo = spectrum.NumPixels >> 1;  // home at 0

                // The step is chosen so the rising half climbs toward 0xFFFF. Example: 0xFFFF /
                // 512 = 127. Fewer than two pixels makes the half count zero and this division
                // fails.
                ushort pixelDelta = (ushort)(0xffff / numPixelsLo);
                ushort pixelValue = 0;
                for (int pixelIndex = 0; pixelIndex < numPixelsLo; pixelIndex++)
                {
                    // Pixels are always written as u16 here, whatever pixelDataFormat was given.
                    spectrum.SetPixelU16(pixelIndex, pixelValue);

                    pixelValue += pixelDelta;
                    if (pixelValue > 0xffff)
                    {
                        pixelValue = 0xffff;
                    }
                }
                // The falling half starts from the value the rising half reached, giving a
                // symmetric peak near the middle.
                for (int pixelIndex = numPixelsLo; pixelIndex < spectrum.NumPixels; pixelIndex++)
                {
                    spectrum.SetPixelU16(pixelIndex, pixelValue);

                    pixelValue -= pixelDelta;
                    if (pixelValue < 0)
                    {
                        pixelValue = 0;
                    }
                }

                spectrum.Checksum = 0;

                // Records are laid end to end, the same packing InitFromResponse expects when it
                // steps by one spectrum size.
                requestOffset += spectrum.TotalSize;
            }
        }

        /// <summary>
        /// Prepares a simulated response header in the request buffer over records built by
        /// InitServerOneTime; each call gives the spectra new counter values without rewriting
        /// pixel data.
        /// </summary>
        public void InitServerResponse(
            uint numSpectra,
            uint counter,
            ulong microsecondCounter)
        {
            // The count is clamped to 1 through MAX_SPECTRA_PER_REQUEST, and to the pool size,
            // since each exposed spectrum is a pool entry.
            if (numSpectra < 1)
            {
                numSpectra = 1;
            }
            if (numSpectra > MAX_SPECTRA_PER_REQUEST)
            {
                numSpectra = MAX_SPECTRA_PER_REQUEST;
            }
            if (numSpectra > mSpectrumPool.Length)
            {
                numSpectra = (uint)mSpectrumPool.Length;
            }

            if (mSpectrum == null || mSpectrum.Length != numSpectra)
            {
                mSpectrum = new RawSpectrumWithMetadataBuffer[numSpectra];
            }
            for (int i = 0; i < numSpectra; i++)
            {
                mSpectrum[i] = mSpectrumPool[i];
                // Spectra get consecutive counter values starting at counter, while all share the
                // same microsecond counter.
                mSpectrum[i].SpectrumCounter = counter++;
                mSpectrum[i].MicrosecondCounter = microsecondCounter;
            }

            mRequest.MessageType = MESSAGE_ID; 
            mRequest.Flags |= 3;
            mRequest.ErrorNum = 0;

            // The 20 bytes added here are the same 20 that InitFromResponse subtracts before
            // counting spectra. Example: 2 spectra of 2116 bytes give 4252.
            mRequest.BytesRemaining = (uint)(numSpectra * mSpectrumPool[0].TotalSize) + 20;

            mRequest.ChecksumType = 0;
            // The checksum is computed after every header field is set, so any header change made
            // after this line would leave it stale.
            mRequest.ComputeChecksum();

            mRequest.SetFooter();
        }

        public override bool Send()
        {
            // Immediate data must be set before sending, because the base send transmits the
            // request buffer as it stands.
            mRequest.SetImmediateData(mNumSpectraPerRequest);
            bool status = base.Send();
            if (status && !mResponse.IsError)
            {
                InitFromResponse();
            }
            else
            {
                // On failure the previous spectra are dropped so stale views over the buffer are
                // not returned as fresh data.
                if (mSpectrum == null || mSpectrum.Length != 0)
                {
                    mSpectrum = new RawSpectrumWithMetadataBuffer[0];
                }
            }

            return status;
        }

        /// <summary>
        /// Split send and receive let a caller overlap other work with the device; ReceiveOnly then
        /// parses the spectra just as Send would.
        /// </summary>
        public override bool SendOnly()
        {
            mRequest.SetImmediateData(mNumSpectraPerRequest);
            bool status = base.SendOnly();
            return status;
        }

        /// <summary>
        /// Parsing runs only for a successful, non-error response; otherwise Spectrum becomes
        /// empty.
        /// </summary>
        public override bool ReceiveOnly()
        {
            bool status = base.ReceiveOnly();
            if (status && !mResponse.IsError)
            {
                InitFromResponse();
            }
            else
            {
                if (mSpectrum == null || mSpectrum.Length != 0)
                {
                    mSpectrum = new RawSpectrumWithMetadataBuffer[0];
                }
            }

            return status;
        }
    }

    /// <summary>
    /// GetMaxBufferSize.
    /// </summary>
    public class OBPGetMaxBufferSize : OBPMessage
    {
        /// <summary>
        /// GetMaxBufferSize message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x10_0820;

        /// <summary>
        /// Backing field for MaxBufferSize.
        /// </summary>
        protected uint mMaxBufferSize = 0;

        /// <summary>
        /// GetMaxBufferSize constructor.
        /// </summary>
        public OBPGetMaxBufferSize()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetMaxBufferSize constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPGetMaxBufferSize(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetMaxBufferSize constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetMaxBufferSize(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetMaxBufferSize constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetMaxBufferSize(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// gets the largest buffer that the spectrometer supports.
        /// </summary>
        public uint MaxBufferSize
        {
            get { return mMaxBufferSize; }
        }

        /// <summary>
        /// Sends this message to an OBP spectrometer and receives a response.
        /// </summary>
        /// <returns>True if the message was successfully sent and if a response was received.</returns>
        public override bool Send()
        {
            bool status = base.Send();
            // A failed or error response gives 0, which cannot be told apart from a device
            // reporting 0.
            mMaxBufferSize = (status && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;
            return status;
        }
    }

    /// <summary>
    /// GetBufferSize.
    /// </summary>
    public class OBPGetBufferSize : OBPMessage
    {
        /// <summary>
        /// GetBufferSize message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x10_0822;

        /// <summary>
        /// Backing field for BufferSize.
        /// </summary>
        protected uint mBufferSize = 0;

        /// <summary>
        /// GetBufferSize constructor.
        /// </summary>
        public OBPGetBufferSize()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetBufferSize constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPGetBufferSize(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetBufferSize constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetBufferSize(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetBufferSize constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetBufferSize(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// gets the current buffer size in spectra.
        /// </summary>
        public uint BufferSize
        {
            get { return mBufferSize; }
        }

        /// <summary>
        /// Sends this message to an OBP spectrometer and receives a response.
        /// </summary>
        /// <returns>True if the message was successfully sent and if a response was received.</returns>
        public override bool Send()
        {
            bool status = base.Send();
            mBufferSize = (status && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;
            return status;
        }
    }

    /// <summary>
    /// SetBufferSize.
    /// </summary>
    public class OBPSetBufferSize : OBPMessage
    {
        /// <summary>
        /// SetBufferSize message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x10_0832;

        /// <summary>
        /// Backing field for BufferSize.
        /// </summary>
        protected uint mBufferSize = 0;

        /// <summary>
        /// SetBufferSize constructor.
        /// </summary>
        public OBPSetBufferSize()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// SetBufferSize constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPSetBufferSize(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// SetBufferSize constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPSetBufferSize(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// SetBufferSize constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPSetBufferSize(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// Gets or sets the number of spectra that can be buffered.
        /// </summary>
        public uint BufferSize
        {
            get { return mBufferSize; }
            set { mBufferSize = value; }
        }

        /// <summary>
        /// Sends this message to an OBP spectrometer and receives a response.
        /// </summary>
        /// <returns>True if the message was successfully sent and if a response was received.</returns>
        public override bool Send()
        {
            // The size goes out as immediate data; no response is expected, so the return value
            // reflects only the send.
            mRequest.SetImmediateData(mBufferSize);
            bool status = base.Send();
            return status;
        }
    }

    /// <summary>
    /// GetNumSpectraInBuffer.
    /// </summary>
    public class OBPGetNumSpectraInBuffer : OBPMessage
    {
        /// <summary>
        /// GetNumSpectraInBuffer message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x000b02;

        /// <summary>
        /// Backing field for NumSpectraInBuffer.
        /// </summary>
        protected uint mNumSpectraInBuffer = 0;

        /// <summary>
        /// GetNumSpectraInBuffer constructor.
        /// </summary>
        public OBPGetNumSpectraInBuffer()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetNumSpectraInBuffer constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPGetNumSpectraInBuffer(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetNumSpectraInBuffer constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetNumSpectraInBuffer(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// GetNumSpectraInBuffer constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPGetNumSpectraInBuffer(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// Gets the number of spectra that are currently buffered in an OBP spectrometer.
        /// </summary>
        public uint NumSpectraInBuffer
        {
            get { return mNumSpectraInBuffer; }
        }

        /// <summary>
        /// Sends this message to an OBP spectrometer and receives a response.
        /// </summary>
        /// <returns>True if the message was successfully sent and if a response was received.</returns>
        public override bool Send()
        {
            bool status = base.Send();
            mNumSpectraInBuffer = (status && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;
            return status;
        }
    }

    /// <summary>
    /// RemoveOldestBufferedSpectra.
    /// </summary>
    public class OBPRemoveOldestBufferedSpectra : OBPMessage
    {
        /// <summary>
        /// RemoveOldestBufferedSpectra message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x10_0831;

        /// <summary>
        /// Backing field for NumSpectra.
        /// </summary>
        protected uint mNumSpectra = 1;

        /// <summary>
        /// RemoveOldestBufferedSpectra constructor.
        /// </summary>
        public OBPRemoveOldestBufferedSpectra()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// RemoveOldestBufferedSpectra constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPRemoveOldestBufferedSpectra(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// RemoveOldestBufferedSpectra constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPRemoveOldestBufferedSpectra(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// RemoveOldestBufferedSpectra constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPRemoveOldestBufferedSpectra(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// Gets or sets the number of oldest spectra to delete from an OBP spectrometer.
        /// </summary>
        public uint NumSpectra
        {
            get { return mNumSpectra; }
            set { mNumSpectra = value; }
        }

        /// <summary>
        /// Sends this message to an OBP spectrometer and receives a response.
        /// </summary>
        /// <returns>True if the message was successfully sent and if a response was received.</returns>
        public override bool Send()
        {
            mRequest.SetImmediateData(mNumSpectra);
            bool status = base.Send();
            return status;
        }
    }

    /// <summary>
    /// ClearBufferedSpectra.
    /// </summary>
    public class OBPClearBufferedSpectra : OBPMessage
    {
        /// <summary>
        /// ClearBufferedSpectra message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x000b01;

        /// <summary>
        /// ClearBufferedSpectra constructor.
        /// </summary>
        public OBPClearBufferedSpectra()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// ClearBufferedSpectra constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPClearBufferedSpectra(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// ClearBufferedSpectra constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPClearBufferedSpectra(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// ClearBufferedSpectra constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPClearBufferedSpectra(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
    }

    /// <summary>
    /// AcquireSpectraIntoBuffer.
    /// </summary>
    public class OBPAcquireSpectraIntoBuffer : OBPMessage
    {
        /// <summary>
        /// AcquireSpectraIntoBuffer message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x100902;

        /// <summary>
        /// AcquireSpectraIntoBuffer constructor.
        /// </summary>
        public OBPAcquireSpectraIntoBuffer()
            : base(MESSAGE_ID)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// AcquireSpectraIntoBuffer constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPAcquireSpectraIntoBuffer(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// AcquireSpectraIntoBuffer constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPAcquireSpectraIntoBuffer(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = false;
        }

        /// <summary>
        /// AcquireSpectraIntoBuffer constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPAcquireSpectraIntoBuffer(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = false;
        }
    }

    /// <summary>
    /// QueryIsIdle.
    /// </summary>
    public class OBPQueryIsIdle : OBPMessage
    {
        /// <summary>
        /// QueryIsIdle message ID.
        /// </summary>
        public const uint MESSAGE_ID = 0x100908;

        /// <summary>
        /// Backing field for IsIdle.
        /// </summary>
        protected byte mIsIdle = 0;

        /// <summary>
        /// QueryIsIdle constructor.
        /// </summary>
        public OBPQueryIsIdle()
            : base(MESSAGE_ID)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// QueryIsIdle constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        public OBPQueryIsIdle(ISendReceive io)
            : base(MESSAGE_ID, io)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// QueryIsIdle constructor.
        /// </summary>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPQueryIsIdle(OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// QueryIsIdle constructor.
        /// </summary>
        /// <param name="io">Object that provides send and receive methods used to communicate with an OBP spectrometer.</param>
        /// <param name="request">OBPBuffer that contains the request to be sent to an OBP spectrometer.</param>
        /// <param name="response">OBPBuffer that contains the response from an OBP spectrometer.</param>
        public OBPQueryIsIdle(ISendReceive io, OBPBuffer request, OBPBuffer response)
            : base(MESSAGE_ID, io, request, response)
        {
            mHasResponse = true;
        }

        /// <summary>
        /// Gets whether the spectrometer is idle or not.
        /// </summary>
        public byte IsIdle
        {
            get { return mIsIdle; }
        }

        /// <summary>
        /// Sends this message to an OBP spectrometer and receives a response.
        /// </summary>
        /// <returns>True if the message was successfully sent and if a response was received.</returns>
        public override bool Send()
        {
            bool status = base.Send();
            // Only the first immediate-data byte is read; a failed or error response reports 0.
            mIsIdle = (status && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0x0;
            return status;
        }
    }
}
