// Part of the stand-ins for the amplifier's transports (see Bluetooth.cs and FTD2XX.cs): reads the
// one setting that names the stand-in amplifier and where it listens on this machine.
using System;

namespace StandIn
{
    /// <summary>
    /// STANDIN_AMPLIFIER holds "name@host:port", for example "Stand-in Amp@127.0.0.1:50123".
    /// Unset or malformed, there is no amplifier: no Bluetooth radio and no FTDI device.
    /// </summary>
    internal static class StandInAmplifier
    {
        public const string Variable = "STANDIN_AMPLIFIER";

        public static bool Find(out string name, out string host, out int port)
        {
            name = host = null;
            port = 0;
            string value = Environment.GetEnvironmentVariable(Variable);
            if (string.IsNullOrEmpty(value))
                return false;
            int at = value.LastIndexOf('@');
            int colon = value.LastIndexOf(':');
            if (at <= 0 || colon < at || !int.TryParse(value.Substring(colon + 1), out port))
                return false;
            name = value.Substring(0, at);
            host = value.Substring(at + 1, colon - at - 1);
            return true;
        }

        public static string Address()
        {
            string name, host;
            int port;
            return Find(out name, out host, out port) ? host + ":" + port : null;
        }
    }
}
