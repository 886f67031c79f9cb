// Stand-in for the 32feet Bluetooth library (namespaces InTheHand.Net...), which no registry here
// serves: only the members BTAcq calls. The "radio" reaches the stand-in amplifier named by
// STANDIN_AMPLIFIER over loopback TCP; RFCOMM is replaced by that TCP stream.
using System;
using System.Net.Sockets;
using StandIn;

namespace InTheHand.Net
{
    /// <summary>A device address; here the host and port of the stand-in amplifier.</summary>
    public class BluetoothAddress
    {
        public readonly string Host;
        public readonly int Port;

        public BluetoothAddress(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        /// <summary>The RFCOMM protocol's UUID.</summary>
        public static readonly Guid RFCommProtocol = new Guid("00000003-0000-1000-8000-00805F9B34FB");
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public string DeviceName { get; internal set; }
        public BluetoothAddress DeviceAddress { get; internal set; }
    }

    public class BluetoothClient : IDisposable
    {
        private TcpClient tcp;

        /// <summary>Throws when there is no radio, that is when no amplifier is set.</summary>
        public BluetoothClient()
        {
            if (StandInAmplifier.Address() == null)
                throw new PlatformNotSupportedException("No Bluetooth radio: " + StandInAmplifier.Variable + " is not set.");
        }

        public BluetoothDeviceInfo[] DiscoverDevices(int maxDevices, bool authenticated, bool remembered, bool unknown)
        {
            string name, host;
            int port;
            if (maxDevices < 1 || !StandInAmplifier.Find(out name, out host, out port))
                return new BluetoothDeviceInfo[0];
            return new[] { new BluetoothDeviceInfo { DeviceName = name, DeviceAddress = new BluetoothAddress(host, port) } };
        }

        /// <summary>Throws SocketException when the device does not answer.</summary>
        public void Connect(BluetoothAddress address, Guid service)
        {
            Close();
            tcp = new TcpClient();
            tcp.NoDelay = true;
            // A radio link buffers little, so an unread stream backs up no further than this.
            tcp.ReceiveBufferSize = 65536;
            tcp.Connect(address.Host, address.Port);
        }

        public NetworkStream GetStream()
        {
            if (tcp == null)
                throw new InvalidOperationException("Not connected.");
            return tcp.GetStream();
        }

        public bool Connected
        {
            get { return tcp != null && tcp.Client != null && tcp.Client.Connected; }
        }

        public void Close()
        {
            if (tcp != null)
                tcp.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
