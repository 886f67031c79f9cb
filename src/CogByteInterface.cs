using System;

namespace OblaTro
{
    /// <summary>
    /// A byte transport to the device: BTAcq (Bluetooth) and FTAcq (FTDI USB) implement it, and
    /// CogDAQ reads and writes the device through whichever one owns the chosen device.
    /// </summary>
    interface CogByteInterface
    {
        void Init();
        String[] DiscoverDevices();
        bool OpenDevice(int devID);
        void CloseDevice();
        byte ReadByte();
        void ReadBytes(byte[] data);
        void WriteByte(byte dat);
        String GetConnectedDeviceName();
        void SetBaudRate(int baudRate);
    }
}
