// Stand-in for FTDI's managed D2XX wrapper (namespace FTD2XX_NET), which no registry here serves:
// only the members FTAcq calls. The one "device" is the stand-in amplifier named by
// STANDIN_AMPLIFIER, reached over loopback TCP; line settings are kept and otherwise ignored.
using System;
using System.IO;
using System.Net.Sockets;
using StandIn;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR
        }

        public class FT_DEVICE_INFO_NODE
        {
            public string Description;
            public string SerialNumber;
        }

        private TcpClient tcp;
        private NetworkStream stream;
        private uint baudRate;

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = StandInAmplifier.Address() == null ? 0u : 1u;
            return FT_STATUS.FT_OK;
        }

        /// <summary>Fills the caller's array with new nodes: the amplifier's name and address.</summary>
        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            string name, host;
            int port;
            if (devicelist.Length > 0 && StandInAmplifier.Find(out name, out host, out port))
                devicelist[0] = new FT_DEVICE_INFO_NODE { Description = name, SerialNumber = host + ":" + port };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            int colon = serialnumber.LastIndexOf(':');
            try
            {
                Close();
                tcp = new TcpClient();
                tcp.NoDelay = true;
                // The USB chip and its driver buffer little, so an unread stream backs up no further than this.
                tcp.ReceiveBufferSize = 65536;
                tcp.Connect(serialnumber.Substring(0, colon), int.Parse(serialnumber.Substring(colon + 1)));
                stream = tcp.GetStream();
                return FT_STATUS.FT_OK;
            }
            catch (SocketException)
            {
                Close();
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            }
        }

        public FT_STATUS SetFlowControl(ushort FlowControl, byte Xon, byte Xoff)
        {
            return stream == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS SetDataCharacteristics(byte DataBits, byte StopBits, byte Parity)
        {
            return stream == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS SetLatency(byte Latency)
        {
            return stream == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS SetBaudRate(uint BaudRate)
        {
            baudRate = BaudRate;
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Blocks until numBytesToRead bytes have come or the connection ends; never throws, so a
        /// read racing Close on another thread gets a failure status.
        /// </summary>
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            NetworkStream s = stream;
            if (s == null)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                while (numBytesRead < numBytesToRead)
                {
                    int n = s.Read(dataBuffer, (int)numBytesRead, (int)(numBytesToRead - numBytesRead));
                    if (n <= 0)
                        return FT_STATUS.FT_IO_ERROR;
                    numBytesRead += (uint)n;
                }
                return FT_STATUS.FT_OK;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            NetworkStream s = stream;
            if (s == null)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            try
            {
                s.Write(dataBuffer, 0, numBytesToWrite);
                numBytesWritten = (uint)numBytesToWrite;
                return FT_STATUS.FT_OK;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
                return FT_STATUS.FT_IO_ERROR;
            }
        }

        public FT_STATUS Close()
        {
            NetworkStream s = stream;
            stream = null;
            if (s != null)
                s.Close();
            if (tcp != null)
                tcp.Close();
            tcp = null;
            return FT_STATUS.FT_OK;
        }
    }
}
