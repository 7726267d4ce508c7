// Stand-in for the crossover behind FTDI's USB-serial chip (no real unit can be had here). It reads
// the bytes the program writes (9600 8N1) and answers the crossover's SysEx frames
// (F0 00 01 2A 12 00 <command> ... F7): every frame is echoed as its acknowledgement, writes are kept
// in its memory (working settings, 30 presets, device name, group, password and lock levels) and
// the requests (data 1, preset names 3, bulk dump 14, name 22, group 25, security 0x40) return them.
// The meter request (the single byte D0) is answered with the meter frame: every input meters the
// signal level it is given (none when not given), every output the same unless muted in its memory.
// The memory starts blank; it lives as long as the process.
using System;
using System.Collections.Generic;

namespace FTD2XX_NET
{
    internal static class CrossoverStandIn
    {
        private const int Presets = 30;
        // A preset is the data frame without its 7 header bytes and footer: name 0-19, flags 20-35,
        // gains 36-59, limiters 76-107, delays 108-143, crossovers 144-191, PEQs 192-527.
        private const int PresetSize = 540 - 8;

        private static readonly object sync = new object();
        private static readonly byte[] working = new byte[PresetSize];
        private static readonly byte[][] presets = new byte[Presets][];
        private static byte[] name, group;
        // The level byte of the signal at the inputs: dBu + 43, 0 = no signal.
        private static byte level;
        // Password "----" (the program's blank one), front panel and software levels 0 (unlocked).
        private static readonly byte[] security = { (byte)'-', (byte)'-', (byte)'-', (byte)'-', 0, 0 };
        private static readonly List<byte> frame = new List<byte>();
        private static readonly Queue<byte> output = new Queue<byte>();

        /// <summary>The name and group the unit holds at power-up (blank when not given) and the signal level (dBu) at its inputs.</summary>
        internal static void PowerUp(string deviceName, string deviceGroup, string inputLevel)
        {
            lock (sync)
            {
                level = (byte)(int.TryParse(inputLevel, out int dBu) ? Math.Max(1, Math.Min(63, dBu + 43)) : 0);
                if (name != null) return;
                name = Text(deviceName);
                group = Text(deviceGroup);
                for (int p = 0; p < Presets; p++) presets[p] = new byte[PresetSize];
            }
        }

        internal static void Flush()
        {
            lock (sync) { output.Clear(); frame.Clear(); }
        }

        internal static int Available { get { lock (sync) return output.Count; } }

        internal static int Read(byte[] buffer, int count)
        {
            lock (sync)
            {
                int n = 0;
                while (n < count && n < buffer.Length && output.Count > 0) buffer[n++] = output.Dequeue();
                return n;
            }
        }

        /// <summary>Takes bytes off the line; true when an answer is waiting to be read.</summary>
        internal static bool Receive(byte[] data, int count)
        {
            lock (sync)
            {
                int before = output.Count;
                for (int i = 0; i < count && i < data.Length; i++)
                {
                    if (data[i] == 0xD0 && frame.Count == 0) Meters();
                    if (data[i] == 0xF0) frame.Clear();
                    if (data[i] == 0xF0 || frame.Count > 0) frame.Add(data[i]);
                    if (data[i] == 0xF7 && frame.Count > 0)
                    {
                        Answer(frame.ToArray());
                        frame.Clear();
                    }
                }
                return output.Count > before;
            }
        }

        private static void Answer(byte[] f)
        {
            if (f.Length < 8 || f[1] != 0x00 || f[2] != 0x01 || f[3] != 0x2A || f[4] != 0x12) return;
            if (f[5] == 0x7F)
            {
                // Bulk download of all presets, laid out as the bulk dump.
                if (f.Length == 6 + Presets * PresetSize + 1)
                    for (int p = 0; p < Presets; p++) Array.Copy(f, 6 + p * PresetSize, presets[p], 0, PresetSize);
                return;
            }
            Send(f);
            int len = f.Length, at = f[7];
            switch (f[6])
            {
                case 1: Send(Frame(2, working)); break;
                case 3:
                    byte[] names = new byte[Presets * 20];
                    for (int p = 0; p < Presets; p++) Array.Copy(presets[p], 0, names, p * 20, 20);
                    Send(Frame(4, names));
                    break;
                case 5: if (len == 540) Array.Copy(f, 7, working, 0, PresetSize); break;
                case 6: if (len == 11 && at < 12) Array.Copy(f, 8, working, 36 + at * 2, 2); break;
                case 7: if (len == 15 && at < 24 + 8 * 4) Array.Copy(f, 8, working, 192 + at * 6, 6); break;
                case 8: if (len == 12 && at < 12) Array.Copy(f, 8, working, 108 + at * 3, 3); break;
                case 9: if (len == 12 && at < 16) Array.Copy(f, 8, working, 144 + at * 3, 3); break;
                case 10: if (len == 13 && at >= 4 && at < 12) Array.Copy(f, 8, working, 76 + (at - 4) * 4, 4); break;
                case 11: if (len == 24) Array.Copy(f, 7, working, 20, 16); break;
                case 12:
                    if (len == 29 && at < Presets)
                    {
                        Array.Copy(working, presets[at], PresetSize);
                        Array.Copy(f, 8, presets[at], 0, 20);
                    }
                    break;
                case 13: if (len == 28) Array.Copy(f, 7, working, 0, 20); break;
                case 14:
                    // Bulk dump: the header with 7F in byte 5, then the 30 presets, then F7.
                    byte[] all = new byte[6 + Presets * PresetSize + 1];
                    Array.Copy(f, all, 5);
                    all[5] = 0x7F;
                    for (int p = 0; p < Presets; p++) Array.Copy(presets[p], 0, all, 6 + p * PresetSize, PresetSize);
                    all[all.Length - 1] = 0xF7;
                    Send(all);
                    break;
                case 21: if (len == 10 && at < Presets) Array.Copy(presets[at], working, PresetSize); break;
                case 22: Send(Frame(23, name)); break;
                case 24: if (len == 28) Array.Copy(f, 7, name, 0, 20); break;
                case 25: Send(Frame(26, group)); break;
                case 27: if (len == 28) Array.Copy(f, 7, group, 0, 20); break;
                case 0x40: Send(Frame(0x41, security)); break;
                case 0x42: if (len == 14) Array.Copy(f, 7, security, 0, 6); break;
            }
        }

        private static void Meters()
        {
            // Inputs 0-3, outputs 0-7 (muted: flag bytes 34-35, outputs 0-3 and 4-7 on 0x08..0x01), no gain reduction.
            byte[] m = new byte[20];
            for (int c = 0; c < 12; c++) m[c] = c >= 4 && (working[34 + (c - 4) / 4] & (0x08 >> (c % 4))) != 0 ? (byte)0 : level;
            Send(Frame(0, m));
        }

        private static byte[] Frame(byte command, byte[] payload)
        {
            byte[] f = new byte[7 + payload.Length + 1];
            f[0] = 0xF0; f[1] = 0x00; f[2] = 0x01; f[3] = 0x2A; f[4] = 0x12; f[5] = 0x00; f[6] = command;
            Array.Copy(payload, 0, f, 7, payload.Length);
            f[f.Length - 1] = 0xF7;
            return f;
        }

        private static void Send(byte[] f)
        {
            foreach (byte b in f) output.Enqueue(b);
        }

        private static byte[] Text(string s)
        {
            byte[] b = new byte[20];
            for (int i = 0; i < 20; i++) b[i] = (byte)(s != null && i < s.Length ? s[i] : ' ');
            return b;
        }
    }
}
