using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace OblaTro
{
    /// <summary>
    /// Listens on a TCP port and hands every byte a client sends to byteOutFunction, which the
    /// form points at InsertTrigger, so each byte becomes a marker.
    /// </summary>
    class TCPTriggerRcv
    {
        public delegate void PutByteDelegate(int dat);
        public PutByteDelegate byteOutFunction;

        private TcpListener trigListener;
        private List<TcpClient> trigClients;
        private bool receiving;

        public TCPTriggerRcv(int port)
        {
            trigClients = new List<TcpClient>();
            trigListener = new TcpListener(System.Net.IPAddress.Any, port);
            trigListener.Start();
            receiving = true;
            // Background threads, so a waiting accept or read never keeps the process alive.
            Thread acceptThread = new Thread(waitForTriggerClient)
            {
                IsBackground = true
            };
            acceptThread.Start();
        }

        /// <summary>
        /// Stops the listener and closes every client; the waiting accept and reads then end
        /// quietly, and the port is free for a new receiver.
        /// </summary>
        public void Kill()
        {
            lock (trigClients)
            {
                receiving = false;
                trigListener.Stop();
                foreach (TcpClient client in trigClients)
                    client.Close();
                trigClients.Clear();
            }
        }

        private void waitForTriggerClient()
        {
            try
            {
                while (true)
                {
                    TcpClient newClient = trigListener.AcceptTcpClient();
                    lock (trigClients)
                    {
                        if (!receiving)
                        {
                            newClient.Close();
                            return;
                        }
                        trigClients.Add(newClient);
                    }
                    Thread readThread = new Thread(() => readTriggerClient(newClient))
                    {
                        IsBackground = true
                    };
                    readThread.Start();
                }
            }
            catch (SocketException)
            {
                // Kill stopped the listener.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void readTriggerClient(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                int dat;
                // ReadByte gives -1 when the client disconnects.
                while ((dat = stream.ReadByte()) != -1)
                {
                    if (byteOutFunction != null)
                        byteOutFunction(dat);
                }
            }
            catch (IOException)
            {
                // Kill closed the connection.
            }
            catch (ObjectDisposedException)
            {
            }
            lock (trigClients)
                trigClients.Remove(client);
            client.Close();
        }
    }
}
