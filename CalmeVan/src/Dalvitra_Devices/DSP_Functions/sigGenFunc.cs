using GalraZo;
using CalmeVan.Delegates;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using System.Xml;
using System.Text;
using CalmeVan.Dalvitra_Devices;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// Represents a Signal Generator DSP Function in code
    /// Class : sigGenFunc
    /// </summary>
 
    public sealed class sigGenFunc : dspFunc
    {
        /// <summary>
        /// Max value of gain in dBu
        /// </summary>
        public const float MAX_GAIN_VALUE = 20f;
        /// <summary>
        /// Minimum value of gain (excluding off) in dBu
        /// </summary>
        public const float MIN_GAIN_VALUE = -50f;
        /// <summary>
        /// How to set gain to off.
        /// </summary>
        public const float OFF_GAIN_VALUE = -51f;
        /// <summary>
        /// Minimum Sine Wave Frequency
        /// </summary>
        public const int MIX_FREQ_VALUE = 20;
 
        /// <summary>
        /// Maximum Sine Wave Frequency
        /// </summary>
        public const int MAX_FREQ_VALUE = 12000;
        /// <summary>
        /// Sine wave Default Frequency
        /// </summary>
        public const int SIGGEN_FREQ_DEFAULT = 1000;

        /// <summary>
        /// Default value of gain
        /// </summary>
        public const int COMGAIN0DBU = 0x2000;

 

        /// <summary>
        /// default mode
        /// </summary>
        public const SIGNAL_GENERATOR_MODE MODE_DEFAULT = SIGNAL_GENERATOR_MODE.PINK_NOISE;
        /// <summary>
        /// called when mode changes
        /// </summary>
        public event delegateUIEvent onModeChange;

        /// <summary>
        /// called when frequency changes
        /// </summary>
        public event delegateUIEvent onFrequencyChange;
        /// <summary>
        /// Called when gain changes
        /// </summary>
        public event delegateUIEvent onGainChange;


        private SIGNAL_GENERATOR_MODE _mode = SIGNAL_GENERATOR_MODE.PINK_NOISE;

        /// <summary>
        /// If it's a sinewave, this is the frequency to send
        /// </summary>
        private int _frequency = SIGGEN_FREQ_DEFAULT;

        /// <summary>
        /// Gain of sinewave generator
        /// </summary>
        private float _gain = OFF_GAIN_VALUE;
 
        private bool _supportsGain = true;
        private bool _supportsSine = true;

 
        /// <summary>
        /// A Signal Generator Function.
        /// </summary>
        /// <param name="dsp">
        /// DSP this is attached to
        /// </param>
        public sigGenFunc(DalvitraDSP dsp) : base(dsp, "CYCLES_SIG_GEN", null)
        {
            titleString = "Signal Generator";
        }

 
        /// <summary>
        /// Short name of signal generator block
        /// </summary>
        /// <returns>short name of signal gen function</returns>
        public override string ShortName()
        {
            return ("SIG");
        }
        /// <summary>
        /// Sets default values for the generator
        /// </summary>
        public override void resetValues()
        {

            _frequency = SIGGEN_FREQ_DEFAULT;
            _gain = OFF_GAIN_VALUE;
            _bypass = false;
            _mode = SIGNAL_GENERATOR_MODE.PINK_NOISE;
        }

        /// <summary>
        /// Type of function
        /// </summary>
        public override CalmeVanConstants.DSPFUNCTIONTYPES type
        {
            get
            {
                return (CalmeVanConstants.DSPFUNCTIONTYPES.SIGNALGEN);
            }
            internal set
            {
            }
        }

 


        /// <summary>
        /// If it supports setting gain, this is used for the UI to disable
        /// or enable gain control
        /// </summary>
        public bool SupportsGain
        {
            get
            {
                return (_supportsGain);
            }
            internal set
            {
                _supportsGain = value;
                if (onGainChange != null)
                {
                    onGainChange();
                }
 
            }
        }


        /// <summary>
        /// If it supports sinewaves, this is used for the UI to disable
        /// or enable New SineWaves / Button Panel SineWaves
        /// </summary>
        public bool SupportsSineWaves
        {
            get
            {
                return (_supportsSine);
            }
            internal set
            {
                _supportsSine = value;
                if (onModeChange != null )
                {
                    onModeChange();
                }
         
            }
        }

        /// <summary>
        /// Gain in dBu
        /// </summary>
        public float GainDBU
        {
            get
            {
                // This rounds to 0.1 dB, which is the device's resolution (the value is sent as
                // tenths of a dB). -51 rounds to itself, so equality checks against OFF_GAIN_VALUE
                // still work.
                return ((float)Math.Round(_gain, 1));
            }
            set
            {
                if (_gain != value)
                {
                    // The bounds include -51 (off) and exclude anything below it. Values between
                    // -51 and -50 pass here and are then turned into off by setGaindBu.
                    if (value >= OFF_GAIN_VALUE && value <= MAX_GAIN_VALUE)
                    {

                        setGaindBu(value);
                        sendFuncParamUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the gain in dBu
        /// </summary>
        /// <param name="value">gain in dBu</param>
        private void setGaindBu(float value)
        {
            // Anything below -50 becomes the off value -51, so there is a gap between -50 and off.
            // This path also receives decoded device bytes.
            if (value < MIN_GAIN_VALUE)
            {
                value = OFF_GAIN_VALUE;
            }
            _gain = value;
            if (onGainChange != null)
            {
                onGainChange();
            }
        }

        /// <summary>
        /// If Signal Generator is off (0)
        /// </summary>
        public bool GainOFF
        {
            get
            {
                // With _gain always at -51 or at least -50, the second test adds nothing to the
                // first. It still treats any stray low value as off.
                return (_gain <= OFF_GAIN_VALUE || _gain < MIN_GAIN_VALUE);
            }
            set
            {
                if (value == true)
                {
                    // This sets the off value, fires the gain event and sends it to the
                    // device. Setting false has no effect.
                    if (this._gain != OFF_GAIN_VALUE)
                    {
                        setGaindBu(OFF_GAIN_VALUE);
                        sendFuncParamUpdate();
                    }
                }

            }
        }

        /// <summary>
        /// mode the signal generator is in.
        /// </summary>
        public SIGNAL_GENERATOR_MODE Mode
        {
            get
            {
                return (_mode);
            }
            set
            {
                if (_mode != value)
                {
                    setMode(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Sets the mode to a mode.
        /// </summary>
        /// <param name="value">mode to set to</param>
        private void setMode(SIGNAL_GENERATOR_MODE value)
        {
            _mode = value;
            if (onModeChange != null)
            {
                onModeChange();
            }
        }

        /// <summary>
        /// The frequency of the signal generator in Hz.
        /// </summary>
        public int Frequency
        {
            get
            {
                return (_frequency);
            }
            set
            {
                if (_frequency != value)
                {

                    setFrequency(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// sets frequency
        /// </summary>
        /// <param name="value">frequency in Hz of signal generator to set to</param>
        private void setFrequency(int value)
        {
            // The frequency is clamped to 20–12000 Hz, which keeps it within the two bytes that
            // carry it.
            if (value < MIX_FREQ_VALUE)
            {
                value = MIX_FREQ_VALUE;
            }

            if (value > MAX_FREQ_VALUE)
            {
                value = MAX_FREQ_VALUE;
            }
            _frequency = value;
            if (onFrequencyChange != null)
            {
                onFrequencyChange();
            }
        }

        /// <summary>
        /// Saves this device's configuration to a file, gets passed to SaveToXml
        /// </summary>
        /// <param name="stream">
        /// A file stream to save to
        /// </param>
        public override void SaveConfigToStream(Stream stream,Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            xmlOut.WriteStartElement("Sig_Gen_Function");

            this.SaveConfigToXml(xmlOut);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Copies the current signal generator
        /// </summary>
        /// <param name="stream"></param>
        public override void CopyToStream(Stream stream,Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Sig_Gen_Function");
            this.SaveToXml(xmlOut, 1);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }


        /// <summary>
        /// Helper function to save the device to XML
        /// </summary>
        /// <param name="xmlOut">
        /// Object to save to
        /// </param>
        ///
        /// <param name="level">
        /// 0: Save all settings when saving a configuration entire (default/normal)
        /// 1: When copying settings, don't save IO_channel/linkgroup
        /// 2: When full sweeping, don't linkgroup
        /// </param>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("SIG_GEN");
            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
            }
            if (block >= 0)
            {
                // Channel is written but not read back during load.
                xmlOut.WriteAttributeString("Channel", channel.ToString());
                xmlOut.WriteAttributeString("Frequency", _frequency.ToString());
                xmlOut.WriteAttributeString("Mode", _mode.ToString());
                xmlOut.WriteAttributeString("GainDBU", GainDBU.ToString(CultureInfo.InvariantCulture));
                xmlOut.WriteAttributeString("Bypass", this.Bypass.ToString());
                if (level <= 0)
                {
                    xmlOut.WriteAttributeString("Linkgroup", _linkGroup.ToString());
                }

            }
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Gets current configuration from a file and restores the signal generator
        /// </summary>
        /// <param name="stream">
        /// a FileStream
        /// </param>
        public override void LoadConfigFromStream(Stream stream,bool SaveToDevice)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();
            if (xmlIn.Name == "Sig_Gen_Function")
            {
                this.LoadConfigFromXml(xmlIn,SaveToDevice);
            }
        }



        /// <summary>
        /// Parse configuration from XML data, calls on stream version of this function
        /// </summary>
        /// <param name="xmlIn">
        /// al XmlTextReader
        /// </param>
        /// <param name="SaveToDevice">
        /// if it should save to device
        /// </param>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn,bool SaveToDevice)
        {
            bool retVal = false;
            xmlIn.Read();
            if (xmlIn.Name == "SIG_GEN")
            {
                no_device_update = !SaveToDevice;
                retVal = true;
                string temp;

                temp = xmlIn.GetAttribute("Block");
                if (temp != null) block = int.Parse(temp);

                temp = xmlIn.GetAttribute("WindowLocX");
                if (temp != null) ctrlLocation.X = int.Parse(temp);

                temp = xmlIn.GetAttribute("WindowLocY");
                if (temp != null) ctrlLocation.Y = int.Parse(temp);


                //The following sections will only load if the block
                //is allready assigned and is power > 0 (a valid block)
                if (block >= 0)
                {

                    // The attribute name differs in case from other blocks' LinkGroup; this
                    // writer emits it as "Linkgroup" for saves, not for copies (level 1 or above).
                    temp = xmlIn.GetAttribute("Linkgroup");
                    if (temp != null)
                    {
                        this.linkGroup = int.Parse(temp);
                    }

                    this.no_device_update = true;
                    temp = xmlIn.GetAttribute("Frequency");
                    if (temp != null) this.Frequency = int.Parse(temp);

                    temp = xmlIn.GetAttribute("GainDBU");
                    // A saved gain of -51 (off) passes the GainDBU setter's range test, so loading
                    // an "off" file turns the gain off.
                    if (temp != null) this.GainDBU = float.Parse(temp.Replace(',', '.'), CultureInfo.InvariantCulture);



                    temp = xmlIn.GetAttribute("Bypass");
                    if (temp != null) this.Bypass = bool.Parse(temp);



                    temp = xmlIn.GetAttribute("Mode");

                    if (temp != null)
                    {
                        // Mode is matched against enum names as written by _mode.ToString(). An
                        // unknown name leaves the mode unchanged.
                        switch (temp)
                        {
                            case "WHITE_NOISE":
                                Mode = SIGNAL_GENERATOR_MODE.WHITE_NOISE;
                            break;
                            case "PINK_NOISE":
                                Mode = SIGNAL_GENERATOR_MODE.PINK_NOISE;
                                break;
                            case "SINEWAVE":
                                Mode = SIGNAL_GENERATOR_MODE.SINEWAVE;
                                break;
                        }
                    }
                    // One combined update replaces the per-setter sends suppressed above.
                    this.no_device_update = false;
                    if(SaveToDevice) 
                        {
                        sendFuncParamUpdate();
                        }
                    
                }
                this.no_device_update = false;
            }

            return retVal;
            }

        /// <summary>
        /// Processes a configuration option for this device
        /// </summary>
        /// <param name="option">
        /// the configuration option
        /// </param>
        internal override void processOption(byte[] option)
            {
            // At least 11 bytes are required, and byte 4 must be 2, the signal generator block
            // byte used by getFuncParamOption.
            if (option.Length >= 11 && option[4] == 0x2 && option[3] == _io_channel
                && option[2] == (byte)this.ChannelType && option[0] == 0x81)
                {
                this.setBypass(option[5] > 0);
                // The mode byte is cast without a range check, so an undefined value is stored and
                // later printed as blank.
                setMode((SIGNAL_GENERATOR_MODE)option[6]);
                setFrequency(option[7] * 0x100 + option[8]);
                // DalvitraMath.dBFromBytes decodes the gain pair. setGaindBu then maps anything
                // below -50 to off.
                setGaindBu(DalvitraMath.dBFromBytes(option[9], option[10]));
                }
            }
        /// <summary>
        /// Returns true if functions are same
        /// </summary>
        /// <param name="func">second function</param>
        /// <returns>true if functions are same</returns>
        public override bool compare(dspFunc func)
            {
            // The cast throws if func is not a sigGenFunc. Gains are compared after rounding to
            // 0.1 dB.
            return (((sigGenFunc)func).Frequency == this.Frequency &&
                    ((sigGenFunc)func).Mode == this.Mode &&
            Bypass == func.Bypass &&
            ((sigGenFunc)func).GainDBU == this.GainDBU);
            }

        /// <summary>
        /// Returns option for setting up Signal Generator
        /// </summary>
        /// <returns>option to send to device</returns>
        internal override byte[] getFuncParamOption()
        {
            // Layout: 0x81, payload length 9, channel type, IO channel, block 2, bypass, mode,
            // frequency high/low, gain high/low.
            byte[] buff = new byte[11];
            buff[0] = 0x81;
            buff[1] = 9;
            buff[2] = (byte)this.ChannelType;
            buff[3] = (byte)IO_channel;
            buff[4] = 2;
            if (Bypass)
            {
                buff[5] = 1;
            }
            else
            {
                buff[5] = 0;
            }
            buff[6] = (byte)this.Mode;
            buff[7] = (byte)(Frequency / 0x100);
            buff[8] = (byte)(Frequency & 0xff);

            // Off is sent as 0x0000. Otherwise gain is tenths of a dB offset by 0x2000 (8192). For
            // example, -12.5 dBu gives -125 + 8192 = 8067 = 0x1F83.
            if (GainDBU == OFF_GAIN_VALUE)
            {
                buff[9] = 0;
                buff[10] = 0;
            }
            else
            {
                // The high byte uses float arithmetic before the cast, while the low byte
                // truncates to int first. For fractional negative tenths the two can disagree.
                buff[9] = (byte)(((GainDBU * 10 + COMGAIN0DBU) / 0x100));
                buff[10] = (byte)(((int)(GainDBU * 10) + COMGAIN0DBU) & 0xff);
            }

            return (buff);
            }

    

        /// <summary>
        /// prints the control to a printer
        /// </summary>
        /// <param name="ev">Contains graphics information for the Printer</param>
        /// <param name="vOffset">The y-location to begin printing at</param>
        /// <param name="hOffset">The x-location to begin printing at</param>
        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
            {
            Graphics g = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman",10);

            g.DrawString("Block Type:", font, brush, 16 + hOffset, vOffset + 0);
            g.DrawString("Signal Type:", font, brush, 16 + hOffset, vOffset + 15);

            g.DrawString("Signal Freq:", font, brush, 16 + hOffset, vOffset + 30);
            g.DrawString("Signal Level:", font, brush, 16 + hOffset, vOffset + 45);
            g.DrawString("Bypass:", font, brush, 16 + hOffset, vOffset + 60);

            string strVal = "";
            string strVal2 = "";

            switch (Mode)
                {
                case SIGNAL_GENERATOR_MODE.PINK_NOISE:
                    strVal = "Pink Noise";
                    break;
                case SIGNAL_GENERATOR_MODE.WHITE_NOISE:
                    strVal = "White Noise";
                    break;
                case SIGNAL_GENERATOR_MODE.SINEWAVE:
                    strVal = "Sine Wave";
                    strVal2 = Frequency + "Hz";
                    break;
                }
            g.DrawString(strVal, font, brush, 140+hOffset, vOffset+15);

            // Frequency is printed only for sine mode; noise modes leave this row blank.
            g.DrawString(strVal2, font, brush, 140 + hOffset, vOffset + 30);


            if (GainOFF)
                {
                g.DrawString("OFF", font, brush, 140 + hOffset, vOffset + 45);
                }
            else
                {
                g.DrawString(GainDBU + "dBu", font, brush, 140 + hOffset, vOffset + 45);
                }
            g.DrawString(Bypass ? "Bypassed" : "Not Bypassed", font, brush, 140 + hOffset, vOffset + 60);
           g.DrawString("Signal Generator Block", font, brush, 140 + hOffset, vOffset + 0);

            brush.Dispose();
            font.Dispose();
        }





    }
}
