/*
 * Serves sample data over TCP in the RDA block format. The constructor starts a background thread
 * that listens on port 51244; for each connection it sends a start header describing channels and
 * sampling interval, then puts the stream in one of MAX_CLIENTS slots. WriteSamples, called once
 * per sample, builds one data block in the shared sampleBuffer, adding a marker when the trigger
 * value changes. It then sends a copy to every occupied slot, stamped with that client's own block
 * number. CloseRDA stops the listener, which ends the accept loop.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace OblaTro
{
    class CogRDA
    {
        private CogDAQ rdaDAQ;
        private Thread tcpListenerThread;
        private NetworkStream[] rdaClientStreams;
        private int[] rdaClientSampleCounter;
        private int clientCounter;
        private TcpListener rdaListener;
        private bool acceptingClients;
        private byte[] sampleBuffer;
        private double lastTrigger;
        /// <summary>
        /// Every header and data block begins with these 16 GUID bytes, followed at offset 16 by
        /// the 4-byte message size.
        /// </summary>
        private readonly Guid rdaGuidRDAHeader = new Guid("4358458E-C996-4C86-AF4A-98BBF6C91450");
        private readonly int rdaPort = 51244;
        private readonly int MAX_CLIENTS = 256;
        private readonly int MARKER_TEXT_LENGTH = 15;

        public CogRDA(CogDAQ daq)
        {
            rdaDAQ = daq;
            rdaClientStreams = new NetworkStream[MAX_CLIENTS];
            rdaClientSampleCounter = new int[MAX_CLIENTS];
            for (int i = 0; i < MAX_CLIENTS; i++)
            {
                rdaClientStreams[i] = null;
                rdaClientSampleCounter[i] = 0;
            }
            clientCounter = 0;
            // A data block must fit in 8192 bytes: 36 fixed bytes, 4 per value and 32 for a
            // marker. That allows at most 2031 values per call when a marker is present.
            sampleBuffer = new byte[8192];
            tcpListenerThread = new Thread(waitForRDAClient)
            {
                IsBackground = true
            };
            tcpListenerThread.Start();
        }

        public void CloseRDA()
        {
            // The flag is cleared before Stop; Stop makes the pending AcceptTcpClient throw, and
            // waitForRDAClient catches that and returns.
            acceptingClients = false;
            rdaListener.Stop();
            tcpListenerThread.Abort();
        }

        private void waitForRDAClient()
        {
            rdaListener = new TcpListener(System.Net.IPAddress.Any, rdaPort);
            rdaListener.Start();
            acceptingClients = true;
            while (acceptingClients)
            {
                TcpClient newClient;
                try
                {
                    newClient = rdaListener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    // CloseRDA stopped the listener (or, under Mono, interrupted the accept) while
                    // it waited; left uncaught this would end the program.
                    return;
                }
                // Each connection is set up on this thread before the next accept, so clients are
                // added one at a time.
                newRDAClient(newClient);
            }
        }

        private void newRDAClient(TcpClient newTCPClient)
        {
            // A client takes the first free slot (WriteSamples frees the slot of a client that
            // fails); with all MAX_CLIENTS slots taken the connection is closed.
            clientCounter = Array.IndexOf(rdaClientStreams, null);
            if (clientCounter < 0)
            {
                newTCPClient.Close();
                return;
            }

            NetworkStream stream = newTCPClient.GetStream();

            byte[] headerBuffer = new byte[65536];
            int x = 0;

            byte[] guidBytes = rdaGuidRDAHeader.ToByteArray();
            foreach (byte b in guidBytes)
                headerBuffer[x++] = b;

            // Offset 16 holds a zero placeholder for the message size, filled in once the length
            // is known; offset 20 gets the message type 1.
            byte[] floatBytes = BitConverter.GetBytes(0);
            foreach (byte b in floatBytes)
                headerBuffer[x++] = b;

            floatBytes = BitConverter.GetBytes(1);
            foreach (byte b in floatBytes)
                headerBuffer[x++] = b;

            // The channel count comes next, then the sampling interval in microseconds as an
            // 8-byte double; 500 Hz, for example, gives 2000.0.
            byte[] intBytes = BitConverter.GetBytes(rdaDAQ.NumChannels);
            foreach (byte b in intBytes)
                headerBuffer[x++] = b;

            intBytes = BitConverter.GetBytes(1.0 / rdaDAQ.SampleRate * 1e6);
            foreach (byte b in intBytes)
                headerBuffer[x++] = b;

            // Despite the variable name, these are 8-byte doubles: 1e6 as the resolution of the
            // first NumChannels−2 channels, then 1.0 for each of the last two.
            floatBytes = BitConverter.GetBytes(1e6);
            for (int i = 0; i < rdaDAQ.NumChannels - 2; i++)
            {
                foreach (byte b in floatBytes)
                    headerBuffer[x++] = b;
            }

            floatBytes = BitConverter.GetBytes(1.0);
            foreach (byte b in floatBytes)
                headerBuffer[x++] = b;

            foreach (byte b in floatBytes)
                headerBuffer[x++] = b;

            // Channel names follow as zero-terminated ASCII strings, and the whole header must fit
            // in the 64 KB headerBuffer.
            for (int i = 0; i < rdaDAQ.NumChannels; i++)
            {
                string chanName = rdaDAQ.ChannelNames[i];
                byte[] nameBytes = Encoding.ASCII.GetBytes(chanName);
                foreach (byte b in nameBytes)
                    headerBuffer[x++] = b;
                headerBuffer[x++] = 0;
            }

            // The total header length x overwrites the placeholder at offset 16.
            int placeholderOffset = 16;
            byte[] lengthBytes = BitConverter.GetBytes(x);
            foreach (byte b in lengthBytes)
                headerBuffer[placeholderOffset++] = b;

            stream.WriteAsync(headerBuffer, 0, x);
            // The slot is claimed once the header write is queued, so no data block goes before
            // it (the stream sends queued writes in order); its block counter starts at 0.
            rdaClientSampleCounter[clientCounter] = 0;
            rdaClientStreams[clientCounter] = stream;
        }

        public void WriteSamples(double[] buf)
        {
            bool isTrigger = false;
            // A marker is sent whenever the trigger value differs from the previous call's,
            // including a change back to zero. lastTrigger starts at 0, so the first nonzero
            // trigger counts.
            if (buf[rdaDAQ.TriggerAtIndex] != lastTrigger)
                isTrigger = true;
            lastTrigger = buf[rdaDAQ.TriggerAtIndex];

            int pos = 0;
            byte[] header = rdaGuidRDAHeader.ToByteArray();
            foreach (byte b in header)
                sampleBuffer[pos++] = b;

            // Fixed block layout: size placeholder at 16, type 4 at 20, a block-number placeholder
            // at 24 (filled per client below), 1 point at 28, and the marker count 0 or 1 at 32.
            byte[] blockInfo = BitConverter.GetBytes(0);
            foreach (byte b in blockInfo)
                sampleBuffer[pos++] = b;

            blockInfo = BitConverter.GetBytes(4);
            foreach (byte b in blockInfo)
                sampleBuffer[pos++] = b;

            blockInfo = BitConverter.GetBytes(0);
            foreach (byte b in blockInfo)
                sampleBuffer[pos++] = b;

            blockInfo = BitConverter.GetBytes(1);
            foreach (byte b in blockInfo)
                sampleBuffer[pos++] = b;

            int val = 0;
            if (isTrigger)
                val = 1;
            blockInfo = BitConverter.GetBytes(val);
            foreach (byte b in blockInfo)
                sampleBuffer[pos++] = b;

            // Every entry of buf is sent as a 4-byte float, while the header announced NumChannels
            // values per point.
            for (int i = 0; i < buf.Length; i++)
            {
                blockInfo = BitConverter.GetBytes((float)buf[i]);
                foreach (byte b in blockInfo)
                    sampleBuffer[pos++] = b;
            }

            if (isTrigger)
            {
                // The marker record holds its size 32 (16 bytes of fields, 15 text characters, one
                // terminator), position 0, 1 point, and channel −1 for all channels.
                blockInfo = BitConverter.GetBytes(16 + MARKER_TEXT_LENGTH + 1);
                foreach (byte b in blockInfo)
                    sampleBuffer[pos++] = b;
                blockInfo = BitConverter.GetBytes(0);
                foreach (byte b in blockInfo)
                    sampleBuffer[pos++] = b;
                blockInfo = BitConverter.GetBytes(1);
                foreach (byte b in blockInfo)
                    sampleBuffer[pos++] = b;
                blockInfo = BitConverter.GetBytes(-1);
                foreach (byte b in blockInfo)
                    sampleBuffer[pos++] = b;

                int triggerValue = (int)buf[rdaDAQ.TriggerAtIndex];
                // The trigger value is cut to an integer and zero-padded to 15 characters, so 7
                // becomes 000000000000007.
                string str = triggerValue.ToString().PadLeft(MARKER_TEXT_LENGTH, '0');
                byte[] strBytes = Encoding.ASCII.GetBytes(str);
                foreach (byte b in strBytes)
                    sampleBuffer[pos++] = b;
                sampleBuffer[pos++] = 0;
            }

            // The block size pos is now final and is the same for every client; only the block
            // number differs.
            int placeholderOffset = 16;
            byte[] lengthBytes = BitConverter.GetBytes(pos);
            foreach (byte b in lengthBytes)
                sampleBuffer[placeholderOffset++] = b;

            for (int i = 0; i < MAX_CLIENTS; i++)
            {
                if (rdaClientStreams[i] != null)
                {
                    // The post-increment gives a client's first block number 0, and each client
                    // counts only the blocks sent to it.
                    int count = rdaClientSampleCounter[i]++;
                    lengthBytes = BitConverter.GetBytes(count);
                    placeholderOffset = 24;
                    foreach (byte b in lengthBytes)
                        sampleBuffer[placeholderOffset++] = b;
                    try
                    {
                        // Each write gets its own copy: under Mono the send runs later on another
                        // thread, when sampleBuffer may already hold the next block.
                        byte[] block = new byte[pos];
                        Array.Copy(sampleBuffer, block, pos);
                        rdaClientStreams[i].WriteAsync(block, 0, pos);
                        rdaClientStreams[i].FlushAsync();
                    }
                    catch (IOException)
                    {
                        // A client that fails is closed and its slot is given to the next
                        // connection.
                        rdaClientStreams[i].Close();
                        rdaClientStreams[i] = null;
                    }
                }
            }
        }
    }
}
