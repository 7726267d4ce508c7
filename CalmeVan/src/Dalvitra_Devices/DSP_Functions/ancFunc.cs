/*
 * Holds the settings of an ambient noise compensation DSP block (maximum and minimum gain, a rate
 * index, a mixer input channel, a noise threshold, a program/ambient gain ratio index and bypass)
 * and moves them between three forms: a 27-byte option with code 129, XML attributes, and a
 * printed page. Each public property setter acts only when the value differs, calls a set method
 * that clamps, raises the UI event and calls onLinkedValueChange, and then calls
 * sendFuncParamUpdate. processOption calls the set methods directly, so parsing an incoming option
 * never calls sendFuncParamUpdate. Rate and ratio are stored as indexes 0..6 and sent as table
 * values that processOption maps back by thresholds. Meter options with code 130 are converted to
 * dB and raise onMeterChange only when the values move.
 */
namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    #region using

    using System;
    using System.Drawing;
    using System.IO;
    using System.Globalization;
    using System.Xml;
    using GalraZo;
    using Delegates;

    #endregion

    #region using

    using System.Text;

    #endregion

    /// <summary>
    /// Members such as _block, _bypass, _linkGroup, _io_channel, channel and no_device_update are
    /// not declared here and are inherited from dspFunc.
    /// </summary>
    public class ancFunc : dspFunc
    {
        #region Public Properties

        /// <summary>
        /// resetValues uses this, so a reset block starts bypassed.
        /// </summary>
        public const bool BYPASS_DEFAULT = true;

        /// <summary>
        /// setMaxMinGain clamps both gains to this range; Print shows them with a " dB" suffix.
        /// </summary>
        public const int GAIN_MIN = -40, GAIN_MAX = 20;

        public const int MAX_GAIN_DEFAULT = 10, MIN_GAIN_DEFAULT = -20;

        /// <summary>
        /// Rate is an index, not a time; RateTo1 turns it into the value sent in the parameter
        /// option.
        /// </summary>
        public const int RATE_MIN = 0, RATE_MAX = 6, RATE_DEFAULT = 3;

        public event delegateUIEvent onGainChange;

        /// <summary>
        /// setProgramGainRatio also raises this event, because there is no separate ratio event.
        /// </summary>
        public event delegateUIEvent onRateChange;

        public event delegateUIEvent onMixerChanChange;

        public event delegateUIEvent onNoiseThreshChange;

        public event delegateUIEvent onMeterChange;

        /// <summary>
        /// _mixInChan has no initializer, so it is 0 until resetValues copies channel into it or a
        /// setter runs.
        /// </summary>
        private int _maxGain = MAX_GAIN_DEFAULT, _minGain = MIN_GAIN_DEFAULT, _rate = RATE_DEFAULT, _mixInChan;

        /// <summary>
        /// setNoiseThres clamps to -60..0; Print shows the value with a " dBu" suffix.
        /// </summary>
        public const float NOISE_THRESHOLD_MAX = 0, NOISE_THRESHOLD_MIN = -60, NOISE_THRESHOLD_DEFAULT = -50;

        private float _noiseThresh = NOISE_THRESHOLD_DEFAULT;

        /// <summary>
        /// The default for _progGainRatio is PROG_RAIN_RATIO_DEFAULT; GainRaioTo1 maps the index to
        /// the ratio value that is sent.
        /// </summary>
        public const int PROG_GAIN_RATIO_MIN = 0, PROG_GAIN_RATIO_MAX = 6, PROG_RAIN_RATIO_DEFAULT = 3;

        private int _progGainRatio = PROG_RAIN_RATIO_DEFAULT;

        /// <summary>
        /// These start at -80, but the meter getters return -90 instead whenever _block is -1.
        /// </summary>
        private float _meterChannel = -80f, _meterInput = -80f;

        /// <summary>
        /// Passes the device, the name "CYCLES_ANC" and null to dspFunc.
        /// </summary>
        public ancFunc(DalvitraDSP dsp)
            : base(dsp, "CYCLES_ANC", null)
        {
            titleString = "Ambient Noise Compensator";
        }

        public override string ShortName()
        {
            return "ANC";
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Writes the fields directly, so no events, onLinkedValueChange or sendFuncParamUpdate
        /// calls happen here. The mixer input follows this block's own channel, and a link group of
        /// -1 is printed as "None".
        /// </summary>
        public override void resetValues()
        {
            _maxGain = MAX_GAIN_DEFAULT;

            _minGain = MIN_GAIN_DEFAULT;

            _rate = RATE_DEFAULT;

            _noiseThresh = NOISE_THRESHOLD_DEFAULT;

            _progGainRatio = PROG_RAIN_RATIO_DEFAULT;

            _mixInChan = channel;

            _linkGroup = -1;

            _bypass = BYPASS_DEFAULT; // Bypassed at start, can be added into signal chain
        }

        /// <summary>
        /// Always reports ANC; the internal setter ignores anything assigned to it.
        /// </summary>
        public override CalmeVanConstants.DSPFUNCTIONTYPES type
        {
            get
            {
                return CalmeVanConstants.DSPFUNCTIONTYPES.ANC;
            }
            internal set { }
        }

        /// <summary>
        /// The check compares the raw value, so a value that clamps back to the current one still
        /// triggers setMaxMinGain and sendFuncParamUpdate.
        /// </summary>
        public int MaxGain
        {
            get
            {
                return _maxGain;
            }
            set
            {
                if (_maxGain != value)
                {
                    setMaxMinGain(value, _minGain);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// The side that changed is pulled onto the side that did not. Example with 10/-20: MaxGain
        /// = -30 gives max -30 &lt; min -20, and -30 differs from 10, so max becomes -20 and the
        /// result is -20/-20. MinGain = 15 leaves max equal to _maxGain, so min 15 &gt; 10 is
        /// lowered to 10. The events fire even when nothing changed.
        /// </summary>
        protected void setMaxMinGain(int max, int min)
        {
            if (max > GAIN_MAX)
            {
                max = GAIN_MAX;
            }

            if (max < GAIN_MIN)
            {
                max = GAIN_MIN;
            }

            // Only a max that differs from the stored one is raised to min; an unchanged max is
            // kept, so a conflicting min is handled below instead.
            if (max < min && max != _maxGain)
            {
                max = min;
            }

            if (min > GAIN_MAX)
            {
                min = GAIN_MAX;
            }

            if (min < GAIN_MIN)
            {
                min = GAIN_MIN;
            }

            // If both values changed, for example max -30 and min 0 from processOption, the max
            // has already been raised to 0 above, so this test does not fire and the result is
            // 0/0.
            if (min > max && min != _minGain)
            {
                min = max;
            }

            _minGain = min;
            _maxGain = max;
            // Raised after both fields are stored, so handlers read a consistent max/min pair.
            if (onGainChange != null)
            {
                onGainChange();
            }

            onLinkedValueChange(this);
        }

        /// <summary>
        /// Uses the same pattern as MaxGain, passing the current _maxGain as the unchanged side.
        /// </summary>
        public int MinGain
        {
            get
            {
                return _minGain;
            }
            set
            {
                if (_minGain != value)
                {
                    setMaxMinGain(_maxGain, value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Out-of-range values are clamped by setRate, but the raw value decides whether anything
        /// happens. For example, 9 while _rate is 6 still calls sendFuncParamUpdate.
        /// </summary>
        public int Rate
        {
            get
            {
                return _rate;
            }
            set
            {
                if (_rate != value)
                {
                    setRate(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Clamps to 0..6, so 9 becomes 6 and -1 becomes 0.
        /// </summary>
        protected void setRate(int value)
        {
            if (value > RATE_MAX)
            {
                value = RATE_MAX;
            }

            if (value < RATE_MIN)
            {
                value = RATE_MIN;
            }

            _rate = value;
            if (onRateChange != null)
            {
                onRateChange();
            }

            onLinkedValueChange(this);
        }

        /// <summary>
        /// Maps the index to the value sent to the device and printed as s/dB. For example, 3 gives
        /// 2.0 and 6 gives 20.0. The 1.2 start value is returned only for an index outside 0..6,
        /// which setRate's clamping keeps out.
        /// </summary>
        public float RateTo1
        {
            get
            {
                float val = 1.2f;
                switch (_rate)
                {
                    case 0:
                        val = 0.2f;
                        break;
                    case 1:
                        val = 0.5f;
                        break;
                    case 2:
                        val = 1.0f;
                        break;
                    case 3:
                        val = 2.0f;
                        break;
                    case 4:
                        val = 5.0f;
                        break;
                    case 5:
                        val = 10.0f;
                        break;
                    case 6:
                        val = 20.0f;
                        break;
                }

                return (val);
            }
        }

        /// <summary>
        /// Not clamped; getFuncParamOption sends this as one byte, so only 0..255 are sent
        /// unchanged. Print shows it one-based.
        /// </summary>
        public int MixerInputChannel
        {
            get
            {
                return _mixInChan;
            }
            set
            {
                if (_mixInChan != value)
                {
                    setMixerInputChan(value);
                    sendFuncParamUpdate();
                }
            }
        }

        private void setMixerInputChan(int value)
        {
            _mixInChan = value;
            if (onMixerChanChange != null)
            {
                onMixerChanChange();
            }

            onLinkedValueChange(this);
        }

        /// <summary>
        /// Uses an exact float comparison, so any tiny difference counts as a change.
        /// </summary>
        public float NoiseThreshold
        {
            get
            {
                return _noiseThresh;
            }
            set
            {
                if (_noiseThresh != value)
                {
                    setNoiseThres(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Clamps to -60..0. For example, -70 becomes -60 and 5 becomes 0.
        /// </summary>
        protected void setNoiseThres(float value)
        {
            if (value > NOISE_THRESHOLD_MAX)
            {
                value = NOISE_THRESHOLD_MAX;
            }

            if (value < NOISE_THRESHOLD_MIN)
            {
                value = NOISE_THRESHOLD_MIN;
            }

            _noiseThresh = value;
            if (onNoiseThreshChange != null)
            {
                onNoiseThreshChange();
            }

            onLinkedValueChange(this);
        }

        /// <summary>
        /// Follows the same pattern as Rate; the index is clamped to 0..6 by setProgramGainRatio.
        /// </summary>
        public int ProgramAudioGainRatio
        {
            get
            {
                return _progGainRatio;
            }
            set
            {
                if (_progGainRatio != value)
                {
                    setProgramGainRatio(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Raises onRateChange, not a ratio-specific event, so Rate subscribers are also told about
        /// ratio changes.
        /// </summary>
        protected void setProgramGainRatio(int value)
        {
            if (value > PROG_GAIN_RATIO_MAX)
            {
                value = PROG_GAIN_RATIO_MAX;
            }

            if (value < PROG_GAIN_RATIO_MIN)
            {
                value = PROG_GAIN_RATIO_MIN;
            }

            _progGainRatio = value;
            if (onRateChange != null)
            {
                onRateChange();
            }

            onLinkedValueChange(this);
        }

        /// <summary>
        /// Maps the index to the ratio that is sent. For example, 3 gives 1.0 and 0 gives 0.3. The
        /// start value of 1.0 applies only outside 0..6.
        /// </summary>
        public float GainRaioTo1
        {
            get
            {
                float val = 1.0f;
                switch (_progGainRatio)
                {
                    case 0:
                        val = 0.3f;
                        break;
                    case 1:
                        val = 0.5f;
                        break;
                    case 2:
                        val = 0.7f;
                        break;
                    case 3:
                        val = 1.0f;
                        break;
                    case 4:
                        val = 1.4f;
                        break;
                    case 5:
                        val = 2.0f;
                        break;
                    case 6:
                        val = 3.0f;
                        break;
                }

                return (val);
            }
        }

        /// <summary>
        /// Returned by Meter_gain_dB only when _block is not -1; otherwise that getter returns 0.
        /// </summary>
        private float _meterGain = 0;

        /// <summary>
        /// The setter stores the value without raising onMeterChange; only updateMeters raises it.
        /// </summary>
        public float Meter_Chan_dBu
        {
            get
            {
                if (_block == -1)
                {
                    return -90;
                }
                else
                {
                    return _meterChannel;
                }
            }
            set
            {
                _meterChannel = value;
            }
        }

        public float Meter_input_dBu
        {
            get
            {
                if (_block == -1)
                {
                    return -90;
                }
                else
                {
                    return _meterInput;
                }
            }
            set
            {
                _meterInput = value;
            }
        }

        public float Meter_gain_dB
        {
            get
            {
                if (_block == -1)
                {
                    return 0;
                }
                else
                {
                    return _meterGain;
                }
            }
            set
            {
                _meterGain = value;
            }
        }

        /// <summary>
        /// Stores all three values and raises onMeterChange only when a comparison differs. Input
        /// and gain are truncated on both sides, so input moving from -30.2 to -30.7 (both -30) is
        /// ignored, while the channel compares its truncated stored value with the untruncated new
        /// one.
        /// </summary>
        private void updateMeters(float chan, float gain, float inputMeter)
        {
            if ((int)_meterChannel != chan || (int)_meterInput != (int)inputMeter || (int)_meterGain != (int)gain)
            {
                _meterChannel = chan;
                _meterInput = inputMeter;
                _meterGain = gain;

                if (onMeterChange != null)
                {
                    onMeterChange();
                }
            }
        }

        /// <summary>
        /// Writes an AutoLev_Function root around the base SaveConfigToXml output;
        /// LoadConfigFromStream accepts this root as well as ANC_Function. The writer is flushed
        /// but not closed, so the caller's stream stays open.
        /// </summary>
        public override void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter w = new XmlTextWriter(stream, encoding);

            w.Formatting = Formatting.Indented;

            w.WriteStartDocument();
            w.WriteStartElement("AutoLev_Function");

            SaveConfigToXml(w);

            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();
        }

        /// <summary>
        /// Level 1 leaves out Block, window position and linkGroup, so only the parameter values
        /// are copied.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter w = new XmlTextWriter(stream, encoding);

            w.Formatting = Formatting.Indented;

            w.WriteStartDocument();
            w.WriteStartElement("ANC_Function");

            SaveToXml(w, 1);

            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();
        }

        /// <summary>
        /// Same as the overload above with a caller-chosen level passed to SaveToXml.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding, int copyLevel)
        {
            XmlTextWriter w = new XmlTextWriter(stream, encoding);

            w.Formatting = Formatting.Indented;

            w.WriteStartDocument();
            w.WriteStartElement("ANC_Function");

            SaveToXml(w, copyLevel);

            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();
        }

        /// <summary>
        /// Writes one ANC element. Level 0 adds Block and window position, and level &lt;= 0 adds
        /// linkGroup. The parameters are written only when block is &gt;= 0, so an unplaced block
        /// saves an element with at most its position attributes.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("ANC");

            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", _block.ToString());

                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
            }

            if (block >= 0)
            {
                xmlOut.WriteAttributeString("MaxGain", _maxGain.ToString());

                xmlOut.WriteAttributeString("MinGain", _minGain.ToString());

                xmlOut.WriteAttributeString("Rate", _rate.ToString());

                xmlOut.WriteAttributeString("MixInput", _mixInChan.ToString());

                // Written in the invariant culture so it parses back with a '.' decimal separator.
                xmlOut.WriteAttributeString("NoiseThresh", _noiseThresh.ToString(CultureInfo.InvariantCulture));

                xmlOut.WriteAttributeString("Ratio", _progGainRatio.ToString());

                // bool.ToString gives "True" or "False", which bool.Parse in LoadConfigFromXml
                // reads back.
                xmlOut.WriteAttributeString("Bypass", _bypass.ToString());

                // link group.  Send link group when copying/saving whole device
                if (level <= 0)
                {
                    xmlOut.WriteAttributeString("linkGroup", _linkGroup.ToString());
                }
            }

            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader r = new XmlTextReader(stream);

            // Whitespace is dropped so that the single Read in LoadConfigFromXml moves straight
            // from the root to the ANC element.
            r.WhitespaceHandling = WhitespaceHandling.None;
            r.MoveToContent();
            // Only a document whose root is ANC_Function or AutoLev_Function is loaded; anything
            // else is ignored silently.
            if (r.Name == "ANC_Function" || r.Name == "AutoLev_Function")
            {
                LoadConfigFromXml(r, SaveToDevice);
            }
        }

        /// <summary>
        /// Reads one node and proceeds only if it is ANC, returning true in that case. int.Parse
        /// and bool.Parse throw on malformed attributes. Each missing attribute leaves its current
        /// value.
        /// </summary>
        public override Boolean LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool rVal = false;
            xmlIn.Read();
            if (xmlIn.Name == "ANC")
            {
                rVal = true;
                // Set from the caller's choice first, so the Block and window assignments below
                // run with it.
                no_device_update = !SaveToDevice;
                string s = xmlIn.GetAttribute("Block");
                if (s != null)
                {
                    // Assigned before the block test below, so a file with a non-negative Block
                    // lets its parameters load.
                    block = int.Parse(s);
                }

                s = xmlIn.GetAttribute("WindowLocX");
                if (s != null)
                {
                    ctrlLocation.X = int.Parse(s);
                }

                s = xmlIn.GetAttribute("WindowLocY");
                if (s != null)
                {
                    ctrlLocation.Y = int.Parse(s);
                }

                if (block >= 0) // already added set all the rest of the params.
                {
                    // Held true while each property setter below runs, so their
                    // sendFuncParamUpdate calls happen with the flag set; one update is sent at
                    // the end instead.
                    no_device_update = true;
                    int maxGain = _maxGain;
                    s = xmlIn.GetAttribute("MaxGain");
                    if (s != null)
                    {
                        maxGain = int.Parse(s);
                    }

                    int minGain = _minGain;
                    s = xmlIn.GetAttribute("MinGain");
                    if (s != null)
                    {
                        minGain = int.Parse(s);
                    }

                    // The order stops the clamping in setMaxMinGain from spoiling the pair. With
                    // 10/-20 and a file pair of -30/-35, max -30 is below the current min -20, so
                    // MinGain goes to -35 first and MaxGain -30 then fits. Setting max first would
                    // raise it to -20. Otherwise max goes first: for a file pair of 15/12, setting
                    // min first would lower 12 to the current max 10.
                    if (maxGain < _minGain)
                    {
                        MinGain = minGain;
                        MaxGain = maxGain;
                    }
                    else
                    {
                        MaxGain = maxGain;
                        MinGain = minGain;
                    }

                    s = xmlIn.GetAttribute("Rate");
                    if (s != null)
                    {
                        Rate = int.Parse(s);
                    }

                    s = xmlIn.GetAttribute("MixInput");
                    if (s != null)
                    {
                        MixerInputChannel = int.Parse(s);
                    }

                    s = xmlIn.GetAttribute("NoiseThresh");
                    if (s != null)
                    {
                        // Commas are turned into dots before the invariant parse, so "-50,5" loads
                        // as -50.5. The setter still clamps the result to -60..0.
                        NoiseThreshold = float.Parse(s.Replace(',', '.'), CultureInfo.InvariantCulture);
                    }

                    s = xmlIn.GetAttribute("Ratio");
                    if (s != null)
                    {
                        ProgramAudioGainRatio = int.Parse(s);
                    }

                    s = xmlIn.GetAttribute("Bypass");
                    if (s != null)
                    {
                        Bypass = bool.Parse(s);
                    }

                    no_device_update = !SaveToDevice; // setting linkGroup calls update other functions in group. save to device == false when loading device
                    s = xmlIn.GetAttribute("linkGroup");
                    if (s != null)
                    {
                        this.linkGroup = int.Parse(s);
                    }

                    // Cleared before the final update, so that sendFuncParamUpdate runs without
                    // the suppress flag.
                    no_device_update = false;
                    if (SaveToDevice)
                    {
                        sendFuncParamUpdate();
                    }
                }

                no_device_update = false;
            }

            // Also cleared when the node was not ANC, so every normal return leaves the flag
            // false.
            no_device_update = false;
            return (rVal);
        }

        /// <summary>
        /// True when anyone subscribes to onMeterChange, or when _forceRequestMeters is positive
        /// and _block is not -1.
        /// </summary>
        public bool metersActive
        {
            get
            {
                return (onMeterChange != null || (_forceRequestMeters > 0 && !(_block == -1)));
            }
        }

        /// <summary>
        /// Builds a six-byte request with code 130, which is the code handled by the meter branch
        /// of processOption. Returns null when meters are inactive, so no request is built.
        /// </summary>
        internal override byte[] meterOption
        {
            get
            {
                if (metersActive)
                {
                    return (new byte[] { 130, 4, (byte)ChannelType, (byte)IO_channel, 40, 0 });
                }

                return (null);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Ignores any option shorter than four bytes or whose bytes 2 and 3 do not match this
        /// block's ChannelType and _io_channel. Codes other than 129 and 130 fall through the
        /// switch.
        /// </summary>
        internal override void processOption(byte[] option)
        {
            if (option.Length >= 4 && option[3] == _io_channel && option[2] == (byte)ChannelType)
            {
                switch (option[0])
                {
                    // Uses the layout that getFuncParamOption writes: bypass at 5, max at 6-9, min
                    // at 10-13, rate at 14-17, mixer channel at 18, threshold at 19-22 and ratio
                    // at 23-26. Shorter options are ignored.
                    case 129:
                        if (option.Length >= 27)
                        {
                            setBypass(option[5] > 0);

                            Byte[] workArr = new byte[4];
                            workArr[0] = option[6];
                            workArr[1] = option[7];
                            workArr[2] = option[8];
                            workArr[3] = option[9];
                            // The cast truncates toward zero, so -20.7 becomes -20 before
                            // setMaxMinGain clamps it.
                            int maxGain = (int)floatExtended.fromByteArray(workArr);
                            workArr[0] = option[10];
                            workArr[1] = option[11];
                            workArr[2] = option[12];
                            workArr[3] = option[13];
                            int minGain = (int)floatExtended.fromByteArray(workArr);
                            // Both values are passed at once and both differ from the stored pair
                            // only if both changed, which matters for the conflict rules in
                            // setMaxMinGain.
                            setMaxMinGain(maxGain, minGain);
                            workArr[0] = option[14];
                            workArr[1] = option[15];
                            workArr[2] = option[16];
                            workArr[3] = option[17];
                            float rate = floatExtended.fromByteArray(workArr);
                            // Each threshold sits just below a RateTo1 value, so a float that is
                            // slightly off still maps back. For example, 1.95 passes 1.9 and gives
                            // index 3 (2.0), 3.0 also gives 3, and anything under 0.4 gives 0.
                            if (rate >= 19.0)
                            {
                                setRate(RATE_MAX);
                            }
                            else if (rate >= 9.0)
                            {
                                setRate(RATE_MAX - 1);
                            }
                            else if (rate >= 4.0)
                            {
                                setRate(RATE_MAX - 2);
                            }
                            else if (rate >= 1.9)
                            {
                                setRate(RATE_MAX - 3);
                            }
                            else if (rate >= 0.9)
                            {
                                setRate(RATE_MAX - 4);
                            }
                            else if (rate >= 0.4)
                            {
                                setRate(RATE_MAX - 5);
                            }
                            else
                            {
                                setRate(RATE_MAX - 6);
                            }

                            // The raw byte is used with no clamping.
                            setMixerInputChan(option[18]);
                            workArr[0] = option[19];
                            workArr[1] = option[20];
                            workArr[2] = option[21];
                            workArr[3] = option[22];
                            setNoiseThres(floatExtended.fromByteArray(workArr));
                            workArr[0] = option[23];
                            workArr[1] = option[24];
                            workArr[2] = option[25];
                            workArr[3] = option[26];
                            rate = floatExtended.fromByteArray(workArr);
                            // Mirrors GainRaioTo1 with thresholds just below each value. For
                            // example, 1.4 passes 1.3 and gives index 4, 1.0 passes 0.9 and gives
                            // 3, and anything under 0.4 gives 0.
                            if (rate >= 2.9)
                            {
                                setProgramGainRatio(PROG_GAIN_RATIO_MAX);
                            }
                            else if (rate >= 1.9)
                            {
                                setProgramGainRatio(PROG_GAIN_RATIO_MAX - 1);
                            }
                            else if (rate >= 1.3)
                            {
                                setProgramGainRatio(PROG_GAIN_RATIO_MAX - 2);
                            }
                            else if (rate >= 0.9)
                            {
                                setProgramGainRatio(PROG_GAIN_RATIO_MAX - 3);
                            }
                            else if (rate >= 0.6)
                            {
                                setProgramGainRatio(PROG_GAIN_RATIO_MAX - 4);
                            }
                            else if (rate >= 0.4)
                            {
                                setProgramGainRatio(PROG_GAIN_RATIO_MAX - 5);
                            }
                            else
                            {
                                setProgramGainRatio(PROG_GAIN_RATIO_MAX - 6);
                            }
                        }

                        break;

                    case 130:
                        if (option.Length >= 18)
                        {
                            // Meter values are processed only when byte 5 is 0; any other value is
                            // ignored.
                            if (option[5] == 0)
                            {
                                Byte[] workArr = new byte[4];
                                workArr[0] = option[6];
                                workArr[1] = option[7];
                                workArr[2] = option[8];
                                workArr[3] = option[9];
                                float workVal = floatExtended.fromByteArray(workArr);
                                // Converts a linear value to dB plus 20. For example, 0.1 gives
                                // -20 + 20 = 0 and 1.0 gives 20.
                                float chanVal = (float)(20.0 * Math.Log10(workVal) + 20);
                                workArr[0] = option[10];
                                workArr[1] = option[11];
                                workArr[2] = option[12];
                                workArr[3] = option[13];
                                workVal = floatExtended.fromByteArray(workArr);
                                // The gain has no +20 offset, so 1.0 gives 0 dB and 2.0 gives
                                // about 6 dB.
                                float workGain = (float)(20.0 * Math.Log10(workVal));
                                workArr[0] = option[14];
                                workArr[1] = option[15];
                                workArr[2] = option[16];
                                workArr[3] = option[17];
                                workVal = floatExtended.fromByteArray(workArr);
                                float inPutVal = (float)(20.0 * Math.Log10(workVal) + 20);
                                updateMeters(chanVal, workGain, inPutVal);
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Builds the same 27-byte layout that processOption's code 129 branch parses, so a value
        /// sent and read back ends up on the same index.
        /// </summary>
        internal override byte[] getFuncParamOption()
        {
            byte[] retArr = new byte[27];
            retArr[0] = 129;
            retArr[1] = 25;
            retArr[2] = (byte)ChannelType;
            retArr[3] = (byte)IO_channel;
            retArr[4] = 40;
            if (Bypass == true)
            {
                retArr[5] = 1;
            }
            else
            {
                retArr[5] = 0;
            }

            // The gains are stored as ints but sent as floats, so -20 goes out as -20.0f.
            Byte[] workArr = floatExtended.toByteArray((float)_maxGain);
            retArr[6] = workArr[0];
            retArr[7] = workArr[1];
            retArr[8] = workArr[2];
            retArr[9] = workArr[3];

            workArr = floatExtended.toByteArray((float)_minGain);
            retArr[10] = workArr[0];
            retArr[11] = workArr[1];
            retArr[12] = workArr[2];
            retArr[13] = workArr[3];

            // Sends the table value, not the index. For example, index 3 sends 2.0, which
            // processOption maps back to 3.
            workArr = floatExtended.toByteArray(RateTo1);
            retArr[14] = workArr[0];
            retArr[15] = workArr[1];
            retArr[16] = workArr[2];
            retArr[17] = workArr[3];

            // The cast keeps only the low byte, so 256 would go out as 0.
            retArr[18] = (byte)_mixInChan;

            workArr = floatExtended.toByteArray(_noiseThresh);
            retArr[19] = workArr[0];
            retArr[20] = workArr[1];
            retArr[21] = workArr[2];
            retArr[22] = workArr[3];

            workArr = floatExtended.toByteArray(GainRaioTo1);
            retArr[23] = workArr[0];
            retArr[24] = workArr[1];
            retArr[25] = workArr[2];
            retArr[26] = workArr[3];
            return (retArr);
        }

        /// <summary>
        /// The cast throws if func is not an ancFunc. Bypass and link group are not compared, so
        /// two blocks that differ only in those count as equal.
        /// </summary>
        public override bool compare(dspFunc func)
        {
            ancFunc anc = (ancFunc)func;
            return (MaxGain == anc.MaxGain &&
                MinGain == anc.MinGain &&
                Rate == anc.Rate &&
                MixerInputChannel == anc.MixerInputChannel &&
                NoiseThreshold == anc.NoiseThreshold &&
                ProgramAudioGainRatio == anc.ProgramAudioGainRatio);
        }

        /// <summary>
        /// Draws labels at hOffset + 16 and values at hOffset + 150 (the ratio at + 170), in rows
        /// 15 units apart from vOffset; the row at 75 is left empty. The brush and font are
        /// disposed at the end.
        /// </summary>
        public override void Print(System.Drawing.Printing.PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            Graphics gp = ev.Graphics;
            Brush blackBrush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10);
            gp.DrawString("Block Type:", font, blackBrush, 16 + hOffset, 0 + vOffset);
            gp.DrawString("Maximum Gain:", font, blackBrush, 16 + hOffset, 15 + vOffset);
            gp.DrawString("Minimum (Base) Gain:", font, blackBrush, 16 + hOffset, 30 + vOffset);
            gp.DrawString("Gain Change Rate:", font, blackBrush, 16 + hOffset, 45 + vOffset);
            gp.DrawString("Link Group", font, blackBrush, 16 + hOffset, 60 + vOffset);
            gp.DrawString("Mixer Input Channel:", font, blackBrush, 16 + hOffset, 90 + vOffset);
            gp.DrawString("Noise Threshold:", font, blackBrush, 16 + hOffset, 105 + vOffset);
            gp.DrawString("Prog./ Ambient Gain Ratio:", font, blackBrush, 16 + hOffset, 120 + vOffset);
            gp.DrawString("Bypassed", font, blackBrush, 16 + hOffset, 135 + vOffset);
            gp.DrawString(Bypass ? "Bypassed" : "Not Bypassed", font, blackBrush, 150 + hOffset, 135 + vOffset);
            // A negative link group, such as the -1 set by resetValues, prints as "None".
            gp.DrawString(_linkGroup >= 0 ? _linkGroup.ToString() : "None", font, blackBrush, 150 + hOffset, 60 + vOffset);
            gp.DrawString("ANC Block", font, blackBrush, 140 + hOffset, 0 + vOffset);
            gp.DrawString(MaxGain.ToString() + " dB", font, blackBrush, 150 + hOffset, 15 + vOffset);
            gp.DrawString(MinGain.ToString() + " dB", font, blackBrush, 150 + hOffset, 30 + vOffset);
            gp.DrawString(RateTo1.ToString() + " s/dB", font, blackBrush, 150 + hOffset, 45 + vOffset);
            // Shown one-based, so channel 0 prints as "Mixer Input 1".
            gp.DrawString("Mixer Input " + (MixerInputChannel + 1).ToString(), font, blackBrush, 150 + hOffset, 90 + vOffset);
            gp.DrawString(NoiseThreshold.ToString() + " dBu", font, blackBrush, 150 + hOffset, 105 + vOffset);
            // The ratio is printed from fixed text that matches GainRaioTo1; an index outside 0..6
            // prints nothing.
            switch (ProgramAudioGainRatio)
            {
                case 0:
                    gp.DrawString("0.3 :1", font, blackBrush, 170 + hOffset, 120 + vOffset);
                    break;

                case 1:
                    gp.DrawString("0.5 :1", font, blackBrush, 170 + hOffset, 120 + vOffset);
                    break;

                case 2:
                    gp.DrawString("0.7 :1", font, blackBrush, 170 + hOffset, 120 + vOffset);
                    break;

                case 3:
                    gp.DrawString("1.0 :1", font, blackBrush, 170 + hOffset, 120 + vOffset);
                    break;

                case 4:
                    gp.DrawString("1.4 :1", font, blackBrush, 170 + hOffset, 120 + vOffset);
                    break;

                case 5:
                    gp.DrawString("2.0 :1", font, blackBrush, 170 + hOffset, 120 + vOffset);
                    break;

                case 6:
                    gp.DrawString("3.0 :1", font, blackBrush, 170 + hOffset, 120 + vOffset);
                    break;

                default:
                    break;
            }

            blackBrush.Dispose();
            font.Dispose();
        }

        #endregion
    }
}
