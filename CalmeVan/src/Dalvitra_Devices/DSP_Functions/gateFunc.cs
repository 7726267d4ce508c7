/*
 * Models a gate block on one DSP channel. It keeps threshold, range, attack, release, key-filter
 * and lockout settings, packs them into a set-parameter option for the device, applies options the
 * device sends back, and saves or restores them as XML. Each public setter runs a shared set*
 * helper that clamps the value, stores it and raises its UI event and onLinkedValueChange, then
 * calls sendFuncParamUpdate. processOption calls the helpers alone, so values the device reports
 * are applied without being sent back. Meter reports feed Level and GateOpen, and metersActive
 * decides whether meterOption returns a meter request.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Xml;

using GalraZo;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// The set* helpers keep every setting inside the MIN/MAX constants below, and
    /// getFuncParamOption relies on that because it casts each value to a single byte.
    /// </summary>
    public class gateFunc: dspFunc
    {
        /// <summary>
        /// Threshold is in dB and clamped to -80..20. On the wire it travels as Threshold +
        /// RANGE_100, so -80..20 becomes byte 20..120; for example, -30 is sent as 70.
        /// </summary>
        public const int THRESHOLDMAX = 20;
        public const int THRESHOLDMIN = -80;
        public const int THRESHOLD_DEFAULT = -80;
        
        /// <summary>
        /// Attack and release are indices 0..7, not times. Print turns each index into a ms/dB
        /// rate: attack 4 is shown as 5 ms/dB and release 4 as 100 ms/dB.
        /// </summary>
        public const int ATTACK_DEFAULT = 4;
        public const int ATTACK_MIN = 0;
        public const int ATTACK_MAX = 7;
        public const int RELEASE_DEFAULT = 4;
        public const int RELEASE_MIN = 0;
        public const int RELEASE_MAX = 7;
        
        /// <summary>
        /// Range runs 0..101. 100 is the largest finite value, and 101 (RANGE_INF, also the
        /// default) is the value the Off property tests for. RANGE_100 also serves as the +100
        /// offset for the threshold byte.
        /// </summary>
        public const int RANGEMIN = 0;
        public const int RANGEMAX = 101;
        public const int RANGE_100 = 100;
        public const int RANGE_INF = 101;
        public const int RANGE_DEFAULT = 101;
        
        public const int FLOORMIN = -80;
        
        public const bool KEY_ENGAGED_DEFAULT = false;
        public const bool LOCKOUT_ENGAGED_DEFAULT = false;
        /// <summary>
        /// These are the starting Q index and frequency of the band-pass key filter, and
        /// resetValues restores them. The frequency is sent as two bytes, so 1000 goes out as 0x03,
        /// 0xE8.
        /// </summary>
        public const int KEY_QINDEX_DEFAULT = 95;
        public const int KEY_FREQ_DEFAULT = 1000;
        
        /// <summary>
        /// These UI notifications are raised after a value is stored. A handler on onMeterChange
        /// also makes metersActive true, so meterOption starts returning a request.
        /// </summary>
        public event CalmeVan.Delegates.delegateUIEvent onMeterChange;
        public event CalmeVan.Delegates.delegateUIEvent onThresholdChange;
        public event CalmeVan.Delegates.delegateUIEvent onAttackChange;
        public event CalmeVan.Delegates.delegateUIEvent onReleaseChange;
        public event CalmeVan.Delegates.delegateUIEvent onRangeChange;
        public event CalmeVan.Delegates.delegateUIEvent onKeyChange;
        public event CalmeVan.Delegates.delegateUIEvent onLockoutChange;
        
        private bool _gateMeterSupported = true;
        private int _threshold = THRESHOLD_DEFAULT;
        private int _attack = ATTACK_DEFAULT;
        private int _release = RELEASE_DEFAULT;
        private int _range = RANGE_DEFAULT;
    
        private bool _keyEngaged;
        /// <summary>
        /// KeySupported and LockoutSupported decide the size of the device option (10, 14 or 15
        /// bytes) and which key and lockout XML attributes are written and read.
        /// </summary>
        private bool _keySupported = true;
    
        private bool _lockoutEngaged;
        private bool _lockoutSupported = true;

        /// <summary>
        /// _keySupported is true by its initialiser, so the key filter is created here. Its
        /// updateDevice event goes to sendFuncParamUpdate, so key edits reach the device, and its
        /// frequency and Q events go through _onLVC to onLinkedValueChange. Setting KeySupported to
        /// false later keeps gateKey but stops it being saved, loaded or sent.
        /// </summary>
        public gateFunc(DalvitraDSP dsp)
            : base(dsp, "CYCLES_GATE")
        {
            titleString = "Gate";
            
            if (KeySupported)
            {
                gateKey = new peqfilter(0);
                gateKey.filterType = FILTERTYPE.BANDPASS;
                gateKey.filterQIndex = KEY_QINDEX_DEFAULT;
                gateKey.filterFreq = KEY_FREQ_DEFAULT;
                gateKey.updateDevice += sendFuncParamUpdate;
                gateKey.onFreqChange += _onLVC;
                gateKey.onQChange += _onLVC;
            }
        }
        
        public override CalmeVanConstants.DSPFUNCTIONTYPES type
        {
            get
            {
                return CalmeVanConstants.DSPFUNCTIONTYPES.GATE;
            }
            internal set
            {
            }
        }

        public override string ShortName()
        {
            return "GATE";
        }

        private void _onLVC()
        {
            onLinkedValueChange(this);
        }
        
        /// <summary>
        /// This band-pass filter feeds the gate's key. Its frequency and Q index travel in the
        /// device option and XML only while KeySupported is true.
        /// </summary>
        public peqfilter gateKey;
        public const int LEVELMIN = -80;
        public const int LEVELMAX = 20;

        public bool GateMeterSupported
        {
            get
            {
                return _gateMeterSupported;
            }
            set
            {
                _gateMeterSupported = value;
            }
        }

        public bool KeySupported
        {
            get
            {
                return _keySupported;
            }
            set
            {
                _keySupported = value;
            }
        }
        public bool LockoutSupported
        {
            get
            {
                return _lockoutSupported;
            }
            set
            {
                _lockoutSupported = value;
            }
        }
        /// <summary>
        /// The setter compares the raw value before clamping. Asking for 30 while already at 20
        /// still runs setThreshold, which stores 20, and still sends an update. An equal value does
        /// nothing and sends nothing.
        /// </summary>
        public int Threshold
        {
            get
            {
                return _threshold;
            }
            set
            {
                if (_threshold != value)
                {
                    setThreshold(value);
                    sendFuncParamUpdate();
                }
            }
        }
        /// <summary>
        /// Shared by the Threshold setter and processOption. It never calls sendFuncParamUpdate
        /// itself, which is what lets device reports be applied without echoing them. A zero byte
        /// from the device decodes to -100 and is stored as -80.
        /// </summary>
        protected void setThreshold(int value)
        {
            if (value > THRESHOLDMAX) value = THRESHOLDMAX;
            if (value < THRESHOLDMIN) value = THRESHOLDMIN;

            _threshold = value;
            onThresholdChange?.Invoke();
            onLinkedValueChange(this);
        }
        public int Range
        {
            get
            {
                return _range;
            }
            set
            {
                if (_range != value)
                {
                    setRange(value);
                    sendFuncParamUpdate();
                }
            }
        }
        /// <summary>
        /// Clamps range to 0..101 in the same way as setThreshold. A value of 101 is the state that
        /// Off reports.
        /// </summary>
        public void setRange(int value)
        {
            if (value > RANGEMAX) value = RANGEMAX;
            if (value < RANGEMIN) value = RANGEMIN;
            
            _range = value;
            onRangeChange?.Invoke();
            onLinkedValueChange(this);

        }
        /// <summary>
        /// Off is true only at RANGE_INF. Assigning true goes through Range and so sends an update.
        /// Assigning false changes nothing, so leaving Off means giving Range a finite value.
        /// </summary>
        public bool Off
        {
            get
            {
                return _range == RANGE_INF;
            }
            set
            {
                if (value) Range = RANGE_INF;
            }
        }
        public int Attack
        {
            get
            {
                return _attack;
            }
            set
            {
                if (_attack != value)
                {
                    setAttack(value);
                    sendFuncParamUpdate();
                }
            }
        }
        /// <summary>
        /// Out-of-range indices are pinned, so a device byte of 9 is kept as attack 7.
        /// </summary>
        public void setAttack(int value)
        {
            if (value > ATTACK_MAX) value = ATTACK_MAX;
            if (value < ATTACK_MIN) value = ATTACK_MIN;
            
            _attack = value;
            onAttackChange?.Invoke();
            onLinkedValueChange(this);
        }
        public int Release
        {
            get
            {
                return _release;
            }
            set
            {
                if (_release != value)
                {
                    setRelease(value);
                    sendFuncParamUpdate();
                }
            }
        }
        public void setRelease(int value)
        {
            if (value > RELEASE_MAX) value = RELEASE_MAX;
            if (value < RELEASE_MIN) value = RELEASE_MIN;
            
            _release = value;
            onReleaseChange?.Invoke();
            onLinkedValueChange(this);

        }
        public bool KeyEngaged
        {
            get
            {
                return _keyEngaged;
            }
            set
            {
                if (_keyEngaged != value)
                {
                    setKeyEngaged(value);
                    sendFuncParamUpdate();
                }
            }
        }
        
        private void setKeyEngaged(bool value)
        {
            _keyEngaged = value;
            onKeyChange?.Invoke();
            onLinkedValueChange(this);
        }
        
        public bool LockoutEngaged
        {
            get
            {
                return _lockoutEngaged;
            }
            set
            {
                if (_lockoutEngaged != value)
                {
                    setLockoutEngaged(value);
                    sendFuncParamUpdate();
                }
            }
        }
        
        private void setLockoutEngaged(bool value)
        {
            _lockoutEngaged = value;
            onLockoutChange?.Invoke();
            onLinkedValueChange(this);
        }
        
        private float _level = LEVELMIN;
        /// <summary>
        /// Set from byte 6 of a meter report and cleared by clearMeters. It raises no event of its
        /// own.
        /// </summary>
        public bool GateOpen { get; set; }
        /// <summary>
        /// The change test uses the unclamped value. A value outside -80..20 that clamps to the
        /// current level still raises onMeterChange, while an exact repeat raises nothing.
        /// </summary>
        public float Level
        {
            get
            {
                return _level;
            }
            set
            {
                if (_level != value)
                {
                    if (value < LEVELMIN) value = LEVELMIN;
                    if (value > LEVELMAX) value = LEVELMAX;

                    _level = value;

                    onMeterChange?.Invoke();
                }

            }
        }

        /// <summary>
        /// LEVELMIN - 10 is -90, which clamps to -80. Because -90 never equals the stored level,
        /// onMeterChange fires even when the meter already sits at -80.
        /// </summary>
        internal override void clearMeters()
        {
            Level = LEVELMIN - 10;
            GateOpen = false;
        }

        /// <summary>
        /// Writes the backing fields directly, so no UI events, no onLinkedValueChange and no
        /// device update happen. _bypass and _linkGroup belong to dspFunc, and -1 means no link
        /// group. The key filter's frequency and Q go through its properties instead.
        /// </summary>
        public override void resetValues()
        {
            _threshold = THRESHOLD_DEFAULT;
            _range = RANGE_DEFAULT;
            _keyEngaged = KEY_ENGAGED_DEFAULT;
            _lockoutEngaged = LOCKOUT_ENGAGED_DEFAULT;
            _bypass = false;
            _linkGroup = -1;
            _attack = ATTACK_DEFAULT;
            _release = RELEASE_DEFAULT;

            if (gateKey != null)
            {
                gateKey.filterFreq = KEY_FREQ_DEFAULT;
                gateKey.filterQIndex = KEY_QINDEX_DEFAULT;
            }
        }

        /// <summary>
        /// Wraps dspFunc's SaveConfigToXml output in the Gate_Function root that
        /// LoadConfigFromStream expects. The writer is flushed but not closed, so the caller's
        /// stream stays open.
        /// </summary>
        public override void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Gate_Function");
            SaveConfigToXml(xmlOut);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }
        /// <summary>
        /// The copy form writes level 1, which leaves out Block, window position and linkGroup and
        /// keeps only the gate settings.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Gate_Function");
            SaveToXml(xmlOut, 1);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        public override void CopyToStream(Stream stream, Encoding encoding, int copyLevel)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Gate_Function");
            SaveToXml(xmlOut, copyLevel);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Level 0 writes everything. Level 1 or higher drops Block, WindowLocX/Y and linkGroup,
        /// and a negative level drops the position but keeps linkGroup. With a negative block no
        /// settings are written, so the Gate element is empty. Booleans are written as True or
        /// False, which Boolean.Parse reads back.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("Gate");
            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
            }
            if (block >= 0)
            {
                xmlOut.WriteAttributeString("Threshold", _threshold.ToString());
                xmlOut.WriteAttributeString("Range", _range.ToString());
                xmlOut.WriteAttributeString("Attack", _attack.ToString());
                xmlOut.WriteAttributeString("Release", _release.ToString());
                xmlOut.WriteAttributeString("Bypass", _bypass.ToString());

                if (KeySupported)
                {
                    xmlOut.WriteAttributeString("KeyEngaged", _keyEngaged.ToString());
                    xmlOut.WriteAttributeString("KeyFreq", gateKey.filterFreq.ToString());
                    xmlOut.WriteAttributeString("KeyQ", gateKey.filterQIndex.ToString());
                }
                if (LockoutSupported)
                {
                    xmlOut.WriteAttributeString("LockoutEngaged", _lockoutEngaged.ToString());
                }

                if (level <= 0)
                {
                    xmlOut.WriteAttributeString("linkGroup", _linkGroup.ToString());
                }
            }
            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();
            if (xmlIn.Name == "Gate_Function")
            {
                LoadConfigFromXml(xmlIn, SaveToDevice);
            }
        }
        /// <summary>
        /// Reads the single Gate element that follows the root. It returns true whenever that
        /// element is found, even if block is negative and no settings are applied. Missing
        /// attributes keep their current values, and malformed text throws from int.Parse or
        /// Boolean.Parse.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // assume xmlIn.MoveToContent() has been called

            bool result = false;
            
            xmlIn.Read();
            if (xmlIn.Name == "Gate")
            {
                result = true;
                no_device_update = !SaveToDevice;
                
                string attrString = xmlIn.GetAttribute("Block");
                // Block is applied first, through the property, so the block >= 0 test below sees
                // the loaded value.
                if (attrString != null) block = int.Parse( attrString);

                attrString = xmlIn.GetAttribute("WindowLocX");
                if (attrString != null) ctrlLocation.X = int.Parse(attrString);

                attrString = xmlIn.GetAttribute("WindowLocY");
                if (attrString != null) ctrlLocation.Y = int.Parse(attrString);
                
                if (block >= 0)
                {
                    // The settings go through the public setters, each of which calls
                    // sendFuncParamUpdate on a change. They run with no_device_update held true
                    // whatever SaveToDevice says. The single sendFuncParamUpdate at the end, after
                    // the flag is cleared, covers them when SaveToDevice is set.
                    no_device_update = true;
                    attrString = xmlIn.GetAttribute("Threshold");
                    if (attrString != null) Threshold = int.Parse(attrString);

                    attrString = xmlIn.GetAttribute("Range");
                    if (attrString != null) Range = int.Parse(attrString);

                    attrString = xmlIn.GetAttribute("Attack");
                    if (attrString != null) Attack = int.Parse(attrString);

                    attrString = xmlIn.GetAttribute("Release");
                    if (attrString != null) Release = int.Parse(attrString);

                    attrString = xmlIn.GetAttribute("Bypass");
                    if (attrString != null) Bypass = Boolean.Parse(attrString);

                    if (KeySupported)
                    {
                        attrString = xmlIn.GetAttribute("KeyEngaged");
                        if (attrString != null) KeyEngaged = Boolean.Parse(attrString);

                        attrString = xmlIn.GetAttribute("KeyFreq");
                        if (attrString != null) gateKey.filterFreq = int.Parse(attrString);

                        attrString = xmlIn.GetAttribute("KeyQ");
                        if (attrString != null) gateKey.filterQIndex = int.Parse(attrString);
                    }

                    if (LockoutSupported)
                    {
                        attrString = xmlIn.GetAttribute("LockoutEngaged");
                        if (attrString != null) LockoutEngaged = Boolean.Parse(attrString);
                    }

                    // Only linkGroup is applied under the caller's SaveToDevice choice.
                    no_device_update = !SaveToDevice;

                    attrString = xmlIn.GetAttribute("linkGroup");
                    if (attrString != null) linkGroup = int.Parse(attrString);

                    no_device_update = false;
                    if (SaveToDevice) sendFuncParamUpdate();
                }
     
            }
            // The flag is cleared on every path that returns normally, including when the next
            // node is not Gate.
            no_device_update = false;
            return result;
        }

        /// <summary>
        /// True when any handler is attached to onMeterChange, or when dspFunc's
        /// _forceRequestMeters is positive and the block is assigned (_block is not -1).
        /// </summary>
        public bool metersActive
        {
            get
            {
                return ((onMeterChange != null) || 
                    ((_forceRequestMeters > 0) && !(_block == -1)));
            }

        }

        /// <summary>
        /// The six-byte post-function meter request holds the header, length, channel type, channel
        /// number, gate type byte and a zero. It is null when metersActive is false.
        /// </summary>
        internal override byte[] meterOption
        {
            get
            {
                if (metersActive)
                {
                    return new byte[]{CalmeVanConstants.OPTION_POST_FUNC_METERS_HDRBYTE,    CalmeVanConstants.POST_FUNC_METERS_OPTION_LEN,      (byte) ChannelType, (byte) IO_channel,  CalmeVanConstants.DSPFUNCTIONTYPESBYTE_GATE, 0x00};
                }
                return null;
            }
        }

        

        /// <summary>
        /// Options for another channel number or channel type fall through untouched. Matching ones
        /// go through the set* helpers, so UI events fire but no update is sent back.
        /// </summary>
        internal override void processOption(byte[] option)
        {

            // is it for us?
            if ((option.Length >= 4) &&
                    (option[CalmeVanConstants.OPTION_HEADER_CHANNELNUMBER_OFFSET] == _io_channel) && 
                    (option[CalmeVanConstants.OPTION_HEADER_CHANNELTYPE_OFFSET] == (byte) ChannelType))
            {

                switch (option[0])
                {
                    case CalmeVanConstants.OPTION_SET_FUNC_PARAMETER_HDRBYTE: // Set function parameter
                        if ((option.Length >= 10) &&  // length is wrong: ignore
                        (option[CalmeVanConstants.OPTION_HEADER_FUNCTIONTYPE_OFFSET] == CalmeVanConstants.DSPFUNCTIONTYPESBYTE_GATE)) // Gate
                        {
                            // Bytes after the header are +1 bypass, +2 threshold plus 100, +3
                            // range, +4 attack and +5 release. For example, threshold byte 70
                            // becomes -30 dB.
                            setThreshold(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 2] - RANGE_100);
                            setRange(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 3]);
                            setAttack(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 4]);
                            setRelease(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 5]);
                            setBypass(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 1] > 0);

                            // Key fields are read only from options longer than 13 bytes: +6
                            // engaged, +7 and +8 frequency high and low byte, +9 Q index. Lockout
                            // (+10) is read only from options longer than 14 bytes. Bytes 0x03 and
                            // 0xE8 give 3 * 256 + 232 = 1000 Hz.
                            if (option.Length > 13 && KeySupported) // newer firmware
                            {
                                setKeyEngaged(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 6] != 0);
                                gateKey.setFilterFreq(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 7] * 0x100 + option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 8]);
                                gateKey.setFilterQIdx(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 9]);
                                
                                if (option.Length > 14 && LockoutSupported)
                                {
                                    setLockoutEngaged(option[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 10] != 0);
                                }
                            }
                            
                        }
                        break;
                    case CalmeVanConstants.OPTION_METER_REPORT_HDRBYTE: // Meter Report
                        // check that the meter report contains channel type bytes
                        if (option.Length >= 11) // gate has a fixed length of 4
                        {
                            // Byte 6 is the open flag and byte 5 marks delta data. Only full
                            // reports, where byte 5 is 0, update Level.
                            GateOpen = option[6] != 0;

                            if (option[5] == 0) // only if not delta data
                            {
                                // this is in lin form!
                                float lin = floatExtended.fromByteArray(
                                            new byte[]{option[7],
                                                    option[8],
                                                    option[9],
                                                    option[10]}, 0);
                                // The linear value is converted to dB and shifted up by 20: 1.0
                                // gives 20 (the top of the meter), 0.1 gives 0 and 0.001 gives
                                // -40. A value of 0 gives negative infinity from Math.Log10, which
                                // Level clamps to -80.
                                Level = (float) (20.0 * Math.Log10((double) lin) + 20.0);
                            }
                        }
                        break;

                    default:
                        break;
                }
                return;
            }

        }

        /// <summary>
        /// Only threshold, attack, release and range are compared; bypass, key and lockout do not
        /// affect the result. The direct cast throws InvalidCastException when func is not a
        /// gateFunc.
        /// </summary>
        public override bool compare(dspFunc func)
        {
            gateFunc f = (gateFunc)func;
            return (Threshold == f.Threshold &&
                    Attack == f.Attack &&
                    Release == f.Release &&
                    Range == f.Range);
        }

        /// <summary>
        /// The option is 10 bytes without key support, 14 with key support and 15 with key and
        /// lockout support. The length code starts at 8 and grows by 4 for the key and by 1 for
        /// lockout, so it is always the array length minus 2 (8, 12 or 13). LockoutSupported has no
        /// effect unless KeySupported is also true.
        /// </summary>
        internal override byte[] getFuncParamOption()
        {
            byte[] result;
            if (KeySupported)
            {
                result = LockoutSupported ? new byte[15] : new byte[14]; // 14 for default
            }
            else
            {
                result = new byte[10]; // old firmware - 10
            }

            result[0] = CalmeVanConstants.OPTION_SET_FUNC_PARAMETER_HDRBYTE; // code for set function parameter
            result[CalmeVanConstants.OPTION_LEN_OFFSET] = 8; // length code
            result[CalmeVanConstants.OPTION_HEADER_CHANNELTYPE_OFFSET] = (byte) ChannelType; // input/output/group
            result[CalmeVanConstants.OPTION_HEADER_CHANNELNUMBER_OFFSET] = (byte) IO_channel;    // channel number
            result[CalmeVanConstants.OPTION_HEADER_FUNCTIONTYPE_OFFSET] = CalmeVanConstants.DSPFUNCTIONTYPESBYTE_GATE;    // function type
            if (Bypass)
            {
                result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 1] = 1;  // Bypass
            }
            else
            {
                result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 1] = 0;  // Bypass
            }
            // Threshold is offset by 100 to fit an unsigned byte, so -80..20 becomes 20..120.
            result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 2] = (byte) (Threshold + RANGE_100);              // Threshold function
            result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 3] = (byte) (Range);              // Range function
            result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 4] = (byte) (Attack);              // Attack function
            result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 5] = (byte) (Release);              // Release function
            
            if (KeySupported)
            {
                result[CalmeVanConstants.OPTION_LEN_OFFSET] += 4;
                
                if (KeyEngaged)
                {
                    result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 6] = 1; 
                }
                else
                {
                    result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 6] = 0; 
                }
                
                // Frequency is split high byte first: 1000 gives 3 and 232, and processOption
                // rebuilds it as high * 0x100 + low.
                result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 7] = (byte) (gateKey.filterFreq / 0x100);
                result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 8] = (byte) (gateKey.filterFreq & 0xff);
                result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 9] = (byte) gateKey.filterQIndex;

                if (LockoutSupported)
                {
                    result[CalmeVanConstants.OPTION_LEN_OFFSET]++;

                    if (LockoutEngaged)
                    {
                        result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 10] = 1;
                    }
                    else
                    {
                        result[CalmeVanConstants.OPTION_HEADER_SET_FUNC_PARM_LEN + 10] = 0;
                    }

                }
            }

            
            return result;
        }

        /// <summary>
        /// Draws two columns, with labels at x 16 and values at x 140, one row every 15 units down
        /// from vOffset. The key rows (105, 120) and the lockout row (135) appear only when
        /// supported. The brush and font are disposed at the end.
        /// </summary>
        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            Graphics g = ev.Graphics;
            Brush br = new SolidBrush(Color.Black);
            Font f = new Font("Times New Roman", 10f);

            g.DrawString("Block Type:", f, br, 16 + hOffset, vOffset);
            g.DrawString("Threshold:", f, br, 16 + hOffset, 15 + vOffset);
            g.DrawString("Range:", f, br, 16 + hOffset, 30 + vOffset);
            g.DrawString("Attack:", f, br, 16 + hOffset, 45 + vOffset);
            g.DrawString("Release:", f, br, 16 + hOffset, 60 + vOffset);
            g.DrawString("Link Group", f, br, 16 + hOffset, 75 + vOffset);
            g.DrawString("Bypassed", f, br, 16 + hOffset, 90 + vOffset);
            if (KeySupported)
            {
                g.DrawString("Key Freq", f, br, 16 + hOffset, 105 + vOffset);
                g.DrawString("Key Q", f, br, 16 + hOffset, 120 + vOffset);
                g.DrawString(Math.Round(gateKey.filterQ, 1) + "/ " + Math.Round(gateKey.filterBW, 2) + "oct.", f, br, 140 + hOffset, 120 + vOffset);
                g.DrawString(Math.Round((double) gateKey.filterFreq, 1) + " Hz ", f, br, 140 + hOffset, 105 + vOffset);
            }

            if (LockoutSupported)
            {
                g.DrawString("Lockout", f, br, 16 + hOffset, 135 + vOffset);
                g.DrawString(_lockoutEngaged ? "Engaged" : "Not Engaged", f, br, 140 + hOffset, 135 + vOffset);
            }

            g.DrawString(Bypass ? "Bypassed" : "Not Bypassed", f, br, 140 + hOffset, 90 + vOffset);
            g.DrawString(_linkGroup >= 0 ? _linkGroup.ToString() : "None", f, br, 140 + hOffset, 75 + vOffset);


            g.DrawString("Gate Block", f, br, 140 + hOffset, 0 + vOffset);
            g.DrawString(Threshold + " dBu", f, br, 140 + hOffset, 15 + vOffset);
            g.DrawString(Range + " dB", f, br, 140 + hOffset, 30 + vOffset);
            string s = "";
            // Maps the attack index to rate text. The release table below gives the same 0..7
            // indices a slower scale.
            switch (Attack)
            {
                case 0:
                    s = "0.2 ms/dB";
                    break;
                case 1:
                    s = "0.5 ms/dB";
                    break;
                case 2:
                    s = "1 ms/dB";
                    break;
                case 3:
                    s = "2 ms/dB";
                    break;
                case 4:
                    s = "5 ms/dB";
                    break;
                case 5:
                    s = "10 ms/dB";
                    break;
                case 6:
                    s = "20 ms/dB";
                    break;
                case 7:
                    s = "50 ms/dB";
                    break;
            }
            g.DrawString(s, f, br, 140 + hOffset, 45 + vOffset);

            switch (Release)
            {
                case 0:
                    s = "5 ms/dB";
                    break;
                case 1:
                    s = "10 ms/dB";
                    break;
                case 2:
                    s = "20 ms/dB";
                    break;
                case 3:
                    s = "50 ms/dB";
                    break;
                case 4:
                    s = "100 ms/dB";
                    break;
                case 5:
                    s = "200 ms/dB";
                    break;
                case 6:
                    s = "500 ms/dB";
                    break;
                case 7:
                    s = "1000 ms/dB";
                    break;
            }
            g.DrawString(s, f, br, 140 + hOffset, 60 + vOffset);

            br.Dispose();
            f.Dispose();
        }

    }
}
