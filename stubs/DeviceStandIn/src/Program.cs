// Stand-in for a networked DSP device: command line entry.
using System;
using System.Threading;

namespace DeviceStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: DeviceStandIn <product code> <name> [-group G] [-mac AA-BB-CC-DD-EE-FF] [-ip 127.0.0.1] [-port 3100] [-rev N] [-opt 7A-03-00-00-02 ...] [-load OHMS ...]");
                return 1;
            }
            string group = "", ip = "127.0.0.1";
            byte[] mac = null;
            int port = 3100;
            byte rev = 1;
            var opts = new System.Collections.Generic.List<byte[]>();
            var loads = new System.Collections.Generic.List<float>();
            for (int i = 2; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "-group": group = args[i + 1]; break;
                    case "-mac": mac = Hex(args[i + 1]); break;
                    case "-ip": ip = args[i + 1]; break;
                    case "-port": port = int.Parse(args[i + 1]); break;
                    case "-rev": rev = byte.Parse(args[i + 1]); break;
                    case "-opt": opts.Add(Hex(args[i + 1])); break;
                    case "-load": loads.Add(float.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture)); break;
                }
            }
            var device = new StandInDevice(byte.Parse(args[0]), args[1], group, mac, ip, port, rev);
            foreach (byte[] o in opts)
                device.Store(o);
            device.Loads.AddRange(loads);
            device.Start();
            Console.WriteLine("Device stand-in '{0}' (product {1}, MAC {2}) listening on {3}", args[1], args[0], BitConverter.ToString(device.Mac), device.EndPoint);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static byte[] Hex(string s)
        {
            s = s.Replace("-", "").Replace(":", "");
            var b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++)
                b[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
            return b;
        }
    }
}
