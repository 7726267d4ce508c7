using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Net;
using System.Text;
using System.Xml;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.Cobranet
{
    /// <summary>
    /// The CobraNet interface of a device: identity, addresses, mode, conductor, error state and its
    /// receivers and transmitters. Options (data after [code, length]):
    /// 107 ip(4) staticIp(4); 20 which(0 name, 1 location, 2 contact) text; 21 priority conductor mode;
    /// 22 rx bundle(2); 26 transmitter (CobranetTx); 120 model protocol mac(6) fwMajor fwMinor description;
    /// 121 modeStatus interface ifStatus0 ifStatus1 errorFlags errorCode(2) ...; 122 receiver status (CobranetRx).
    /// </summary>
    public class Cobranet
    {
        /// <summary>Values are the order of the mode list shown to the user.</summary>
        public enum COBRANET_MODE
        {
            _96k_8x8x32x8x8_5ms = 0,
            _48k_8x8x64x8x8_5ms = 1,
            _96k_8x8x16x8x8_2_66ms = 2,
            _48k_8x8x32x8x8_2_66ms = 3,
            _96k_8x8x8x8x8_1_33ms = 4,
            _48k_8x8x16x8x8_1_33ms = 5,
            unknown = 0xFF
        }

        /// <summary>Receiver a channel takes its audio from; 0 is none, then 1-based.</summary>
        public enum COBRANET_RECEIVERS
        {
            NONE = 0, RX1, RX2, RX3, RX4, RX5, RX6, RX7, RX8
        }

        private const int STRING_LEN = 80;

        public event deviceUpdate updateDevice;
        public event delegateUIEvent onModeChange;
        public event delegateUIEvent onLocationChange;
        public event delegateUIEvent onContactChange;
        public event delegateUIEvent onIPChange;
        public event delegateUIEvent onIFChange;
        public event delegateUIEvent onErrorChange;
        public event delegateUIEvent onConductorChange;
        public event delegateUIEvent onInfoChange;

        private readonly CalmeVanConstants.CN_MODEL _model;
        private readonly CobranetRx[] _rx;
        private readonly CobranetTx[] _tx;
        private IPAddress _ip = IPAddress.Any;
        private IPAddress _staticIp = IPAddress.Any;
        private string _name = "", _location = "", _contact = "", _description = "", _firmwareRev = "";
        private byte[] _mac = new byte[6];
        private int _protocolVer;
        private int _conductorPriority;
        private bool _conductorStatus;
        private COBRANET_MODE _modeControl = COBRANET_MODE.unknown;
        private COBRANET_MODE _modeStatus = COBRANET_MODE.unknown;
        private SAMPLING_FREQ _fixedFreq = SAMPLING_FREQ.UNKNOWN;
        private int _currentInterface;
        private readonly int[] _ifStatus = new int[2];
        private int _errorFlags;
        private int _errorCode;

        public Cobranet(CalmeVanConstants.CN_MODEL model) : this(model, 2)
        {
        }

        public Cobranet(CalmeVanConstants.CN_MODEL model, int receivers)
        {
            _model = model;
            _rx = new CobranetRx[receivers];
            for (int i = 0; i < receivers; i++)
            {
                _rx[i] = new CobranetRx(i);
                _rx[i].onRxDeviceUpdate += rx => send(_rx[rx].getOption());
            }
            _tx = new CobranetTx[model == CalmeVanConstants.CN_MODEL.CMN2 ? 4 : 0];
            for (int i = 0; i < _tx.Length; i++)
            {
                _tx[i] = new CobranetTx(i);
                _tx[i].onCNTxDeviceUpdate += tx => send(_tx[tx].getCobranetTxOption());
            }
        }

        private void send(byte[] option)
        {
            updateDevice?.Invoke(option, UpdatePriority.Normal);
        }

        #region Properties
        public CalmeVanConstants.CN_MODEL model { get { return _model; } }
        public int COBRANET_RECEIVERS_AVAIL { get { return _rx.Length; } }
        public int COBRANET_TRANSMITTERS { get { return _tx.Length; } }
        public CobranetRx getReceiver(int index) { return _rx[index]; }
        public CobranetTx getTransmitter(int index) { return _tx[index]; }

        public string Description { get { return _description; } }
        public string MacAddress_ToString { get { return BitConverter.ToString(_mac); } }
        public int ProtocolVer { get { return _protocolVer; } }
        public string firmwareRev { get { return _firmwareRev; } }
        public string Name { get { return _name; } }
        public IPAddress IpAddress { get { return _ip; } }

        public IPAddress StaticIpAddress
        {
            get { return _staticIp; }
            set
            {
                if (!_staticIp.Equals(value))
                {
                    setIP(_ip, value);
                    send(getIPOption());
                }
            }
        }

        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    setString(CalmeVanConstants.COBRANET_STRING_LOC, value);
                    send(getStringOption(CalmeVanConstants.COBRANET_STRING_LOC, value));
                }
            }
        }

        public string Contact
        {
            get { return _contact; }
            set
            {
                if (_contact != value)
                {
                    setString(CalmeVanConstants.COBRANET_STRING_CONTACT, value);
                    send(getStringOption(CalmeVanConstants.COBRANET_STRING_CONTACT, value));
                }
            }
        }

        public int ConductorPriority
        {
            get { return _conductorPriority; }
            set
            {
                if (_conductorPriority != value)
                {
                    setConductor(value, _conductorStatus, _modeControl);
                    send(getConductorOption());
                }
            }
        }

        public bool conductorStatus { get { return _conductorStatus; } }

        public COBRANET_MODE mode_control
        {
            get { return _modeControl; }
            set
            {
                if (_modeControl != value)
                {
                    setConductor(_conductorPriority, _conductorStatus, value);
                    send(getConductorOption());
                }
            }
        }

        public COBRANET_MODE mode_status { get { return _modeStatus; } }

        /// <summary>The device's sampling rate, which limits the modes offered (UNKNOWN: any mode).</summary>
        public SAMPLING_FREQ fixedCobraNetSamplingFreq
        {
            get { return _fixedFreq; }
            set
            {
                if (_fixedFreq != value)
                {
                    _fixedFreq = value;
                    onModeChange?.Invoke();
                }
            }
        }

        public int currentInterface { get { return _currentInterface; } }
        public int getInterfaceStatus(int index) { return _ifStatus[index]; }
        public bool Fault { get { return (_errorFlags & 0x01) != 0; } }
        public bool RX { get { return (_errorFlags & 0x02) != 0; } }
        public bool TX { get { return (_errorFlags & 0x04) != 0; } }
        public bool Mute { get { return (_errorFlags & 0x08) != 0; } }
        public bool Display { get { return (_errorFlags & 0x10) != 0; } }
        public int ErrorCode { get { return _errorCode; } }
        #endregion

        #region Local setters (no device update)
        private void setIP(IPAddress ip, IPAddress staticIp)
        {
            if (!_ip.Equals(ip) || !_staticIp.Equals(staticIp))
            {
                _ip = ip;
                _staticIp = staticIp;
                onIPChange?.Invoke();
            }
        }

        private void setString(byte which, string value)
        {
            switch (which)
            {
                case CalmeVanConstants.COBRANET_STRING_NAME:
                    if (_name != value) { _name = value; onInfoChange?.Invoke(); }
                    break;
                case CalmeVanConstants.COBRANET_STRING_LOC:
                    if (_location != value) { _location = value; onLocationChange?.Invoke(); }
                    break;
                case CalmeVanConstants.COBRANET_STRING_CONTACT:
                    if (_contact != value) { _contact = value; onContactChange?.Invoke(); }
                    break;
            }
        }

        private void setConductor(int priority, bool status, COBRANET_MODE mode)
        {
            bool modeChanged = _modeControl != mode;
            if (_conductorPriority != priority || _conductorStatus != status)
            {
                _conductorPriority = priority;
                _conductorStatus = status;
                onConductorChange?.Invoke();
            }
            if (modeChanged)
            {
                _modeControl = mode;
                onModeChange?.Invoke();
            }
        }

        private void setModeStatus(COBRANET_MODE mode)
        {
            if (_modeStatus != mode)
            {
                _modeStatus = mode;
                foreach (CobranetTx tx in _tx)
                {
                    tx.cnMode = mode;
                    tx.updateBundleSize();
                }
                onModeChange?.Invoke();
            }
        }
        #endregion

        #region Device Communications
        private byte[] getIPOption()
        {
            byte[] ip = _ip.GetAddressBytes(), st = _staticIp.GetAddressBytes();
            return new byte[] { CalmeVanConstants.OPT_COBRANET_IP, 8, ip[0], ip[1], ip[2], ip[3], st[0], st[1], st[2], st[3] };
        }

        private static byte[] getStringOption(byte which, string value)
        {
            if (value.Length > STRING_LEN) value = value.Substring(0, STRING_LEN);
            byte[] opt = new byte[3 + value.Length];
            opt[0] = CalmeVanConstants.OPT_COBRANET_STRING;
            opt[1] = (byte)(1 + value.Length);
            opt[2] = which;
            Encoding.ASCII.GetBytes(value, 0, value.Length, opt, 3);
            return opt;
        }

        private byte[] getConductorOption()
        {
            return new byte[] { CalmeVanConstants.OPT_COBRANET_CONDUCTOR, 3, (byte)_conductorPriority, (byte)(_conductorStatus ? 1 : 0), (byte)_modeControl };
        }

        public void deviceGetAllOptions(List<byte[]> options)
        {
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_INFO, 0 });
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_IP, 0 });
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_STRING, 1, CalmeVanConstants.COBRANET_STRING_NAME });
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_STRING, 1, CalmeVanConstants.COBRANET_STRING_LOC });
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_STRING, 1, CalmeVanConstants.COBRANET_STRING_CONTACT });
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_CONDUCTOR, 0 });
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_STATUS, 0 });
            foreach (CobranetRx rx in _rx)
                rx.deviceGetAllOptions(options);
            foreach (CobranetTx tx in _tx)
                tx.deviceGetAllOptions(options);
        }

        /// <summary>
        /// Takes the CobraNet options of a reply; the others are left to the device.
        /// </summary>
        public void processOptions(List<byte[]> options)
        {
            foreach (byte[] opt in options)
            {
                if (opt.Length < 2) continue;
                switch (opt[0])
                {
                    case CalmeVanConstants.OPT_COBRANET_IP:
                        if (opt.Length >= 10)
                            setIP(new IPAddress(new byte[] { opt[2], opt[3], opt[4], opt[5] }), new IPAddress(new byte[] { opt[6], opt[7], opt[8], opt[9] }));
                        break;
                    case CalmeVanConstants.OPT_COBRANET_STRING:
                        if (opt.Length >= 3)
                            setString(opt[2], Encoding.ASCII.GetString(opt, 3, opt.Length - 3).TrimEnd('\0', ' '));
                        break;
                    case CalmeVanConstants.OPT_COBRANET_CONDUCTOR:
                        if (opt.Length >= 5)
                            setConductor(opt[2], opt[3] != 0, (COBRANET_MODE)opt[4]);
                        break;
                    case CalmeVanConstants.OPT_COBRANET_INFO:
                        if (opt.Length >= 12)
                        {
                            _protocolVer = opt[3];
                            Array.Copy(opt, 4, _mac, 0, 6);
                            _firmwareRev = opt[10] + "." + opt[11];
                            _description = Encoding.ASCII.GetString(opt, 12, opt.Length - 12).TrimEnd('\0', ' ');
                            onInfoChange?.Invoke();
                        }
                        break;
                    case CalmeVanConstants.OPT_COBRANET_STATUS:
                        if (opt.Length >= 9)
                        {
                            setModeStatus((COBRANET_MODE)opt[2]);
                            if (_currentInterface != opt[3] || _ifStatus[0] != opt[4] || _ifStatus[1] != opt[5])
                            {
                                _currentInterface = opt[3];
                                _ifStatus[0] = opt[4];
                                _ifStatus[1] = opt[5];
                                onIFChange?.Invoke();
                            }
                            int code = opt[7] * 256 + opt[8];
                            if (_errorFlags != opt[6] || _errorCode != code)
                            {
                                _errorFlags = opt[6];
                                _errorCode = code;
                                onErrorChange?.Invoke();
                            }
                        }
                        break;
                    case CalmeVanConstants.OPT_COBRANET_RX:
                    case CalmeVanConstants.OPT_COBRANET_RX_STATUS:
                        if (opt.Length >= 3 && opt[2] < _rx.Length)
                            _rx[opt[2]].processOption(opt);
                        break;
                    case CalmeVanConstants.OPT_COBRANET_TX:
                        if (opt.Length >= 3 && opt[2] < _tx.Length)
                            _tx[opt[2]].processOption(opt);
                        break;
                }
            }
        }
        #endregion

        #region XML
        public void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            SaveToXml(xmlOut, 0);
        }

        /// <summary>
        /// Writes into the element the caller opened: the settings as attributes, then one element per receiver and transmitter.
        /// </summary>
        public void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteAttributeString("Location", _location);
            xmlOut.WriteAttributeString("Contact", _contact);
            xmlOut.WriteAttributeString("StaticIP", _staticIp.ToString());
            xmlOut.WriteAttributeString("ConductorPriority", _conductorPriority.ToString());
            xmlOut.WriteAttributeString("Mode", _modeControl.ToString());
            foreach (CobranetRx rx in _rx)
                rx.SaveToXml(xmlOut);
            foreach (CobranetTx tx in _tx)
                tx.SaveToXml(xmlOut, level);
        }

        /// <summary>
        /// Reads the element the reader is on; with SaveToDevice the settings are also sent.
        /// </summary>
        public void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            string element = xmlIn.Name;
            string val;
            if (SaveToDevice)
            {
                if ((val = xmlIn.GetAttribute("Location")) != null) Location = val;
                if ((val = xmlIn.GetAttribute("Contact")) != null) Contact = val;
                if ((val = xmlIn.GetAttribute("StaticIP")) != null) StaticIpAddress = IPAddress.Parse(val);
                if ((val = xmlIn.GetAttribute("ConductorPriority")) != null) ConductorPriority = int.Parse(val);
                if ((val = xmlIn.GetAttribute("Mode")) != null) mode_control = (COBRANET_MODE)Enum.Parse(typeof(COBRANET_MODE), val);
            }
            else
            {
                if ((val = xmlIn.GetAttribute("Location")) != null) setString(CalmeVanConstants.COBRANET_STRING_LOC, val);
                if ((val = xmlIn.GetAttribute("Contact")) != null) setString(CalmeVanConstants.COBRANET_STRING_CONTACT, val);
                if ((val = xmlIn.GetAttribute("StaticIP")) != null) setIP(_ip, IPAddress.Parse(val));
                int prio = (val = xmlIn.GetAttribute("ConductorPriority")) != null ? int.Parse(val) : _conductorPriority;
                COBRANET_MODE mode = (val = xmlIn.GetAttribute("Mode")) != null ? (COBRANET_MODE)Enum.Parse(typeof(COBRANET_MODE), val) : _modeControl;
                setConductor(prio, _conductorStatus, mode);
            }
            if (xmlIn.IsEmptyElement)
                return;
            int rx = 0, tx = 0;
            while (xmlIn.Read() && !(xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == element))
            {
                if (xmlIn.NodeType != XmlNodeType.Element) continue;
                if (xmlIn.Name == "CobraNetRx" && rx < _rx.Length)
                    _rx[rx++].LoadConfigFromXml(xmlIn, SaveToDevice);
                else if (xmlIn.Name == "CobraNetTx" && tx < _tx.Length)
                    _tx[tx++].LoadConfigFromXml(xmlIn, SaveToDevice);
            }
        }
        #endregion

        /// <summary>
        /// Prints the CobraNet settings at the offsets and returns the height used.
        /// </summary>
        internal int Print(PrintPageEventArgs ev, int hOffset, uint vOffset)
        {
            Graphics g = ev.Graphics;
            Brush b = new SolidBrush(Color.Black);
            Font f = new Font("Times New Roman", 10);
            int v = (int)vOffset;
            string[] lines =
            {
                "COBRANET",
                "Location: " + _location,
                "Contact: " + _contact,
                "IP Address: " + _ip + "   Static IP: " + _staticIp,
                "Mode: " + _modeControl + "   Conductor Priority: " + _conductorPriority
            };
            for (int i = 0; i < lines.Length; i++)
                g.DrawString(lines[i], f, b, hOffset + (i == 0 ? 0 : 10), v + i * 20);
            for (int i = 0; i < _rx.Length; i++)
                g.DrawString("Receiver " + (i + 1) + " Bundle: " + _rx[i].Bundle, f, b, hOffset + 10, v + (lines.Length + i) * 20);
            for (int i = 0; i < _tx.Length; i++)
                g.DrawString(_tx[i] + " Bundle: " + _tx[i].Bundle, f, b, hOffset + 10, v + (lines.Length + _rx.Length + i) * 20);
            return (lines.Length + _rx.Length + _tx.Length) * 20;
        }

        public void Dispose(bool disposing)
        {
            if (disposing)
            {
                updateDevice = null;
                onModeChange = onLocationChange = onContactChange = onIPChange = onIFChange = onErrorChange = onConductorChange = onInfoChange = null;
            }
        }
    }
}
