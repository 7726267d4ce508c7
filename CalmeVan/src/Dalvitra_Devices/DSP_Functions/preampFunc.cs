/*
 * Models a preamp block on one channel: gain in 20 dB steps, phantom power, a touch-to-talk flag
 * and logic input, and a PBX flag that only device reports or XML can set. Public setters store a
 * value through a private helper that raises the UI event, then call sendFuncParamUpdate.
 * processOption calls the helpers directly, so device reports are applied without being sent back.
 * The block cannot be bypassed or linked, so those dspFunc members are overridden with fixed
 * values.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Xml;

using GalraZo;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{

    public class preampFunc : dspFunc
    {
        public event CalmeVan.Delegates.delegateUIEvent onGainChange;
        public event CalmeVan.Delegates.delegateUIEvent onPhantomPowerChange;
        public event CalmeVan.Delegates.delegateUIEvent onTouchToTalkChange;
        public event CalmeVan.Delegates.delegateUIEvent onPBXChange;
        
        /// <summary>
        /// Each level's numeric value is its gain in dB and is sent to the device as that byte, so
        /// 40 dB goes out as 40. PREAMP_DEFAULT is a second name for 0 dB.
        /// </summary>
        public enum PREAMP_LEVEL : int
        {
            PREAMP_0DB = 0,
            PREAMP_20DB = 20,
            PREAMP_40DB = 40,
            PREAMP_60DB = 60,
            PREAMP_DEFAULT = PREAMP_0DB
        }

        private int _touchToTalkLogicInput;
        private bool _touchToTalkEnabled;
        private bool _phantomPower;
        private bool _pbxSelected;
        private PREAMP_LEVEL _preampGain;
        private bool _supportsPhantomPower = true;
        private bool _touchToTalkSupported = true;
        /// <summary>
        /// Starts at 4, is changed only through setTouchToTalkInputMax and is read through
        /// TouchToTalkInputTotal.
        /// </summary>
        private int _touchToTalkInputMax = 4;
        
        /// <summary>
        /// Marks bypass as unsupported in dspFunc and calls the base constructor without a cycles
        /// name.
        /// </summary>
        public preampFunc(DalvitraDSP dsp)
            : base(dsp)
        {
            _supportsBypass = false;
            titleString = "Preamp";
        }

        public override string ShortName()
        {
            return "PREAMP";
        }


        /// <summary>
        /// Unless cycle counts have already come from the device, both entries of _cyclesToComplete
        /// are set to zero.
        /// </summary>
        public override void initCycles()
        {
            if (!CyclesUpdatedFromDevice)
            {
                _cyclesToComplete[0] = _cyclesToComplete[1] = 0; 
            }
        }
        /// <summary>
        /// Uses the helpers, so gain and phantom events fire but nothing is sent to the device.
        /// Touch-to-talk and PBX settings are left as they are.
        /// </summary>
        public override void resetValues()
        {
            setGain(PREAMP_LEVEL.PREAMP_0DB);
            setPhantomPower(false);
        }

        public bool SupportsPhantomPower
        {
            get 
            {
                return _supportsPhantomPower;
            }
            set
            {
                _supportsPhantomPower = value;
            }
        }

        /// <summary>
        /// Callers can only read PBX_Enabled; it is set only from device reports and XML. It raises
        /// onPBXChange on every assignment, even when the value does not change, and it is not part
        /// of the option built by getFuncParamOption.
        /// </summary>
        public bool PBX_Enabled
        {
            get
            {
                return _pbxSelected;
            }
            private set
            {
                _pbxSelected = value;
                onPBXChange?.Invoke();
            }
        }

        public int TouchToTalkInputTotal
        {
            get
            {
                return _touchToTalkInputMax;
            }
        }

        internal void setTouchToTalkInputMax(int value)
        {
            _touchToTalkInputMax = value;
        }

        /// <summary>
        /// The flag and the logic input share setTouchToTalk, which always writes both. Each setter
        /// therefore passes the other field's current value, and one onTouchToTalkChange covers
        /// either change.
        /// </summary>
        public bool TouchToTalkEnabled
        {
            get
            {
                return _touchToTalkEnabled;
            }
            set
            {
                if (value != _touchToTalkEnabled)
                {

                    setTouchToTalk(value, _touchToTalkLogicInput);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Always -1 and ignores assignments, so the preamp never joins a link group and the
        /// LinkGroup attribute read in LoadConfigFromXml has no effect.
        /// </summary>
        public override int linkGroup
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        internal override void setLinkGroup(int value)
        {
        }

        public int TouchToTalkLogicInput
        {
            get
            {
                return _touchToTalkLogicInput;
            }
            set
            {
                if (value != _touchToTalkLogicInput)
                {

                    setTouchToTalk(_touchToTalkEnabled, value);
                    sendFuncParamUpdate();
                }
            }

        }
        public bool TouchToTalkSupported
        {
            get
            {
                return _touchToTalkSupported;
            }
            set
            {
                _touchToTalkSupported = value;
            }
        }

        private void setTouchToTalk(bool Enabled, int input)
        {
            _touchToTalkEnabled = Enabled;
            _touchToTalkLogicInput = input;
            onTouchToTalkChange?.Invoke();
        }

        public bool phantomPower
        {
            get
            {
                return _phantomPower;
            }
            set
            {
                if (value != _phantomPower)
                {
                    setPhantomPower(value);
                    sendFuncParamUpdate();
                }

            }
        }
        private void setPhantomPower(bool value)
        {

            _phantomPower = value;
            onPhantomPowerChange?.Invoke();
        }
        public PREAMP_LEVEL gain
        {
            get
            {
                return _preampGain;
            }
            set
            {
                if (value != _preampGain)
                {
                    setGain(value);
                    sendFuncParamUpdate();
                }
            }
        }
        /// <summary>
        /// Accepts only the four defined levels. Any other value, such as a device byte of 30 cast
        /// to PREAMP_LEVEL, is dropped without raising onGainChange.
        /// </summary>
        private void setGain(PREAMP_LEVEL value)
        {
            switch (value)
            {
                case PREAMP_LEVEL.PREAMP_0DB:
                case PREAMP_LEVEL.PREAMP_20DB:
                case PREAMP_LEVEL.PREAMP_40DB:
                case PREAMP_LEVEL.PREAMP_60DB:
                    _preampGain = value;
                    onGainChange?.Invoke();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// getFuncParamOption carries no bypass byte to match.
        /// </summary>
        public override bool Bypass
        {
            // preamp cannot be bypassed
            get
            {
                return false;
            }
            set
            {
                // preamp cannot be bypassed
            }
        }

        public override CalmeVanConstants.DSPFUNCTIONTYPES type
        {
            get
            {
                return CalmeVanConstants.DSPFUNCTIONTYPES.PREAMP;
            }
            internal set
            {
            }
        }
        
        /// <summary>
        /// Needs at least 7 bytes and a matching function type, channel number and channel type.
        /// After the header come +1 gain in dB and +2 phantom. The touch-to-talk flag (+3) and
        /// logic input (+4) are read from options of 9 or more bytes, and PBX (+5) from options of
        /// 10 or more.
        /// </summary>
        internal override void processOption(byte[] option)
        {
            if (option.Length >= 7)
            {
                byte func = option[CalmeVanConstants.OPTION_HEADER_FUNCTIONTYPE_OFFSET];
                if (func == CalmeVanConstants.DSPFUNCTIONTYPESBYTE_PREAMP)
                {
                    if (option[CalmeVanConstants.OPTION_HEADER_CHANNELNUMBER_OFFSET] == _io_channel && 
                        option[CalmeVanConstants.OPTION_HEADER_CHANNELTYPE_OFFSET] == (byte) ChannelType)
                    {
                        setGain((PREAMP_LEVEL)option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 1]);
                        setPhantomPower(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 2] != 0);
                        if (option.Length >= 9) // touch to talk not implemented in older flash firmware
                        {
                            setTouchToTalk(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 3] != 0, option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 4]);
                        }
                        if (option.Length >= 10) // PBX not implemented in older flash firmware
                        {
                            PBX_Enabled = option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 5] != 0;
                        }

                    }
                }
            }
        }
    
        /// <summary>
        /// Always 9 bytes with length code 7, which is the array length minus 2 as in the gate
        /// option. Gain goes out as its dB value, phantom and touch-to-talk as 0 or 1, and the
        /// logic input as one byte. PBX is never sent.
        /// </summary>
        internal override byte[] getFuncParamOption()
        {
            byte[] result = new byte[9];
            result[0] = CalmeVanConstants.OPTION_SET_FUNC_PARAMETER_HDRBYTE; // code for set function parameter
            result[CalmeVanConstants.OPTION_LEN_OFFSET] = 7; // length code
            result[CalmeVanConstants.OPTION_HEADER_CHANNELTYPE_OFFSET] = (byte) ChannelType; // input/output/group
            result[CalmeVanConstants.OPTION_HEADER_CHANNELNUMBER_OFFSET] = (byte) IO_channel;    // channel number
            result[CalmeVanConstants.OPTION_HEADER_FUNCTIONTYPE_OFFSET] = CalmeVanConstants.DSPFUNCTIONTYPESBYTE_PREAMP;    // function type is preamp
            result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 1] = (byte) _preampGain;       // Preamp Gain
           if (_phantomPower)
                {
                    result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 2] = 1;  // Phantom Power
                }
                else
                {
                    result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 2] = 0;  // Phantom Power
                }
            if (_touchToTalkEnabled)
            {
                result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 3] = 1;  //touchTotalk enabled
            }
            else
            {
                result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 3] = 0; 
            }
            result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 4] = (byte)_touchToTalkLogicInput;  // Touch-Talk Input
            return result;
        }

        /// <summary>
        /// Returns false instead of throwing when func is not a preamp. PBX is not compared.
        /// </summary>
        public override bool compare(dspFunc func)
        {
            if (func.type == CalmeVanConstants.DSPFUNCTIONTYPES.PREAMP)
            {
                preampFunc f = (preampFunc)func;
                if (f.gain == gain &&
                    f.phantomPower == phantomPower &&
                    f.TouchToTalkLogicInput == TouchToTalkLogicInput &&
                    f.TouchToTalkEnabled == TouchToTalkEnabled)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same two-column layout as gateFunc.Print, with rows 15 units apart starting at
        /// vOffset.
        /// </summary>
        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            Graphics g = ev.Graphics;
            Brush br = new SolidBrush(Color.Black);
            Font f = new Font("Times New Roman", 10f);

            g.DrawString("Block Type:", f, br, 16 + hOffset, 0 + vOffset);
            g.DrawString("Gain:", f, br, 16 + hOffset, 15 + vOffset);
            g.DrawString("Phantom Power:", f, br, 16 + hOffset, 30 + vOffset);
            g.DrawString("Link Group:", f, br, 16 + hOffset, 45 + vOffset);
            g.DrawString("Touch 2 Talk:", f, br, 16 + hOffset, 60 + vOffset); 
            g.DrawString("T2T Input:", f, br, 16 + hOffset, 75 + vOffset); 

            g.DrawString("Preamp Block", f, br, 140 + hOffset, 0 + vOffset);
            g.DrawString(gain + " dB", f, br, 140 + hOffset, 15 + vOffset);
            g.DrawString(phantomPower ? "ON" : "OFF", f, br, 140 + hOffset, 30 + vOffset);
            g.DrawString(_linkGroup >= 0 ? _linkGroup.ToString() : "None", f, br, 140 + hOffset, 45 + vOffset);
            g.DrawString(TouchToTalkEnabled ? "ON" : "OFF", f, br, 140 + hOffset, 60 + vOffset);
            g.DrawString("Input " + TouchToTalkLogicInput, f, br, 140 + hOffset, 75 + vOffset);

            br.Dispose();
            f.Dispose();
        }

        /// <summary>
        /// Unlike the copy form, this writes two XML comments before the Preamp_Function root.
        /// LoadConfigFromStream passes over them because MoveToContent skips comments.
        /// </summary>
        public override void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            xmlOut.WriteStartElement("Preamp_Function");
            SaveConfigToXml(xmlOut);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }
        
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Preamp_Function");
            SaveToXml(xmlOut, 1);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }
        
        /// <summary>
        /// Level 0 adds Block, window position and PBXEnabled, and any level at or below 0 adds
        /// LinkGroup. Unlike the gate, settings are written whatever the block number. Gain is
        /// written by enum name (for example PREAMP_20DB), which is what the Gain switch in
        /// LoadConfigFromXml matches.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("Preamp");
            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
                xmlOut.WriteAttributeString("PBXEnabled", PBX_Enabled.ToString());
            }
            xmlOut.WriteAttributeString("Gain", gain.ToString());
            xmlOut.WriteAttributeString("PhantomPower", phantomPower.ToString());
            xmlOut.WriteAttributeString("TTTEnabled", _touchToTalkEnabled.ToString());
            xmlOut.WriteAttributeString("TTTInput", _touchToTalkLogicInput.ToString());
            
            if (level <= 0)
            {
                xmlOut.WriteAttributeString("LinkGroup", _linkGroup.ToString());
            }
            xmlOut.WriteEndElement();
        }
        
        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();
            if (xmlIn.Name == "Preamp_Function")
            {
                LoadConfigFromXml(xmlIn, SaveToDevice);
            }
        }
        /// <summary>
        /// no_device_update stays at !SaveToDevice while each setter runs, and no final
        /// sendFuncParamUpdate follows, so whether the per-setter updates go out rests on that
        /// flag. Setters skip values equal to the current ones. Returns true once the Preamp
        /// element is found.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // assume xmlIn.MoveToContent() has been called

            bool result = false;
            
            xmlIn.Read();
            if (xmlIn.Name == "Preamp")
            {
                no_device_update = !SaveToDevice;
                result = true;
                
                string attrString = xmlIn.GetAttribute("Block");
                if (attrString != null) block = int.Parse( attrString);

                attrString = xmlIn.GetAttribute("WindowLocX");
                if (attrString != null) ctrlLocation.X = int.Parse(attrString);

                attrString = xmlIn.GetAttribute("WindowLocY");
                if (attrString != null) ctrlLocation.Y = int.Parse(attrString);
                
                attrString = xmlIn.GetAttribute("PhantomPower");
                if (attrString != null) phantomPower = bool.Parse(attrString);

                attrString = xmlIn.GetAttribute("TTTEnabled");
                if (attrString != null) TouchToTalkEnabled = bool.Parse(attrString);

                attrString = xmlIn.GetAttribute("TTTInput");
                if (attrString != null) TouchToTalkLogicInput = int.Parse(attrString);

                // PBX goes straight to the private setter, so it is never sent to the device.
                attrString = xmlIn.GetAttribute("PBXEnabled");
                if (attrString != null) PBX_Enabled = bool.Parse(attrString);

                attrString = xmlIn.GetAttribute("Gain");
                // A missing attribute (null) or an unknown name falls to default and leaves gain
                // unchanged. Numeric text such as 20 is not accepted.
                switch (attrString)
                {
                    case "PREAMP_0DB":
                        gain = PREAMP_LEVEL.PREAMP_0DB;
                        break;
                    case "PREAMP_20DB":
                        gain = PREAMP_LEVEL.PREAMP_20DB;
                        break;
                    case "PREAMP_40DB":
                        gain = PREAMP_LEVEL.PREAMP_40DB;
                        break;
                    case "PREAMP_60DB":
                        gain = PREAMP_LEVEL.PREAMP_60DB;
                        break;
                    default:
                        break;
                }

                attrString = xmlIn.GetAttribute("LinkGroup");
                if (attrString != null) linkGroup = int.Parse(attrString);

                // Reset only when the Preamp element was found; otherwise the flag was never
                // changed.
                no_device_update = false;
            }
            

            return result;
        }
    }
}
