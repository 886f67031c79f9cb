// Stand-in for the EEG amplifier itself, which is not here. It listens on a loopback TCP port,
// where the Bluetooth and FTDI stand-ins (stubs/Drivers, pointed at it by STANDIN_AMPLIFIER) reach
// it, and speaks the byte protocol the program reads and writes: it reports and takes its
// configuration block, switches impedance mode, answers the microSD card commands, and streams
// plain or compressed packets whose samples are computed from the packet number.
//
// Usage: Amplifier <port> [--older] [--xor]
//   --older  report the older configuration block instead of the newer one
//   --xor    XOR the sample bytes of the plain stream (the program's "Encrypted Stream")
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StandIn
{
    /// <summary>
    /// The stand-in amplifier: serves one connection at a time on a loopback port; Start and Stop
    /// run it inside another program (the tests), and Main wraps it as a console program.
    /// </summary>
    public class Amplifier
    {
        /// <summary>
        /// Simulated electrode impedance of each EEG position, in ohms. While impedance mode is on,
        /// each EEG channel carries an fs/4 tone of this times the stimulus current.
        /// </summary>
        public static readonly double[] Impedance = { 5e3, 15e3, 25e3, 35e3, 45e3, 55e3, 75e3, 95e3,
            155e3, 255e3, 355e3, 505e3, 755e3, 1205e3, 1505e3, 2505e3 };

        /// <summary>XORs each sample's three bytes in the plain stream with 0xAD, 0x39, 0xBF.</summary>
        public bool Xor;

        public int Port { get; private set; }

        private const uint DL_FINISHED = 1234567890;
        private const int FLAT_POSITION = 15;
        private const double ACC2G = 0.00010899135044642858;
        private const double EXT_VOLTS = 4.75 / (1 << 23);
        private const byte BATTERY = 97;
        private static readonly double[] RATES = { 32000, 16000, 8000, 4000, 2000, 1000, 500 };
        private static readonly int[] GAINS = { 6, 1, 2, 3, 4, 8, 12 };

        private readonly object gate = new object();
        private uint[] block;
        private bool older;
        private int settingsSize, settingsCount, channelsSize;

        // What the block says the stream is, set by Apply.
        private int[] eegPositions;
        private int numExt, numAcc, gain;
        private double rate, stimCurrent;
        private bool compressed, trigger;

        // The connection's state.
        private bool impedanceOn, skip;
        private long packet;
        private int[][] history;
        private int historyIndex;

        private TcpListener listener;
        private TcpClient client;
        private Thread thread;
        private volatile bool running;

        public Amplifier(bool olderBlock)
        {
            Load(olderBlock);
        }

        /// <summary>
        /// Sets the default configuration: 16 EEG positions, 12 EXT, 3 ACC, all on, channel limit
        /// 16, gain 6, 1000 Hz, passive impedance mode, plain stream, trigger on. The EEG position
        /// codes are 1..16, which ElecMapData names Fp1 Fp2 F7 F3 Fz F4 F8 T7 C3 Cz C4 T8 P7 P3 Pz
        /// P4; EXT and ACC positions have code 0.
        /// </summary>
        public void Load(bool olderBlock)
        {
            lock (gate)
            {
                older = olderBlock;
                settingsSize = 10;
                settingsCount = older ? 8 : 10;
                channelsSize = older ? 80 : 32;
                int s = settingsSize;
                block = new uint[settingsCount * s + 3 * channelsSize];
                if (!older)
                {
                    block[1] = (uint)settingsCount;
                    block[2] = (uint)s;
                    block[3] = 3;
                    block[4] = (uint)channelsSize;
                    block[7] = 1;
                    block[6 * s + 1] = 16;
                    block[6 * s + 3] = 12;
                    block[6 * s + 5] = 3;
                }
                block[6] = 16;
                // ADS chips, channels a chip, EXT, ACC, input mode, gain, hi-res, rate, impedance mode
                new uint[] { 2, 8, 12, 3, 0, 0, 1, 5, 0 }.CopyTo(block, s);
                block[2 * s] = 1;
                block[2 * s + 1] = 1;
                for (int i = 0; i < 31; i++)
                {
                    block[Word(11, i)] = 1;
                }
                for (int i = 0; i < 16; i++)
                {
                    block[Word(12, i)] = (uint)(i + 1);
                }
                Apply();
            }
        }

        /// <summary>Applies one written triplet (array, index, value), as command 0x13 does.</summary>
        public void Write(int array, int index, uint value)
        {
            lock (gate)
            {
                int word = Word(array, index);
                if (word < block.Length)
                {
                    block[word] = value;
                }
                Apply();
            }
        }

        /// <summary>Leaves out the next packet, so the program sees its counter skipped.</summary>
        public void SkipPacket()
        {
            lock (gate)
            {
                skip = true;
            }
        }

        /// <summary>
        /// The counts sent in packet n: EEG, then EXT, then ACC, as the program decodes them. EEG
        /// counts are multiples of 8, EXT of 256 and ACC of 64, so both stream formats carry them
        /// exactly; they repeat every 128 packets, so either format's counter names them.
        /// </summary>
        public int[] Sample(long n)
        {
            lock (gate)
            {
                int[] counts = new int[eegPositions.Length + numExt + numAcc];
                double voltsPerCount = 5.0 / (gain * 8388608.0);
                double tone = n % 2 == 1 ? 0 : n % 4 == 0 ? 1 : -1;
                for (int i = 0; i < eegPositions.Length; i++)
                {
                    int p = eegPositions[i];
                    double volts = 0;
                    if (p != FLAT_POSITION)
                    {
                        volts = (p + 1) * 5e-3 + (p + 1) * 10e-6 * Math.Sin(2 * Math.PI * (1 + p % 4) * n / 128);
                    }
                    if (impedanceOn)
                    {
                        volts += tone * stimCurrent * Impedance[p];
                    }
                    counts[i] = Step(volts / voltsPerCount, 8);
                }
                for (int i = 0; i < numExt; i++)
                {
                    counts[eegPositions.Length + i] = Step((i + 1) * 0.1 / EXT_VOLTS, 256);
                }
                for (int i = 0; i < numAcc; i++)
                {
                    double g = i == 2 ? 1.0 : 0.05 * Math.Sin(2 * Math.PI * n / 128 + i);
                    counts[eegPositions.Length + numExt + i] = 32768 + Step(g / ACC2G, 64);
                }
                return counts;
            }
        }

        public string Describe()
        {
            lock (gate)
            {
                return string.Format("{0} block, {1} EEG, {2} EXT, {3} ACC at {4} Hz, gain {5}, {6} stream{7}",
                    older ? "older" : "newer", eegPositions.Length, numExt, numAcc, rate, gain,
                    compressed ? "compressed" : "plain", Xor && !compressed ? " (XORed)" : "");
            }
        }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            listener.Stop();
            TcpClient current = client;
            if (current != null)
            {
                current.Close();
            }
            thread.Join();
        }

        private int Word(int array, int index)
        {
            if (array < 10)
            {
                return array * settingsSize + index;
            }
            return settingsCount * settingsSize + (array - 10) * channelsSize + index;
        }

        /// <summary>
        /// Derives what the program reads back (EEG channels now on from the mask; in the newer
        /// block the EXT and ACC counts) and what the stream carries.
        /// </summary>
        private void Apply()
        {
            int s = settingsSize;
            int positions = older ? (int)(block[s] * block[s + 1]) : (int)block[6 * s + 1];
            eegPositions = Enumerable.Range(0, positions).Where(p => block[Word(11, p)] == 1).ToArray();
            block[older ? 4 * s : 6 * s] = (uint)eegPositions.Length;
            if (!older)
            {
                block[6 * s + 2] = block[s + 2];
                block[6 * s + 4] = block[s + 3];
            }
            numExt = (int)block[s + 2];
            numAcc = block[s + 3] > 0 ? 3 : 0;
            gain = GAINS[block[s + 5]];
            rate = RATES[block[s + 7]] / (block[s + 6] == 0 ? 2 : 1);
            uint impMode = block[s + 8];
            stimCurrent = impMode == 0 ? 2.4e-8 : impMode == 2 || impMode == 3 ? 330e-12 : 1.2e-12 * 6.28 * rate;
            compressed = block[2 * s] == 0;
            trigger = block[2 * s + 1] == 1;
            history = null;
        }

        private static int Step(double value, int step)
        {
            return (int)Math.Round(value / step) * step;
        }

        private void Listen()
        {
            while (running)
            {
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    return;
                }
                Console.WriteLine("connected");
                Serve(client);
                client.Close();
                Console.WriteLine("disconnected");
            }
        }

        /// <summary>
        /// Streams packets at the configured rate and handles each command byte that comes, until
        /// the connection ends. A small send buffer keeps the backlog near what a radio holds, so
        /// the program finds the answer to a command within the bytes it scans for it.
        /// </summary>
        private void Serve(TcpClient tcp)
        {
            tcp.SendBufferSize = 8192;
            NetworkStream stream = tcp.GetStream();
            lock (gate)
            {
                packet = 0;
                history = null;
                impedanceOn = block[2 * settingsSize + 2] == 1;
            }
            Stopwatch clock = Stopwatch.StartNew();
            long sent = 0;
            try
            {
                while (running)
                {
                    if (tcp.Available > 0)
                    {
                        Command(stream, (byte)stream.ReadByte());
                        clock.Restart();
                        sent = 0;
                        continue;
                    }
                    long due = (long)(clock.Elapsed.TotalSeconds * rate) - sent;
                    if (due > rate / 10)
                    {
                        // The program stopped reading for a while: go on from now.
                        clock.Restart();
                        sent = 0;
                        continue;
                    }
                    if (due <= 0)
                    {
                        Thread.Sleep(1);
                        continue;
                    }
                    MemoryStream packets = new MemoryStream();
                    lock (gate)
                    {
                        for (; due > 0; due--, sent++)
                        {
                            Packet(packets);
                        }
                    }
                    stream.Write(packets.GetBuffer(), 0, (int)packets.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
            {
            }
        }

        private void Packet(Stream m)
        {
            if (skip)
            {
                skip = false;
                packet++;
            }
            int[] counts = Sample(packet);
            if (!compressed)
            {
                m.WriteByte(0xFF);
                m.WriteByte((byte)(packet % 128));
                foreach (int x in counts)
                {
                    m.WriteByte((byte)((x >> 16) ^ (Xor ? 0xAD : 0)));
                    m.WriteByte((byte)(((x >> 9) & 0x7F) ^ (Xor ? 0x39 : 0)));
                    m.WriteByte((byte)(((x >> 2) & 0x7F) ^ (Xor ? 0xBF : 0)));
                }
                m.Write(new byte[] { (byte)(impedanceOn ? 0x11 : 0), BATTERY, 0, 0 }, 0, 4);
            }
            else
            {
                int counter = (int)(packet % 32768);
                m.Write(new byte[] { 0xFF, 0xFF, 0xFF, (byte)(counter >> 8), (byte)counter, (byte)(history == null ? 1 : 0) }, 0, 6);
                if (history == null)
                {
                    history = new[] { new int[counts.Length], new int[counts.Length], new int[counts.Length], new int[counts.Length] };
                }
                // Each value is coded against the one sent 4 packets before, as the decoder keeps it.
                for (int i = 0; i < counts.Length; i++)
                {
                    int x = i < eegPositions.Length ? counts[i] : i < eegPositions.Length + numExt ? counts[i] >> 5 : counts[i] >> 3;
                    int d = x - history[historyIndex][i];
                    if (d >= -512 && d < 512)
                    {
                        m.WriteByte((byte)(d >> 2));
                    }
                    else if (d >= -65536 && d < 65536)
                    {
                        m.WriteByte((byte)((d >> 1) | 1));
                        m.WriteByte((byte)(d >> 9));
                    }
                    else
                    {
                        m.WriteByte((byte)(x | 3));
                        m.WriteByte((byte)(x >> 8));
                        m.WriteByte((byte)(x >> 16));
                    }
                    history[historyIndex][i] = x;
                }
                historyIndex = (historyIndex + 1) % 4;
                // Header: impedance, trigger linked, a trigger follows, battery follows.
                m.WriteByte((byte)((impedanceOn ? 1 : 0) | (trigger ? 2 : 0) | 4 | 32));
                m.Write(new byte[] { 0, 0, 0, 0, BATTERY, BATTERY }, 0, 6);
            }
            packet++;
        }

        private void Command(Stream stream, byte command)
        {
            switch (command)
            {
                case 0x11:
                case 0x12:
                    impedanceOn = command == 0x11;
                    Console.WriteLine("0x{0:X2} impedance {1}", command, impedanceOn ? "on" : "off");
                    break;
                case 0x14:
                    Console.WriteLine("0x14 read configuration");
                    uint[] words;
                    lock (gate)
                    {
                        words = block.Concat(new[] { DL_FINISHED }).ToArray();
                    }
                    Answer(stream, words);
                    break;
                case 0x13:
                    Console.Write("0x13 write configuration:");
                    Answer(stream);
                    for (uint array = ReadWord(stream); array != 0; array = ReadWord(stream))
                    {
                        uint index = ReadWord(stream);
                        uint value = ReadWord(stream);
                        Write((int)array, (int)index, value);
                        Console.Write(" {0},{1}={2}", array, index, value);
                    }
                    ReadWord(stream);
                    stream.WriteByte(0x7E);
                    Console.WriteLine();
                    Console.WriteLine("  now " + Describe());
                    break;
                case 0x30:
                    Console.WriteLine("0x30 query card");
                    Answer(stream, 30528, 29870);
                    break;
                case 0x31:
                case 0x32:
                    Answer(stream);
                    string file = ReadText(stream);
                    uint[] time = Enumerable.Range(0, 6).Select(i => ReadWord(stream)).ToArray();
                    string subject = ReadText(stream);
                    string comments = ReadText(stream);
                    ReadWord(stream);
                    Console.WriteLine("0x{0:X2} card recording{1}: file \"{2}\" at {3}, subject \"{4}\", comments \"{5}\"",
                        command, command == 0x32 ? " and streaming" : "", file, string.Join(" ", time), subject, comments);
                    stream.WriteByte(0x57);
                    break;
                default:
                    Console.WriteLine("0x{0:X2} (no meaning here)", command);
                    break;
            }
            lock (gate)
            {
                history = null;
            }
        }

        /// <summary>Sends FF FF FF FF, then the words big-endian.</summary>
        private static void Answer(Stream stream, params uint[] words)
        {
            byte[] bytes = new byte[4 + 4 * words.Length];
            for (int i = 0; i < 4; i++)
            {
                bytes[i] = 0xFF;
            }
            for (int i = 0; i < words.Length; i++)
            {
                bytes[4 + 4 * i] = (byte)(words[i] >> 24);
                bytes[5 + 4 * i] = (byte)(words[i] >> 16);
                bytes[6 + 4 * i] = (byte)(words[i] >> 8);
                bytes[7 + 4 * i] = (byte)words[i];
            }
            stream.Write(bytes, 0, bytes.Length);
        }

        private static uint ReadWord(Stream stream)
        {
            uint word = 0;
            for (int i = 0; i < 4; i++)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    throw new EndOfStreamException();
                }
                word = word << 8 | (uint)b;
            }
            return word;
        }

        /// <summary>Reads a text sent as one word a character, ended by 0.</summary>
        private static string ReadText(Stream stream)
        {
            string text = "";
            for (uint c = ReadWord(stream); c != 0; c = ReadWord(stream))
            {
                text += (char)c;
            }
            return text;
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: Amplifier <port> [--older] [--xor]");
                return 2;
            }
            Amplifier amplifier = new Amplifier(args.Contains("--older"));
            amplifier.Xor = args.Contains("--xor");
            amplifier.Start(port);
            Console.WriteLine("Stand-in amplifier on 127.0.0.1:{0}: {1}", amplifier.Port, amplifier.Describe());
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
