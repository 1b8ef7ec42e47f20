using System;
using System.Linq;
using Xunit;
using static OBP_Library_V2.Tests.TestWire;

namespace OBP_Library_V2.Tests
{
    /// <summary>
    /// The rules and error paths that the messages rest on.
    /// </summary>
    public class RuleTests
    {
        private readonly InstrumentStandIn io = new InstrumentStandIn(8);

        [Fact]
        public void ErrorReplyLeavesTheResultAtItsResetValue()
        {
            // These writes use each message's default interface, so index 3 further down reaches
            // an interface that holds nothing.
            Sent(new OBPSetMulticastTTL(io) { TTL = 9 });
            Sent(new OBPSetWifiSSID(io) { SSID = "lab-net" });
            Sent(new OBPSetIPv4DefaultGateway(io) { IPv4AddressString = "192.0.2.1" });
            // The assertion below expects two modes from this three-byte preset.
            io.Preset(OBPGetSupportedEGPIOModes.MESSAGE_ID, Join((byte)0, (byte)1, (byte)2));
            OBPGetMulticastTTL ttl = Sent(new OBPGetMulticastTTL(io));
            OBPGetWifiSSID ssid = Sent(new OBPGetWifiSSID(io));
            OBPGetIPv4DefaultGateway gateway = Sent(new OBPGetIPv4DefaultGateway(io));
            OBPGetSupportedEGPIOModes modes = Sent(new OBPGetSupportedEGPIOModes(io));
            Assert.Equal((9, "lab-net", "192.0.2.1", 2), (ttl.TTL, ssid.SSID, gateway.IPv4AddressString, modes.SupportedModes.Length));

            // Interface, pin 3 was never written or given.
            ttl.InterfaceIndex = 3;
            ssid.InterfaceIndex = 3;
            gateway.InterfaceIndex = 3;
            modes.PinNum = 3;
            // Sent still requires Send to return true: the error is carried in the reply, not in a
            // failed transport call. Because of && short-circuiting, the later messages are sent
            // only while every earlier one got an error.
            Assert.True(Sent(ttl).Response.IsError && Sent(ssid).Response.IsError && Sent(gateway).Response.IsError && Sent(modes).Response.IsError);
            Assert.Equal((0, "", "0.0.0.0", 0), (ttl.TTL, ssid.SSID, gateway.IPv4AddressString, modes.SupportedModes.Length));
        }

        /// <summary>
        /// All three calls are evaluated only while the earlier ones return false, so any single
        /// true fails the test.
        /// </summary>
        [Fact]
        public void MessageWithNoTransportReturnsFalse()
        {
            OBPGetRawSpectrumWithMetadata spectra = new OBPGetRawSpectrumWithMetadata();
            Assert.False(new OBPGetVID().Send() || spectra.SendOnly() || spectra.ReceiveOnly());
        }

        [Fact]
        public void StringsOfMoreThanSixteenBytesTravelInThePayload()
        {
            OBPBuffer request = new OBPBuffer();
            // Passing our own request buffer lets the test read back how the last request was
            // split.
            OBPSetDeviceString setDevice = new OBPSetDeviceString(io, request, new OBPBuffer());
            foreach (string text in new[] { "Sixteen bytes ok", "Spectrometer in room 101" })
            {
                setDevice.DeviceString = text;
                Sent(setDevice);
                OBPGetDeviceString device = Sent(new OBPGetDeviceString(io));
                Assert.Equal(text, device.DeviceString);
                // "Sixteen bytes ok" is 16 characters, so it gives (16, 0) as immediate and
                // payload lengths. "Spectrometer in room 101" is 24, giving (0, 24): none of the
                // string stays in immediate data.
                int expectedPayload = (text.Length > 16) ? text.Length : 0;
                Assert.Equal((text.Length - expectedPayload, expectedPayload), (request.ImmediateDataLen, request.PayloadLen));
                Assert.Equal(expectedPayload, device.Response.PayloadLen);
            }
            // This 26-character string is checked only for the round trip, not for where its bytes
            // travel.
            Sent(new OBPSetMfrString(io) { MfrString = "Acme Instruments GmbH & Co" });
            Assert.Equal("Acme Instruments GmbH & Co", Sent(new OBPGetMfrString(io)).MfrString);
        }

        [Fact]
        public void SSIDsOfSixteenOrMoreCharactersTravelInThePayload()
        {
            OBPBuffer request = new OBPBuffer();
            OBPSetWifiSSID setSSID = new OBPSetWifiSSID(io, request, new OBPBuffer()) { InterfaceIndex = 1 };
            // The SSID limit differs from the device string: 16 characters already go to the
            // payload. So the three names give immediate, payload, payload.
            foreach (string ssid in new[] { "fifteen-chars-x", "sixteen-chars-xx", "a network name of 28 chars.." })
            {
                setSSID.SSID = ssid;
                Sent(setSSID);
                Assert.Equal(ssid.Length >= 16, request.PayloadLen > 0);
                Assert.Equal(ssid, Sent(new OBPGetWifiSSID(io) { InterfaceIndex = 1 }).SSID);
            }
        }

        [Fact]
        public void SPIWritesOfMoreThanFourteenBytesGoByPayload()
        {
            OBPBuffer request = new OBPBuffer();
            OBPWriteSPIMasterFullDuplex spi = new OBPWriteSPIMasterFullDuplex(io, request, new OBPBuffer()) { SPIBusIndex = 1, SPIChipSelect = 2 };
            // The 3 after 15 checks that a short write goes back to immediate data once a long one
            // has used the payload.
            foreach (int length in new[] { 14, 15, 3 })
            {
                spi.WriteData = Enumerable.Range(1, length).Select(value => (byte)value).ToArray();
                Sent(spi);
                Assert.Equal(spi.WriteData, spi.ReadData);
                // Two bytes come before the data, so 14 bytes give (16, 0), 15 give (0, 17) and 3
                // give (5, 0).
                Assert.Equal((length > 14) ? (0, length + 2) : (length + 2, 0), ((int)request.ImmediateDataLen, request.PayloadLen));
            }
        }

        [Fact]
        public void ManyTemperaturesTravelInThePayload()
        {
            // Five 4-byte floats make 20 bytes, which the assertion below expects entirely in the
            // payload.
            float[] temperatures = { 20f, 21f, 22f, 23f, 24.5f };
            io.Preset(OBPGetAllTemperatureSensors.MESSAGE_ID, temperatures.SelectMany(BitConverter.GetBytes).ToArray());
            OBPGetAllTemperatureSensors all = Sent(new OBPGetAllTemperatureSensors(io));
            Assert.Equal((0, 20), ((int)all.Response.ImmediateDataLen, all.Response.PayloadLen));
            Assert.Equal(temperatures, all.TempSensors);
        }

        [Fact]
        public void ValuesAtLaterOffsetsKeepTheIndexAndValueBeforeThem()
        {
            Sent(new OBPSetMulticastPortNum(io) { InterfaceIndex = 1, PortNum = 0x1234 });
            Sent(new OBPSetSPIBusTransferMode(io) { SPIBusIndex = 1, SPIChipSelect = 2, TransferMode = 3 });
            Sent(new OBPSetEGPIOVector(io) { EGPIOVector = 0x0F, EGPIOMask = 0xF0 });
            Sent(new OBPAddIPv4Address(io) { InterfaceIndex = 1, IPv4AddressString = "192.0.2.10", NetMask = 24 });
            // Each expected array puts the later field right after the earlier one, so a write to
            // the later offset must not cover the index or value before it.
            Assert.Equal(Join((byte)1, (ushort)0x1234), io.Kept(OBPSetMulticastPortNum.MESSAGE_ID));
            Assert.Equal(new byte[] { 1, 2, 3 }, io.Kept(OBPSetSPIBusTransferMode.MESSAGE_ID));
            Assert.Equal(Join(0x0Fu, 0xF0u), io.Kept(OBPSetEGPIOVector.MESSAGE_ID));
            Assert.Equal(new byte[] { 1, 192, 0, 2, 10, 24 }, io.Kept(OBPAddIPv4Address.MESSAGE_ID));
        }

        [Fact]
        public void BytesToStringStopsAtTheFirstZeroByteAndAtMaxLength()
        {
            Assert.Equal("AB", OBPMessage.BytesToString(Join("AB", (byte)0, "CD"), 32));
            // With no maximum given, the six bytes come back whole.
            Assert.Equal("ABC", OBPMessage.BytesToString(Join("ABCDEF"), 3));
            Assert.Equal("ABCDEF", OBPMessage.BytesToString(Join("ABCDEF")));
        }

        [Fact]
        public void SendOnlyThenReceiveOnlyGivesTheSameSpectraAsSend()
        {
            OBPGetRawSpectrumWithMetadata sent = new OBPGetRawSpectrumWithMetadata(io) { NumSpectraPerRequest = 2 };
            OBPGetRawSpectrumWithMetadata split = new OBPGetRawSpectrumWithMetadata(new InstrumentStandIn(8)) { NumSpectraPerRequest = 2 };
            Sent(sent);
            Assert.True(split.SendOnly() && split.ReceiveOnly());
            Assert.Equal(2, split.Spectrum.Length);
            // Spectra sit in different buffers, so they are compared by the hex text of their own
            // bytes.
            Assert.Equal(sent.Spectrum.Select(Record), split.Spectrum.Select(Record));
        }

        [Fact]
        public void PoolSmallerThanTheReplyExposesOnlyThePoolsCount()
        {
            // The second constructor argument caps the spectra exposed at 2, although 5 are asked
            // for.
            OBPGetRawSpectrumWithMetadata spectra = new OBPGetRawSpectrumWithMetadata(io, 2) { NumSpectraPerRequest = 5 };
            Assert.Equal(2, Sent(spectra).Spectrum.Length);
        }

        [Fact]
        public void UnreadableSpectraRepliesGiveAnEmptySpectrum()
        {
            // 63 bytes could hold three spectra of 16 bytes, but not the 64 that a header needs.
            OBPBuffer tooShort = VersionOneFrame(8, 4);
            // 8 + 4 + 4 makes each version-one spectrum 16 bytes.
            tooShort.BytesRemaining = 20 + 63;
            // Each spectrum of a server frame: 64 bytes of metadata, 8 u16 pixels and a checksum.
            OBPBuffer tooMany = ServerFrame(30);
            // The byte count claims 31 spectra of 84 bytes, while the frame was built with 30.
            tooMany.BytesRemaining = 20 + 31 * 84;
            Assert.Empty(Received(tooShort));
            Assert.Empty(Received(tooMany));
            // An unaltered one-spectrum frame does parse, so the two empty results come from the
            // altered counts.
            Assert.Single(Received(ServerFrame(1)));
        }

        [Fact]
        public void VersionOneHeaderIsSizedByItsVersionOneFields()
        {
            // 168 bytes of spectra hold three of 32 + 16 + 4 bytes.
            Assert.Equal(new[] { 44, 96, 148 }, Received(VersionOneFrame(32, 16)).Select(spectrum => spectrum.BufferStartOffset));
        }

        [Fact]
        public void RawSpectrumMetadataReadsU32PixelsForAnyContainerSizeButOne()
        {
            // Byte 22 of the 32-byte header is set to 2. The pixels are still read as u32, as
            // 70000 does not fit in a u16.
            io.Preset(OBPGetRawSpectrumMetadata.MESSAGE_ID, Join(new byte[22], (byte)2, new byte[9], 70000u, 5u));
            OBPGetRawSpectrumMetadata metadata = Sent(new OBPGetRawSpectrumMetadata(io));
            Assert.Equal(new uint[] { 70000, 5 }, metadata.BufferedSpectrumUint);
            Assert.Equal((70000u, 0), (metadata.MaxValue, metadata.MaxValuePixelNum));
        }

        [Fact]
        public void BufferedSpectrumKeepsTheFirstOfEqualMaxima()
        {
            io.Preset(OBPGetBufferedSpectrum.MESSAGE_ID, Join(new byte[32], 3u, 9u, 9u));
            OBPGetBufferedSpectrum spectrum = Sent(new OBPGetBufferedSpectrum(io));
            // Pixels 3, 9, 9: the maximum 9 is reported at pixel 1, not 2.
            Assert.Equal((9u, 1), (spectrum.MaxValue, spectrum.MaxValuePixelNum));
        }

        [Fact]
        public void SingleSpectrumResultsAreResetOnAnErrorReply()
        {
            OBPGetBufferedSpectrum spectrum = Sent(new OBPGetBufferedSpectrum(io));
            OBPGetRawSpectrumMetadata metadata = Sent(new OBPGetRawSpectrumMetadata(io));
            Assert.True(spectrum.Response.IsError && metadata.Response.IsError);
            Assert.Empty(spectrum.BufferedSpectrum);
            Assert.Equal((0u, 0, 0u, 0UL), (spectrum.MaxValue, spectrum.MaxValuePixelNum, spectrum.SpectrumCount, spectrum.TickCount));
            Assert.Empty(metadata.BufferedSpectrumUint);
            Assert.Empty(metadata.BufferedSpectrumShort);
            Assert.Equal((0u, 0u, (byte)0), (metadata.MaxValue, metadata.SpectrumCount, metadata.PixelContainerSize));

            // A send that fails leaves an earlier good u32 reply in the shared response buffer.
            io.Preset(OBPGetRawSpectrumMetadata.MESSAGE_ID, Join(new byte[32], 5u, 70000u));
            OBPBuffer response = Sent(new OBPGetRawSpectrumMetadata(io)).Response;
            OBPGetRawSpectrumMetadata failed = new OBPGetRawSpectrumMetadata(new OBPBuffer(), response);
            // With no transport, Send returns false. The results must then stay empty rather than
            // come from the good reply still sitting in the response buffer.
            Assert.False(failed.Send());
            Assert.Equal((0, 0, 0u, 0), (failed.BufferedSpectrumUint.Length, failed.PixelsUint.Length, failed.MaxValue, failed.MaxValuePixelNum));
        }

        /// <summary>
        /// A reply of numSpectra spectra of 8 u16 pixels, built by the library's own instrument
        /// side.
        /// </summary>
        private static OBPBuffer ServerFrame(uint numSpectra)
        {
            OBPBuffer frame = new OBPBuffer();
            // The frame is the first buffer, the one the server-side calls fill.
            OBPGetRawSpectrumWithMetadata server = new OBPGetRawSpectrumWithMetadata(frame, new OBPBuffer());
            // The 8 is the pixel count the summary gives for every server-frame spectrum.
            server.InitServerOneTime(8);
            server.InitServerResponse(numSpectra, 0, 0);
            return frame;
        }

        /// <summary>
        /// A server frame of two spectra whose first header is rewritten as version 1.
        /// </summary>
        private static OBPBuffer VersionOneFrame(byte metadataLength, ushort pixelDataLength)
        {
            OBPBuffer frame = ServerFrame(2);
            // Offset 44 is where the first spectrum starts, as the first offset expected by the
            // version-one test shows.
            RawSpectrumWithMetadataBuffer first = new RawSpectrumWithMetadataBuffer(frame.IOBuffer, 44);
            first.v1ProtocolVersion = 1;
            first.v1MetadataLength = metadataLength;
            first.v1PixelDataLength = pixelDataLength;
            return frame;
        }

        /// <summary>
        /// The spectra that a caller reads when the reply is frame.
        /// </summary>
        private static RawSpectrumWithMetadataBuffer[] Received(OBPBuffer frame)
        {
            // FrameTransport answers with frame whatever is requested, so the spectra parsed are
            // those of frame.
            return Sent(new OBPGetRawSpectrumWithMetadata(new FrameTransport(frame))).Spectrum;
        }

        private static string Record(RawSpectrumWithMetadataBuffer spectrum)
        {
            // Only TotalSize bytes from the spectrum's start offset count, so other bytes in the
            // shared buffer don't affect the comparison.
            return Convert.ToHexString(spectrum.Buffer, spectrum.BufferStartOffset, spectrum.TotalSize);
        }

        /// <summary>
        /// Answers every request with one fixed frame: replies that the instrument stand-in never
        /// builds.
        /// </summary>
        private class FrameTransport : ISendReceive
        {
            private readonly OBPBuffer mFrame;

            public FrameTransport(OBPBuffer frame)
            {
                mFrame = frame;
            }

            public bool Send(byte[] buffer, int length)
            {
                // The request is discarded, and success is always reported.
                return true;
            }

            public bool Receive(byte[] buffer)
            {
                // Each call copies the same FrameLength bytes, so repeated receives return the
                // same reply.
                Array.Copy(mFrame.IOBuffer, buffer, mFrame.FrameLength);
                return true;
            }
        }
    }
}
