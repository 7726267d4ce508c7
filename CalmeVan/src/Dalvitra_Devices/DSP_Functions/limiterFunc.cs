/*
 * Models a limiter block on a DSP: it holds threshold, ratio, attack, release, attenuation bus and
 * detector type, keeps meter readings, and moves these values between the UI, XML files and the
 * device. Each public property checks a new value, stores it through a protected set* method that
 * raises the matching UI event, then calls sendFuncParamUpdate, whose packet getFuncParamOption
 * builds. Device packets come back through processOption, which calls the set* methods directly.
 * Meter packets become dBu values in meters, which raises onMeterChange. Saving and loading share
 * the element names Limiter_Function and Limiter.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// Most accessors and set* methods are virtual, and a subclass can override them to pin a
    /// value, as clipLimFunc does for ratio and attenuation bus.
    /// </summary>
    public class limiterFunc : dspFunc 
    {
        
        /// <summary>
        /// setThreshold clamps the threshold into -20..20, and Print shows it as dBu; the default
        /// sits at the top of that range, 20.
        /// </summary>
        public const int THRESHOLDMAX = 20; public const int THRESHOLDMIN = -20;
        public const int THRESHOLD_DEFAULT = 20;

        /// <summary>
        /// Ratio is an index 0..8 into the table in Print, so the default 6 prints as "10 to 1".
        /// </summary>
        public const int RATIO_MIN = 0; public const int RATIO_MAX = 8;
        public const int RATIO_DEFAULT = 6;

        /// <summary>
        /// Attack and release are indexes 0..7 into the ms/dB tables in Print; the default 4 gives
        /// 5 ms/dB attack and 100 ms/dB release.
        /// </summary>
        public const int ATTACK_MIN = 0; public const int ATTACK_MAX = 7;
        public const int ATTACK_DEFAULT = 4;
        /// <summary>
        /// Exposed through AttackMin; the Attack range check uses ATTACK_MIN, not this value.
        /// </summary>
        protected byte _attackMin;

        public const int RELEASE_MIN = 0; public const int RELEASE_MAX = 7;
        public const int RELEASE_DEFAULT = 4;
        protected byte _releaseMin;

        public const int ATTENBUSMIN = 0;
        public const int ATTENBUS_NONE = 0;
        public const int ATTENBUS_DEFAULT = 0;
        
        /// <summary>
        /// An instance field rather than a constant, so each object can narrow the AttenBus upper
        /// bound; clipLimFunc sets it to 0.
        /// </summary>
        public          int ATTENBUSMAX = 2;

        /// <summary>
        /// Raised after threshold, ratio, attack, release and detector-type changes, following the
        /// specific event; attenuation bus changes do not raise it.
        /// </summary>
        public event CalmeVan.Delegates.delegateUIEvent limiterChange;
        public const int COMPTYPE_AVG = 1;
        public const int COMPTYPE_PEAK = 0;
        public const int COMPTYPE_DEFAULT = 0;
        protected byte _attenuationBus;
        /// <summary>
        /// Stored and returned through AttenBusOffset without validation; it is written to neither
        /// the XML nor the device packet.
        /// </summary>
        protected int _attenBusOffset;
        protected byte _compType;

        protected int _threshold = THRESHOLD_DEFAULT;
        protected byte _ratio = RATIO_DEFAULT;
        protected byte _attack = ATTACK_DEFAULT;
        protected byte _release = RELEASE_DEFAULT;

        /// <summary>
        /// Besides bounding the meter display, METERMAX, 60, also serves as the y offset of the
        /// Release row in Print.
        /// </summary>
        public const int METERMAX = 60;
        public const int METERMIN = 0;

        //added for metering:
        protected int _meter_gainRed = 0;
        /// <summary>
        /// Starts at -50 until the first meter packet arrives, while clearMeters resets it to -90.
        /// </summary>
        protected int _meter_input = -50;
        protected bool _meter_threshold = false;

        //for use in UIs only:
        public event CalmeVan.Delegates.delegateUIEvent onMeterChange;
        public event CalmeVan.Delegates.delegateUIEvent onThresholdChange;
        public event CalmeVan.Delegates.delegateUIEvent onRatioChange;
        public event CalmeVan.Delegates.delegateUIEvent onAttackChange;
        public event CalmeVan.Delegates.delegateUIEvent onReleaseChange;
        public event CalmeVan.Delegates.delegateUIEvent onAttenBusChange;
        public event CalmeVan.Delegates.delegateUIEvent onCompTypeChange;

        /// <summary>
        /// Only reported through LimterSupportsAvgDetector; the CompType setter does not consult
        /// it.
        /// </summary>
        protected bool _supportsAvgDetector = true;
        
        public limiterFunc(DalvitraDSP dsp)
            : base(dsp)
        {
            this.titleString = "Limiter";
        }

        public override string ShortName() { return "LIMIT"; }

        public override void initCycles()
        {
            // Fills both the mono and stereo cycle slots from the limiter entry of the cycle table
            // for this DSP family, without the CyclesUpdatedFromDevice test that clipLimFunc
            // applies.
            _cyclesToComplete[0] = _cyclesToComplete[1] =        // mono/stereo cycles
                (int)dspCycles.Lookup(DSP.dspFamily, "CYCLES_LIMITER");
        }

        public override void resetValues()
        {
            // Restores the defaults directly in the fields, so no UI events are raised and nothing
            // is sent to the device; link group -1 is what Print shows as None.
            this._threshold = THRESHOLD_DEFAULT;
            this._ratio = RATIO_DEFAULT;
            this._attack = ATTACK_DEFAULT;
            this._release = RELEASE_DEFAULT;
            this._attenuationBus = ATTENBUS_DEFAULT;
            this._compType = COMPTYPE_DEFAULT;

            this._bypass = false;
            this._linkGroup = -1;
        }

        public override CalmeVanConstants.DSPFUNCTIONTYPES type { get { return CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER; } internal set { } }

        public virtual byte AttenBus
        {
            get { return this._attenuationBus; }
            set
            {
                // A change applies only if it differs and lies within ATTENBUSMIN..ATTENBUSMAX;
                // with the base maximum of 2, only 0, 1 and 2 pass, and anything else is dropped
                // without notice.
                if (value != this._attenuationBus && value <= ATTENBUSMAX && value >= ATTENBUSMIN)
                {
                    this.setAttenBus(value);
                    this.sendFuncParamUpdate();                
                }
            }
        }
        /// <summary>
        /// Raises only onAttenBusChange; unlike the other set* methods it neither calls
        /// onLinkedValueChange nor raises limiterChange.
        /// </summary>
        protected virtual void setAttenBus(byte value)
        {
            this._attenuationBus = value;
            this.onAttenBusChange?.Invoke();
        }

        public virtual int AttenBusOffset
        {
            get { return this._attenBusOffset; }
            set { _attenBusOffset = value; }
        }

        public virtual int Threshold
        {
            get { return this._threshold; }
            set
            {
                // The inequality is tested against the raw value before clamping, so assigning 30
                // when the threshold is already 20 still calls setThreshold and
                // sendFuncParamUpdate, though the stored value stays 20.
                if (value != this._threshold)
                {
                    this.setThreshold(value);
                    this.sendFuncParamUpdate();
                }           
            }
        }

        /// <summary>
        /// Clamps rather than rejects: 35 becomes 20 and -40 becomes -20. It then raises
        /// onThresholdChange, calls onLinkedValueChange and raises limiterChange, the order each
        /// parameter setter here follows except setAttenBus.
        /// </summary>
        protected virtual void setThreshold(int value)
        {
            if (value > THRESHOLDMAX)
                value = THRESHOLDMAX;
            if (value < THRESHOLDMIN)
                value = THRESHOLDMIN;

            this._threshold = value;
            this.onThresholdChange?.Invoke();
            this.onLinkedValueChange(this);
            this.limiterChange?.Invoke();
        }

        public virtual byte Ratio
        {
            get { return this._ratio; }
            set
            {
                // Values outside 0..8, or equal to the current ratio, are dropped without notice.
                if (value != this._ratio && value <= RATIO_MAX && value >= RATIO_MIN)
                {
                    this.setRatio(value);
                    this.sendFuncParamUpdate();
                }
            }
        }

        protected virtual void setRatio(byte value)
        {
            this._ratio = value;
            this.onRatioChange?.Invoke();
            this.onLinkedValueChange(this);
            this.limiterChange?.Invoke();
        }

        public byte AttackMin
        {
            get{return _attackMin;}
            // Writable only inside the assembly.
            internal set { _attackMin = value; }
        }

        /// <summary>
        /// Not virtual, unlike the other parameter properties; subclasses change its behaviour
        /// through setAttack instead.
        /// </summary>
        public byte Attack
        {
            get { return this._attack; }
            set
            {
                if (value != this._attack && value <= ATTACK_MAX && value >= ATTACK_MIN)
                {
                    this.setAttack(value);
                    this.sendFuncParamUpdate();
                }
            }
        }

        protected virtual void setAttack(byte value)
        {
            this._attack = value;
            this.onAttackChange?.Invoke();
            this.onLinkedValueChange(this);
            this.limiterChange?.Invoke();
        }

        public virtual byte Release
        {
            get { return this._release; }
            set
            {
                // Values outside 0..7, or equal to the current release, are ignored.
                if (value != this.Release && value <= RELEASE_MAX && value >= RELEASE_MIN)
                {
                    this.setRelease(value);
                    this.sendFuncParamUpdate();
                }
            }
        }

        public int ReleaseMin
        {
            get{return _releaseMin;}
            // The int is cast to byte, so values outside 0..255 wrap; 256 becomes 0.
            internal set { _releaseMin = (byte)value; }
        }

        protected virtual void setRelease(byte value)
        {
            this._release = value;
            this.onReleaseChange?.Invoke();
            this.onLinkedValueChange(this);
            this.limiterChange?.Invoke();
        }

        public virtual byte CompType
        {
            get { return this._compType; }
            set
            {
                // Only 0 (COMPTYPE_PEAK) or 1 (COMPTYPE_AVG) is accepted.
                if (value != this._compType && value <= COMPTYPE_AVG && value >= COMPTYPE_PEAK)
                {
                    this.setCompType(value);
                    this.sendFuncParamUpdate();
                }
            }
        }

        protected virtual void setCompType(byte value)
        {
            this._compType = value;
            this.onCompTypeChange?.Invoke();
            this.onLinkedValueChange(this);
            this.limiterChange?.Invoke();
        }

        public virtual bool LimterSupportsAvgDetector
        {
            get { return _supportsAvgDetector; }
            set { _supportsAvgDetector = value; }
        }

        /// <summary>
        /// if no meters are being updated
        /// </summary>
        public bool metersActive
        {
            get
            {
                // True when a UI has subscribed to onMeterChange, or when a forced meter request
                // is pending on a block whose number is not -1.
                return (this.onMeterChange != null ||
                        (this._forceRequestMeters > 0 && !(this._block == -1)));
                //only return true if we have a valid block type (for limiters that have been removed)
            }
        }

        /// <summary>
        /// How far into compression
        /// </summary>
        public int Meter_gainRed_dB
        {
            // A block of -1 reads as no reduction, whatever value is stored.
            get { return (this._block == -1) ? 0 : this._meter_gainRed; }
            set
            {
                this._meter_gainRed = value;
                this.onMeterChange?.Invoke();
            }
        }

        public bool Meter_threshold
        {
            get { return (this._block == -1) ? false : this._meter_threshold; }
            set
            {
                this._meter_threshold = value;
                this.onMeterChange?.Invoke();
            }
        }

        public int Meter_input_dBu
        {
            // A block of -1 reads as -90, the same value clearMeters stores. The setter raises
            // onMeterChange only on an actual change, whereas the other two meter setters raise it
            // on every write.
            get { return (this._block == -1) ? -90 : this._meter_input; }
            set
            {
                if (this._meter_input != value)
                {
                    this._meter_input = value;
                    this.onMeterChange?.Invoke();
                }
            }
        }

        public int Meter_output_dBu
        {
            // Reduction is stored as a negative dB figure, so 20 dBu in with -6 dB reduction gives
            // 14 dBu; this reads the raw fields, so it ignores the block -1 defaults of the
            // getters above.
            get { return this._meter_input + this._meter_gainRed; }
        }

        /// <summary>
        /// Called to set the meter values for the Limiter/Gate block
        /// </summary>
        /// <param name="input_dBu">dBu, can be from -88 to 34 and must match step interval</param>
        /// <param name="reduction_dB">dB in compression, 0=>not in compression</param>
        public void meters(int input_dBu, int reduction_dB)
        {
            // Both values are stored without range checks, then Meter_threshold is recomputed:
            // with Threshold 4, an input of 4 or more marks the limiter as at threshold. One
            // onMeterChange then covers all three values.
            this._meter_input = input_dBu;
            this._meter_gainRed = reduction_dB;

            this._meter_threshold = (this._meter_input >= this.Threshold);

            this.onMeterChange?.Invoke();
        }

        internal override void clearMeters()
        {
            // Stores -90 dBu with 0 dB reduction; since Threshold never drops below -20, this
            // always leaves Meter_threshold false.
            meters(-90, 0);
        }

        /*
         * Writes the xml configuration out to a stream.  this is all the information needed to run the block
         * completely - including placement on the interface
         */
        public override void SaveConfigToStream(System.IO.Stream stream, System.Text.Encoding encoding)
        {
            // The writer is flushed but not disposed, so the stream stays under the caller's
            // control; the root name must match the one LoadConfigFromStream checks.
            XmlTextWriter XmlOut = new XmlTextWriter(stream, encoding);
            XmlOut.Formatting = Formatting.Indented;
            XmlOut.WriteStartDocument();
            XmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            XmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            XmlOut.WriteStartElement("Limiter_Function");
            SaveConfigToXml(XmlOut);
            XmlOut.WriteEndElement();
            XmlOut.WriteEndDocument();
            XmlOut.Flush();
        }

        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter XmlOut = new XmlTextWriter(stream, encoding);
            XmlOut.Formatting = Formatting.Indented;
            XmlOut.WriteStartDocument();
            XmlOut.WriteStartElement("Limiter_Function");
            // Copy level 1 omits Block, window position and LinkGroup, so only the sound
            // parameters travel with the copy.
            SaveToXml(XmlOut, 1);
            XmlOut.WriteEndElement();
            XmlOut.WriteEndDocument();
            XmlOut.Flush();
        }

        public override void CopyToStream(Stream stream, Encoding encoding, int copyLevel)
        {
            XmlTextWriter XmlOut = new XmlTextWriter(stream, encoding);
            XmlOut.Formatting = Formatting.Indented;
            XmlOut.WriteStartDocument();
            XmlOut.WriteStartElement("Limiter_Function");
            SaveToXml(XmlOut, copyLevel);
            XmlOut.WriteEndElement();
            XmlOut.WriteEndDocument();
            XmlOut.Flush();
        }

        /// <summary>
        /// Level 0 writes placement plus every parameter, level 1 only the parameters, and a
        /// negative level drops placement but keeps LinkGroup. Fields are written directly,
        /// bypassing any subclass overrides of the properties.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("Limiter");

            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", this._block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", this.ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", this.ctrlLocation.Y.ToString());
            }

            // With a negative block only an empty Limiter element, plus placement at level 0, is
            // written.
            if (this.block >= 0)                         // must have a valid destination
            {
                xmlOut.WriteAttributeString("Threshold", this._threshold.ToString());
                xmlOut.WriteAttributeString("Ratio", this._ratio.ToString());
                xmlOut.WriteAttributeString("Attack", this._attack.ToString());
                xmlOut.WriteAttributeString("Release", this._release.ToString());
                xmlOut.WriteAttributeString("Bypass", this._bypass.ToString());
                xmlOut.WriteAttributeString("AttenBus", this._attenuationBus.ToString());
                xmlOut.WriteAttributeString("CompType", this._compType.ToString());

                if (level <= 0)
                {
                    xmlOut.WriteAttributeString("LinkGroup", this._linkGroup.ToString());
                }
            }

            xmlOut.WriteEndElement();
        }

        /*
         *  pulls the configuration from the xml stream.  Fills all class members as necessary
         */
        public override void LoadConfigFromStream(System.IO.Stream stream, bool SaveToDevice)
        {
            // Whitespace handling is off so that, once MoveToContent reaches the root, one Read in
            // LoadConfigFromXml reaches the Limiter element.
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            // Any other root is ignored without error, and LoadConfigFromXml's return value is
            // dropped.
            if (xmlIn.Name == "Limiter_Function")
                this.LoadConfigFromXml(xmlIn, SaveToDevice);
        }
        // parses header first
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool loadSucceed = false;

            // Moves from the root to its first child; the method returns false unless that child
            // is named Limiter.
            xmlIn.Read();       // gets us off the ground

            if (xmlIn.Name == "Limiter")
            {
                this.no_device_update = !SaveToDevice;
                loadSucceed = true;
                // Each attribute is optional, and a missing one keeps the current value; malformed
                // text makes Parse throw partway through, leaving earlier fields already changed.
                string input = xmlIn.GetAttribute("Block");
                if (input != null)
                    this.block = int.Parse(input);

                input = xmlIn.GetAttribute("WindowLocX");
                if (input != null)
                    this.ctrlLocation.X = int.Parse(input);

                input = xmlIn.GetAttribute("WindowLocY");
                if (input != null)
                    this.ctrlLocation.Y = int.Parse(input);

                // block may just have come from the Block attribute; a level-1 copy has none, so
                // the target's own block decides whether the parameters load.
                if (this.block >= 0)          // must have a valid source/destination
                {
                    // Held true across the property assignments; afterwards it is cleared, and
                    // only when SaveToDevice is true does one sendFuncParamUpdate send the whole
                    // set.
                    this.no_device_update = true;
                    input = xmlIn.GetAttribute("Threshold");
                    if (input != null)
                        this.Threshold = int.Parse(input);
                    // Each value passes through its property's own check: an out-of-range Ratio,
                    // Attack, Release, AttenBus or CompType is skipped without notice, Threshold
                    // is clamped, and numbers above 255 make byte.Parse throw.
                    input = xmlIn.GetAttribute("Ratio");
                    if (input != null)
                        this.Ratio = byte.Parse(input);
                    input = xmlIn.GetAttribute("Attack");
                    if (input != null)
                        this.Attack = byte.Parse(input);
                    input = xmlIn.GetAttribute("Release");
                    if (input != null)
                        this.Release = byte.Parse(input);
                    input = xmlIn.GetAttribute("Bypass");
                    if (input != null)
                        this.Bypass = bool.Parse(input);
                    input = xmlIn.GetAttribute("AttenBus");
                    if (input != null)
                        this.AttenBus = byte.Parse(input);
                    input = xmlIn.GetAttribute("CompType");
                    if (input != null)
                        this.CompType = byte.Parse(input);

                    // linkGroup is assigned with the flag following SaveToDevice, not forced true
                    // as for the parameters above.
                    this.no_device_update = !SaveToDevice;

                    input = xmlIn.GetAttribute("LinkGroup");
                    if (input != null)
                        this.linkGroup = int.Parse(input);

                    this.no_device_update = false;
                    if (SaveToDevice)
                    {
                        sendFuncParamUpdate();
                    }
                }
                
                // Also reached when block is negative, so the flag is cleared after every load
                // whose element name matches.
                this.no_device_update = false;
            }

            return loadSucceed;
        }

        internal override byte[] meterOption
        {
            get
            {
                // Builds a 6-byte meter request only while metersActive is true; null tells the
                // caller there is nothing to request.
                if (metersActive)
                {
                    byte[] meterOp = new byte[6];
                    meterOp[0] = 130;
                    meterOp[1] = 4;
                    meterOp[2] = (byte)this.ChannelType;
                    meterOp[3] = (byte)this.IO_channel;
                    meterOp[4] = 5;          // offset within the IO_device function type
                    meterOp[5] = 0;          // meters
                    return meterOp;
                }
                return null;
            }
        }


        internal override void processOption(byte[] option)
        {
            // Requires 12 bytes so the parameter case can read bytes 5..11, and discards packets
            // for another channel number or channel type.
            if (option.Length < 12)
                return;
            else if (option[3] != this._io_channel || option[2] != (byte)this.ChannelType)
                return;

            switch (option[0])
            {
                // Parameter packet in the getFuncParamOption layout; byte 6 is threshold + 100, so
                // 96 becomes -4. The set* methods raise UI events without sending the values back,
                // and apart from the threshold clamp they store the bytes without range checks.
                case 129:
                {
                    this.setBypass(option[5] > 0);
                    this.setThreshold((int)option[6]-100);
                    this.setRatio(option[7]);
                    this.setAttack(option[8]);
                    this.setRelease(option[9]);
                    this.setAttenBus(option[10]);
                    this.setCompType(option[11]);
                }
                    break;
                    
                case 130:
                {
                    // A meter packet needs 14 bytes and byte 5 equal to 0; bytes 6..9 and 10..13
                    // are two floats read by floatExtended.fromByteArray.
                    if (option.Length >= 14 && option[5] == 0)
                    {
                        byte[] floatBytes = new byte[] { option[6], option[7], option[8], option[9] };
                        float level = GalraZo.floatExtended.fromByteArray(floatBytes, 0);
                        int input_dBu = -100;
                        // The log is skipped for zero or negative levels, which keep -100; a level
                        // of 2.0 gives 20*0.301+20 = 26.02, truncated to 26 dBu.
                        if (level > 0f)
                            input_dBu = (int)(20d * Math.Log10(level) + 20d);

                        floatBytes[0] = option[10];
                        floatBytes[1] = option[11];
                        floatBytes[2] = option[12];
                        floatBytes[3] = option[13];
                        level = GalraZo.floatExtended.fromByteArray(floatBytes, 0);
                        // A factor of 0.25 gives -12.04 dB, truncated toward zero to -12; 1.0
                        // gives 0, meaning no reduction.
                        int reduction_dB = (int)(20d * Math.Log10(level));
                        this.meters(input_dBu, reduction_dB);
                    }
                }
                    break;
            }
        }

        public override bool compare(dspFunc func)
        {
            // The cast throws InvalidCastException for a function that is not a limiterFunc;
            // AttenBus and link group are not compared.
            limiterFunc original = (limiterFunc)func;

            return Attack == (original.Attack) &&
                Bypass == (original.Bypass) &&
                Release == (original.Release) &&
                Ratio == (original.Ratio) &&
                Threshold == (original.Threshold) &&
                CompType == (original.CompType);
        }

        // function will bypass, threshold, ratio, attack, release, attenBus, compType
        internal override byte[] getFuncParamOption()
        {
            // Byte 1 holds 10, the number of bytes after the first two, and bytes 5..11 carry
            // bypass, threshold + 100, ratio, attack, release, attenuation bus and detector type,
            // the same layout processOption reads.
            byte[] option = new byte[12];

            option[0] = 129;
            option[1] = 10;
            option[2] = (byte)this.ChannelType;
            option[3] = (byte)this.IO_channel;
            option[4] = 5;      // value when function started

            if (this.Bypass)        //bypass
                option[5] = 0x01;
            else
                option[5] = 0x00;

            // Threshold -20..20 maps to 80..120, for example -12 to 88, so the byte does not wrap.
            option[6] = (byte)(this._threshold+100);
            option[7] = (byte)(this._ratio);
            option[8] = (byte)(this._attack);
            option[9] = (byte)(this._release);
            option[10] = (byte)(this._attenuationBus);
            option[11] = (byte)(this._compType);
            return option;
        }

       

        /// <summary>
        /// print block details
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="vOffset"></param>
        /// <param name="hOffset"></param>
        public override void Print(System.Drawing.Printing.PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            System.Drawing.Graphics graphicsObj = ev.Graphics;
            // Brush and font are created on each call and disposed at the end; the page Graphics
            // is left to the print event.
            System.Drawing.Brush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Font printFont = new System.Drawing.Font("Times New Roman", 10.0f);
            // Labels sit at x 16 and values at x 140, each offset by hOffset, on rows 15 units
            // apart from vOffset; METERMAX, 60, places the Release row, and the Type row drops to
            // 130.
            graphicsObj.DrawString("Block Type:", printFont, drawBrush, 16+hOffset, vOffset);
            graphicsObj.DrawString("Threshold:", printFont, drawBrush, 16+hOffset, 15+vOffset);
            graphicsObj.DrawString("Ratio:", printFont, drawBrush, 16+hOffset, 30+vOffset);
            graphicsObj.DrawString("Attack:", printFont, drawBrush, 16+hOffset, 45+vOffset);
            graphicsObj.DrawString("Release:", printFont, drawBrush, 16+hOffset, METERMAX +vOffset);
            graphicsObj.DrawString("Attenuation Bus:", printFont, drawBrush, 16 + hOffset, 75 + vOffset);
            graphicsObj.DrawString("Link Group:", printFont, drawBrush, 16 + hOffset, 90 + vOffset);
            graphicsObj.DrawString("Bypass:", printFont, drawBrush, 16+hOffset, 105+vOffset);
            graphicsObj.DrawString("Type:", printFont, drawBrush, 16 + hOffset, 130 + vOffset);

            graphicsObj.DrawString(this.Threshold + "dBu", printFont, drawBrush, 140+hOffset, 15+vOffset);
            string value = "";
            switch (this.Ratio)
            {
                case 0: value = "1.2 to 1"; break;
                case 1: value = "1.5 to 1"; break;
                case 2: value = "2 to 1"; break;
                case 3: value = "3 to 1"; break;
                case 4: value = "4 to 1"; break;
                case 5: value = "6 to 1"; break;
                case 6: value = "10 to 1"; break;
                case 7: value = "20 to 1"; break;
                case 8: value = "Infinite to 1"; break;
            }
            graphicsObj.DrawString(value, printFont, drawBrush, 140 + hOffset, 30 + vOffset);
            // Any CompType other than 1 prints as Peak Detector.
            graphicsObj.DrawString(this.CompType == COMPTYPE_AVG ? "Average Detector" : "Peak Detector", printFont, drawBrush, 140 + hOffset, 130 + vOffset);

            switch ((int)this.Attack)
            {
                case 0: value = "0.2 ms/dB"; break;
                case 1: value = "0.5 ms/dB"; break;
                case 2: value = "1 ms/dB"; break;
                case 3: value = "2 ms/dB"; break;
                case 4: value = "5 ms/dB"; break;
                case 5: value = "10 ms/dB"; break;
                case 6: value = "20 ms/dB"; break;
                case 7: value = "50 ms/dB"; break;
            }
            graphicsObj.DrawString(value, printFont, drawBrush, 140 + hOffset, 45 + vOffset);

            switch ((int)this.Release)
            {
                case 0: value = "5 ms/dB"; break;
                case 1: value = "10 ms/dB"; break;
                case 2: value = "20 ms/dB"; break;
                case 3: value = "50 ms/dB"; break;
                case 4: value = "100 ms/dB"; break;
                case 5: value = "200 ms/dB"; break;
                case 6: value = "500 ms/dB"; break;
                case 7: value = "1000 ms/dB"; break;
            }
            graphicsObj.DrawString(value, printFont, drawBrush, 140 + hOffset, METERMAX + vOffset);
            graphicsObj.DrawString(this.AttenBus.ToString(), printFont, drawBrush, 140 + hOffset, 75 + vOffset);
            // A negative link group, such as the -1 from resetValues, prints as None.
            graphicsObj.DrawString(this._linkGroup >= 0 ? this._linkGroup.ToString() : "None", printFont, drawBrush, 140 + hOffset, 90 + vOffset);
            graphicsObj.DrawString(this.Bypass ? "Bypassed" : "Not Bypassed", printFont, drawBrush, 140 + hOffset, 105 + vOffset);
            //top title
            graphicsObj.DrawString("Limiter Block", printFont, drawBrush, 140 + hOffset, 0 + vOffset);
            drawBrush.Dispose();
            printFont.Dispose();
        }
    }
}
