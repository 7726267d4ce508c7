// Stand-in for a networked DSP device (no real device can be had here). It answers the UDP protocol
// the program speaks on port 3100: discovery (F8), GET (8F, also the heartbeat), SET (AA) and
// sub-presets (7F) and the firmware download (F1). It holds the options that were set and returns them on a later GET.
// WR5 remotes given to it answer the serial messages (A0) sent to them; what it reports of its own (the remotes'
// answers) it pushes to the update port of the PC that asked for updates (F8 opcode 40).
// The amplifier's load analysis answers each request with the load it was given (Loads, in ohms, one per
// channel), pushed the same way.
// Option 49 saves the held audio settings and the working preset's name into a preset; option 50 makes them the
// working ones again and pushes option 51 (preset recalled). A DSP block deleted by option 84 (slot FF) leaves its
// slot empty (function 0).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    public class StandInDevice : IDisposable
    {
        private readonly List<byte[]> _options = new List<byte[]>();
        private readonly Dictionary<byte, int> _keyLength = new Dictionary<byte, int>();
        private readonly Dictionary<int, List<byte[]>> _subPresets = new Dictionary<int, List<byte[]>>();
        private readonly Dictionary<int, List<byte[]>> _presets = new Dictionary<int, List<byte[]>>();
        private readonly byte[] _identity = { 100, 110, 111, 113, 52, 108 };
        private byte[] _flashHeader;
        private byte[] _flash;
        private UdpClient _udp;
        private Thread _thread;
        private readonly Dictionary<int, Wr5> _wr5 = new Dictionary<int, Wr5>();
        private IPEndPoint _updates;

        public const int UpdatePort = 3316;

        /// <summary>What a WR5 remote holds: its settings (bytes 12-109 of a settings message: target, 20-character
        /// name, flags, output zones, 6 buttons), its firmware revision and the image being downloaded.</summary>
        private class Wr5
        {
            public readonly byte[] Settings = new byte[98];
            public byte Rev;
            public List<byte> Image;
            public int? Cksum;
        }

        public byte ProductCode { get; }
        public byte[] Mac { get; }
        public IPEndPoint EndPoint { get; }
        /// <summary>The load on each amplifier channel in ohms (the last one for the channels above); none: nothing is measured.</summary>
        public List<float> Loads { get; } = new List<float>();

        public StandInDevice(byte productCode, string name, string group = "", byte[] mac = null, string ip = "127.0.0.1", int port = 3100, byte firmwareRev = 1, byte presets = 16)
        {
            ProductCode = productCode;
            Mac = mac ?? new byte[] { 0x02, 0x00, 0x00, 0x00, 0x31, productCode };
            EndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
            byte[] ipBytes = EndPoint.Address.GetAddressBytes();
            foreach (byte code in _identity)
                _keyLength[code] = 0;
            Store(Option(100, ipBytes));
            Store(Option(101, new byte[] { 255, 0, 0, 0 }));
            Store(Option(110, Encoding.ASCII.GetBytes(name)));
            Store(Option(111, Encoding.ASCII.GetBytes(group)));
            Store(Option(113, new byte[] { 0, firmwareRev }));
            Store(Option(52, new byte[] { 1, presets }));
            Store(Option(108, ipBytes));
        }

        public static byte[] Option(byte code, byte[] data)
        {
            var o = new byte[data.Length + 2];
            o[0] = code;
            o[1] = (byte)data.Length;
            data.CopyTo(o, 2);
            return o;
        }

        public void Start()
        {
            // Mono binds with SO_REUSEADDR by default: a second device on the same port would then
            // share its traffic instead of failing, so the port is bound exclusively.
            _udp = new UdpClient(AddressFamily.InterNetwork);
            _udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
            _udp.Client.Bind(EndPoint);
            _thread = new Thread(Listen) { IsBackground = true, Name = "DeviceStandIn" };
            _thread.Start();
        }

        public void Dispose()
        {
            _udp?.Close();
            _thread?.Join(2000);
        }

        private void Listen()
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] msg;
                try { msg = _udp.Receive(ref from); }
                catch (SocketException) { if (_udp.Client == null) return; continue; }
                catch (ObjectDisposedException) { return; }
                catch (NullReferenceException) { return; }
                // Pushes go to the PC that asked for updates (F8 opcode 40), until then to the first that set something.
                if (msg.Length >= 20 && ForMe(msg) && (msg[0] == 0xF8 && msg[16] == 0x40 || msg[0] == 0xAA && _updates == null))
                    _updates = new IPEndPoint(from.Address, UpdatePort);
                try
                {
                    foreach (byte[] reply in Handle(msg))
                        _udp.Send(reply, reply.Length, from);
                }
                catch (SocketException) { }
            }
        }

        /// <summary>Replies to one datagram (none when it is not for this device).</summary>
        public List<byte[]> Handle(byte[] msg)
        {
            var replies = new List<byte[]>();
            if (msg.Length < 14 || msg[1] != msg[0] || msg[2] != msg[0] || msg[3] != msg[0])
                return replies;
            lock (_options)
            {
                switch (msg[0])
                {
                    case 0xF8:
                        if (msg.Length >= 20 && msg[16] == 0x20)
                            replies.Add(Discovery(msg));
                        break;
                    case 0x8F:
                        if (ForMe(msg))
                            replies.Add(Get(msg));
                        break;
                    case 0xAA:
                        if (msg.Length >= 30 && ForMe(msg))
                            replies.Add(Set(msg));
                        break;
                    case 0x7F:
                        if (msg.Length >= 30 && ForMe(msg))
                            replies.AddRange(SubPreset(msg));
                        break;
                    case 0xF1:
                        if (msg.Length >= 21 && ForMe(msg))
                            replies.Add(Flash(msg));
                        break;
                }
            }
            return replies;
        }

        private bool ForMe(byte[] msg)
        {
            for (int i = 0; i < 6; i++)
                if (msg[4 + i] != Mac[i] && msg[4 + i] != 0xFF)
                    return false;
            return true;
        }

        private byte[] Discovery(byte[] msg)
        {
            var r = new List<byte> { 0xF8, 0xF8, 0xF8, 0xF8 };
            r.AddRange(msg.Skip(10).Take(6));
            r.AddRange(Mac);
            r.AddRange(new byte[] { 0x10, ProductCode, 0, 0 });
            foreach (byte code in _identity)
                foreach (byte[] o in Find(code, new byte[0]))
                    r.AddRange(o);
            r.Add(0xFF);
            return r.ToArray();
        }

        private byte[] Get(byte[] msg)
        {
            var r = new List<byte>(msg.Take(10)) { 0x01, 0, 0, 0 };
            foreach (byte[] req in Options(msg, 14))
            {
                byte[] key = req.Skip(2).ToArray();
                _keyLength[req[0]] = key.Length;
                foreach (byte[] o in Find(req[0], key))
                    r.AddRange(o);
            }
            r.Add(0xFF);
            return r.ToArray();
        }

        private byte[] Set(byte[] msg)
        {
            foreach (byte[] o in Options(msg, 30))
            {
                if (o[0] == 160) Remote(o);
                else if (o[0] == 49 && o.Length >= 3)
                {
                    _presets[o[2]] = _options.Where(h => InPreset(h[0])).ToList();
                    CopyName(0, o[2]);
                }
                else if (o[0] == 50 && o.Length >= 3) Recall(o[2]);
                else if (o[0] == 0x84 && o.Length >= 6 && o[4] == 0xFF)
                    foreach (byte[] b in Find(0x84, new[] { o[2], o[3] }).Where(b => b.Length >= 6 && b[5] == o[5]))
                        Store(Option(0x84, new byte[] { b[2], b[3], b[4], 0 }));
                else Store(o);
                if (o[0] == 0xF4 && o.Length >= 6)
                    MeasureLoad(o);
            }
            var r = new byte[30];
            Array.Copy(msg, r, 28);
            r[28] = 0x01;
            r[29] = 0xFF;
            return r;
        }

        private List<byte[]> SubPreset(byte[] msg)
        {
            int preset = msg[29];
            var replies = new List<byte[]>();
            if (msg[28] == 0x00)
            {
                List<byte[]> held;
                _subPresets.TryGetValue(preset, out held);
                var r = new List<byte>(msg.Take(30));
                foreach (byte[] o in held ?? new List<byte[]>())
                {
                    if (r.Count + o.Length > 1400)
                    {
                        r.Add(0xFF);
                        replies.Add(r.ToArray());
                        r = new List<byte>(msg.Take(30));
                    }
                    r.AddRange(o);
                }
                r.Add(0xFF);
                replies.Add(r.ToArray());
                return replies;
            }
            if (msg[28] == 0x81 || msg[28] == 0x83 || !_subPresets.ContainsKey(preset))
                _subPresets[preset] = new List<byte[]>();
            _subPresets[preset].AddRange(Options(msg, 30));
            var ack = new byte[31];
            Array.Copy(msg, ack, 10);
            ack[10] = 0x01;
            ack[14] = 0xFF;
            ack[26] = msg[26];
            ack[27] = msg[27];
            ack[28] = 0x01;
            ack[29] = msg[29];
            ack[30] = 0xFF;
            replies.Add(ack);
            return replies;
        }

        /// <summary>What a preset holds: the audio settings (channel and DSP options), not the users (1), the presets (48-52),
        /// the RD8C (80), the network, name, group and device options (100-127) nor the remotes and the rest (160 and up).</summary>
        private static bool InPreset(byte code)
        {
            return code > 1 && (code < 48 || code > 52) && code != 80 && (code < 100 || code >= 128 && code < 160);
        }

        /// <summary>Recalls a saved preset: its audio settings replace the held ones, then the recall is reported.</summary>
        private void Recall(byte preset)
        {
            List<byte[]> held;
            if (_presets.TryGetValue(preset, out held))
            {
                _options.RemoveAll(o => InPreset(o[0]));
                _options.AddRange(held);
                CopyName(preset, 0);
            }
            Push(new List<byte[]> { Option(51, new[] { preset }) });
        }

        /// <summary>Gives preset 'to' the name held for preset 'from' (option 48; preset 0 is the working one).</summary>
        private void CopyName(byte from, byte to)
        {
            foreach (byte[] n in Find(48, new[] { from }))
                Store(Option(48, new[] { to }.Concat(n.Skip(3)).ToArray()));
        }

        /// <summary>
        /// Firmware download: 01 start (file header: type, rev hi/lo, length, CRC-32), 02 erase,
        /// 03 block of 512 bytes, 04 end (CRC check, then the new revision is held).
        /// Reply: bytes 0-18 echoed, [19] 1 OK, 4 write failed, 5 CRC failed.
        /// </summary>
        private byte[] Flash(byte[] msg)
        {
            byte[] data = msg.Skip(21).Take((msg[19] << 8) | msg[20]).ToArray();
            byte status = 1;
            switch (msg[16])
            {
                case 1:
                    if (data.Length < 11)
                        status = 4;
                    else
                    {
                        _flashHeader = data;
                        _flash = new byte[(data[3] << 24) | (data[4] << 16) | (data[5] << 8) | data[6]];
                    }
                    break;
                case 3:
                    int offset = ((msg[17] << 8) | msg[18]) * 512;
                    if (_flash == null || offset + data.Length > _flash.Length)
                        status = 4;
                    else
                        data.CopyTo(_flash, offset);
                    break;
                case 4:
                    if (_flash == null)
                        status = 4;
                    else if (Crc32(_flash) != (uint)((_flashHeader[7] << 24) | (_flashHeader[8] << 16) | (_flashHeader[9] << 8) | _flashHeader[10]))
                        status = 5;
                    else
                        Store(Option(113, new byte[] { _flashHeader[1], _flashHeader[2] }));
                    _flash = null;
                    break;
            }
            var r = new byte[20];
            Array.Copy(msg, r, 19);
            r[19] = status;
            return r;
        }

        /// <summary>
        /// Load analysis request (F4: 00, channel, frequency hi/lo, level) while the held F5 is on: the load of
        /// that channel at that frequency (a resistance: the same at every frequency, phase 0) is pushed as
        /// F4: 00, channel, frequency hi/lo, load, phase (floats, most significant byte first), valid.
        /// </summary>
        private void MeasureLoad(byte[] request)
        {
            if (Loads.Count == 0 || !Find(0xF5, new byte[0]).Any(o => o.Length > 2 && o[2] != 0))
                return;
            var m = new List<byte> { 0xF4, 13, 0, request[3], request[4], request[5] };
            m.AddRange(BigEndian(Loads[Math.Min(request[3], Loads.Count - 1)]));
            m.AddRange(BigEndian(0f));
            m.Add(1);
            Push(new List<byte[]> { m.ToArray() });
        }

        private static byte[] BigEndian(float value)
        {
            byte[] b = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(b);
            return b;
        }

        /// <summary>A WR5 on the device's RS232-AUX port, with its serial number (up to 16383) and name.</summary>
        public void AddWR5(int serial, string name)
        {
            var wr = new Wr5();
            Encoding.ASCII.GetBytes(name.PadRight(20).Substring(0, 20)).CopyTo(wr.Settings, 1);
            wr.Settings[21] = 0x40; // supports logic outputs and the matrix mixer
            _wr5[serial] = wr;
        }

        /// <summary>
        /// Serial message to the remotes (A0 len 00 F0 00 01 2A ...). 0D .. F7 (discovery): each WR5 answers 0D 01 0C,
        /// serial (2 x 7 bits), name (20), and a held RD8C (option 50) reports too. 0C 7F command serial .. F7 to one WR5:
        /// 21 gives the checksum of its next frame (a frame that fails it is dropped); 0 asks the settings (answer 1);
        /// 2 sets them (answer 13); 25 asks the firmware revision (answer 26); 22 33 55 erases for a new firmware and
        /// 23 (address 3 x 7 bits, count, data as nibbles, frame checksum) writes it; count 0 ends it with the image's
        /// sum (2 x 7 bits) and the new revision; 22 answers its status, 23 the address and its status (0 OK, 1 refused).
        /// </summary>
        private void Remote(byte[] o)
        {
            Wr5 wr;
            if (o.Length < 10 || o[2] != 0 || o[3] != 0xF0 || o[4] != 0 || o[5] != 1 || o[6] != 0x2A)
                return;
            var answers = new List<byte[]>();
            if (o[7] == 0x0D && o[9] == 247)
            {
                foreach (KeyValuePair<int, Wr5> r in _wr5)
                    answers.Add(Serial(new byte[] { 0x0D, 1, 12, (byte)(r.Key / 128), (byte)(r.Key & 0x7F) }.Concat(r.Value.Settings.Skip(1).Take(20))));
                answers.AddRange(Find(0x50, new byte[0]));
            }
            else if (o[7] == 0x0C && o[8] == 0x7F && o.Length >= 13 && _wr5.TryGetValue(o[10] * 128 + o[11], out wr))
            {
                if (o[9] == 21)
                {
                    wr.Cksum = o.Length > 14 ? o[13] : (int?)null;
                    return;
                }
                bool ok = wr.Cksum == null || (o.Skip(3).Sum(b => b) + wr.Cksum) % 128 == 0;
                wr.Cksum = null;
                if (!ok)
                    return;
                byte[] head = { 0x0C, 0x7F, 0, o[10], o[11] };
                switch (o[9])
                {
                    case 0:
                        head[2] = 1;
                        answers.Add(Serial(head.Concat(wr.Settings)));
                        break;
                    case 2:
                        if (o.Length < 111)
                            return;
                        Array.Copy(o, 12, wr.Settings, 0, 98);
                        wr.Settings[21] = (byte)((o[33] & 0x3F) | 0x40);
                        head[2] = 13;
                        answers.Add(Serial(head));
                        break;
                    case 25:
                        head[2] = 26;
                        answers.Add(Serial(head.Concat(new[] { wr.Rev })));
                        break;
                    case 22:
                        wr.Image = o.Length > 14 && o[12] == 0x33 && o[13] == 0x55 ? new List<byte>() : null;
                        head[2] = 22;
                        answers.Add(Serial(head.Concat(new[] { (byte)(wr.Image != null ? 0 : 1) })));
                        break;
                    case 23:
                        if (o.Length < 18)
                            return;
                        int addr = (o[12] << 14) | (o[13] << 7) | o[14], count = o[15];
                        bool written = wr.Image != null && addr <= wr.Image.Count && o.Skip(3).Take(o.Length - 4).Sum(b => b) % 128 == 0;
                        if (written && count == 0)
                        {
                            written = o.Length >= 21 && (wr.Image.Sum(b => b) & 0x3FFF) == ((o[16] << 7) | o[17]);
                            if (written)
                                wr.Rev = o[18];
                            wr.Image = null;
                        }
                        else if (written && o.Length == 18 + 2 * count)
                            for (int i = 0; i < count; i++)
                            {
                                byte b = (byte)((o[16 + 2 * i] << 4) | o[17 + 2 * i]);
                                if (addr + i < wr.Image.Count)
                                    wr.Image[addr + i] = b;
                                else
                                    wr.Image.Add(b);
                            }
                        else
                            written = false;
                        head[2] = 23;
                        answers.Add(Serial(head.Concat(new[] { o[12], o[13], o[14], (byte)(written ? 0 : 1) })));
                        break;
                }
            }
            Push(answers);
        }

        /// <summary>A serial message from the remotes: A0 len 01 F0 00 01 2A data F7.</summary>
        private static byte[] Serial(IEnumerable<byte> data)
        {
            byte[] d = new byte[] { 0xF0, 0, 1, 0x2A }.Concat(data).Concat(new byte[] { 0xF7 }).ToArray();
            return new byte[] { 160, (byte)(d.Length + 1), 1 }.Concat(d).ToArray();
        }

        /// <summary>Options the device reports of its own: F8 x4, FF x6, MAC, 41, product code, 0, 0, options, FF.</summary>
        private void Push(List<byte[]> options)
        {
            if (_updates == null || options.Count == 0)
                return;
            var r = new List<byte> { 0xF8, 0xF8, 0xF8, 0xF8, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
            r.AddRange(Mac);
            r.AddRange(new byte[] { 0x41, ProductCode, 0, 0 });
            foreach (byte[] o in options)
                r.AddRange(o);
            r.Add(0xFF);
            _udp.Send(r.ToArray(), r.Count, _updates);
        }

        private static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        private static List<byte[]> Options(byte[] msg, int index)
        {
            var list = new List<byte[]>();
            while (index + 1 < msg.Length && msg[index] != 0xFF && index + 2 + msg[index + 1] <= msg.Length)
            {
                list.Add(msg.Skip(index).Take(2 + msg[index + 1]).ToArray());
                index += 2 + msg[index + 1];
            }
            return list;
        }

        private IEnumerable<byte[]> Find(byte code, byte[] key)
        {
            return _options.Where(o => o[0] == code && o.Length >= 2 + key.Length && o.Skip(2).Take(key.Length).SequenceEqual(key)).ToList();
        }

        /// <summary>Holds an option, replacing the held one with the same code and key (the index bytes a GET names).</summary>
        public void Store(byte[] option)
        {
            lock (_options)
            {
                int k;
                if (!_keyLength.TryGetValue(option[0], out k))
                    k = option.Length > 3 ? 1 : 0;
                k = Math.Min(k, option.Length - 2);
                int i = _options.FindIndex(o => o[0] == option[0] && o.Length >= 2 + k && o.Skip(2).Take(k).SequenceEqual(option.Skip(2).Take(k)));
                if (i >= 0)
                    _options[i] = option;
                else
                    _options.Add(option);
            }
        }
    }
}
