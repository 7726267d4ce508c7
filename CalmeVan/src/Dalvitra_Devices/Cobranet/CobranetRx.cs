using System.Collections.Generic;
using System.Xml;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.Cobranet
{
    /// <summary>
    /// One CobraNet receiver: the bundle it listens to (option 22: rx, bundle hi, lo) and the
    /// status the device reports (option 122: rx, status, 8 sub-bundle states, 8 formats of 3 bytes
    /// packed like CobranetTx.SUB_BUNDLE_FORMAT).
    /// </summary>
    public class CobranetRx
    {
        public event delegateUIEvent onBundleChange;
        public event delegateUIEvent onStatusChange;
        public event delegateChanUIEvent onRxDeviceUpdate;

        private readonly int _receiverNum;
        private int _bundle;
        private byte _status;
        private readonly byte[] _subStatus = new byte[CobranetTx.SUB_BUNDLES];
        private readonly int[] _subFormat = new int[CobranetTx.SUB_BUNDLES];

        public CobranetRx(int receiverNumber)
        {
            _receiverNum = receiverNumber;
        }

        public int ReceiverNumber { get { return _receiverNum; } }

        public int Bundle
        {
            get { return _bundle; }
            set
            {
                if (value > CobranetTx.MAX_BUNDLE) value = CobranetTx.MAX_BUNDLE;
                if (value < CobranetTx.MIN_BUNDLE) value = CobranetTx.MIN_BUNDLE;
                if (value != _bundle)
                {
                    setBundle(value);
                    onRxDeviceUpdate?.Invoke(_receiverNum);
                }
            }
        }

        private void setBundle(int value)
        {
            _bundle = value;
            onBundleChange?.Invoke();
        }

        /// <summary>1 while the receiver gets its bundle.</summary>
        public byte status { get { return _status; } }

        public byte getSubBundleStatus(int subBundle) { return _subStatus[subBundle]; }

        /// <summary>
        /// The format of a sub-bundle as text, e.g. "24 bit 96kHz 5.33ms"; empty when unused.
        /// </summary>
        public string getSubBundleFormatString(int subBundle)
        {
            int f = _subFormat[subBundle];
            if (f == 0) return "";
            string bits = (((f >> 16) & 0xF) * 4).ToString();
            string rate = ((f >> 20) & 0xF) == 1 ? "96kHz" : "48kHz";
            string latency;
            switch ((f >> 12) & 0xF)
            {
                case 1: latency = "1.33ms"; break;
                case 2: latency = "2.66ms"; break;
                default: latency = "5.33ms"; break;
            }
            return bits + " bit " + rate + " " + latency;
        }

        internal byte[] getOption()
        {
            return new byte[] { CalmeVanConstants.OPT_COBRANET_RX, 3, (byte)_receiverNum, (byte)(_bundle >> 8), (byte)(_bundle & 0xFF) };
        }

        public void deviceGetAllOptions(List<byte[]> options)
        {
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_RX, 1, (byte)_receiverNum });
            options.Add(new byte[] { CalmeVanConstants.OPT_COBRANET_RX_STATUS, 1, (byte)_receiverNum });
        }

        public void processOption(byte[] option)
        {
            if (option.Length < 3 || option[2] != _receiverNum)
                return;
            if (option[0] == CalmeVanConstants.OPT_COBRANET_RX && option.Length >= 5)
            {
                int bundle = option[3] * 256 + option[4];
                if (bundle != _bundle) setBundle(bundle);
            }
            else if (option[0] == CalmeVanConstants.OPT_COBRANET_RX_STATUS && option.Length >= 4 + 4 * CobranetTx.SUB_BUNDLES)
            {
                _status = option[3];
                for (int i = 0; i < CobranetTx.SUB_BUNDLES; i++)
                {
                    _subStatus[i] = option[4 + i];
                    int p = 4 + CobranetTx.SUB_BUNDLES + 3 * i;
                    _subFormat[i] = (option[p] << 16) | (option[p + 1] << 8) | option[p + 2];
                }
                onStatusChange?.Invoke();
            }
        }

        public void SaveToXml(XmlTextWriter xmlOut)
        {
            xmlOut.WriteStartElement("CobraNetRx");
            xmlOut.WriteAttributeString("Bundle", _bundle.ToString());
            xmlOut.WriteEndElement();
        }

        public void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            string value = xmlIn.GetAttribute("Bundle");
            if (value == null) return;
            if (SaveToDevice)
                Bundle = int.Parse(value);
            else
                setBundle(int.Parse(value));
        }
    }
}
