/*
 * Holds the EtherSound side of a device: version and MAC information, the bidirectional loopback
 * state and its enabled flag, and a network channel and stream direction for each local input and
 * output. Public setters change local state, raise the UI events and then queue a write through
 * updateDevice when something is subscribed to it. The protected *_Network methods and
 * processOptions change only local state and raise UI events. deviceGetAllOptions builds the read
 * requests whose replies processOptions parses. SaveToXml and LoadConfigFromXml carry the
 * information and bidirectional fields but not the channel maps.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ethHelper;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.Ethersound
{
    public class Ethersound
    {
        public const int ESCHANMUTE = 127; //a value above this is greater than the number of supported channels

        public enum ESBIDIR_STATE
        {
            ESBIDIR_LOOPBACKNONE = 0,
            ESBIDIR_LOOPBACKSTART = 1,
            ESBIDIR_LOOPBACKEND = 2
        }
        public enum ESDIR
        {
            ESDIR_DOWNSTREAM = 0,
            ESDIR_UPSTREAM = 1
        }
        /// <summary>
        /// Stored by value in the arrays, so the setters assign through the array element
        /// (_inputs[chan].chan = ...) to change it in place.
        /// </summary>
        public struct ES_CHAN
        {
            public ESDIR stream;
            public int chan;
        }

        //currently all states are global and not per channel
        private ESBIDIR_STATE _bidirState;
        /// <summary>
        /// Set only from device replies or XML load, through the protected BidirectionalStatus
        /// setter; it is never sent to the device.
        /// </summary>
        private bool _bidirEnabled;

        private int _model;
        private int _protocol;
        private int _kernel;
        private int _firmwareMajor;
        private int _frimwareMinor;

        private ES_CHAN[] _inputs;
        private ES_CHAN[] _outputs;
        /// <summary>
        /// Filled byte by byte by processOptions; LoadConfigFromXml replaces the whole array
        /// through MacAddress.
        /// </summary>
        protected byte[] _macAddress = new byte[6];


        public event delegateUIEvent onInfoChange;
        public event delegateUIEvent onBiDirChange;
        public event delegateUIEvent onESChanChange;

        internal event deviceUpdate updateDevice;

        /// <summary>
        /// Every channel starts as downstream network channel 0, the default of ES_CHAN.
        /// </summary>
        public Ethersound(int inputs, int Outputs)
        {
            _inputs = new ES_CHAN[inputs];
            _outputs = new ES_CHAN[Outputs];
        }

        public int ESInputsLen
        {
            get { return _inputs.Length; }
            // Resizing keeps the overlapping prefix: growing 4 to 8 keeps entries 0 to 3 and adds
            // defaults, and shrinking 8 to 4 drops entries 4 to 7. No events fire and nothing is
            // sent to the device.
            internal set
            {
                ES_CHAN[] cpyIN = _inputs;
                _inputs = new ES_CHAN[value];
                for (int i = 0; (i < cpyIN.Length) && (i < _inputs.Length); i++)
                    _inputs[i] = cpyIN[i];
            }
        }

        public int ESOutputLen
        {
            get { return _outputs.Length; }
            internal set
            {
                ES_CHAN[] cpyIN = _outputs;
                _outputs = new ES_CHAN[value];
                for (int i = 0; (i < cpyIN.Length) && (i < _outputs.Length); i++)
                    _outputs[i] = cpyIN[i];
            }
        }

        public byte[] MacAddress
        {
            // Returns the stored array itself, so changes a caller makes to it alter this object's
            // MAC.
            get { return _macAddress; }
            protected set { _macAddress = value; }
        }

        /// <summary>
        /// Formats six uppercase two-digit hex bytes joined by hyphens; a null array gives null,
        /// and an array shorter than six bytes throws.
        /// </summary>
        public string MacAddress_ToString
        {
            get
            {
                if (_macAddress == null)
                    return null;
                string conv = "";
                for (int index = 0; index < 5; index++)
                {
                    conv += (_macAddress[index].ToString("X2"));
                    conv += "-";
                }
                conv += _macAddress[5].ToString("X2");
                return conv;
            }
        }

        /// <summary>
        /// The kernel byte holds major and minor in its high and low nibbles: 0x23 (35) gives
        /// "2.3".
        /// </summary>
        public string KernelVer { get { return (_kernel / 16) + "." + (_kernel % 16); } }
        public string ProtocolVer { get { return _protocol + ".0"; } }
        public string firmwareRev { get { return _firmwareMajor + "." + _frimwareMinor; } }
        

        /// <summary>
        /// An index at or past the end gives 0, which is also a valid channel, so callers cannot
        /// tell the two apart; a negative index throws.
        /// </summary>
        public int esInputChanNetChanGet(int chan)
        {
            if (chan >= _inputs.Length)
                return 0;
            return _inputs[chan].chan;
        }
        public int esOutputChanNetChanGet(int chan)
        {
            if (chan >= _outputs.Length)
                return 0;
            return _outputs[chan].chan;
        }

        /// <summary>
        /// Does nothing for an index past the end or an unchanged value. The new value is stored
        /// first, so the packet built from the stored entry carries the current direction with the
        /// new channel: command, WRITE, 0x01 for input, index, direction, channel.
        /// </summary>
        public void esInputChanNetChanSet(int chan, int netChan)
        {
            if (chan >= _inputs.Length)
                return;
            if (_inputs[chan].chan == netChan)
                return;

            esInputChanNetSet_Network(chan, netChan);

            if (updateDevice != null)
            {
                byte[] cmd = new byte[6];
                cmd[0] = (byte)CalmeVanConstants.OPT_ES_CHAN;
                cmd[1] = (byte)OptionsCommands.WRITE;
                cmd[2] = (byte)0x01;
                cmd[3] = (byte)chan;
                cmd[4] = (byte)_inputs[chan].stream;
                cmd[5] = (byte)_inputs[chan].chan;
                updateDevice(cmd, UpdatePriority.Normal);
            }
        }

        protected void esInputChanNetSet_Network(int chan, int netChan)
        {
            if (chan >= _inputs.Length)
                return;

            _inputs[chan].chan = netChan;
            if (onESChanChange != null)
                onESChanChange();
        }

        /// <summary>
        /// Same as the input setter, except that the packet marks outputs with 0x02 in byte 2.
        /// </summary>
        public void esOutputChanNetChanSet(int chan, int netChan)
        {
            if (chan >= _outputs.Length)
                return;
            if (_outputs[chan].chan == netChan)
                return;

            esOutputChanNetSet_Network(chan, netChan);

            if (updateDevice != null)
            {
                byte[] cmd = new byte[6];
                cmd[0] = (byte)CalmeVanConstants.OPT_ES_CHAN;
                cmd[1] = (byte)OptionsCommands.WRITE;
                cmd[2] = (byte)0x02;
                cmd[3] = (byte)chan;
                cmd[4] = (byte)_outputs[chan].stream;
                cmd[5] = (byte)_outputs[chan].chan;
                updateDevice(cmd, UpdatePriority.Normal);
            }

        }

        protected void esOutputChanNetSet_Network(int chan, int netChan)
        {
            if (chan >= _outputs.Length)
                return;

            _outputs[chan].chan = netChan;
            if (onESChanChange != null)
                onESChanChange();
        }

        public ESDIR esInputChanNetDirGet(int chan)
        {
            if (chan >= _inputs.Length)
                return ESDIR.ESDIR_DOWNSTREAM;
            return _inputs[chan].stream;
        }
        public ESDIR esOutputChanNetDirGet(int chan)
        {
            if (chan >= _outputs.Length)
                return ESDIR.ESDIR_DOWNSTREAM;
            return _outputs[chan].stream;
        }


        /// <summary>
        /// Sends the same packet layout as esInputChanNetChanSet, so a direction change also
        /// resends the stored channel.
        /// </summary>
        public void esInputChanNetDirSet(int chan, ESDIR dir)
        {
            if (chan >= _inputs.Length)
                return;
            if (_inputs[chan].stream == dir)
                return;

            esInputChanNetDirSet_Network(chan, dir);
            if (updateDevice != null)
            {
                byte[] cmd = new byte[6];
                cmd[0] = (byte)CalmeVanConstants.OPT_ES_CHAN;
                cmd[1] = (byte)OptionsCommands.WRITE;
                cmd[2] = (byte)0x01;
                cmd[3] = (byte)chan;
                cmd[4] = (byte)_inputs[chan].stream;
                cmd[5] = (byte)_inputs[chan].chan;
                updateDevice(cmd, UpdatePriority.Normal);
            }
        }

        protected void esInputChanNetDirSet_Network(int chan, ESDIR dir)
        {
            if (chan >= _inputs.Length)
                return;

            _inputs[chan].stream = dir;
            if (onESChanChange != null)
                onESChanChange();
        }

        /// <summary>
        /// Output counterpart of the direction setter; byte 2 is again 0x02.
        /// </summary>
        public void esOutputChanNetDirSet(int chan, ESDIR dir)
        {
            if (chan >= _outputs.Length)
                return;
            if (_outputs[chan].stream == dir)
                return;

            esOutputCHanNetDirSet_Network(chan, dir);
            
            if (updateDevice != null)
            {
                byte[] cmd = new byte[6];
                cmd[0] = (byte)CalmeVanConstants.OPT_ES_CHAN;
                cmd[1] = (byte)OptionsCommands.WRITE;
                cmd[2] = (byte)0x02;
                cmd[3] = (byte)chan;
                cmd[4] = (byte)_outputs[chan].stream;
                cmd[5] = (byte)_outputs[chan].chan;
                updateDevice(cmd, UpdatePriority.Normal);
            }
          
        }

        protected void esOutputCHanNetDirSet_Network(int chan, ESDIR dir)
        {
            if (chan >= _outputs.Length)
                return;

            _outputs[chan].stream = dir;
            if (onESChanChange != null)
                onESChanChange();
        }

        public ESBIDIR_STATE BidirectionalState
        {
            get { return _bidirState; }
            // Only a real change is stored, raises onBiDirChange and queues a three-byte write of
            // command, 0x01 and the state value.
            set
            {
                if (value != _bidirState)
                {
                    BidiretionalStateSet(value);
                    if (updateDevice != null)
                    {
                        byte[] cmd = new byte[3];
                        cmd[0] = (byte)CalmeVanConstants.OPT_ES_BIDIR;
                        cmd[1] = (byte)0x01;
                        cmd[2] = (byte)_bidirState;
                        updateDevice(cmd, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Stores and raises onBiDirChange with no change check, so a device reply that repeats the
        /// current state still raises it.
        /// </summary>
        private void BidiretionalStateSet(ESBIDIR_STATE state)
        {
            _bidirState = state;
            if (onBiDirChange != null)
                onBiDirChange();
        }


        public bool BidirectionalStatus
        {
            get { return _bidirEnabled; }
            protected set
            {
                if (_bidirEnabled != value)
                {
                    _bidirEnabled = value;
                    if (onBiDirChange != null)
                        onBiDirChange();
                }
            }
        }

        /// <summary>
        /// Adds 2 + inputs + outputs requests, e.g. 18 for 8 inputs and 8 outputs: one each for
        /// information and bidirectional state, then per channel a four-byte request with 0x02, a
        /// flag of 0x01 for inputs or 0x00 for outputs, and the index.
        /// </summary>
        internal void deviceGetAllOptions(List<byte[]> options)
        {
            options.Add(new byte[2] { (byte)CalmeVanConstants.OPT_ES_INFO, 0x00 });
            options.Add(new byte[2] { (byte)CalmeVanConstants.OPT_ES_BIDIR, 0x00 });
            for (byte index = 0; index < _inputs.Length; index++)
                options.Add(new byte[4] { (byte)CalmeVanConstants.OPT_ES_CHAN, 0x02, 0x01, index });
            for (byte index = 0; index < _outputs.Length; index++)
                options.Add(new byte[4] { (byte)CalmeVanConstants.OPT_ES_CHAN, 0x02, 0x00, index });
        }

        /// <summary>
        /// Each reply is handled by its first byte, and empty, short or unknown replies are
        /// skipped. Information replies need 14 bytes: firmware in bytes 2 and 3, model in 4,
        /// kernel in 6, protocol in 7 and MAC in 8 to 13. Bidirectional replies need 4: state in
        /// byte 2, with a nonzero byte 3 meaning enabled. Channel replies need 6: byte 2 is 0x00
        /// for output or 0x01 for input, followed by index, direction and channel, and an index
        /// past the end is skipped.
        /// </summary>
        internal void processOptions(List<byte[]> options)
        {
            // The catch is outside the loop, so an exception, for example from an event handler,
            // silently drops every option after it in the list.
            try
            {
                foreach (byte[] option in options)
                {
                    if (option.Length <= 0)
                        continue;

                    switch (option[0])
                    {

                        case (byte)CalmeVanConstants.OPT_ES_INFO:
                            //ES MAC
                            if (option.Length < 14)
                                continue;
                            _firmwareMajor = option[2];
                            _frimwareMinor = option[3];
                            _model = option[4];
                            _protocol = option[7];
                            _kernel = option[6];
                            // The MAC is copied into the existing array, so any reference obtained
                            // earlier from MacAddress sees the new bytes.
                            _macAddress[0] = option[8];
                            _macAddress[1] = option[9];
                            _macAddress[2] = option[10];
                            _macAddress[3] = option[11];
                            _macAddress[4] = option[12];
                            _macAddress[5] = option[13];
                            if (onInfoChange != null)
                                onInfoChange();
                            break;
                        case (byte)CalmeVanConstants.OPT_ES_BIDIR:
                            //ES BIDIR STATE
                            if (option.Length < 4)
                                continue;
                            // Both fields come from the same reply; onBiDirChange fires once for
                            // the state and again if the enabled flag changed.
                            BidiretionalStateSet((ESBIDIR_STATE)option[2]);
                            BidirectionalStatus = (option[3] > 0);
                            break;
                        case (byte)CalmeVanConstants.OPT_ES_CHAN:
                            if (option.Length < 6)
                                continue;
                            switch (option[2])
                            {
                                case 0x00: // output
                                    if (option[3] >= _outputs.Length)
                                        continue;
                                    esOutputCHanNetDirSet_Network(option[3], (ESDIR)option[4]);
                                    esOutputChanNetSet_Network(option[3], option[5]);
                                    break;
                                case 0x01: // input
                                    if (option[3] >= _inputs.Length)
                                        continue;
                                    esInputChanNetDirSet_Network(option[3], (ESDIR)option[4]);
                                    esInputChanNetSet_Network(option[3], option[5]);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            continue;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes the ES element only for levels below 2; higher levels write nothing. BiDir is
        /// written by enum name and BiDirEnable as True or False, the forms the loader parses.
        /// </summary>
        public void SaveToXml(XmlTextWriter xmlOut, int level)
        {
           
            if (level < 2)
            {
                xmlOut.WriteStartElement("ES");
                xmlOut.WriteAttributeString("MAC", MacAddress_ToString);
                xmlOut.WriteAttributeString("BiDir", BidirectionalState.ToString());
                xmlOut.WriteAttributeString("BiDirEnable", BidirectionalStatus.ToString());

                xmlOut.WriteAttributeString("Model", _model.ToString());
                xmlOut.WriteAttributeString("Protocol", _protocol.ToString());
                xmlOut.WriteAttributeString("Kernel", _kernel.ToString());
                xmlOut.WriteAttributeString("Major", _firmwareMajor.ToString());
                xmlOut.WriteAttributeString("Minor", _frimwareMinor.ToString());
                xmlOut.WriteEndElement();
            }
            
        }

        /// <summary>
        /// If the reader is not already on "ES", it reads exactly one node ahead. Returns false
        /// when "ES" is not found there. The loopback state is queued to the device only when
        /// SaveToDevice is true.
        /// </summary>
        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool ret = false;

            if (xmlIn.Name != "ES")
                xmlIn.Read();
            if (xmlIn.Name == "ES")
            {
                ret = true;
                string value;
                // The MAC is replaced without raising onInfoChange, and the same holds for the
                // numeric fields below.
                value = xmlIn.GetAttribute("MAC");
                if (value != null)
                    MacAddress = EthHelper.MacAddress_Convert(value);

                value = xmlIn.GetAttribute("BiDir");
                if (value != null)
                {
                    switch (value)
                    {
                        case "ESBIDIR_LOOPBACKEND":
                            if (SaveToDevice) BidirectionalState = ESBIDIR_STATE.ESBIDIR_LOOPBACKEND; else BidiretionalStateSet(ESBIDIR_STATE.ESBIDIR_LOOPBACKEND);
                            break;
                        case "ESBIDIR_LOOPBACKNONE":
                            if (SaveToDevice) BidirectionalState = ESBIDIR_STATE.ESBIDIR_LOOPBACKNONE; else BidiretionalStateSet(ESBIDIR_STATE.ESBIDIR_LOOPBACKNONE);
                            break;
                        case "ESBIDIR_LOOPBACKSTART":
                            if (SaveToDevice) BidirectionalState = ESBIDIR_STATE.ESBIDIR_LOOPBACKSTART; else BidiretionalStateSet(ESBIDIR_STATE.ESBIDIR_LOOPBACKSTART);
                            break;
                    }
                }

                value = xmlIn.GetAttribute("BiDirEnable");
                // bool.Parse accepts the True and False written by SaveToXml and throws on other
                // text; the protected setter raises onBiDirChange only on a change and sends
                // nothing.
                if (value != null)
                    BidirectionalStatus = bool.Parse(value);

                // A non-numeric value makes int.Parse throw FormatException, and fields read
                // before it stay changed.
                value = xmlIn.GetAttribute("Model");
                if (value != null)
                    _model = int.Parse(value);

                value = xmlIn.GetAttribute("Protocol");
                if (value != null)
                    _protocol = int.Parse(value);

                value = xmlIn.GetAttribute("Kernel");
                if (value != null)
                    _kernel = int.Parse(value);

                value = xmlIn.GetAttribute("Major");
                if (value != null)
                    _firmwareMajor = int.Parse(value);

                value = xmlIn.GetAttribute("Minor");
                if (value != null)
                    _frimwareMinor = int.Parse(value);


                // If the reader is on an ES end tag, no attributes were found above, and the tag
                // is consumed here.
                if ((xmlIn.NodeType == XmlNodeType.EndElement) && (xmlIn.Name == "ES"))
                    xmlIn.ReadEndElement();

            }
            return ret;
        }

    }
}
