/*
 * Reads and writes single bytes and blocks over an FTDI USB serial device through the FTD2XX_NET
 * library, as a CogByteInterface. Init must run first to create the driver object. DiscoverDevices
 * then builds the device list whose indexes OpenDevice takes, and OpenDevice configures the port
 * before any reads or writes. The volatile ftSearching flag lets OpenDevice on one thread wait for
 * a discovery running on another.
 */
using System;

namespace OblaTro
{
    class FTAcq : CogByteInterface
    {
        private FTD2XX_NET.FTDI ftDev;
        private FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;
        private string connectedName;
        private volatile bool ftSearching;
        private const int DEFAULT_READ_CHUNK = 1;
        private const int DEFAULT_READ_BUFFER = 4096;
        private int ftBaudRate = 1500000;

        public void Init()
        {
            ftDev = new FTD2XX_NET.FTDI();
        }

        public string[] DiscoverDevices()
        {
            ftSearching = true;
            uint num = 0;
            ftDev.GetNumberOfDevices(ref num);
            FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] devList = new FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[num];
            ftDev.GetDeviceList(devList);
            // Devices with an empty description are left out, so OpenDevice's indexes refer to
            // this filtered list and line up with the returned descriptions.
            ftdiDeviceList = new FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[0];
            for (int i = 0; i < num; i++)
            {
                if (devList[i].Description.ToString() != "")
                {
                    Array.Resize(ref ftdiDeviceList, ftdiDeviceList.Length + 1);
                    ftdiDeviceList[ftdiDeviceList.Length - 1] = devList[i];
                }
            }
            string[] descriptions = new string[ftdiDeviceList.Length];
            for (int i = 0; i < ftdiDeviceList.Length; i++)
            {
                descriptions[i] = ftdiDeviceList[i].Description.ToString();
            }
            ftSearching = false;
            return descriptions;
        }

        public bool OpenDevice(int devID)
        {
            // This waits until DiscoverDevices finishes on another thread.
            while (ftSearching)
            {
                // wait until search finishes
                System.Threading.Thread.Sleep(1);
            }
            if (ftdiDeviceList.Length == 0 || devID >= ftdiDeviceList.Length || ftDev == null)
                return false;
            if (ftDev.OpenBySerialNumber(ftdiDeviceList[devID].SerialNumber) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                return false;
            // 256 selects RTS/CTS hardware flow control; the two characters are the XON and XOFF
            // bytes, which the driver uses only in XON/XOFF mode.
            ftDev.SetFlowControl(256, 17, 19);
            // These settings give 8 data bits, one stop bit and no parity, followed by a 2 ms
            // latency timer.
            ftDev.SetDataCharacteristics(8, 0, 0);
            ftDev.SetLatency(2);
            ftDev.SetBaudRate((uint)ftBaudRate);
            connectedName = ftdiDeviceList[devID].Description.ToString();
            return true;
        }

        public void CloseDevice()
        {
            ftDev.Close();
        }

        public byte ReadByte()
        {
            uint numRead = 0;
            byte[] readBuffer = new byte[1];
            ftDev.Read(readBuffer, DEFAULT_READ_CHUNK, ref numRead);
            return readBuffer[0];
        }

        public void ReadBytes(byte[] data)
        {
            uint numReadOut = 0;
            byte[] readBuffer = new byte[data.Length];
            // This loops until the buffer is full, so it blocks for as long as the device sends
            // less data; a failed read throws, as BTAcq's does.
            while (numReadOut < data.Length)
            {
                uint numRead = 0;
                // Each read asks only for the bytes still missing and lands at the start of
                // readBuffer, from where it is appended to data at numReadOut.
                if (ftDev.Read(readBuffer, (uint)data.Length - numReadOut, ref numRead) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    throw new System.IO.IOException("FTDI read failed");
                for (int i = 0; i < numRead; i++)
                {
                    data[numReadOut++] = readBuffer[i];
                }
            }
        }

        /// <summary>
        /// This does nothing here; reads go straight to the driver.
        /// </summary>
        public void PreRequestBytes(int numPre)
        {
        }

        public void WriteByte(byte dat)
        {
            uint written = 0;
            byte[] tmpBuffer = new byte[1];
            tmpBuffer[0] = dat;
            ftDev.Write(tmpBuffer, 1, ref written);
        }

        public string GetConnectedDeviceName()
        {
            // This is null until OpenDevice has succeeded.
            return connectedName;
        }

        public void SetBaudRate(int baudRate)
        {
            // This only stores the rate, which OpenDevice applies when it opens the port, so it
            // must be called before OpenDevice to take effect.
            ftBaudRate = baudRate;
        }
    }
}
