using System;
using System.Text;
using System.Threading;
using CalmeVan.Delegates;
using System.IO;
using System.Xml;
using GalraZo;

namespace CalmeVan.Dalvitra_Devices.Remotes
{
    /// <summary>
    /// Settings model for one WR5 wall remote, addressed on the link by its serial number; every
    /// setter marks changesPending only when the value actually changes.
    /// </summary>
    public sealed class wr5 : Iremote
    {
        public const int WR5_MAX_OUTPUT_CHANNELS = 20;
        public const int WR5_MAX_INPUT_CHANNELS = 20;
        /// <summary>
        /// Fixed counts: the wire layout packs exactly 6 button blocks of 12 bytes and 20-bit
        /// channel masks, so changing these breaks the message offsets.
        /// </summary>
        public const int WR5_BUTTONS_AVAILABLE = 6;

        /// <summary>
        /// Used both as the settings-request retry ceiling and as the number of save attempts.
        /// </summary>
        private const int WR5_RETRIES = 3;

        private System.Windows.Forms.Form _cntrlWindow;

        /// <summary>
        /// Member order is the wire value: the byte sent for a button's function is the enum
        /// ordinal, so new members must go at the end.
        /// </summary>
        public enum WR5_FUNCTIONS
        {
            WR5_FUNC_OFF,
            WR5_FUNC_PRESET_RECALL,
            WR5_FUNC_PRESET_SCROLL,
            WR5_FUNC_GAIN,
            WR5_FUNC_MUTE,
            WR5_FUNC_SRC_SEL,
            WR5_FUNC_LOGICOUT_ACT_HIGH,
            WR5_FUNC_LOGICOUT_ACT_LOW,
            WR5_FUNC_MATRIX_MIX
        };

        private bool _parametersReceived;

        System.Timers.Timer t;
        private int _retries;

        private int _targetID;
        private String _name;
        private bool _exclusiveSourceSelection;
        private bool _outputZoneLvlCtrlDisable;
        /// <summary>
        /// Defaults to true until a settings reply clears it from bit 0x40 of the flags byte.
        /// </summary>
        private bool _supportsLogicOut=true;
        private bool _changesPending;
        private readonly bool[] _outputZone = new bool[WR5_MAX_OUTPUT_CHANNELS];

        private bool _enableCksum;


        /// <summary>
        /// One button's settings; limits are capped at 99 by the setters and each byte is sent
        /// as-is, so all values must stay within 0..127 for the 7-bit protocol.
        /// </summary>
        private struct _WR5_BUTTON
        {
            public WR5_FUNCTIONS functionType;
            public int lowerLimit;
            public int uppderLimit;
            public int presetNumber;
            public bool[] inputAssigned;
            public bool[] outputAssigned;
        };

        private readonly _WR5_BUTTON[] _buttons = new _WR5_BUTTON[WR5_BUTTONS_AVAILABLE];

        public event deviceUpdate updateDevice;
        public event delegateWR5Event beginReprogram;
        public event delegateUIEvent onNameChange;
        public event delegateUIEvent onSettingsChange;
        public event delegateUIEvent onPendingChange;
        public event delegateUIEvent onDisposed;

        /// <summary>
        /// Starts with all buttons off and no channels assigned, so a fresh object writes an empty
        /// configuration until settings are read or loaded.
        /// </summary>
        public wr5(int serialNumber)
        {
            this.serialNumber = serialNumber;

            _name = "WR5 Remote";
            for (int ind = 0; ind < WR5_BUTTONS_AVAILABLE; ind++)
            {
                _buttons[ind].inputAssigned = new bool[WR5_MAX_INPUT_CHANNELS];
                _buttons[ind].outputAssigned = new bool[WR5_MAX_OUTPUT_CHANNELS];

                for (int ind1 = 0; ind1 < WR5_MAX_INPUT_CHANNELS; ind1++)
                {
                    _buttons[ind].inputAssigned[ind1] = false;
                }
                for (int ind1 = 0; ind1 < WR5_MAX_OUTPUT_CHANNELS; ind1++)
                {
                    _buttons[ind].outputAssigned[ind1] = false;
                }
            }
        }

        /// <summary>
        /// Disposes the control window only if it is still alive, then tells listeners the remote
        /// is gone.
        /// </summary>
        public void dispose()
        {
            if (_cntrlWindow != null && !_cntrlWindow.IsDisposed)
            {
                _cntrlWindow.Dispose();
            }
            onDisposed?.Invoke();
        }

        public DalvitraDevice.REMOTE_TYPES remoteType
        {
            get { return DalvitraDevice.REMOTE_TYPES.REMOTE_WR5; }
        }

        public int FirmwareVersion { get; private set; }
        public bool SupportsLogicOutputAndMatrixMixer => _supportsLogicOut;
        public int serialNumber { get; private set; }

        /// <summary>
        /// Every write raises onPendingChange, even when the value is unchanged, so the UI stays in
        /// step with saves and reads.
        /// </summary>
        public bool changesPending
        {
            get { return _changesPending; }
            set
            {
                _changesPending = value;
                onPendingChange?.Invoke();
            }
        }
        public string name
        {
            set
            {
                if (_name != value)
                {
                    _name = value;
                    changesPending = true;
                    onNameChange?.Invoke();
                }
            }
            get { return _name; }
        }

        public System.Windows.Forms.Form ControlWindow
        {
            get { return _cntrlWindow; }
            set { _cntrlWindow = value; }
        }

        public int targetID
        {
            get { return _targetID; }
            set { 
                if(_targetID !=value){
                    _targetID = value;
                    changesPending = true;
                }}
        }

        public bool ExclusiveSourceSelection
        {
            get { return _exclusiveSourceSelection; }
            set
            {
                if (_exclusiveSourceSelection != value)
                {
                    _exclusiveSourceSelection = value;
                    changesPending = true;
                }
            }
        }

        public bool EnableCheckSum
        {
            get { return _enableCksum; }
            set
            {
                if (_enableCksum != value)
                {
                    _enableCksum = value;
                    changesPending = true;
                }
            }
        }

        public bool OutputZoneLvlCtrlDisable
        {
            get { return _outputZoneLvlCtrlDisable; }
            set
            {
                if (_outputZoneLvlCtrlDisable != value)
                {
                    _outputZoneLvlCtrlDisable = value;
                    changesPending = true;
                }
            }
        }

        /// <summary>
        /// Only the upper bound is checked; a negative channel throws IndexOutOfRangeException.
        /// </summary>
        public bool outputZoneEnabled(int chan)
        {
            return (chan < WR5_MAX_OUTPUT_CHANNELS) ? _outputZone[chan] : false;
        }

        public void setOutputZoneEnabled(int chan, bool enabled)
        {
            if (chan < WR5_MAX_OUTPUT_CHANNELS && _outputZone[chan] != enabled)
            {
                _outputZone[chan] = enabled;
                changesPending = true;
            }
        }

        /// <summary>
        /// Out-of-range buttons read as OFF; negative indexes still throw.
        /// </summary>
        public WR5_FUNCTIONS buttonFunctionType(int button)
        {
            return (button < WR5_BUTTONS_AVAILABLE) ? _buttons[button].functionType : WR5_FUNCTIONS.WR5_FUNC_OFF;
        }

        public void setButtonFunctionType(int button, WR5_FUNCTIONS funcType)
        {
            if (button < WR5_BUTTONS_AVAILABLE && _buttons[button].functionType != funcType)
            {
                _buttons[button].functionType = funcType;
                changesPending = true;
            }
        }

        public int buttonUpperLimit(int button)
        {
            return (button < WR5_BUTTONS_AVAILABLE) ? _buttons[button].uppderLimit : 0;
        }

        /// <summary>
        /// Values above 99 are silently ignored, keeping the byte within the protocol's 7-bit
        /// range.
        /// </summary>
        public void setButtonUpperLimit(int button, int upperLimit)
        {
            if (button < WR5_BUTTONS_AVAILABLE && upperLimit <= 99 && _buttons[button].uppderLimit != upperLimit)
            {
                _buttons[button].uppderLimit = upperLimit;
                changesPending = true;
            }
        }

        public int buttonLowerLimit(int button)
        {
            return (button < WR5_BUTTONS_AVAILABLE) ? _buttons[button].lowerLimit : 0;
        }

        public void setButtonLowerLimit(int button, int lowerLimit)
        {
            if (button < WR5_BUTTONS_AVAILABLE && lowerLimit <= 99 && _buttons[button].lowerLimit != lowerLimit)
            {
                _buttons[button].lowerLimit = lowerLimit;
                changesPending = true;
            }
        }

        public int buttonPresetNumber(int button)
        {
            return (button < WR5_BUTTONS_AVAILABLE) ? _buttons[button].presetNumber : 0;
        }

        /// <summary>
        /// No range check on the preset: it is cast to a byte on save, so values over 127 do not
        /// survive the 7-bit encoding.
        /// </summary>
        public void setButtonPresetNumber(int button, int presetNumber)
        {
            if (button < WR5_BUTTONS_AVAILABLE && _buttons[button].presetNumber != presetNumber)
            {
                _buttons[button].presetNumber = presetNumber;
                changesPending = true;
            }
        }

        public bool buttonOutputAssigned(int button, int channel)
        {
            return (button < WR5_BUTTONS_AVAILABLE && channel < WR5_MAX_OUTPUT_CHANNELS) ? _buttons[button].outputAssigned[channel] : false;
        }

        public void setButtonOutputAssigned(int button, int channel, bool assigned)
        {
            if (button < WR5_BUTTONS_AVAILABLE && channel < WR5_MAX_OUTPUT_CHANNELS && _buttons[button].outputAssigned[channel] != assigned)
            {
                _buttons[button].outputAssigned[channel] = assigned;
                changesPending = true;
            }
        }

        public bool buttonInputAssigned(int button, int channel)
        {
            return (button < WR5_BUTTONS_AVAILABLE && channel < WR5_MAX_INPUT_CHANNELS) ? _buttons[button].inputAssigned[channel] : false;
        }

        public void setButtonInputAssigned(int button, int channel, bool assigned)
        {
            if (button < WR5_BUTTONS_AVAILABLE && channel < WR5_MAX_INPUT_CHANNELS && _buttons[button].inputAssigned[channel] != assigned)
            {
                _buttons[button].inputAssigned[channel] = assigned;
                changesPending = true;
            }
        }


        /// <summary>
        /// Sends a header frame followed by the request frame in one buffer, starts an 8-second
        /// retry timer if one is not running, then asks for the firmware version.
        /// </summary>
        public void requestSettings()
        {
            byte[] tmp = new byte[28];

            tmp[0] = 0xa0;
            tmp[1] = 13;
            tmp[2] = 0;
            tmp[3] = 0xf0;
            tmp[4] = 0;
            tmp[5] = 0x01;
            tmp[6] = 0x2a;
            tmp[7] = 0x0c;
            tmp[8] = 0x7f;
            tmp[9] = 21;
            // Serial number is split into two 7-bit bytes: 300 gives 2 and 44.
            tmp[10] = (byte)(serialNumber / 128);
            tmp[11] = (byte)(serialNumber & 0x7f);
            tmp[12] = 0;
            // Byte 13 is left for the checksum, filled in below.
            tmp[14] = 0xf7;

            tmp[15] = 0xa0;
            tmp[16] = 11;
            tmp[17] = 0;
            tmp[18] = 0xf0;
            tmp[19] = 0;
            tmp[20] = 0x01;
            tmp[21] = 0x2a;
            tmp[22] = 0x0c;
            tmp[23] = 0x7f;
            tmp[24] = (byte)0;
            tmp[25] = (byte)(serialNumber / 128);
            tmp[26] = (byte)(serialNumber & 0x7f);
            tmp[27] = 0xf7;

            // Two's-complement checksum over bytes 18..27 of the request frame, masked to 7 bits
            // so the sum plus checksum is 0 modulo 128.
            int cksum = 0;

            for (int ind = 18; ind < 28; ind++)
            {
                cksum += (int)tmp[ind];
            }
            cksum = ~cksum;
            cksum++;
            cksum &= 0x7f;
            tmp[13] = (byte)cksum;

            // Without a listener nothing is sent and no retry timer starts, but the firmware
            // request is still attempted.
            if (updateDevice != null)
            {
                if (t == null)
                {
                    t = new System.Timers.Timer(8000);
                    t.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);

                }
                // Retry state is reset only when the timer is idle, so repeated calls during a
                // retry cycle do not restart the count.
                if (!t.Enabled)
                {
                    _parametersReceived = false;
                    _retries = 0;
                    t.Start();
                }
                updateDevice(tmp,UpdatePriority.Normal);
            }
            requestFirmwareVersion();
        }

        public void requestFirmwareVersion()
        {
            byte[] tmp = new byte[13];

            tmp[0] = 0xa0;
            tmp[1] = 11;
            tmp[2] = 0;
            tmp[3] = 0xf0;
            tmp[4] = 0;
            tmp[5] = 0x01;
            tmp[6] = 0x2a;
            tmp[7] = 0x0c;
            tmp[8] = 0x7f;
            tmp[9] = 0x19;
            tmp[10] = (byte)(serialNumber / 128);
            tmp[11] = (byte)(serialNumber & 0x7f);
            tmp[12] = 0xf7;

            sendMessage(tmp, 0x19);
        }
        
        /// <summary>
        /// Stops once a settings reply has arrived or retries exceed WR5_RETRIES; otherwise each
        /// retry waits 2 seconds longer than the last (8, 10, 12, 14 s).
        /// </summary>
        private void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_parametersReceived || _retries > WR5_RETRIES)
            {
                t.Stop();
                return;
            }
            _retries++;
            t.Interval += 2000;
            requestSettings();
        }

        private Thread saveSettingsThread;
        bool saveSettingsCompleteFlag;

        /// <summary>
        /// Runs the save on a worker thread; a second save while one runs is refused, and a
        /// finished thread is replaced because a Thread cannot be restarted.
        /// </summary>
        public void saveSettings()
        {
            if (saveSettingsThread == null)
            {
                saveSettingsThread = new Thread(_saveSettings);
            }
            if (saveSettingsThread.IsAlive)
            {
                System.Windows.Forms.MessageBox.Show("WR5 Settings Save Already in progress.  Please Wait for it to complete");
                return;
            }
            else
            {
                if (saveSettingsThread.ThreadState != ThreadState.Unstarted)
                {
                    saveSettingsThread = new Thread(_saveSettings);
                }
            }
            saveSettingsThread.Start();
        }
        
        /// <summary>
        /// Builds the 111-byte settings message, sends it up to WR5_RETRIES times, and waits up to
        /// 2 seconds each time (40 x 50 ms) for the acknowledgement.
        /// </summary>
        private void _saveSettings()
        {
            saveSettingsCompleteFlag = false;
            byte[] tmp = new byte[111];

            tmp[0] = 0xa0;
            tmp[1] = 109;
            tmp[2] = 0;
            tmp[3] = 0xf0;
            tmp[4] = 0;
            tmp[5] = 0x01;
            tmp[6] = 0x2a;
            tmp[7] = 0x0c;
            tmp[8] = 0x7f;
            tmp[9] = 02;
            tmp[10] = (byte)(serialNumber / 128);
            tmp[11] = (byte)(serialNumber & 0x7f);
            tmp[12] = (byte)_targetID;

            // Name is sent as 20 bytes, truncated or zero-padded, one byte per char.
            char[] nameTmp = _name.ToCharArray(0, _name.Length);
            for (int ind = 0; ind < 20; ind++)
            {
                if (ind < nameTmp.Length)
                {
                    tmp[13 + ind] = (byte)nameTmp[ind];
                }
                else
                {
                    tmp[13 + ind] = 0;
                }
            }

            // Flag bits: 0x1 exclusive source, 0x2 zone level disable, 0x4 checksum; 0x40 is only
            // read back from the remote.
            tmp[33] = 0x00;
            if (_exclusiveSourceSelection)
            {
                tmp[33] |= 0x1;
            }
            if (_outputZoneLvlCtrlDisable)
            {
                tmp[33] |= 0x2;
            }
            if(_enableCksum)
            {
                tmp[33] |= 0x4;
            }

            // Builds a 20-bit zone mask and sends it as three 7-bit bytes; zones 0 and 7 give 129,
            // sent as 1, 1, 0.
            int zone = 0;
            for (int ind = 0; ind < WR5_MAX_OUTPUT_CHANNELS; ind++)
            {
                if (_outputZone[ind])
                {
                    zone += (int)Math.Pow(2,ind);
                }
            }

            tmp[34] = (byte)(zone % 128);  //3 bytes for 20 chans
            tmp[35] = (byte)((zone / 128) % 128);
            tmp[36] = (byte)((zone / 16384) %128);


            tmp[37] = 0x00;

            // Each button occupies 12 bytes from offset 38: function, lower, upper, preset, 3-byte
            // input mask, pad, 3-byte output mask, pad; 38 + 6 x 12 = 110 is the terminator.
            for (int ind = 0; ind < WR5_BUTTONS_AVAILABLE; ind++)
            {
                tmp[38 + 12 * ind] = (byte)_buttons[ind].functionType;
                tmp[39 + 12 * ind] = (byte)_buttons[ind].lowerLimit;
                tmp[40 + 12 * ind] = (byte)_buttons[ind].uppderLimit;
                tmp[41 + 12 * ind] = (byte)_buttons[ind].presetNumber;

                int inputs = 0;
                for (int ind1 = 0; ind1 < WR5_MAX_INPUT_CHANNELS; ind1++)
                {
                    if (_buttons[ind].inputAssigned[ind1])
                    {
                        inputs += (int)Math.Pow(2,ind1);
                    }
                }

                tmp[42 + 12 * ind] = (byte)(inputs % 128);  //3 bytes for 20 chans
                tmp[43 + 12 * ind] = (byte)((inputs / 128) % 128);
                tmp[44 + 12 * ind] = (byte)((inputs / 16384) %128);

                tmp[45 + 12 * ind] = 0x00;

                int outputs = 0;
                for (int ind1 = 0; ind1 < WR5_MAX_OUTPUT_CHANNELS; ind1++)
                {
                    if (_buttons[ind].outputAssigned[ind1])
                    {
                        outputs += (int)Math.Pow(2,ind1);
                    }
                }

                tmp[46 + 12 * ind] = (byte)(outputs % 128); //3 bytes for 20 chans
                tmp[47 + 12 * ind] = (byte)((outputs / 128) % 128);
                tmp[48 + 12 * ind] = (byte)((outputs / 16384) % 128);

                tmp[49 + 12 * ind] = 0x00;
            }
			tmp[110] = 0xf7;

            // Each attempt is skipped once an acknowledgement cleared changesPending; the 0x0d
            // reply handled in processRS232Data sets the completion flag.
            for (int ind = 0; ind < WR5_RETRIES; ind++)
            {
                if (changesPending)
                {
                    sendMessage(tmp, 2);

                    for (int ind1 = 0; ind1 < 40; ind1++)
                    {
                        if (changesPending)
                        {
                            System.Threading.Thread.Sleep(50);
                            if (saveSettingsCompleteFlag)
                            {
                                changesPending = false;
                            }
                        }
                    }
                }
            }

            if (changesPending)
            {
                System.Windows.Forms.MessageBox.Show("WR5 Settings save Failed");
            }
      }

        /// <summary>
        /// Sends a 15-byte header frame announcing msgType and carrying a 7-bit checksum of the
        /// body from byte 3 onward, then sends the body itself.
        /// </summary>
        private void sendMessage(byte[] tmp, byte msgType)
        {
            byte[] tmp1 = new byte[15];

            tmp1[0] = 0xa0;
            tmp1[1] = 13;
            tmp1[2] = 0;
            tmp1[3] = 0xf0;
            tmp1[4] = 0;
            tmp1[5] = 0x01;
            tmp1[6] = 0x2a;
            tmp1[7] = 0x0c;
            tmp1[8] = 0x7f;
            tmp1[9] = 21;
            tmp1[10] = (byte)(serialNumber / 128);
            tmp1[11] = (byte)(serialNumber & 0x7f);
            tmp1[12] = msgType;

            int cksum = 0;

            for (int ind = 3; ind < tmp.Length; ind++)
            {
                cksum += (int)tmp[ind];
            }
            cksum = ~cksum;
            cksum++;
            cksum &= 0x7f;
            tmp1[13] = (byte)cksum;
            tmp1[14] = 0xf7;

            if (updateDevice != null)
            {
                updateDevice(tmp1,UpdatePriority.Normal);
                updateDevice(tmp,UpdatePriority.Normal);
            }
        }

        public void IdentifyRemote()
        {
            byte[] tmp = new byte[13];

            tmp[0] = 0xa0;
            tmp[1] = 11;
            tmp[2] = 0;
            tmp[3] = 0xf0;
            tmp[4] = 0;
            tmp[5] = 0x01;
            tmp[6] = 0x2a;
            tmp[7] = 0x0c;
            tmp[8] = 0x7f;
            tmp[9] = 14;
            tmp[10] = (byte)(serialNumber / 128);
            tmp[11] = (byte)(serialNumber & 0x7f);
            tmp[12] = 0xf7;


            sendMessage(tmp, 14);
        }

        /// <summary>
        /// Accepts only frames addressed from this remote's serial number; a reply type of 1
        /// carries the full settings, 13 acknowledges a save, 26 carries the firmware version.
        /// </summary>
        public void processRS232Data(byte[] option)
        {

            // The header reads up to byte 11; each reply type checks the length it needs before
            // reading further.
            if (option.Length > 11)
            {
                if (option[0] == 0xa0 && option[2] == 0x01 && option[3] == 0xf0 && option[4] == 0 && option[5] == 0x01 && option[6] == 0x2a && option[7] == 0x0c && option[8] == 0x7f && option[10] == (byte)(serialNumber / 128) && option[11] == (byte)(serialNumber & 0x7f))
                {
                    switch (option[9])
                    {
                        case 1:
                            int cnt;
                            if (option.Length <= 48 + 12 * (WR5_BUTTONS_AVAILABLE - 1))
                            {
                                break;
                            }
                            _parametersReceived = true;
                            _targetID = option[12];
                            string tmpString = "";
                            for (int ind = 13; ind < 33; ind++)
                            {
                                tmpString += ((char)option[ind]).ToString();
                            }
                            // Goes through the property so the name-change event fires; the 20
                            // bytes include any trailing zero characters.
                            name = tmpString;

                            _exclusiveSourceSelection = (option[33] & 0x01) != 0 ? true : false;
                            _outputZoneLvlCtrlDisable = (option[33] & 0x02) != 0 ? true : false;
                            _enableCksum = (option[33] & 0x04) != 0 ? true : false;
                            _supportsLogicOut = (option[33] & 0x40) != 0 ? true : false;

                            // Reassembles the three 7-bit bytes into the 20-bit mask, the inverse
                            // of the packing in _saveSettings.
                            cnt = (option[34] & 0x7f) + (option[35] & 0x7f) * 128 + (option[36] & 0x7f) * 128 * 128;
                            for (int ind1 = 0; ind1 < WR5_MAX_OUTPUT_CHANNELS; ind1++)
                            {
                                _outputZone[ind1] = ((cnt & (int)Math.Pow(2, ind1)) != 0) ? true : false;
                            }

                            for (int ind = 0; ind < WR5_BUTTONS_AVAILABLE; ind++)
                            {
                                _buttons[ind].functionType = (WR5_FUNCTIONS)option[38 + 12 * ind];
                                _buttons[ind].lowerLimit = option[39 + 12 * ind];
                                _buttons[ind].uppderLimit = option[40 + 12 * ind];
                                _buttons[ind].presetNumber = option[41 + 12 * ind];

                                cnt = (option[42 + 12 * ind] & 0x7f) + (option[43 + 12 * ind] & 0x7f) * 128 + (option[44 + 12 * ind] & 0x7f) * 128 * 128;
                                for (int ind1 = 0; ind1 < WR5_MAX_INPUT_CHANNELS; ind1++)
                                {
                                    _buttons[ind].inputAssigned[ind1] = ((cnt & (int)Math.Pow(2, ind1)) != 0) ? true : false;
                                }

                                cnt = (option[46 + 12 * ind] & 0x7f) + (option[47 + 12 * ind] & 0x7f) * 128 + (option[48 + 12 * ind] & 0x7f) * 128 * 128;
                                for (int ind1 = 0; ind1 < WR5_MAX_OUTPUT_CHANNELS; ind1++)
                                {
                                    _buttons[ind].outputAssigned[ind1] = ((cnt & (int)Math.Pow(2, ind1)) != 0) ? true : false;
                                }
                            }
                            onSettingsChange?.Invoke();
                            // Cleared last because the name setter above marks changes pending.
                            changesPending = false;
                            break;
                        case 13:
                            saveSettingsCompleteFlag = true;
                            break;
                        case 26:
                            if (option.Length > 12)
                            {
                                FirmwareVersion = option[12];
                            }
                            break;
                    }
                }
            }
        }

        public void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding)
            {
                Formatting = Formatting.Indented
            };
            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            xmlOut.WriteStartElement("WR5_Config");
            SaveToXml(xmlOut, 0);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        public void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding)
            {
                Formatting = Formatting.Indented
            };
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("WR5_Config");
            SaveToXml(xmlOut, 1);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Level 0 also writes the serial number and pending flag for a full save; level 1 omits
        /// them so a copy can be applied to another remote.
        /// </summary>
        public void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("WR5");
            if (level == 0)
            {
                xmlOut.WriteAttributeString("Serial_Number", serialNumber.ToString());
                xmlOut.WriteAttributeString("Changes_Pending", _changesPending.ToString());
            }

            xmlOut.WriteAttributeString("Target_ID", _targetID.ToString());
            xmlOut.WriteAttributeString("Name", _name);
            xmlOut.WriteAttributeString("Ex_Src_Sel", _exclusiveSourceSelection.ToString());
            xmlOut.WriteAttributeString("Ouput_Zone_Lvl_Disable", _outputZoneLvlCtrlDisable.ToString());
            xmlOut.WriteAttributeString("EnableCksum", _enableCksum.ToString());


            for (int ind = 0; ind < WR5_MAX_OUTPUT_CHANNELS; ind++)
            {
                xmlOut.WriteAttributeString("Output_Zone_" + ind.ToString(), _outputZone[ind].ToString());
            }

            for (int ind = 0; ind < WR5_BUTTONS_AVAILABLE; ind++)
            {
                xmlOut.WriteAttributeString("Button_" + ind.ToString() + "_Function", _buttons[ind].functionType.ToString());
                xmlOut.WriteAttributeString("Button_" + ind.ToString() + "_Preset", _buttons[ind].presetNumber.ToString());
                xmlOut.WriteAttributeString("Button_" + ind.ToString() + "_Upper_Limit", _buttons[ind].uppderLimit.ToString());
                xmlOut.WriteAttributeString("Button_" + ind.ToString() + "_Lower_Limit", _buttons[ind].lowerLimit.ToString());

                for (int ind1 = 0; ind1 < WR5_MAX_INPUT_CHANNELS; ind1++)
                {
                    xmlOut.WriteAttributeString("Button_" + ind.ToString() + "_Input_" + ind1.ToString(), _buttons[ind].inputAssigned[ind1].ToString());
                }

                for (int ind1 = 0; ind1 < WR5_MAX_OUTPUT_CHANNELS; ind1++)
                {
                    xmlOut.WriteAttributeString("Button_" + ind.ToString() + "_Output_" + ind1.ToString(), _buttons[ind].outputAssigned[ind1].ToString());
                }

            }
            xmlOut.WriteEndElement();
        }

        public void LoadConfigFromStream(Stream stream, bool saveToDevice)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream)
            {
                WhitespaceHandling = WhitespaceHandling.None,
                XmlResolver = null
            };

            xmlIn.MoveToContent();
            if (xmlIn.Name == "WR5_Config")
            {
                LoadConfigFromXml(xmlIn);
            }
        }
        
        public bool LoadConfigFromXml(XmlTextReader xmlIn)
        {
            return LoadConfigFromXml(xmlIn, false);
        }

        /// <summary>
        /// Expects the reader positioned just before a WR5 element; values go through the setters,
        /// so unchanged values leave changesPending alone and limits over 99 are dropped.
        /// </summary>
        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool loadSN)
        {
            bool ret = false;
            xmlIn.Read();
            if (xmlIn.Name == "WR5")
            {
                ret = true;
                String tmp = xmlIn.GetAttribute("Serial_Number");

                // The non-short-circuit & still evaluates both sides, which is harmless here since
                // neither has side effects.
                if (tmp != null & loadSN)
                {
                    try
                    {
                        serialNumber = int.Parse(tmp);
                    }
                    catch (FormatException)
                    {

                    }
                }

                tmp = xmlIn.GetAttribute("Target_ID");
                if (tmp != null)
                {
                    targetID = int.Parse(tmp);
                }

                tmp = xmlIn.GetAttribute("Name");
                if (tmp != null)
                {
                    name = tmp;
                }

                tmp = xmlIn.GetAttribute("Ex_Src_Sel");
                if (tmp != null)
                {
                    ExclusiveSourceSelection = bool.Parse(tmp);
                }

                tmp = xmlIn.GetAttribute("Ouput_Zone_Lvl_Disable");
                if (tmp != null)
                {
                    OutputZoneLvlCtrlDisable = bool.Parse(tmp);
                }

                tmp = xmlIn.GetAttribute("EnableCksum");
                if (tmp != null)
                {
                    EnableCheckSum = bool.Parse(tmp);
                }



                for (int ind = 0; ind < WR5_MAX_OUTPUT_CHANNELS; ind++)
                {
                    tmp = xmlIn.GetAttribute("Output_Zone_" + ind.ToString());
                    if (tmp != null)
                    {
                        setOutputZoneEnabled(ind, bool.Parse(tmp));
                    }
                }

                for (int ind = 0; ind < WR5_BUTTONS_AVAILABLE; ind++)
                {

                    tmp = xmlIn.GetAttribute("Button_" + ind.ToString() + "_Function");
                    if (tmp != null)
                    {
                        setButtonFunctionType(ind, parseWR5FunctionType(tmp));
                    }

                    tmp = xmlIn.GetAttribute("Button_" + ind.ToString() + "_Preset");
                    if (tmp != null)
                    {
                        setButtonPresetNumber(ind, int.Parse(tmp));
                    }

                    // Also accepts the spaced attribute names for files written with that
                    // spelling.
                    tmp = xmlIn.GetAttribute("Button_" + ind.ToString() + "_Upper_Limit") ?? xmlIn.GetAttribute("Button_" + ind.ToString() + "_Upper Limit");
                    if (tmp != null)
                    {
                        setButtonUpperLimit(ind, int.Parse(tmp));
                    }
                    tmp = xmlIn.GetAttribute("Button_" + ind.ToString() + "_Lower_Limit") ?? xmlIn.GetAttribute("Button_" + ind.ToString() + "_Lower Limit");
                    if (tmp != null)
                    {
                        setButtonLowerLimit(ind, int.Parse(tmp));
                    }

                    for (int ind1 = 0; ind1 < WR5_MAX_INPUT_CHANNELS; ind1++)
                    {
                        tmp = xmlIn.GetAttribute("Button_" + ind.ToString() + "_Input_" + ind1.ToString());
                        if (tmp != null)
                        {
                            setButtonInputAssigned(ind, ind1, bool.Parse(tmp));
                        }
                    }

                    for (int ind1 = 0; ind1 < WR5_MAX_OUTPUT_CHANNELS; ind1++)
                    {
                        tmp = xmlIn.GetAttribute("Button_" + ind.ToString() + "_Output_" + ind1.ToString());
                        if (tmp != null)
                        {
                            setButtonOutputAssigned(ind, ind1, bool.Parse(tmp));
                        }
                    }


                }
                // Read last so the stored pending flag overrides whatever the setters above set.
                tmp = xmlIn.GetAttribute("Changes_Pending");
                if (tmp != null)
                {
                    _changesPending = bool.Parse(tmp);
                }

                xmlIn.Read();
            }


            return ret;
        }

        /// <summary>
        /// Unknown names map to OFF instead of throwing.
        /// </summary>
        private WR5_FUNCTIONS parseWR5FunctionType(string temp)
        {
            WR5_FUNCTIONS tmp = WR5_FUNCTIONS.WR5_FUNC_OFF;

            switch (temp)
            {
                case "WR5_FUNC_GAIN":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_GAIN;
                    break;
                case "WR5_FUNC_MUTE":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_MUTE;
                    break;
                case "WR5_FUNC_OFF":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_OFF;
                    break;
                case "WR5_FUNC_PRESET_RECALL":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_PRESET_RECALL;
                    break;
                case "WR5_FUNC_PRESET_SCROLL":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL;
                    break;
                case "WR5_FUNC_SRC_SEL":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_SRC_SEL;
                    break;
                case "WR5_FUNC_LOGICOUT_ACT_HIGH":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH;
                    break;
                case "WR5_FUNC_LOGICOUT_ACT_LOW":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_LOW;
                    break;
                case "WR5_FUNC_MATRIX_MIX":
                    tmp = WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX;
                    break;
            }
            return tmp;
        }

        /// <summary>
        /// Sends the reprogram command and raises beginReprogram only when a device listener
        /// exists.
        /// </summary>
        public void flashReprogram()
        {
            byte[] tmp = new byte[15];

            tmp[0] = 0xa0;
            tmp[1] = 13;
            tmp[2] = 0;
            tmp[3] = 0xf0;
            tmp[4] = 0;
            tmp[5] = 0x01;
            tmp[6] = 0x2a;
            tmp[7] = 0x0c;
            tmp[8] = 0x7f;
            tmp[9] = 22;
            tmp[10] = (byte)(serialNumber / 128);
            tmp[11] = (byte)(serialNumber & 0x7f);
            tmp[12] = 0x33;
            tmp[13] = 0x55;
            tmp[14] = 0xf7;

            if (updateDevice != null)
            {
                sendMessage(tmp, 22);
                beginReprogram?.Invoke(this);
            }
        }
    }
}
