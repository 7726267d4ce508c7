using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace ethHelper
{
    /// <summary>
    /// MAC/hex text conversions and the local network adapters' settings.
    /// </summary>
    public static class EthHelper
    {
        /// <summary>
        /// "No adapter chosen". Callers compare by reference, so this one instance is always returned.
        /// </summary>
        public static readonly byte[] AnyMac = new byte[6];

        /// <summary>
        /// "AA-BB-CC", "AA:BB:CC" or "AABBCC" to bytes; text that is not hex pairs gives its ASCII bytes.
        /// </summary>
        public static byte[] GetBytes(string text)
        {
            if (text == null)
                return new byte[0];
            string hex = text.Replace("-", "").Replace(":", "").Replace(" ", "");
            if (hex.Length % 2 != 0)
                return Encoding.ASCII.GetBytes(text);
            byte[] result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result[i]))
                    return Encoding.ASCII.GetBytes(text);
            }
            return result;
        }

        public static string ToString(byte[] bytes, bool dashes)
        {
            if (bytes == null)
                return "";
            return string.Join(dashes ? "-" : "", bytes.Select(b => b.ToString("X2")));
        }

        public static string MacAddress_Convert(byte[] mac)
        {
            return ToString(mac, true);
        }

        public static byte[] MacAddress_Convert(string mac)
        {
            return GetBytes(mac);
        }

        private static IEnumerable<NetworkInterface> upAdapters()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }

        private static IEnumerable<UnicastIPAddressInformation> ipv4(NetworkInterface n)
        {
            return n.GetIPProperties().UnicastAddresses.Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
        }

        public static List<IPAddress> GetIPAddress()
        {
            return upAdapters().SelectMany(ipv4).Select(a => a.Address).ToList();
        }

        public static List<IPAddress> GetSubnetMask()
        {
            return upAdapters().SelectMany(ipv4).Where(a => a.IPv4Mask != null).Select(a => a.IPv4Mask).ToList();
        }

        public static List<byte[]> GetMacAddress()
        {
            return upAdapters().Select(n => n.GetPhysicalAddress().GetAddressBytes()).Where(m => m.Length == 6).ToList();
        }

        private static NetworkInterface adapter(byte[] mac)
        {
            return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.GetPhysicalAddress().GetAddressBytes().SequenceEqual(mac));
        }

        public static string getAdatptorDesc(byte[] mac)
        {
            NetworkInterface n = adapter(mac);
            return n == null ? "" : n.Description;
        }

        public static string getIPAddress(byte[] mac)
        {
            NetworkInterface n = adapter(mac);
            UnicastIPAddressInformation a = n == null ? null : ipv4(n).FirstOrDefault();
            return a == null ? "" : a.Address.ToString();
        }

        public static string getSubnet(byte[] mac)
        {
            NetworkInterface n = adapter(mac);
            UnicastIPAddressInformation a = n == null ? null : ipv4(n).FirstOrDefault();
            return a == null || a.IPv4Mask == null ? "" : a.IPv4Mask.ToString();
        }

        public static string getGateway(byte[] mac)
        {
            NetworkInterface n = adapter(mac);
            GatewayIPAddressInformation g = n == null ? null : n.GetIPProperties().GatewayAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
            return g == null ? "" : g.Address.ToString();
        }

        public static string getDHCP(byte[] mac)
        {
            NetworkInterface n = adapter(mac);
            if (n == null)
                return "";
            return n.GetIPProperties().GetIPv4Properties().IsDhcpEnabled ? "Enabled" : "Disabled";
        }
    }
}
