// Stand-in for a networked DSP device (no real device can be had here). It answers the UDP protocol
// the program speaks on port 3100: discovery (F8), GET (8F, also the heartbeat), SET (AA) and
// sub-presets (7F) and the firmware download (F1). It holds the options that were set and returns them on a later GET.
// A PC that asks for updates (F8, opcode 40) is sent what the device measures (F8, opcode 41, to port 3316): the
// amplifier's load analysis answers each request with the load it was given (Loads, in ohms, one per channel).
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
        private readonly byte[] _identity = { 100, 110, 111, 113, 52, 108 };
        private byte[] _flashHeader;
        private byte[] _flash;
        private readonly Dictionary<IPEndPoint, byte[]> _updateTo = new Dictionary<IPEndPoint, byte[]>();
        private UdpClient _udp;
        private Thread _thread;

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
                try
                {
                    foreach (byte[] reply in Handle(msg, from))
                        _udp.Send(reply, reply.Length, from);
                }
                catch (SocketException) { }
            }
        }

        /// <summary>Replies to one datagram (none when it is not for this device).</summary>
        public List<byte[]> Handle(byte[] msg, IPEndPoint from = null)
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
                        else if (msg.Length >= 20 && msg[16] == 0x40 && from != null && ForMe(msg))
                            _updateTo[new IPEndPoint(from.Address, 3316)] = msg.Skip(10).Take(6).ToArray();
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
                Store(o);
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
            Push(m.ToArray());
        }

        private static byte[] BigEndian(float value)
        {
            byte[] b = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(b);
            return b;
        }

        /// <summary>Sends options to each PC that asked for updates, as the device pushes its changes.</summary>
        private void Push(byte[] option)
        {
            foreach (KeyValuePair<IPEndPoint, byte[]> pc in _updateTo)
            {
                var r = new List<byte> { 0xF8, 0xF8, 0xF8, 0xF8 };
                r.AddRange(pc.Value);
                r.AddRange(Mac);
                r.AddRange(new byte[] { 0x41, ProductCode, 0, 0 });
                r.AddRange(option);
                r.Add(0xFF);
                try { _udp?.Send(r.ToArray(), r.Count, pc.Key); }
                catch (SocketException) { }
            }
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
