using System;
using WinUsbNet;


namespace OBP_Library_V2
{
    /// <summary>
    /// Reads how many SPI buses the device has; bus indexes used by the other SPI messages are
    /// expected to be below this count.
    /// </summary>
    public class OBPGetSPINumBuses : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500000;

        protected byte mNumSPIBuses = 0;

        public OBPGetSPINumBuses() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPINumBuses(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPINumBuses(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPINumBuses(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte NumSPIBuses { get { return mNumSPIBuses; } }

        public override bool Send()
        {
            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mNumSPIBuses = (result && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;

            return (result);
        }
    }

    /// <summary>
    /// Reads how many chip selects the bus at SPIBusIndex has.
    /// </summary>
    public class OBPGetSPINumChipSelects : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500001;

        protected byte mSPIBusIndex = 0;
        protected byte mNumChipSelects = 0;

        public OBPGetSPINumChipSelects() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPINumChipSelects(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPINumChipSelects(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPINumChipSelects(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte NumChipSelects { get { return mNumChipSelects; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mNumChipSelects = (result && !mResponse.IsError) ? mResponse.ImmediateData0 : (byte)0;

            return (result);
        }
    }

    /// <summary>
    /// Reads the highest master clock frequency the chosen bus supports, as an unsigned 32-bit
    /// value.
    /// </summary>
    public class OBPGetSPIMaxMasterFrequency : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500002;

        protected byte mSPIBusIndex = 0;
        protected uint mMaxMasterFrequency = 0x00;

        public OBPGetSPIMaxMasterFrequency() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPIMaxMasterFrequency(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPIMaxMasterFrequency(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPIMaxMasterFrequency(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public uint MaxMasterFrequency { get { return mMaxMasterFrequency; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mMaxMasterFrequency = (result && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return (result);
        }
    }

    /// <summary>
    /// Sets the master clock of the chosen bus; the frequency is sent, no value comes back.
    /// </summary>
    public class OBPSetSPIMasterFrequency : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500090;

        protected byte mSPIBusIndex = 0;
        protected uint mMaxMasterFrequency = 0x00;

        public OBPSetSPIMasterFrequency() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSetSPIMasterFrequency(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPSetSPIMasterFrequency(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSetSPIMasterFrequency(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public uint MaxMasterFrequency { get { return mMaxMasterFrequency; } set { mMaxMasterFrequency = value; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);
            // The bus index takes byte 0, so the 4-byte frequency starts at offset 1 and fills
            // bytes 1 to 4; moving it to offset 0 would overwrite the index.
            mRequest.SetImmediateData(mMaxMasterFrequency, 1);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            //		No return values for this command

            return (result);
        }
    }

    /// <summary>
    /// Reads the highest slave clock frequency of the chosen bus.
    /// </summary>
    public class OBPGetSPIMaxSlaveFrequency : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500003;

        protected byte mSPIBusIndex = 0;
        protected uint mMaxSlaveFrequency = 0x00;

        public OBPGetSPIMaxSlaveFrequency() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPIMaxSlaveFrequency(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPIMaxSlaveFrequency(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPIMaxSlaveFrequency(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public uint MaxSlaveFrequency { get { return mMaxSlaveFrequency; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mMaxSlaveFrequency = (result && !mResponse.IsError) ? mResponse.GetImmediateUInt() : 0;

            return (result);
        }
    }

    /// <summary>
    /// Clocks WriteData out on one chip select and returns the bytes clocked in at the same time as
    /// ReadData.
    /// </summary>
    public class OBPWriteSPIMasterFullDuplex : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500010;

        protected byte mSPIBusIndex = 0;
        protected byte mSPIChipSelect = 0;

        protected byte[] mWriteData = new byte[0];
        protected byte[] mReadData = new byte[0];

	    public OBPWriteSPIMasterFullDuplex() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPWriteSPIMasterFullDuplex(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
    //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPWriteSPIMasterFullDuplex(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPWriteSPIMasterFullDuplex(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte SPIChipSelect { get { return mSPIChipSelect; } set { mSPIChipSelect = value; } }
        /// <summary>
        /// Null is stored as an empty array so Send can always read WriteData.Length.
        /// </summary>
        public byte[] WriteData { get { return mWriteData; } set { mWriteData = (value == null) ? new byte[0] : value; } }
        public byte[] ReadData { get { return mReadData; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            //		Will send the arguments via USB Immediate Data Fields if possible
            //		Or via the USB Payload if the size of the ordinary arguments exceeds 14 bytes
            if (mWriteData.Length > 14)
            {
                // Data longer than 14 bytes cannot fit in immediate data after the 2 header bytes,
                // so bus, chip select and data all move to the payload with the same layout: byte
                // 0 bus, byte 1 chip select, data from byte 2.
                mRequest.SetPayload(mSPIBusIndex, 0);
                mRequest.SetPayload(mSPIChipSelect, 1);
                // For example 20 data bytes give a 22-byte payload: bus, chip select, then the 20
                // bytes.
                mRequest.SetPayloadAtOffset(mWriteData, 2);
		    }
            else
            {
                // For 14 bytes or fewer, the 2 header bytes plus data fit the 16 bytes of
                // immediate data, e.g. 14 data bytes fill offsets 2 to 15.
                mRequest.SetImmediateData(mSPIBusIndex);
                mRequest.SetImmediateData(mSPIChipSelect, 1);
                mRequest.SetImmediateDataAtOffset(mWriteData, 2);
		    }

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            if (result && !mResponse.IsError)
            {
                // The device answers in immediate data when the read fits and in the payload
                // otherwise, so an empty immediate field means the payload holds the bytes.
                mReadData = (mResponse.ImmediateDataLen > 0) ? mResponse.GetImmediateData() : mResponse.GetPayload();
            }
            else
            {
                // ReadData is never null; it is emptied on failure.
                mReadData = new byte[0];
            }

            return (result);
	    }
    }

    /// <summary>
    /// Reads the controller mode byte of the chosen bus.
    /// </summary>
    public class OBPGetSPIBusControllerMode : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500100;

        protected byte mSPIBusIndex = 0;
        protected byte mBusControllerMode = 0;

        public OBPGetSPIBusControllerMode() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPIBusControllerMode(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPIBusControllerMode(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPIBusControllerMode(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte BusControllerMode { get { return mBusControllerMode; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mBusControllerMode = (result && !mResponse.IsError) ? mResponse.GetImmediateByte() : (byte)0;

            return (result);
        }
    }

    /// <summary>
    /// Sets the controller mode of the chosen bus: bus index at offset 0, mode at offset 1.
    /// </summary>
    public class OBPSetSPIBusControllerMode : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500110;

        protected byte mSPIBusIndex = 0;
        protected byte mBusControllerMode = 0;

        public OBPSetSPIBusControllerMode() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSetSPIBusControllerMode(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPSetSPIBusControllerMode(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSetSPIBusControllerMode(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte BusControllerMode { get { return mBusControllerMode; } set { mBusControllerMode = value; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);
            mRequest.SetImmediateData(mBusControllerMode, 1);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            //		No return values for this command

            return (result);
        }
    }

    /// <summary>
    /// Reads the transfer mode for one chip select on one bus.
    /// </summary>
    public class OBPGetSPIBusTransferMode : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500101;

        protected byte mSPIBusIndex = 0;
        protected byte mSPIChipSelect = 0;
        protected byte mTransferMode = 0;

        public OBPGetSPIBusTransferMode() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPIBusTransferMode(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPIBusTransferMode(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPIBusTransferMode(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte SPIChipSelect { get { return mSPIChipSelect; } set { mSPIChipSelect = value; } }
        public byte TransferMode { get { return mTransferMode; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);
            // The chip select follows the bus index at offset 1, the layout the device reads.
            mRequest.SetImmediateData(mSPIChipSelect, 1);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mTransferMode = (result && !mResponse.IsError) ? mResponse.GetImmediateByte() : (byte)0;

            return (result);
        }
    }

    /// <summary>
    /// Sets the transfer mode for one chip select: bus at offset 0, chip select at 1, mode at 2.
    /// </summary>
    public class OBPSetSPIBusTransferMode : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500111;

        protected byte mSPIBusIndex = 0;
        protected byte mSPIChipSelect = 0;
        protected byte mTransferMode = 0;

        public OBPSetSPIBusTransferMode() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSetSPIBusTransferMode(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPSetSPIBusTransferMode(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSetSPIBusTransferMode(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte SPIChipSelect { get { return mSPIChipSelect; } set { mSPIChipSelect = value; } }
        public byte TransferMode { get { return mTransferMode; } set { mTransferMode = value; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);
            mRequest.SetImmediateData(mSPIChipSelect, 1);
            mRequest.SetImmediateData(mTransferMode, 2);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            //		No return values for this command

            return (result);
        }
    }

    /// <summary>
    /// Reads the polarity of one chip select on one bus.
    /// </summary>
    public class OBPGetSPIChipSelectPolarity : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500102;

        protected byte mSPIBusIndex = 0;
        protected byte mSPIChipSelect = 0;
        protected byte mChipSelectPolarity = 0;

        public OBPGetSPIChipSelectPolarity() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPIChipSelectPolarity(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPIChipSelectPolarity(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPIChipSelectPolarity(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte SPIChipSelect { get { return mSPIChipSelect; } set { mSPIChipSelect = value; } }
        public byte ChipSelectPolarity { get { return mChipSelectPolarity; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);
            mRequest.SetImmediateData(mSPIChipSelect, 1);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mChipSelectPolarity = (result && !mResponse.IsError) ? mResponse.GetImmediateByte() : (byte)0;

            return (result);
        }
    }

    /// <summary>
    /// Sets the polarity of one chip select: bus at offset 0, chip select at 1, polarity at 2.
    /// </summary>
    public class OBPSetSPIChipSelectPolarity : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500112;

        protected byte mSPIBusIndex = 0;
        protected byte mSPIChipSelect = 0;
        protected byte mChipSelectPolarity = 0;

        public OBPSetSPIChipSelectPolarity() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSetSPIChipSelectPolarity(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPSetSPIChipSelectPolarity(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSetSPIChipSelectPolarity(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte SPIChipSelect { get { return mSPIChipSelect; } set { mSPIChipSelect = value; } }
        public byte ChipSelectPolarity { get { return mChipSelectPolarity; } set { mChipSelectPolarity = value; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);
            mRequest.SetImmediateData(mSPIChipSelect, 1);
            mRequest.SetImmediateData(mChipSelectPolarity, 2);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            //		No return values for this command

            return (result);
        }
    }


    /// <summary>
    /// Reads the chip select delay of a bus; it is set per bus, not per chip select, so only the
    /// bus index is sent.
    /// </summary>
    public class OBPGetSPIChipSelectDelay : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500103;


        protected byte mSPIBusIndex = 0;
        protected byte mChipSelectDelay = 0;

        public OBPGetSPIChipSelectDelay() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPIChipSelectDelay(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPIChipSelectDelay(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPIChipSelectDelay(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte ChipSelectDelay { get { return mChipSelectDelay; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mChipSelectDelay = (result && !mResponse.IsError) ? mResponse.GetImmediateByte() : (byte)0;

            return (result);
        }
    }

    /// <summary>
    /// Sets the chip select delay for a whole bus: bus at offset 0, delay at 1.
    /// </summary>
    public class OBPSetSPIChipSelectDelay : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500113;

        protected byte mSPIBusIndex = 0;
        protected byte mChipSelectDelay = 0;

        public OBPSetSPIChipSelectDelay() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSetSPIChipSelectDelay(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPSetSPIChipSelectDelay(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSetSPIChipSelectDelay(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public byte ChipSelectDelay { get { return mChipSelectDelay; } set { mChipSelectDelay = value; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);
            mRequest.SetImmediateData(mChipSelectDelay, 1);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            //		No return values for this command

            return (result);
        }
    }

    /// <summary>
    /// Reads the sample period of the chosen bus as a 16-bit value.
    /// </summary>
    public class OBPGetSPISamplePeriod : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500104;

        protected byte mSPIBusIndex = 0;
	    protected UInt16 mSamplePeriod = 0;

        public OBPGetSPISamplePeriod() : base(MESSAGE_ID) { this.mHasResponse = true; }
        public OBPGetSPISamplePeriod(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = true; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPGetSPISamplePeriod(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = true; }
        public OBPGetSPISamplePeriod(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = true; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public UInt16 SamplePeriod { get { return mSamplePeriod; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            mSamplePeriod = (result && !mResponse.IsError) ? mResponse.GetImmediateUShort() : (UInt16)0;

            return (result);
	    }
    }

    /// <summary>
    /// Sets the sample period of the chosen bus.
    /// </summary>
    public class OBPSetSPISamplePeriod : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500114;

        protected byte mSPIBusIndex = 0;
        protected UInt16 mSamplePeriod = 0;

        public OBPSetSPISamplePeriod() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSetSPISamplePeriod(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPSetSPISamplePeriod(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSetSPISamplePeriod(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }

        public byte SPIBusIndex { get { return mSPIBusIndex; } set { mSPIBusIndex = value; } }
        public UInt16 SamplePeriod { get { return mSamplePeriod; } set { mSamplePeriod = value; } }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            mRequest.SetImmediateData(mSPIBusIndex);
            // The 16-bit period takes offsets 1 and 2, after the bus index at offset 0.
            mRequest.SetImmediateData(mSamplePeriod, 1);

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            //		No return values for this command

            return (result);
        }
    }

    /// <summary>
    /// Asks the device to save the current SPI settings; it takes no arguments and returns nothing,
    /// so it should follow the Set messages whose values are to be kept.
    /// </summary>
    public class OBPSaveSPISettings : OBPMessage
    {
        public const uint MESSAGE_ID = 0x500020;

        public OBPSaveSPISettings() : base(MESSAGE_ID) { this.mHasResponse = false; }
        public OBPSaveSPISettings(ISendReceive io) : base(MESSAGE_ID, io) { this.mHasResponse = false; }
        //		Construct with external buffers...useful for asynchronous calls OBPBuffer request, OBPBuffer response ...
        public OBPSaveSPISettings(OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, request, response) { this.mHasResponse = false; }
        public OBPSaveSPISettings(ISendReceive io, OBPBuffer request, OBPBuffer response) : base(MESSAGE_ID, io, request, response) { this.mHasResponse = false; }

        public override bool Send()
        {
            //		Place the arguments in the Request Buffer
            //		No parameters for this command

            //		Send the command
            bool result = base.Send();

            //		Extract the command result from the Response Buffer
            //		No return values for this command

            return (result);
        }
    }
}
