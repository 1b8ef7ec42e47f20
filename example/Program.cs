/*
 * Runs a short session against an in-process InstrumentStandIn. It presets two read-only values,
 * writes a device string and a multicast TTL and reads them back, reads the temperature sensors,
 * then requests raw spectra twice and prints counters and three pixels of each. The instrument
 * answers each Get from the last Set or preset before it, so the order of the steps matters.
 */
using System;
using System.Linq;

namespace OBP_Library_V2
{
    /// <summary>
    /// Runs a few messages through the library against the instrument stand-in in stubs/ and prints
    /// what came back.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            InstrumentStandIn instrument = new InstrumentStandIn();
            // Read-only values that the instrument holds.
            instrument.Preset(OBPGetNumTemperatureSensors.MESSAGE_ID, new byte[] { 2 });
            // Eight bytes for two floats, few enough to travel back in the reply's immediate data
            // rather than its payload.
            instrument.Preset(OBPGetAllTemperatureSensors.MESSAGE_ID, BitConverter.GetBytes(21.5f).Concat(BitConverter.GetBytes(36.25f)).ToArray());

            OBPSetDeviceString setDeviceString = new OBPSetDeviceString(instrument);
            setDeviceString.DeviceString = "Bench spectrometer No. 7";
            setDeviceString.Send();
            OBPGetDeviceString getDeviceString = new OBPGetDeviceString(instrument);
            getDeviceString.Send();
            Console.WriteLine("Device string: {0}", getDeviceString.DeviceString);

            OBPSetMulticastTTL setTTL = new OBPSetMulticastTTL(instrument);
            setTTL.InterfaceIndex = 1;
            setTTL.TTL = 8;
            setTTL.Send();
            OBPGetMulticastTTL getTTL = new OBPGetMulticastTTL(instrument);
            getTTL.InterfaceIndex = 1;
            getTTL.Send();
            Console.WriteLine("Multicast TTL of interface 1: {0}", getTTL.TTL);
            // Interface 2 matches no kept Set and no preset, so the instrument answers with an
            // error reply that has flag 8 set. The printed TTL is whatever OBPGetMulticastTTL
            // reads from that reply, and Response.IsError shows true.
            getTTL.InterfaceIndex = 2;
            getTTL.Send();
            Console.WriteLine("Multicast TTL of interface 2, never written: {0} (error reply: {1})", getTTL.TTL, getTTL.Response.IsError);

            OBPGetNumTemperatureSensors numSensors = new OBPGetNumTemperatureSensors(instrument);
            numSensors.Send();
            OBPGetAllTemperatureSensors sensors = new OBPGetAllTemperatureSensors(instrument);
            sensors.Send();
            Console.WriteLine("{0} temperature sensors: {1}", numSensors.NumTempSensors, string.Join(", ", sensors.TempSensors));

            OBPGetRawSpectrumWithMetadata spectra = new OBPGetRawSpectrumWithMetadata(instrument);
            spectra.NumSpectraPerRequest = 3;
            // The instrument's spectrum counter grows by each reply's spectrum count, so request 0
            // prints counters 0 to 2 and request 1 prints counters 3 to 5.
            for (int request = 0; request < 2; request++)
            {
                spectra.Send();
                Console.WriteLine("Request {0}: {1} spectra", request, spectra.Spectrum.Length);
                foreach (RawSpectrumWithMetadataBuffer spectrum in spectra.Spectrum)
                {
                    // Pixel 512 lies inside the 1024 pixels that InstrumentStandIn builds by
                    // default.
                    Console.WriteLine("  spectrum counter {0}, microseconds {1}, {2} pixels, pixels 0, 100, 512: {3}, {4}, {5}",
                        spectrum.SpectrumCounter, spectrum.MicrosecondCounter, spectrum.NumPixels,
                        spectrum.GetPixelU16(0), spectrum.GetPixelU16(100), spectrum.GetPixelU16(512));
                }
            }
        }
    }
}
