/*
 * Serves a CogByteInterface byte stream over a Bluetooth RFCOMM link. Init creates the client,
 * DiscoverDevices fills btlist and returns names whose indexes OpenDevice takes, and ReadByte and
 * WriteByte then use the stream that OpenDevice opened. When a read throws IOException, ReadByte
 * reconnects to the remembered devinf up to MAX_RETRIES times, unless CloseDevice has set
 * forceClose. CloseDevice releases the client and the stream and clears the discovery results, so
 * reopening starts again from Init and DiscoverDevices.
 */
using System;
using InTheHand.Net.Sockets;
using InTheHand.Net;
using System.Net.Sockets;
using InTheHand.Net.Bluetooth;
using System.IO;

namespace OblaTro
{
    class BTAcq : CogByteInterface
    {
        BluetoothClient btclient;
        NetworkStream btstream;
        BluetoothDeviceInfo[] btlist;
        String[] deviceNames;
        BluetoothDeviceInfo devinf;
        protected String ConnectedName;
        Guid service = BluetoothService.RFCommProtocol;

        /// <summary>
        /// Number of reconnect attempts ReadByte makes after one failed read.
        /// </summary>
        readonly int MAX_RETRIES = 50;
        readonly int BT_TIMEOUT = 5000;
        /// <summary>
        /// Set by CloseDevice and cleared by OpenDevice; it stops the ReadByte retry loop, so a
        /// deliberate close is not undone by reconnecting.
        /// </summary>
        private bool forceClose;

        public void Init()
        {

            try
            {
                btclient = new BluetoothClient();
            }
            catch(System.Exception)
            {
                // A null client makes DiscoverDevices return an empty array instead of throwing.
                btclient = null;
            }
            
        }

        public String[] DiscoverDevices()
        {
            if (btclient != null)
            {
                // btlist keeps the device objects, so an index into the returned names maps back
                // to an address in OpenDevice.
                btlist = btclient.DiscoverDevices(255, true, false, false);
                deviceNames = new string[btlist.Length];

                for (int i = 0; i < btlist.Length; i++)
                    deviceNames[i] = btlist[i].DeviceName;
            }
            else
                deviceNames = new String[0];
            
            return deviceNames;
        }

        public bool OpenDevice(int devID)
        {
            
            // devID is an index into the array the last DiscoverDevices call returned.
            if((btlist.Length > 0) && (devID < btlist.Length))
            
            {
                try
                {
                    btclient.Connect(btlist[devID].DeviceAddress, service);

                    btstream = btclient.GetStream();
                    // With this timeout a silent link makes a read throw IOException after 5 s,
                    // which is what starts the reconnect loop in ReadByte.
                    btstream.ReadTimeout = BT_TIMEOUT; //5000ms = 5s

                    // Remembered so that ReConnect can reach the same device without a new
                    // discovery.
                    devinf = btlist[devID];
                    forceClose = false;

                    ConnectedName = devinf.DeviceName;

                }
                catch (SocketException)
                {
                    // On failure the client is closed, so the Connected check below reports false.
                    btclient.Close();
                }

                return btclient.Connected;
            }
            else
                return false;
        }

        public void CloseDevice()
        {
            forceClose = true;
            if (btclient != null)
            {
                btclient.Close();
                btclient.Dispose();
            }
            if (btstream != null)
            {
                btstream.Close();
                btstream.Dispose();
            }

            btlist = null;
            devinf = null;

            deviceNames = null;
        }

        public byte ReadByte()
        {
            try
            {
                // NetworkStream.ReadByte returns -1 at end of stream, and in an unchecked context
                // this cast turns it into 255.
                return (byte)btstream.ReadByte();
            }
            catch (System.IO.IOException)
            {
                // For example, if three reconnects fail and the fourth succeeds, tries ends at 4;
                // in every case the read below is tried once more.
                int tries = 0;
                bool success = false;
                while (!success && !forceClose && tries < MAX_RETRIES)
                {
                    success = ReConnect();
                    tries++;
                }
            }
             return (byte)btstream.ReadByte();

           
        }

        public void ReadBytes(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = ReadByte();
            }
        }

        public void WriteByte(byte dat)
        {
            btstream.WriteByte(dat);
        }

        /// <summary>
        /// Replaces the client instead of reusing it, because the old one is closed and disposed
        /// first; only a SocketException yields false, and other exceptions propagate to ReadByte.
        /// </summary>
        private bool ReConnect()
        {
            btclient.Close();
            btclient.Dispose();
            try
            {

                btclient = new BluetoothClient();


                btclient.Connect(devinf.DeviceAddress, service);

                btstream = btclient.GetStream();
                btstream.ReadTimeout = BT_TIMEOUT;
                return true;

            } catch(SocketException)
            {
                btclient.Close();
                btclient.Dispose();
                return false;
            }
            
        }

        /// <summary>
        /// ConnectedName is set only by OpenDevice and is not cleared by CloseDevice, so the last
        /// name stays readable after closing.
        /// </summary>
        public string GetConnectedDeviceName()
        {
            return ConnectedName;
        }

        public void SetBaudRate(int baudRate)
        {
            
        }


    }

}
