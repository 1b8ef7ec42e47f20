// Stand-in for WinUsbNet, the USB library that OBPTec.cs, OBPTemperatureSensor.cs, OBPSPIBus.cs
// and OBPGetNumI2CBuses.cs import. No registry serves it and none of its members is called, so
// this file only declares the namespace so that those imports resolve.
namespace WinUsbNet
{
}
