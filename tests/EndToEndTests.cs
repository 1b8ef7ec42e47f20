/*
 * Exercises each group of library messages end to end against an InstrumentStandIn, the way a
 * caller would: preset the read-only values the instrument holds, send Set messages, then read
 * them back through the matching Get messages or inspect the request data the instrument kept. The
 * instrument answers a Get with the latest data kept from its OBPSetX counterpart, else the latest
 * preset. It considers only entries whose leading bytes equal the Get's own request data and
 * returns the bytes after them. Order inside a test therefore matters: a Get sees only Sets and
 * presets that came before it, and the last matching one wins.
 */
using System.Linq;
using Xunit;
using static OBP_Library_V2.Tests.TestWire;

namespace OBP_Library_V2.Tests
{
    /// <summary>
    /// One short end-to-end test for each use of the library, through its messages and the
    /// instrument stand-in, the way a caller uses them.
    /// </summary>
    public class EndToEndTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test starts with its
        /// own instrument and inherits no kept Sets or presets. Eight pixels per spectrum keep
        /// raw-spectrum replies short and fix the pixel count that ReadRawSpectraWithMetadata
        /// checks.
        /// </summary>
        private readonly InstrumentStandIn io = new InstrumentStandIn(8);

        [Fact]
        public void IdentifyTheDevice()
        {
            // The original identity values have no Set message to pair with, so the instrument can
            // answer their Gets only from presets; the current values come back from the Sets that
            // follow.
            io.Preset(OBPGetOriginalVID.MESSAGE_ID, Join((ushort)0x1111));
            io.Preset(OBPGetOriginalPID.MESSAGE_ID, Join((ushort)0x2222));
            io.Preset(OBPGetOriginalMfrString.MESSAGE_ID, Join("Original maker"));
            io.Preset(OBPGetOriginalDeviceString.MESSAGE_ID, Join("Model 1"));
            Sent(new OBPSetVID(io) { VID = 0x2457 });
            Sent(new OBPSetPID(io) { PID = 0x4000 });
            Sent(new OBPSetMfrString(io) { MfrString = "Acme" });
            Sent(new OBPSetDeviceString(io) { DeviceString = "Bench unit" });

            // The kept Set data is looked up before the presets, so a Set answers its Get even
            // where a preset exists for the same message.
            Assert.Equal(0x2457, Sent(new OBPGetVID(io)).VID);
            Assert.Equal(0x4000, Sent(new OBPGetPID(io)).PID);
            Assert.Equal("Acme", Sent(new OBPGetMfrString(io)).MfrString);
            Assert.Equal("Bench unit", Sent(new OBPGetDeviceString(io)).DeviceString);
            Assert.Equal(0x1111, Sent(new OBPGetOriginalVID(io)).OriginalVID);
            Assert.Equal(0x2222, Sent(new OBPGetOriginalPID(io)).OriginalPID);
            Assert.Equal("Original maker", Sent(new OBPGetOriginalMfrString(io)).OriginalMfrString);
            Assert.Equal("Model 1", Sent(new OBPGetOriginalDeviceString(io)).OriginalDeviceString);
        }

        [Fact]
        public void StatusLED()
        {
            // The values go in turn, so the second Get must return 0x102, which shows the answer
            // comes from the last kept Set and not the first. 0x102 differs from 2 only above the
            // low byte, so the check covers more than one byte of LedStatus.
            foreach (uint status in new uint[] { 2, 0x102 })
            {
                Sent(new OBPSetStatusLED(io) { LedStatus = status });
                Assert.Equal(status, Sent(new OBPGetStatusLED(io)).LedStatus);
            }
        }

        [Fact]
        public void EnterReprogrammingMode()
        {
            Sent(new OBPEnterReprogrammingMode(io));
            // Kept returns null when no request of an ID arrived and an empty array when one
            // arrived with no immediate data or payload. Assert.Empty therefore checks both that
            // the request was sent and that it carried nothing.
            Assert.Empty(io.Kept(OBPEnterReprogrammingMode.MESSAGE_ID));
        }

        [Fact]
        public void ReadOneSpectrum()
        {
            // The fields run in the order the assertions read them: spectrum count, tick count,
            // integration time, a zero u16, trigger mode and 13 zero bytes, then three u32 pixel
            // values. Together they exceed the 16 bytes of immediate data, so the reply carries
            // them in the payload.
            io.Preset(OBPGetBufferedSpectrum.MESSAGE_ID, Join(7u, 123456789UL, 100u, (ushort)0, (byte)2, new byte[13], 5u, 70000u, 9u));
            OBPGetBufferedSpectrum spectrum = Sent(new OBPGetBufferedSpectrum(io));
            Assert.Equal(new uint[] { 5, 70000, 9 }, spectrum.BufferedSpectrum);
            // Pixels holds the pixel indices 0 to 2, not values. 70000 does not fit a u16, so a
            // maximum of 70000 at index 1 holds only if the pixels are read as 32-bit values.
            Assert.Equal(new uint[] { 0, 1, 2 }, spectrum.Pixels);
            Assert.Equal((70000u, 1), (spectrum.MaxValue, spectrum.MaxValuePixelNum));
            Assert.Equal((7u, 123456789UL, 100u, 2u), (spectrum.SpectrumCount, spectrum.TickCount, spectrum.IntegrationTime, spectrum.TriggerMode));

            // The u16 counterpart: here the pixel values 40, 60000 and 7 close the preset, and
            // 60000, at index 1, is the largest.
            io.Preset(OBPGetRawSpectrumMetadata.MESSAGE_ID, Join((byte)0, (byte)3, 0u, 9u, 555UL, 200u, (byte)1, new byte[9], (ushort)40, (ushort)60000, (ushort)7));
            OBPGetRawSpectrumMetadata metadata = Sent(new OBPGetRawSpectrumMetadata(io));
            Assert.Equal(new ushort[] { 40, 60000, 7 }, metadata.BufferedSpectrumShort);
            Assert.Equal(new ushort[] { 0, 1, 2 }, metadata.PixelsShort);
            Assert.Equal((60000u, 1), (metadata.MaxValue, metadata.MaxValuePixelNum));
            Assert.Equal((3u, 9u, 555UL, 200u, (byte)1), (metadata.TriggerMode, metadata.SpectrumCount, metadata.TickCount, metadata.IntegrationTime, metadata.PixelContainerSize));
        }

        [Fact]
        public void ReadRawSpectraWithMetadata()
        {
            OBPGetRawSpectrumWithMetadata spectra = new OBPGetRawSpectrumWithMetadata(io);
            // The instrument's spectrum counter starts at 0 and grows by the number of spectra in
            // each reply. Three spectra per request therefore give counters 0, 1 and 2 on the
            // first request and 3, 4 and 5 on the second.
            spectra.NumSpectraPerRequest = 3;
            Sent(spectra);
            Assert.Equal(new uint[] { 0, 1, 2 }, spectra.Spectrum.Select(spectrum => spectrum.SpectrumCounter));
            RawSpectrumWithMetadataBuffer first = spectra.Spectrum[0];
            Assert.Equal((8, 10u), (first.NumPixels, first.IntegrationTime));
            // The expected values climb by 16383 a pixel from 0 to 65532 at index 4, then fall by
            // the same step over the last three of the eight pixels.
            Assert.Equal(new ushort[] { 0, 16383, 32766, 49149, 65532, 49149, 32766, 16383 }, Enumerable.Range(0, 8).Select(first.GetPixelU16));
            ulong firstMicroseconds = first.MicrosecondCounter;

            Sent(spectra);
            Assert.Equal(new uint[] { 3, 4, 5 }, spectra.Spectrum.Select(spectrum => spectrum.SpectrumCounter));
            // The instrument adds 1000 to its microsecond counter after each request, so the
            // second reply's first spectrum carries a larger value; only the ordering is checked,
            // not the step.
            Assert.True(spectra.Spectrum[0].MicrosecondCounter > firstMicroseconds);
        }

        [Fact]
        public void AcquireIntoAndManageTheSpectrumBuffer()
        {
            // Buffer capacity, fill level and idle state have no Set to pair with, so they are
            // preset; BufferSize comes back from its Set.
            io.Preset(OBPGetMaxBufferSize.MESSAGE_ID, Join(5000u));
            io.Preset(OBPGetNumSpectraInBuffer.MESSAGE_ID, Join(12u));
            io.Preset(OBPQueryIsIdle.MESSAGE_ID, Join((byte)1));
            Sent(new OBPSetBufferSize(io) { BufferSize = 250 });
            // Acquire, abort and clear have no reply data to check, so at the end the test only
            // confirms through Kept that each request reached the instrument.
            Sent(new OBPAcquireSpectraIntoBuffer(io));
            Sent(new OBPAbortAcquisition(io));
            Sent(new OBPRemoveOldestBufferedSpectra(io) { NumSpectra = 3 });
            Sent(new OBPClearBufferedSpectra(io));

            Assert.Equal(250u, Sent(new OBPGetBufferSize(io)).BufferSize);
            Assert.Equal(5000u, Sent(new OBPGetMaxBufferSize(io)).MaxBufferSize);
            Assert.Equal(12u, Sent(new OBPGetNumSpectraInBuffer(io)).NumSpectraInBuffer);
            Assert.Equal(1, Sent(new OBPQueryIsIdle(io)).IsIdle);
            // Kept holds the raw request data, so this pins NumSpectra = 3 to exactly the bytes
            // that Join(3u) yields.
            Assert.Equal(Join(3u), io.Kept(OBPRemoveOldestBufferedSpectra.MESSAGE_ID));
            Assert.NotNull(io.Kept(OBPAcquireSpectraIntoBuffer.MESSAGE_ID));
            Assert.NotNull(io.Kept(OBPAbortAcquisition.MESSAGE_ID));
            Assert.NotNull(io.Kept(OBPClearBufferedSpectra.MESSAGE_ID));
        }

        [Fact]
        public void DetectorLevels()
        {
            // Both levels have a Get paired with their Set, so no presets are needed; 60000 and
            // 1500 come straight back.
            Sent(new OBPSetSaturationLevel(io) { SaturationLevel = 60000 });
            Sent(new OBPSetBaselineLevel(io) { BaselineLevel = 1500 });
            Assert.Equal(60000u, Sent(new OBPGetSaturationLevel(io)).SaturationLevel);
            Assert.Equal(1500u, Sent(new OBPGetBaselineLevel(io)).BaselineLevel);
        }

        [Fact]
        public void ThermoelectricCooler()
        {
            // Stability and measured temperature are readings, so they are preset. -10.5 and -9.75
            // are exact in binary floating point, which lets Assert.Equal compare the floats
            // exactly.
            io.Preset(OBPGetTecStable.MESSAGE_ID, Join((byte)1));
            io.Preset(OBPGetTecTemperature.MESSAGE_ID, Join(-9.75f));
            Sent(new OBPSetTecEnable(io) { TecEnable = 1 });
            Sent(new OBPSetTecSetpoint(io) { TecSetpoint = -10.5f });
            Assert.Equal(1, Sent(new OBPGetTecEnable(io)).TecEnable);
            Assert.Equal(-10.5f, Sent(new OBPGetTecSetpoint(io)).TecSetpoint);
            Assert.Equal(1, Sent(new OBPGetTecStable(io)).TecStable);
            Assert.Equal(-9.75f, Sent(new OBPGetTecTemperature(io)).TecTemperature);
        }

        [Fact]
        public void TemperatureSensors()
        {
            // Both per-sensor presets share one message ID. The instrument picks the latest entry
            // whose leading bytes equal the Get's request data, so the sensor index chooses the
            // entry and only the float after it is returned.
            io.Preset(OBPGetNumTemperatureSensors.MESSAGE_ID, Join((byte)2));
            io.Preset(OBPGetTemperatureSensor.MESSAGE_ID, Join((byte)0, 21.5f));
            io.Preset(OBPGetTemperatureSensor.MESSAGE_ID, Join((byte)1, 36.25f));
            io.Preset(OBPGetAllTemperatureSensors.MESSAGE_ID, Join(21.5f, 36.25f));
            Assert.Equal(2, Sent(new OBPGetNumTemperatureSensors(io)).NumTempSensors);
            // Index 1 is asked first although its preset came second, which shows the choice is
            // made by the index prefix and not by order.
            Assert.Equal(36.25f, Sent(new OBPGetTemperatureSensor(io) { TempSensorIndex = 1 }).TempSensor);
            Assert.Equal(21.5f, Sent(new OBPGetTemperatureSensor(io) { TempSensorIndex = 0 }).TempSensor);
            Assert.Equal(new float[] { 21.5f, 36.25f }, Sent(new OBPGetAllTemperatureSensors(io)).TempSensors);
        }

        [Fact]
        public void SingleStrobe()
        {
            // Limits and step sizes have no Set, so each comes from a preset; the enable, delay
            // and width values come back from the Sets.
            io.Preset(OBPGetSingleStrobeMinPulseDelay.MESSAGE_ID, Join(1u));
            io.Preset(OBPGetSingleStrobeMaxPulseDelay.MESSAGE_ID, Join(1000000u));
            io.Preset(OBPGetSingleStrobeMinPulseWidth.MESSAGE_ID, Join(2u));
            io.Preset(OBPGetSingleStrobeMaxPulseWidth.MESSAGE_ID, Join(500000u));
            io.Preset(OBPGetSingleStrobePulseDelayStepSize.MESSAGE_ID, Join(3u));
            io.Preset(OBPGetSingleStrobePulseWidthStepSize.MESSAGE_ID, Join(4u));
            Sent(new OBPSetSingleStrobeEnable(io) { Enabled = 1 });
            Sent(new OBPSetSingleStrobePulseDelay(io) { PulseDelay = 300 });
            Sent(new OBPSetSingleStrobePulseWidth(io) { PulseWidth = 40 });

            Assert.Equal(1, Sent(new OBPGetSingleStrobeEnable(io)).Enabled);
            Assert.Equal(300u, Sent(new OBPGetSingleStrobePulseDelay(io)).PulseDelay);
            Assert.Equal(40u, Sent(new OBPGetSingleStrobePulseWidth(io)).PulseWidth);
            Assert.Equal(1u, Sent(new OBPGetSingleStrobeMinPulseDelay(io)).MinPulseDelay);
            Assert.Equal(1000000u, Sent(new OBPGetSingleStrobeMaxPulseDelay(io)).MaxPulseDelay);
            Assert.Equal(2u, Sent(new OBPGetSingleStrobeMinPulseWidth(io)).MinPulseWidth);
            Assert.Equal(500000u, Sent(new OBPGetSingleStrobeMaxPulseWidth(io)).MaxPulseWidth);
            Assert.Equal(3u, Sent(new OBPGetSingleStrobePulseDelayStepSize(io)).PulseDelayStepSize);
            Assert.Equal(4u, Sent(new OBPGetSingleStrobePulseWidthStepSize(io)).PulseWidthStepSize);
        }

        [Fact]
        public void ContinuousStrobe()
        {
            // The split matches the single strobe: bounds and step size are preset, while enable,
            // period and width are set and read back.
            io.Preset(OBPGetContinuousStrobeMinPeriod.MESSAGE_ID, Join(10u));
            io.Preset(OBPGetContinuousStrobeMaxPeriod.MESSAGE_ID, Join(100000u));
            io.Preset(OBPGetContinuousStrobePeriodStepSize.MESSAGE_ID, Join(5u));
            Sent(new OBPSetContinuousStrobeEnable(io) { Enabled = 1 });
            Sent(new OBPSetContinuousStrobePeriod(io) { Period = 2000 });
            Sent(new OBPSetContinuousStrobeWidth(io) { Width = 500 });

            Assert.Equal(1, Sent(new OBPGetContinuousStrobeEnable(io)).Enabled);
            Assert.Equal(2000u, Sent(new OBPGetContinuousStrobePeriod(io)).Period);
            Assert.Equal(500u, Sent(new OBPGetContinuousStrobeWidth(io)).Width);
            Assert.Equal(10u, Sent(new OBPGetContinuousStrobeMinPeriod(io)).MinPeriod);
            Assert.Equal(100000u, Sent(new OBPGetContinuousStrobeMaxPeriod(io)).MaxPeriod);
            Assert.Equal(5u, Sent(new OBPGetContinuousStrobePeriodStepSize(io)).StepSize);
        }

        [Fact]
        public void ExtendedGPIO()
        {
            io.Preset(OBPGetNumEGPIOPins.MESSAGE_ID, Join((byte)4));
            // The leading 2 is matched against the Get's request data, so this entry answers only
            // PinNum = 2 and returns the modes 0, 1 and 3 after it.
            io.Preset(OBPGetSupportedEGPIOModes.MESSAGE_ID, Join((byte)2, (byte)0, (byte)1, (byte)3));
            Sent(new OBPSetEGPIOMode(io) { PinNum = 2, EGPIOMode = 3, EGPIOModeValue = 1.5f });
            Sent(new OBPSetEGPIOValue(io) { PinNum = 1, EGPIOValue = 2.5f });
            Sent(new OBPSetEGPIOVector(io) { EGPIOVector = 0x0F, EGPIOMask = 0xFF });

            Assert.Equal(4, Sent(new OBPGetNumEGPIOPins(io)).NumPins);
            Assert.Equal(new byte[] { 0, 1, 3 }, Sent(new OBPGetSupportedEGPIOModes(io) { PinNum = 2 }).SupportedModes);
            // Answered from the kept OBPSetEGPIOMode data whose leading bytes match PinNum = 2.
            Assert.Equal(3, Sent(new OBPGetEGPIOMode(io) { PinNum = 2 }).EGPIOMode);
            Assert.Equal(2.5f, Sent(new OBPGetEGPIOValue(io) { PinNum = 1 }).EGPIOValue);
            Assert.Equal(0x0Fu, Sent(new OBPGetEGPIOVector(io)).EGPIOVector);
        }

        [Fact]
        public void SPIBus()
        {
            io.Preset(OBPGetSPINumBuses.MESSAGE_ID, Join((byte)2));
            // The leading 1 in each of these presets is matched as a prefix, so only Gets with
            // SPIBusIndex = 1 find them.
            io.Preset(OBPGetSPINumChipSelects.MESSAGE_ID, Join((byte)1, (byte)4));
            io.Preset(OBPGetSPIMaxMasterFrequency.MESSAGE_ID, Join((byte)1, 50000000u));
            io.Preset(OBPGetSPIMaxSlaveFrequency.MESSAGE_ID, Join((byte)1, 25000000u));
            Sent(new OBPSetSPIMasterFrequency(io) { SPIBusIndex = 1, MaxMasterFrequency = 10000000 });
            Sent(new OBPSetSPIBusControllerMode(io) { SPIBusIndex = 1, BusControllerMode = 1 });
            Sent(new OBPSetSPIBusTransferMode(io) { SPIBusIndex = 1, SPIChipSelect = 2, TransferMode = 3 });
            Sent(new OBPSetSPIChipSelectPolarity(io) { SPIBusIndex = 1, SPIChipSelect = 2, ChipSelectPolarity = 1 });
            Sent(new OBPSetSPIChipSelectDelay(io) { SPIBusIndex = 1, ChipSelectDelay = 7 });
            Sent(new OBPSetSPISamplePeriod(io) { SPIBusIndex = 1, SamplePeriod = 1234 });
            Sent(new OBPSaveSPISettings(io));

            Assert.Equal(2, Sent(new OBPGetSPINumBuses(io)).NumSPIBuses);
            Assert.Equal(4, Sent(new OBPGetSPINumChipSelects(io) { SPIBusIndex = 1 }).NumChipSelects);
            Assert.Equal(50000000u, Sent(new OBPGetSPIMaxMasterFrequency(io) { SPIBusIndex = 1 }).MaxMasterFrequency);
            Assert.Equal(25000000u, Sent(new OBPGetSPIMaxSlaveFrequency(io) { SPIBusIndex = 1 }).MaxSlaveFrequency);
            // The frequency is not read back through a Get here, so the kept request data is
            // compared byte for byte with the bus index followed by the frequency.
            Assert.Equal(Join((byte)1, 10000000u), io.Kept(OBPSetSPIMasterFrequency.MESSAGE_ID));
            // The instrument answers this message by echoing its request data without the first
            // two bytes, so the bytes written come back as the bytes read.
            Assert.Equal(new byte[] { 9, 8, 7 }, Sent(new OBPWriteSPIMasterFullDuplex(io) { SPIBusIndex = 1, SPIChipSelect = 2, WriteData = new byte[] { 9, 8, 7 } }).ReadData);
            Assert.Equal(1, Sent(new OBPGetSPIBusControllerMode(io) { SPIBusIndex = 1 }).BusControllerMode);
            // Mode and polarity were set for bus 1, chip select 2, and are read back with the same
            // pair, which the instrument matches as the request's leading bytes.
            Assert.Equal(3, Sent(new OBPGetSPIBusTransferMode(io) { SPIBusIndex = 1, SPIChipSelect = 2 }).TransferMode);
            Assert.Equal(1, Sent(new OBPGetSPIChipSelectPolarity(io) { SPIBusIndex = 1, SPIChipSelect = 2 }).ChipSelectPolarity);
            Assert.Equal(7, Sent(new OBPGetSPIChipSelectDelay(io) { SPIBusIndex = 1 }).ChipSelectDelay);
            Assert.Equal(1234, Sent(new OBPGetSPISamplePeriod(io) { SPIBusIndex = 1 }).SamplePeriod);
            Assert.NotNull(io.Kept(OBPSaveSPISettings.MESSAGE_ID));
        }

        [Fact]
        public void I2CBus()
        {
            // Only the bus count can be read back; the clock limit has no Get here and is checked
            // through the data the instrument kept.
            io.Preset(OBPGetNumI2CBuses.MESSAGE_ID, Join((byte)2));
            Sent(new OBPSetI2CClockLimit(io) { I2CBusNum = 1, ClockLimit = 400000 });
            Assert.Equal(2, Sent(new OBPGetNumI2CBuses(io)).NumI2CBuses);
            Assert.Equal(Join((byte)1, 400000u), io.Kept(OBPSetI2CClockLimit.MESSAGE_ID));
        }

        [Fact]
        public void Battery()
        {
            // Each battery reading is preset behind the sample count 4, so only Gets with
            // NumSamples = 4 match; another count would find no entry and draw an error reply. The
            // charge status preset has no such prefix.
            io.Preset(OBPGetBatteryChargePercent.MESSAGE_ID, Join((byte)4, 87.5f));
            io.Preset(OBPGetBatteryChargeStatus.MESSAGE_ID, Join((byte)2));
            io.Preset(OBPGetBatteryTemperature.MESSAGE_ID, Join((byte)4, 31.25f));
            io.Preset(OBPGetBatteryVoltage.MESSAGE_ID, Join((byte)4, 3.75f));
            Sent(new OBPSetBatteryCharacterization(io));

            Assert.Equal(87.5f, Sent(new OBPGetBatteryChargePercent(io) { NumSamples = 4 }).ChargePercent);
            Assert.Equal(2, Sent(new OBPGetBatteryChargeStatus(io)).ChargeStatus);
            Assert.Equal(31.25f, Sent(new OBPGetBatteryTemperature(io) { NumSamples = 4 }).BatteryTemperature);
            Assert.Equal(3.75f, Sent(new OBPGetBatteryVoltage(io) { NumSamples = 4 }).BatteryVoltage);
            Assert.NotNull(io.Kept(OBPSetBatteryCharacterization.MESSAGE_ID));
        }

        [Fact]
        public void Bluetooth()
        {
            // Six raw address bytes; the assertion expects them as uppercase hex pairs joined by
            // colons, in the same order.
            io.Preset(OBPGetBluetoothAddress.MESSAGE_ID, new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0xAB });
            io.Preset(OBPGetBluetoothDeviceName.MESSAGE_ID, Join("Spectro-BT"));
            io.Preset(OBPGetBluetoothL2CAPPort.MESSAGE_ID, Join((ushort)0x1001));
            io.Preset(OBPGetBluetoothRFCOMMChannel.MESSAGE_ID, Join((byte)3));
            io.Preset(OBPGetBluetoothMaxPairedDevices.MESSAGE_ID, Join(8u));
            io.Preset(OBPGetBluetoothNumPairedDevices.MESSAGE_ID, Join(2u));
            Sent(new OBPSetBluetoothEnabled(io) { BluetoothEnabled = 1 });
            Sent(new OBPBluetoothEnableDiscoverableMode(io));
            Sent(new OBPBluetoothSaveSettings(io));

            Assert.Equal(1, Sent(new OBPGetBluetoothEnabled(io)).BluetoothEnabled);
            Assert.Equal("00:11:22:33:44:AB", Sent(new OBPGetBluetoothAddress(io)).BluetoothAddressString);
            Assert.Equal("Spectro-BT", Sent(new OBPGetBluetoothDeviceName(io)).DeviceName);
            Assert.Equal(0x1001, Sent(new OBPGetBluetoothL2CAPPort(io)).L2CAPPort);
            Assert.Equal(3, Sent(new OBPGetBluetoothRFCOMMChannel(io)).RFCOMMChannel);
            Assert.Equal(8u, Sent(new OBPGetBluetoothMaxPairedDevices(io)).MaxPairedDevices);
            Assert.Equal(2u, Sent(new OBPGetBluetoothNumPairedDevices(io)).NumPairedDevices);
            Assert.NotNull(io.Kept(OBPBluetoothEnableDiscoverableMode.MESSAGE_ID));
            Assert.NotNull(io.Kept(OBPBluetoothSaveSettings.MESSAGE_ID));
        }

        [Fact]
        public void NetworkInterfaces()
        {
            io.Preset(OBPGetNumNetworkInterfaces.MESSAGE_ID, Join((byte)2));
            io.Preset(OBPGetNetworkInterfaceType.MESSAGE_ID, Join((byte)1, (byte)3));
            io.Preset(OBPRunNetworkInterfaceSelfTest.MESSAGE_ID, Join(1u, 0xA5u));
            Sent(new OBPSetNetworkInterfaceEnabled(io) { InterfaceIndex = 1, InterfaceEnabled = 1 });
            Sent(new OBPSetGbEEnabled(io) { InterfaceIndex = 1, GbEEnabled = 1 });
            // The MAC address goes out as text and returns through OBPGetEthernetMACAddress for
            // the same interface, in the same uppercase form.
            Sent(new OBPSetEthernetMACAddress(io) { InterfaceIndex = 1, MACAddressString = "00:1A:2B:3C:4D:5E" });
            Sent(new OBPSetWirelessAntennaMode(io) { AntennaMode = 2 });
            Sent(new OBPSetSSHEnabled(io) { SSHEnabled = 1 });
            Sent(new OBPSaveNetworkInterfaceSettings(io) { InterfaceIndex = 1 });

            Assert.Equal(2, Sent(new OBPGetNumNetworkInterfaces(io)).NumInterfaces);
            Assert.Equal(3, Sent(new OBPGetNetworkInterfaceType(io) { InterfaceIndex = 1 }).InterfaceType);
            Assert.Equal(0xA5u, Sent(new OBPRunNetworkInterfaceSelfTest(io) { InterfaceIndex = 1 }).SelfTestResult);
            Assert.Equal(1, Sent(new OBPGetNetworkInterfaceEnabled(io) { InterfaceIndex = 1 }).InterfaceEnabled);
            Assert.Equal(1, Sent(new OBPGetGbEEnabled(io) { InterfaceIndex = 1 }).GbEEnabled);
            Assert.Equal("00:1A:2B:3C:4D:5E", Sent(new OBPGetEthernetMACAddress(io) { InterfaceIndex = 1 }).MACAddressString);
            Assert.Equal(2, Sent(new OBPGetWirelessAntennaMode(io)).AntennaMode);
            Assert.Equal(1, Sent(new OBPGetSSHEnabled(io)).SSHEnabled);
            // The save has no reply to check, so only its kept request data is compared, a single
            // byte holding interface index 1.
            Assert.Equal(Join((byte)1), io.Kept(OBPSaveNetworkInterfaceSettings.MESSAGE_ID));
        }

        [Fact]
        public void IPv4AddressingAndDHCP()
        {
            Sent(new OBPSetDHCPEnabled(io) { DHCPEnabled = 1 });
            // The instrument records each added address with its netmask in a list for the
            // interface named by the request's first byte. The two adds land in one list, so the
            // count reads 2.
            Sent(new OBPAddIPv4Address(io) { IPv4AddressString = "192.0.2.10", NetMask = 24 });
            Sent(new OBPAddIPv4Address(io) { IPv4AddressString = "198.51.100.7", NetMask = 16 });
            Assert.Equal(2, Sent(new OBPGetNumIPv4Addresses(io)).NumIPv4Addresses);
            // AddressIndex 1 picks the second entry, in the order the entries were added.
            OBPGetIPv4Address second = Sent(new OBPGetIPv4Address(io) { AddressIndex = 1 });
            Assert.Equal(("198.51.100.7", (byte)16), (second.IPv4AddressString, second.NetMask));

            Sent(new OBPDeleteIPv4AddressByAddress(io) { IPv4AddressString = "192.0.2.10" });
            Assert.Equal(1, Sent(new OBPGetNumIPv4Addresses(io)).NumIPv4Addresses);
            Assert.Equal("198.51.100.7", Sent(new OBPGetIPv4Address(io) { AddressIndex = 0 }).IPv4AddressString);
            Sent(new OBPDeleteIPv4AddressByIndex(io) { AddressIndex = 0 });
            // The interface's list stays present though empty, so the count reads 0. The
            // instrument sends an error reply only for an interface it never saw.
            Assert.Equal(0, Sent(new OBPGetNumIPv4Addresses(io)).NumIPv4Addresses);

            // The gateway and DHCP server settings have matching Gets, which the instrument
            // answers from the latest kept Set.
            Sent(new OBPSetIPv4DefaultGateway(io) { IPv4AddressString = "192.0.2.1" });
            Sent(new OBPSetDHCPServerEnabled(io) { DHCPEnabled = 1 });
            Sent(new OBPSetDHCPServerAddress(io) { IPv4AddressString = "192.0.2.2", NetMask = 24 });
            Assert.Equal(1, Sent(new OBPGetDHCPEnabled(io)).DHCPEnabled);
            Assert.Equal("192.0.2.1", Sent(new OBPGetIPv4DefaultGateway(io)).IPv4AddressString);
            Assert.Equal(1, Sent(new OBPGetDHCPServerEnabled(io)).DHCPEnabled);
            OBPGetDHCPServerAddress server = Sent(new OBPGetDHCPServerAddress(io));
            Assert.Equal(("192.0.2.2", (byte)24), (server.IPv4AddressString, server.NetMask));
        }

        [Fact]
        public void Multicast()
        {
            // The two interfaces get distinct values, so each Get must pick its own interface's
            // Set. The instrument matches on the index the Get sends, and the last matching Set
            // wins.
            string[] addresses = { "239.0.0.1", "239.1.2.3" };
            for (byte index = 0; index < 2; index++)
            {
                Sent(new OBPSetMulticastEnabled(io) { InterfaceIndex = index, MulticastEnabled = (byte)(index + 1) });
                Sent(new OBPSetMulticastAddress(io) { InterfaceIndex = index, IPv4AddressString = addresses[index] });
                Sent(new OBPSetMulticastPortNum(io) { InterfaceIndex = index, PortNum = (ushort)(5000 + index) });
                Sent(new OBPSetMulticastTTL(io) { InterfaceIndex = index, TTL = (byte)(4 + index) });
            }
            for (byte index = 0; index < 2; index++)
            {
                // These Gets run only after both interfaces were written, so interface 0's answers
                // must not come from the later Sets for interface 1.
                Assert.Equal(index + 1, Sent(new OBPGetMulticastEnabled(io) { InterfaceIndex = index }).MulticastEnabled);
                Assert.Equal(addresses[index], Sent(new OBPGetMulticastAddress(io) { InterfaceIndex = index }).IPv4AddressString);
                Assert.Equal(5000 + index, Sent(new OBPGetMulticastPortNum(io) { InterfaceIndex = index }).PortNum);
                Assert.Equal(4 + index, Sent(new OBPGetMulticastTTL(io) { InterfaceIndex = index }).TTL);
            }
        }

        [Fact]
        public void WiFi()
        {
            Sent(new OBPSetWifiMode(io) { InterfaceIndex = 1, WifiMode = 2 });
            Sent(new OBPSetWifiSSID(io) { InterfaceIndex = 1, SSID = "lab-net" });
            Sent(new OBPSetWifiSecurity(io) { InterfaceIndex = 1, WifiSecurity = 3 });
            Sent(new OBPSetWifiPassphrase(io) { InterfaceIndex = 1, Passphrase = "open sesame" });

            Assert.Equal(2, Sent(new OBPGetWifiMode(io) { InterfaceIndex = 1 }).WifiMode);
            Assert.Equal("lab-net", Sent(new OBPGetWifiSSID(io) { InterfaceIndex = 1 }).SSID);
            Assert.Equal(3, Sent(new OBPGetWifiSecurity(io) { InterfaceIndex = 1 }).WifiSecurity);
            // The passphrase is checked only in the request data the instrument kept: the
            // interface byte followed by the text.
            Assert.Equal(Join((byte)1, "open sesame"), io.Kept(OBPSetWifiPassphrase.MESSAGE_ID));
        }
    }
}
