/*
 * Models one auto-leveler DSP block: it holds a target level, a threshold, a ratio index, a
 * hold-time index and two gain-rate indices, clamps each into range and raises a change event for
 * it. The public properties store a changed value through a protected setter and then call
 * sendFuncParamUpdate. processOption applies values reported by the device through the setters
 * alone, so those changes send nothing from this class. getFuncParamOption and the 0x81 branch of
 * processOption share one byte layout in which target and threshold carry a +100 offset. Settings
 * also round-trip through XML, and meter options are converted to dB before onMeterChange is
 * raised.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;

using GalraZo;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// Stores every parameter as a dB integer or a small index; RatioTo1 and the Ms properties turn
    /// indices into physical values, and resetValues returns them to the defaults declared below.
    /// </summary>
    public class autoLevelerFunc : dspFunc
    {
        /// <summary>
        /// Presets that the Action property maps to fixed combinations of ratio, hold-time and rate
        /// indices; USER stands for any other combination.
        /// </summary>
        public enum AUTOLEVEL_ACTION
        {
            GENTEL = 0,
            NORMAL,
            AGGRESSIVE,
            USER
        };

        private bool _inputMeterSupported = true;
        public bool AutoLevInputMeterSupported { get { return _inputMeterSupported; } set { _inputMeterSupported = value; } }

        public const bool BYPASS_DEFAULT = true;
        public const int TARGET_LEVEL_MAX = 20; // dBu
        public const int TARGET_LEVEL_MIN = -40; // dBu
        public const int TARGET_LEVEL_DEFAULT = 0;
        /// <summary>
        /// Kept within TARGET_LEVEL_MIN..TARGET_LEVEL_MAX (-40..20 dBu) by setTarget.
        /// </summary>
        int _targetLevel = TARGET_LEVEL_DEFAULT;

        public const int RATIO_MIN = 0; // values 0-6 map to ratios 1.2:1, 1.5:1, 2:1, 3:1, 4:1, 6:1, 10:1 respectively
        public const int RATIO_MAX = 6; // values 0-6 map to ratios 1.2:1, 1.5:1, 2:1, 3:1, 4:1, 6:1, 10:1 respectively
        public const int RATIO_DEFAULT = 4; // ratio of 4:1 for default
        int _ratio = RATIO_DEFAULT;

        public const int HOLDTIME_MAX = 6; // values 0-6 map to holdtimes (in seconds) shown below
        public const int HOLDTIME_MIN = 0; // values 0-6 map to holdtimes (in seconds) shown below
        public const int HOLDTIME_DEFAULT = 1; // 1 second holdtime for default

        int _holdTime = HOLDTIME_DEFAULT;
        /// <summary>
        /// The threshold range works out to -30..0 dB: setThresholdBelowTarget raises anything
        /// below THRESHOLDBELOWTARGET_MAX to -30 and lowers anything above THRESHOLDBELOWTARGET_MIN
        /// to 0, so -45 becomes -30 and 5 becomes 0.
        /// </summary>
        public const int THRESHOLDBELOWTARGET_MIN = 0; // dBu
        public const int THRESHOLDBELOWTARGET_MAX = -30; // dBu
        public const int THRESHOLDBELOWTARGET_DEFAULT = -20; // dBu
        int _thresholdBelowTarget = THRESHOLDBELOWTARGET_DEFAULT;

        public const int INCREASERATE_MAX = 7; // 0-7 values correspond to increase rates below
        public const int INCREASERATE_MIN = 0; // 0-7 values correspond to increase rates below
        public const int INCREASERATE_DEFUALT = 3; // 3 is default
        int _increaseRate = INCREASERATE_DEFUALT;

        public const int DECREASERATE_MAX = 7; // 0-7 values correspond to decrease rates below
        public const int DECREASERATE_MIN = 0; // 0-7 values correspond to decrease rates below
        public const int DECREASERATE_DEFAULT = 1; // 1 is default
        public int _decreaseRate = DECREASERATE_DEFAULT;

        /// <summary>
        /// Last meter readings passed to updateMeters; input starts at -80 dBu and gain at 0 dB
        /// until the first meter option arrives.
        /// </summary>
        private float _meterInput = -80;
        private float _meterGain = 0;

        /// <summary>
        /// Each change event is raised by the matching protected setter after the new value is
        /// stored, whether the change came from a property, from loading or from a device option.
        /// </summary>
        public event Delegates.delegateUIEvent onTargetChange;
        public event Delegates.delegateUIEvent onThresholdBelowTargetChange;
        public event Delegates.delegateUIEvent onRatioChange;
        public event Delegates.delegateUIEvent onHoldTimeChange;
        public event Delegates.delegateUIEvent onIncreaseRateChange;
        public event Delegates.delegateUIEvent onDecreaseRateChange;
        /// <summary>
        /// Raised by updateMeters only when the whole-dB part of a reading changes; having any
        /// subscriber also makes metersActive true.
        /// </summary>
        public event Delegates.delegateUIEvent onMeterChange;

        public autoLevelerFunc(DalvitraDSP dsp)
            : base(dsp, "CYCLES_AUTOLEV")
        {
            titleString = "AutoLeveler";
        }

        public override string ShortName()
        {
            return "AUTOLEV";
        }

        /// <summary>
        /// Writes the fields directly instead of using the properties, so no change events,
        /// linked-value notifications or device updates follow. The ratio, hold and rate defaults
        /// together match the NORMAL preset, and a link group of -1 prints as "None".
        /// </summary>
        public override void resetValues()
        {
            _targetLevel = TARGET_LEVEL_DEFAULT;
            _ratio = RATIO_DEFAULT;
            _holdTime = HOLDTIME_DEFAULT;
            _increaseRate = INCREASERATE_DEFUALT;
            _decreaseRate = DECREASERATE_DEFAULT;
            _thresholdBelowTarget = THRESHOLDBELOWTARGET_DEFAULT;
            _linkGroup = -1;
            _bypass = BYPASS_DEFAULT;
        }

        /// <summary>
        /// The setter is empty, so assigning the type has no effect and it always reads
        /// AUTOLEVELER.
        /// </summary>
        public override CalmeVanConstants.DSPFUNCTIONTYPES type { get {return CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER;} internal set {}}

        /// <summary>
        /// The target Auto-Level Gain (dBu)
        /// </summary>
        public int Target
        {
            get { return _targetLevel; }
            set
            {
                // Compares the unclamped request, so setting 25 while the target is already 20
                // still calls setTarget, which clamps back to 20, and an update is still sent.
                if (_targetLevel != value)
                {
                    // setTarget only stores and notifies; the device update is added here, which
                    // lets processOption call setTarget directly without sending anything back.
                    setTarget(value);
                    sendFuncParamUpdate();
                }
            }
        }

        protected void setTarget (int value)
        {
            // Clamps into -40..20 dBu, e.g. 30 becomes 20 and -55 becomes -40.
            if (value > TARGET_LEVEL_MAX)
                value = TARGET_LEVEL_MAX;
            if (value < TARGET_LEVEL_MIN)
                value = TARGET_LEVEL_MIN;

            _targetLevel = value;

            if (onTargetChange != null)
                onTargetChange();

            // Runs after the value is stored and the event raised, passing this block with its
            // already clamped value.
            onLinkedValueChange(this);
        }

        /// <summary>
        /// Input Level ratio
        /// 0..RATIO_MAX
        /// Mapping is as follows:
        /// Ratio 0 = 1.2:!
        /// Ratio 1 = 1.5:1
        /// Ratio 2 = 2:1
        /// Ratio 3 = 3:1
        /// Ratio 4 = 4:1
        /// Ratio 5 = 6:1
        /// Ratio 6 = 10:1
        /// </summary>
        public int Ratio
        {
            get { return _ratio; }
            set
            {
                if (_ratio != value)
                {
                    // Same pattern as Target: clamp and notify in setRatio, then one device
                    // update, only when the requested index differed from the stored one.
                    setRatio(value);
                    
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Clamps to 0..6; the index, not the ratio itself, is what is stored, sent and saved.
        /// </summary>
        protected void setRatio(int value)
        {
            if (value > RATIO_MAX)
                value = RATIO_MAX;
            if (value < RATIO_MIN)
                value = RATIO_MIN;

            _ratio = value;

            if (onRatioChange != null)
                onRatioChange();

            this.onLinkedValueChange(this);
        }

        /// <summary>
        /// Translates the stored index into the first number of the ratio, e.g. index 4 gives 4.0
        /// for 4:1. The 1.2 fallback applies only outside 0..6, which setRatio prevents.
        /// </summary>
        public float RatioTo1
        {
            get
            {
                float ret = (float)1.2;
                switch (_ratio)
                {
                    case 0: ret = (float)1.2; break;
                    case 1: ret = (float)1.5; break;
                    case 2: ret = (float)2.0; break;
                    case 3: ret = (float)3.0; break;
                    case 4: ret = (float)4.0; break;
                    case 5: ret = (float)6.0; break;
                    case 6: ret = (float)10.0; break;
                }
                return ret;
            }
        }

        /// <summary>
        /// The amount the level can fall below the Target before auto-gain starts to take effect (in dB)
        /// </summary>
        public int ThresholdBelowTarget
        {
            get {return _thresholdBelowTarget;}
            set
            {
                // Clamping happens in setThresholdBelowTarget, so any positive request ends up as
                // 0 and anything under -30 as -30.
                if (_thresholdBelowTarget != value)
                {
                    setThresholdBelowTarget(value);
                    sendFuncParamUpdate();
                }
            }
        }

        protected void setThresholdBelowTarget(int value)
        {
            if (value < THRESHOLDBELOWTARGET_MAX)
                value = THRESHOLDBELOWTARGET_MAX;

            if (value > THRESHOLDBELOWTARGET_MIN)
                value = THRESHOLDBELOWTARGET_MIN;

            _thresholdBelowTarget = value;

            if (onThresholdBelowTargetChange != null)
                onThresholdBelowTargetChange();

            onLinkedValueChange(this);
        }

        /// <summary>
        /// The holdtime for the AutoLeveler (in seconds)
        /// Mapping is as follows:
        /// HoldTime 0 = No HoldTime
        /// HoldTime 1 = .2 seconds
        /// HoldTime 2 = .5 seconds
        /// HoldTime 3 = 1 second
        /// HoldTime 4 = 2 seconds
        /// HoldTime 5 = 5 seconds
        /// HoldTime 6 = 10 seconds
        /// </summary>
        public int HoldTime
        {
            get { return _holdTime; }
            set
            {
                if (_holdTime != value)
                {
                    setHoldTime(value);
                    sendFuncParamUpdate();
                }
            }
        }

        protected void setHoldTime(int value)
        {
            // Clamps to 0..6; the seconds each index stands for appear only in the summary above
            // and in Print, in no numeric property.
            if (value > HOLDTIME_MAX)
                value = HOLDTIME_MAX;
            if (value < HOLDTIME_MIN)
                value = HOLDTIME_MIN;

            _holdTime = value;

            if (onHoldTimeChange != null)
                    onHoldTimeChange();

            onLinkedValueChange(this);
        }

        ///<summary>The rate at which the gain will increase when the level has fallen below the Target (ms/dB)
        /// 0 = 5 ms/dB
        /// 1 = 10 ms/dB
        /// 2 = 20 ms/dB
        /// 3 = 50 ms/dB
        /// 4 = 100 ms/dB
        /// 5 = 200 ms/dB
        /// 6 = 500 ms/dB
        /// 7 = 1 s/dB
        /// </summary>
        public int GainIncreaseRate
        {
            get { return _increaseRate; }
            set
            {
                if (_increaseRate != value)
                {
                    setGainIncreaseRate(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Looks the index up in a fixed table of milliseconds per dB, e.g. the default 3 gives 50
        /// and 7 gives 1000, shown by Print as "1 s/dB".
        /// </summary>
        public int GainIncreaseRateMs
        {   
            get
            {
                int increaseRate = 5;
                switch (_increaseRate)
                {
                    case 0: increaseRate = 5; break;
                    case 1: increaseRate = 10; break;
                    case 2: increaseRate = 20; break;
                    case 3: increaseRate = 50; break;
                    case 4: increaseRate = 100; break;
                    case 5: increaseRate = 200; break;
                    case 6: increaseRate = 500; break;
                    case 7: increaseRate = 1000; break;
                }
                return increaseRate;
            }
        }

        protected void setGainIncreaseRate(int value)
        {
            // Clamps to 0..7, the full range of the millisecond table.
            if (value > INCREASERATE_MAX)
                value = INCREASERATE_MAX;
            if (value < INCREASERATE_MIN)
                value = INCREASERATE_MIN;

            _increaseRate = value;

            if (onIncreaseRateChange != null)
                onIncreaseRateChange();

            this.onLinkedValueChange(this);
        }

        /// <summary>
        /// The rate at which the gain will decrease when the level has exceeded the ratio*Target (in ms/dB)
        /// 0 = 5 ms/dB
        /// 1 = 10 ms/dB
        /// 2 = 20 ms/dB
        /// 3 = 50 ms/dB
        /// 4 = 100 ms/dB
        /// 5 = 200 ms/dB
        /// 6 = 500 ms/dB
        /// 7 = 1 s/dB
        /// </summary>
        public int GainDecreaseRate
        {
            get { return _decreaseRate; }
            set
            {
                if (_decreaseRate != value)
                {
                    setGainDecreaseRate(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Same table as GainIncreaseRateMs applied to the decrease index; the default 1 gives 10
        /// ms/dB.
        /// </summary>
        public int GainDecreaseRateMs
        {
            get
            {
                int decreaseRate = 5;
                switch (_decreaseRate)
                {
                    case 0: decreaseRate = 5; break;
                    case 1: decreaseRate = 10; break;
                    case 2: decreaseRate = 20; break;
                    case 3: decreaseRate = 50; break;
                    case 4: decreaseRate = 100; break;
                    case 5: decreaseRate = 200; break;
                    case 6: decreaseRate = 500; break;
                    case 7: decreaseRate = 1000; break;
                }
                return decreaseRate;
            }
        }

        protected void setGainDecreaseRate(int value)
        {
            // Clamps to 0..7 like the increase rate.
            if (value > DECREASERATE_MAX)
                value = DECREASERATE_MAX;
            if (value < DECREASERATE_MIN)
                value = DECREASERATE_MIN;

            _decreaseRate = value;

            if (onDecreaseRateChange != null)
                onDecreaseRateChange();

            this.onLinkedValueChange(this);
        }

        /// <summary>
        /// Derived from the four indices on every read, so moving any one of them away from a
        /// preset makes this read USER; target and threshold play no part.
        /// </summary>
        public AUTOLEVEL_ACTION Action
        {
            get
            {
                AUTOLEVEL_ACTION action = AUTOLEVEL_ACTION.USER;
                // The defaults (ratio 4, hold 1, increase 3, decrease 1) match the NORMAL branch,
                // so a freshly reset block reports NORMAL.
                if (_ratio == 2 && _holdTime == 2 && _increaseRate == 4 && _decreaseRate == 2)
                    action = AUTOLEVEL_ACTION.GENTEL;
                else if (_ratio == 4 && _holdTime == 1 && _increaseRate == 3 && _decreaseRate == 1)
                    action = AUTOLEVEL_ACTION.NORMAL;
                else if (_ratio == 6 && _holdTime == 0 && _increaseRate == 2 && _decreaseRate == 0)
                    action = AUTOLEVEL_ACTION.AGGRESSIVE;

                return action;
            }

            set
            {
                switch (value)
                {
                    // Assigns through the public properties, so each index that actually changes
                    // sends its own parameter update, up to four per preset.
                    case AUTOLEVEL_ACTION.GENTEL: Ratio = 2; HoldTime = 2; GainIncreaseRate = 4; GainDecreaseRate = 2;break;
                    case AUTOLEVEL_ACTION.NORMAL: Ratio = 4; HoldTime = 1; GainIncreaseRate = 3; GainDecreaseRate = 1; break;
                    case AUTOLEVEL_ACTION.AGGRESSIVE: Ratio = 6; HoldTime = 0; GainIncreaseRate = 2; GainDecreaseRate = 0; break;
                    // USER leaves the current values unchanged.
                    default: break; // do not change values if "USER" is passed in
                }
                return;
            }
        }

        /// <summary>
        /// Ties the threshold to the ratio: MaxGain = ThresholdBelowTarget × (1/ratio − 1),
        /// rounded, so changing either Ratio or ThresholdBelowTarget changes this value.
        /// </summary>
        public int MaxGain
        {
            // With threshold -20 and ratio 4.0, 1/4 − 1 = −0.75 and −20 × −0.75 = 15; at ratio
            // 10.0 it is −20 × −0.9 = 18.
            get { return (int)Math.Round((double)(ThresholdBelowTarget * (1.0f / RatioTo1 - 1.0f))); }
            // Inverts the formula: 15 at ratio 4 gives 15 / −0.75 = −20. A request of 30 gives
            // −40, which is clamped to −30, so reading back yields −30 × −0.75 = 22.5, rounded to
            // even as 22.
            set { ThresholdBelowTarget = (int)Math.Round((double)(value / (1.0f / RatioTo1 - 1.0f))); }
        }

        /// <summary>
        /// Without an assigned block (_block == -1) the input reads -90 dBu and the gain 0 dB
        /// whatever readings are stored.
        /// </summary>
        public float Meter_input_dBu { get { if (_block == -1) return -90; else return _meterInput; } set { _meterInput = value; } }
        public float Meter_gain_dB { get { if (_block != -1) return _meterGain; else return 0; } set { _meterGain = value; } }

        private void updateMeters(float input, float gain)
        {
            // Compares truncated whole-dB parts, so a reading of -12.3 followed by -12.8 (both
            // truncate to -12) neither stores the new values nor raises onMeterChange.
            if (((int)_meterInput != (int)input) || ((int)_meterGain != (int)gain))
            {
                _meterInput = input;
                _meterGain = gain;
                if (onMeterChange != null)
                    onMeterChange();
            }
        }

        #region Save Load
        /// <summary>
        /// Wraps the output of SaveConfigToXml in an AutoLev_Function root element; the writer is
        /// flushed and the stream is not closed here.
        /// </summary>
        public override void SaveConfigToStream(Stream stream, System.Text.Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);

            xmlOut.Formatting = System.Xml.Formatting.Indented;
            xmlOut.WriteStartDocument();

            xmlOut.WriteStartElement("AutoLev_Function");

            SaveConfigToXml(xmlOut);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Uses copy level 1, so SaveToXml omits the block number, window location and link group
        /// and writes only the parameter values.
        /// </summary>
        public override void CopyToStream(Stream stream, System.Text.Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);

            xmlOut.Formatting = System.Xml.Formatting.Indented;
            xmlOut.WriteStartDocument();

            xmlOut.WriteStartElement("AutoLev_Function");

            SaveToXml(xmlOut, 1);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Same wrapper as above with the copy level chosen by the caller.
        /// </summary>
        public override void CopyToStream(Stream stream, System.Text.Encoding encoding, int copyLevel)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);

            xmlOut.Formatting = System.Xml.Formatting.Indented;
            xmlOut.WriteStartDocument();

            xmlOut.WriteStartElement("AutoLev_Function");

            SaveToXml(xmlOut, copyLevel);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Level 0 writes the block and window location; any level of 0 or below also writes the
        /// link group, so a negative level writes the link group but not the block fields. With
        /// block below 0 no parameters are written and the AutoLeveler element stays empty.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("AutoLeveler");

            // save fields that make the config unique to this block
            if (level == 0) 
            { 
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
            }

            // save all values that need to be saved
            if (block >= 0)
            {
                xmlOut.WriteAttributeString("Target", _targetLevel.ToString());
                xmlOut.WriteAttributeString("ThreshBelowTarget", _thresholdBelowTarget.ToString());
                xmlOut.WriteAttributeString("Ratio", _ratio.ToString());
                xmlOut.WriteAttributeString("HoldTime", _holdTime.ToString());
                xmlOut.WriteAttributeString("IncreaseRate", _increaseRate.ToString());
                xmlOut.WriteAttributeString("DecreaseRate", _decreaseRate.ToString());
                xmlOut.WriteAttributeString("Bypass", _bypass.ToString());

                if (level <= 0)
                    xmlOut.WriteAttributeString("linkGroup", _linkGroup.ToString());
            }
            xmlOut.WriteEndElement();
        }

        #region loading
        /// <summary>
        /// Reads with DTD processing prohibited and whitespace nodes skipped; if the root element
        /// is not AutoLev_Function nothing is loaded.
        /// </summary>
        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.DtdProcessing = DtdProcessing.Prohibit;
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;

            xmlIn.MoveToContent();
            if (xmlIn.Name == "AutoLev_Function")
                LoadConfigFromXml(xmlIn, SaveToDevice);
        }

        /// <summary>
        /// Expects the reader on the wrapper element: the first Read moves to the next node, and
        /// unless that is AutoLeveler the method returns false having changed nothing.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool loaded = false;
            string tmp;

            xmlIn.Read();
            if (xmlIn.Name == "AutoLeveler")
            {
                loaded = true;

                no_device_update = !SaveToDevice;

                // Block is read first because the block >= 0 test below decides whether the
                // parameters are applied; Int32.Parse throws on text that is not an integer.
                tmp = xmlIn.GetAttribute("Block");
                if (tmp != null)
                    block = Int32.Parse(tmp);

                tmp = xmlIn.GetAttribute("WindowLocX");
                if (tmp != null)
                    ctrlLocation.X = Int32.Parse(tmp);

                tmp = xmlIn.GetAttribute("WindowLocY");
                if (tmp != null)
                    ctrlLocation.Y = Int32.Parse(tmp);

                // For blocks that are assigned, process the other parameters
                if (block >= 0)
                {
                    // load attributes
                    no_device_update = true;

                    // Each parameter goes through its public property, so loaded values are
                    // clamped and raise their events while no_device_update is true; a value equal
                    // to the current one is skipped. One sendFuncParamUpdate follows at the end
                    // when SaveToDevice is set.
                    tmp = xmlIn.GetAttribute("Target");
                    if (tmp != null)
                        Target = Int32.Parse(tmp);

                    tmp = xmlIn.GetAttribute("ThreshBelowTarget");
                    if (tmp != null)
                        ThresholdBelowTarget = Int32.Parse(tmp);

                    tmp = xmlIn.GetAttribute("Ratio");
                    if (tmp != null)
                        Ratio = Int32.Parse(tmp);

                    tmp = xmlIn.GetAttribute("HoldTime");
                    if (tmp != null)
                        HoldTime = Int32.Parse(tmp);

                    tmp = xmlIn.GetAttribute("IncreaseRate");
                    if (tmp != null)
                        GainIncreaseRate = Int32.Parse(tmp);

                    tmp = xmlIn.GetAttribute("DecreaseRate");
                    if (tmp != null)
                        GainDecreaseRate = Int32.Parse(tmp);

                    tmp = xmlIn.GetAttribute("Bypass");
                    if (tmp != null)
                        Bypass = Boolean.Parse(tmp);

                    // Restores the caller's choice before the link group is applied, so that
                    // assignment runs under the setting the caller asked for.
                    no_device_update = !SaveToDevice;

                    tmp = xmlIn.GetAttribute("linkGroup");
                    if (tmp != null)
                        linkGroup = Int32.Parse(tmp);

                    // Cleared before the single update below is sent.
                    no_device_update = false;

                    // send the update
                    if (SaveToDevice)
                        sendFuncParamUpdate();
                }
                no_device_update = false;
            }

            // Cleared on every completed path, including when the element name did not match.
            no_device_update = false;
            return loaded;
        }
        #endregion
        #endregion

        /// <summary>
        /// True when any handler is subscribed to onMeterChange, or when _forceRequestMeters is
        /// positive and a block is assigned.
        /// </summary>
        public bool metersActive { get { return onMeterChange != null || (_forceRequestMeters > 0 && _block != -1); } }

        /// <summary>
        /// Returns a six-byte meter request addressed by this block's channel type and IO channel
        /// while metersActive; otherwise null.
        /// </summary>
        internal override byte[] meterOption
        {
            get
            {
                if (metersActive)
                    return new byte[6] { 0x82, 0x04, (byte)ChannelType, (byte)IO_channel, 0x03, 0x00 };

                return null;
            }
        }
        
        internal override void processOption(byte[] option)
        {
            // Ignores options shorter than four bytes or addressed to another channel type or IO
            // channel; option[0] then picks the parameter layout or the meter layout.
            if (option.Length >= 4 && option[3] == _io_channel && option[2] == (byte)ChannelType)
            {
                switch (option[0])
                {
                    case 0x81:
                        // Mirrors getFuncParamOption: bytes 6 and 7 carry a +100 offset, so 90 and
                        // 80 decode to -10 dBu and -20 dB, and each setter clamps out-of-range
                        // bytes into range.
                        if (option.Length >= 12)
                        {
                            // Only the protected setters are called, so reported values raise
                            // change events but send no update back.
                            setBypass(option[5] > 0);
                            setTarget(option[6] - 100);
                            setThresholdBelowTarget(option[7] - 100);
                            setRatio(option[8]);
                            setGainIncreaseRate(option[9]);
                            setGainDecreaseRate(option[10]);
                            setHoldTime(option[11]);
                        }
                        break;
                    case 0x82:

                        // Needs at least 14 bytes with option[5] equal to 0; the two four-byte
                        // readings sit at offsets 6 and 10.
                        if (option.Length >= 14 && option[5] == 0) // gain_db and input_db meters
                        {
                            float input_db = 0;
                            float gain_db = 0;
                            byte[] level = new byte[4];

                            // read input_db (input_db = 20 * Log(x) + 20)
                            level[0] = option[6];
                            level[1] = option[7];
                            level[2] = option[8];
                            level[3] = option[9];
                            input_db = (float)floatExtended.fromByteArray(level, 0);
                            // A raw value of 0.1 gives 20 × (−1) + 20 = 0 dBu, and 1.0 gives 20
                            // dBu.
                            input_db = (float)(20.0 * Math.Log10(input_db) + 20.0);

                            // read gain_db (gain_db = 20 * Log(x))
                            level[0] = option[10];
                            level[1] = option[11];
                            level[2] = option[12];
                            level[3] = option[13];
                            gain_db = (float)floatExtended.fromByteArray(level, 0);
                            // A raw 1.0 means 0 dB of gain and 0.5 gives about −6.02 dB.
                            gain_db = (float)(20.0 * Math.Log10(gain_db));

                            updateMeters(input_db, gain_db);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the twelve-byte option that the 0x81 branch of processOption reads back, from the
        /// current property values.
        /// </summary>
        internal override byte[] getFuncParamOption()
        {
            byte[] param = new byte[12];

            param[0] = 0x81;
            param[1] = 10;
            param[2] = (byte)ChannelType;
            param[3] = (byte)IO_channel;
            param[4] = 0x03;

            if (Bypass == true)
                param[5] = 0x01;
            else
                param[5] = 0x00;

            // The +100 offsets keep both values non-negative: target -40..20 becomes 60..120 and
            // threshold -30..0 becomes 70..100.
            param[6] = (byte)(Target + 100);
            param[7] = (byte)(ThresholdBelowTarget + 100);
            param[8] = (byte)Ratio;
            param[9] = (byte)GainIncreaseRate;
            param[10] = (byte)GainDecreaseRate;
            param[11] = (byte)HoldTime;

            return param;
        }

        /// <summary>
        /// Casts without a type check, so a function of another type throws InvalidCastException;
        /// bypass and link group are not compared.
        /// </summary>
        public override bool compare(dspFunc func)
        {
            autoLevelerFunc cmpFunc = (autoLevelerFunc)func;

            return (Target == cmpFunc.Target &&
                    ThresholdBelowTarget == cmpFunc.ThresholdBelowTarget &&
                    Ratio == cmpFunc.Ratio &&
                    GainIncreaseRate == cmpFunc.GainIncreaseRate &&
                    GainDecreaseRate == cmpFunc.GainDecreaseRate &&
                    HoldTime == cmpFunc.HoldTime);
        }

        /// <summary>
        /// Draws labels at x = 16 and values at x = 140, each row 15 units lower, shifted by
        /// hOffset and vOffset; the brush and font are disposed at the end.
        /// </summary>
        public override void Print(System.Drawing.Printing.PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            Graphics g = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10);

            g.DrawString("Block Type:", font, brush, 16 + hOffset, 0 + vOffset);
            g.DrawString("Target:", font, brush, 16 + hOffset, 15 + vOffset);
            g.DrawString("Ratio:", font, brush, 16 + hOffset, 30 + vOffset);
            g.DrawString("Gain Increase Rate:", font, brush, 16 + hOffset, 45 + vOffset);
            g.DrawString("Gain Decrease Rate:", font, brush, 16 + hOffset, 60 + vOffset);
            g.DrawString("T. Below Target:", font, brush, 16 + hOffset, 75 + vOffset);
            g.DrawString("Hold Time:", font, brush, 16 + hOffset, 90 + vOffset);
            g.DrawString("Link Group", font, brush, 16 + hOffset, 105 + vOffset);
            g.DrawString("Bypassed", font, brush, 16 + hOffset, 120 + vOffset);

            g.DrawString(Bypass ? "Bypassed" : "Not Bypassed", font, brush, 140 + hOffset, 120 + vOffset);
            g.DrawString((_linkGroup >= 0) ? _linkGroup.ToString() : "None", font, brush, 140 + hOffset, 105 + vOffset);
            
            g.DrawString("Auto-Leveler Block", font, brush, 140 + hOffset, 0 + vOffset);
            g.DrawString(Target + " dBu", font, brush, 140 + hOffset, 15 + vOffset);
            g.DrawString(RatioTo1 + ":1", font, brush, 140 + hOffset, 30 + vOffset);
            g.DrawString(ThresholdBelowTarget + " dB", font, brush, 140 + hOffset, 75 + vOffset);
            // Stays empty for an index outside 0..6, which setHoldTime prevents.
            String holdTime = "";

            switch (HoldTime)
            {
                case 0: holdTime = "No Hold Time"; break;
                case 1: holdTime = "0.2 seconds"; break;
                case 2: holdTime = "0.5 seconds"; break;
                case 3: holdTime = "1 second"; break;
                case 4: holdTime = "2 seconds"; break;
                case 5: holdTime = "5 seconds"; break;
                case 6: holdTime = "10 seconds"; break;
            }
            g.DrawString(holdTime, font, brush, 140 + hOffset, 90 + vOffset); 

            String incRate = "";

            // Same index table as GainIncreaseRateMs, written out as text.
            switch (GainIncreaseRate)
            {
                case 0: incRate = "5 ms/dB"; break;
                case 1: incRate = "10 ms/dB"; break;
                case 2: incRate = "20 ms/dB"; break;
                case 3: incRate = "50 ms/dB"; break;
                case 4: incRate = "100 ms/dB"; break;
                case 5: incRate = "200 ms/dB"; break;
                case 6: incRate = "500 ms/dB"; break;
                case 7: incRate = "1 s/dB"; break;
            }
            g.DrawString(incRate, font, brush, 140 + hOffset, 45 + vOffset); 

            String decRate = "";

            // Same table applied to the decrease index.
            switch (GainDecreaseRate)
            {
                case 0: decRate = "5 ms/dB"; break;
                case 1: decRate = "10 ms/dB"; break;
                case 2: decRate = "20 ms/dB"; break;
                case 3: decRate = "50 ms/dB"; break;
                case 4: decRate = "100 ms/dB"; break;
                case 5: decRate = "200 ms/dB"; break;
                case 6: decRate = "500 ms/dB"; break;
                case 7: decRate = "1 s/dB"; break;
            }
            g.DrawString(decRate, font, brush, 140 + hOffset, 60 + vOffset); 
            
            brush.Dispose();
            font.Dispose();
        }
    }
}
