using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace OblaTro.Tests
{
    public class OutputsTests
    {
        /// <summary>Waits up to 5 s for a condition another thread makes true.</summary>
        static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
                Thread.Sleep(10);
            Assert.True(done());
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void TcpTriggerReceiverHandsOnBytesAndKillFreesThePort()
        {
            int port = FreePort();
            for (int round = 0; round < 2; round++)
            {
                List<int> got = new List<int>();
                TCPTriggerRcv rcv = new TCPTriggerRcv(port);
                rcv.byteOutFunction = new TCPTriggerRcv.PutByteDelegate(b => { lock (got) got.Add(b); });
                TcpClient client = new TcpClient("127.0.0.1", port);
                client.GetStream().Write(new byte[] { 3, 200, 7 }, 0, 3);
                WaitFor(() => { lock (got) return got.Count == 3; });
                Assert.Equal(new[] { 3, 200, 7 }, got);

                rcv.Kill();
                // The receiver closed the connection: the client reads its end.
                client.ReceiveTimeout = 5000;
                Assert.Equal(0, client.GetStream().Read(new byte[1], 0, 1));
                client.Close();
            }
        }
    }
}
