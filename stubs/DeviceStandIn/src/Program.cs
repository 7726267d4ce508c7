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
                Console.WriteLine("usage: DeviceStandIn <product code> <name> [-group G] [-mac AA-BB-CC-DD-EE-FF] [-ip 127.0.0.1] [-port 3100] [-rev N] [-opt 7A-03-00-00-02 ...] [-wr5 SERIAL NAME ...] [-rd8c DB,DB,... (fader attenuations)] [-load OHMS ...]");
                return 1;
            }
            string group = "", ip = "127.0.0.1";
            byte[] mac = null;
            int port = 3100;
            byte rev = 1;
            var opts = new System.Collections.Generic.List<byte[]>();
            var loads = new System.Collections.Generic.List<float>();
            var wr5 = new System.Collections.Generic.Dictionary<int, string>();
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
                    case "-wr5": if (i + 2 < args.Length) wr5[int.Parse(args[i + 1])] = args[i + 2]; i++; break;
                    case "-rd8c": opts.Add(RD8C(args[i + 1])); break;
                }
            }
            var device = new StandInDevice(byte.Parse(args[0]), args[1], group, mac, ip, port, rev);
            foreach (byte[] o in opts)
                device.Store(o);
            device.Loads.AddRange(loads);
            foreach (var r in wr5)
                device.AddWR5(r.Key, r.Value);
            device.Start();
            Console.WriteLine("Device stand-in '{0}' (product {1}, MAC {2}) listening on {3}", args[1], args[0], BitConverter.ToString(device.Mac), device.EndPoint);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>An RD8C on the device: option 50, present, 8 faders' attenuation in half-dB steps (unlisted faders 0 dB).</summary>
        private static byte[] RD8C(string dB)
        {
            var o = new byte[11];
            o[0] = 0x50;
            o[1] = 9;
            o[2] = 1;
            string[] f = dB.Split(',');
            for (int i = 0; i < f.Length && i < 8; i++)
                o[3 + i] = (byte)(2 * float.Parse(f[i], System.Globalization.CultureInfo.InvariantCulture));
            return o;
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
