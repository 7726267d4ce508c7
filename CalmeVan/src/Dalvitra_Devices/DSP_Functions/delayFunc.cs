using GalraZo;
using CalmeVan.Delegates;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using System.Text;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
    {
    /// <summary>
    /// Represents a Delay DSP Function in code
    /// Class delayFunc
    /// </summary>
    public class delayFunc : dspFunc
        {
        /// <summary>
        /// Minimum air temperature in Kelvin, used by speaker delay function to calculate meters of distance
        /// </summary>
        public const float DELAY_TEMP_MIN = 243.15f;
        /// <summary>
        /// Maximum air temperature in Kelvin, used by speaker delay function to calculate meters of distance
        /// </summary>
        public const float DELAY_TEMP_MAX = 323.15f;

        private CalmeVanConstants.DSPFUNCTIONTYPES _type = CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE;

        /// <summary>
        /// Maximum number of samples, used to determine maximum possible delay
        /// </summary>
        private int _MAXSAMPLES;
        /// <summary>
        /// Value when you create the delay block.
        /// </summary>
        public const int DELAY_DEFAULT = 0;

        /// <summary>
        /// Number of samples of delay
        /// </summary>
        private int _delay;

        private string shortName = "";

        /// <summary>
        /// Used to show user current temperature in control panels
        /// </summary>
        public static event delegateUIEvent onTempChange;

        /// <summary>
        /// Called when a change in delay is made
        /// </summary>
        public event delegateUIEvent onDelayChange;

        /// <summary>
        /// Called if max sample value is changed.
        /// </summary>
        public event delegateUIEvent onMaxSampleChange;

        /// <summary>
        /// A Delay Function
        /// </summary>
        /// <param name="ty">
        /// The type, either Delay or Speaker Delay
        /// </param>
        /// <param name="chty">
        /// The channel type, either INPUT or OUTPUT
        /// </param>
        /// <param name="dsp">
        /// DSP this is attached to
        /// </param>
        public delayFunc(CalmeVanConstants.DSPFUNCTIONTYPES ty, CHANNEL_TYPE chty, DalvitraDSP dsp) : base(dsp, "CYCLES_BASE_DELAY", "CYCLES_EXT_DELAY")
            {
            _chanType = chty;
            type = ty;
            // Only the _type field was just set by the type setter, so this branch follows the ty
            // argument. An OUTPUT channel of this type leaves titleString, shortName and
            // _MAXSAMPLES at their defaults, so its maximum stays 0 and every delay clamps to 0.
            if (_type == CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA)
                {
                if (_chanType == CHANNEL_TYPE.pANY || _chanType == CHANNEL_TYPE.INPUT)
                    {
                    titleString = "Delay";
                    shortName = "XDELAY";
                    // 0x5554 is 21844 samples. At 48 kHz that is about 455 ms.
                    _MAXSAMPLES = 0x5554;


                    }
                }
            // A speaker delay sets its names for any channel type, but only pANY and INPUT get a
            // sample limit. Any other channel type keeps a limit of 0.
            if (_type == CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE)
                {
                titleString = "Speaker Delay";
                shortName = "SDELAY";
                switch(_chanType)
                    {
                    case CHANNEL_TYPE.pANY:
                        // 0x3ff is 1023 samples. At 48 kHz that is about 21.3 ms, or about 7.3 m
                        // at the default temperature.
                        _MAXSAMPLES = 0x3ff;
                        break;
                    case CHANNEL_TYPE.INPUT:
                        // 0x5fff is 24575 samples. At 48 kHz that is about 512 ms.
                        _MAXSAMPLES = 0x5fff;
                        break;

                    }
                }
            }

        /// <summary>
        /// Short name of delay block
        /// </summary>
        /// <returns></returns>
        public override string ShortName()
            {
            return shortName;
            }
        /// <summary>
        /// How many DSP Cycles the Delay block takes to complete.
        /// </summary>
        /// <returns></returns>
        internal override int cyclesUsed()
            {
            // _cyclesToComplete[0] and [1] come from the two cycle keys passed to the base
            // constructor, in the same order: base first, then the extra delay.
            if (type == CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE)
                {
                return _cyclesToComplete[0];
                }
            return _cyclesToComplete[1];
            }
        /// <summary>
        /// Type of delay
        /// </summary>
        public override CalmeVanConstants.DSPFUNCTIONTYPES type
            {
            get
                {
                return _type;
                }
            internal set
                {
                _type = value;
                }
            }
        /// <summary>
        /// Reset's default values
        /// </summary>
        public override void resetValues()
            {

            // Only _delay is written here, so neither onDelayChange nor a device update is raised.
            // MAXSAMPLES is left as set by the constructor.
            _delay = 0;
            _linkGroup = -1;
            _bypass = false;
            }


        /// <summary>
        /// Maximum number of samples, used to determine maximum possible delay
        /// </summary>
        public int MAXSAMPLES
            {
            get
                {
                return _MAXSAMPLES;
                }
            set
                {
                // Lowering the maximum does not clamp a delay that is already stored. Only the
                // next setDelay applies the new limit.
                if (_MAXSAMPLES != value)
                    {
                    _MAXSAMPLES = value;
                    if (onMaxSampleChange != null)
                        {
                        onMaxSampleChange();
                        }
                    }
                }
            }

        /// <summary>
        /// Number of samples of delay
        /// </summary>
        public int Delay
            {
            get
                {
                return (_delay);
                }
            set
                {
                // The equality check compares the requested value, not the clamped one. Setting
                // any value above the maximum while already at the maximum still sends a device
                // update.
                if (_delay != value)
                    {

                    setDelay(value);
                    sendFuncParamUpdate();
                    }
                }
            }


        /// <summary>
        /// This method clamps only the upper bound, so a negative value is stored as is. It raises
        /// onDelayChange and the link notification but never sends to the device. processOption
        /// relies on that so values read from the device are not echoed back.
        /// </summary>
        protected void setDelay(int value)
            {
            if (MAXSAMPLES < value)
                {
                value = MAXSAMPLES;
                }
            _delay = value;
            if (onDelayChange != null)
                {
                onDelayChange();
                }
            // This runs on every change, including changes read from the device, so linked blocks
            // follow whatever value was actually stored after clamping.
            onLinkedValueChange(this);
            }

        /// <summary>
        /// The temperature is static, so all delay blocks share one temperature. The default 295.15
        /// K is 22 °C.
        /// </summary>
        private static double _temp = 295.15;
        /// <summary>
        /// Static value of air temperature for meters calculation
        /// </summary>
        public static double Temp
            {
            get
                {
                return (_temp);
                }
            set
                {
                if (_temp != value)
                    {
                    // Out-of-range input is clamped, not rejected, to 243.15–323.15 K (−30 °C to
                    // 50 °C). onTempChange fires only when the stored value actually changes.
                    if (value < (double)DELAY_TEMP_MIN)
                        {
                        value = DELAY_TEMP_MIN;
                        }
                    if (value > (double)DELAY_TEMP_MAX)
                        {
                        value = DELAY_TEMP_MAX;
                        }
                    _temp = value;
                    if (onTempChange != null)
                        {
                        onTempChange();
                        }
                    }

                }
            }

        /// <summary>
        /// Value of temperature in Celsius
        /// </summary>
        public static double Celsius
            {
            get
                {
                return (Temp - 273.15);
                }
            set
                {
                // This goes through Temp, so Celsius inherits its clamp and its event. For
                // example, Celsius = 100 stores 323.15 K.
                Temp = value + 273.15;
                }
            }

        /// <summary>
        /// Value of temperature in Fahrenheit
        /// </summary>
        public static double Fahrenheit
            {
            get
                {
                return ((1.8 * Celsius) + 32);
                }
            set
                {
                // For example, 212 °F gives 100 °C, which Temp then clamps to 50 °C.
                Celsius = (value - 32) * (5.0 / 9.0);
                }
            }

        /// <summary>
        /// This returns metres per second using the ideal-gas approximation 20.05·√T. At the
        /// default 295.15 K it gives about 344.4 m/s.
        /// </summary>
        public static double speedOfSound
            {
            get
                {
                return (20.05 * Math.Sqrt(Temp));
                }
            }

        /// <summary>
        /// Delay time of block in milliseconds
        /// </summary>
        public double delayTimeInMS
            {
            get
                {
                // 1f / SamplingFreq is computed in float before it is widened. For example, 480
                // samples at 48000 Hz gives 10 ms.
                return (_delay * (1f / SamplingFreq) * 1000);
                }
            set
                {
                // The cast truncates toward zero instead of rounding. For example, 10.01 ms at
                // 48000 Hz is 480.48 samples, which becomes 480.
                Delay = (int)(value / 1000 * SamplingFreq);
                }
            }


        /// <summary>
        /// Distance of delay block if it's a speaker delay block in feet
        /// </summary>
        public double distanceInFeet
            {
            get
                {
                // 3.2808 converts metres to feet. For example, 480 samples at 48 kHz and 344.4 m/s
                // gives 3.444 m, about 11.3 ft.
                return (_delay * (1f / SamplingFreq) * speedOfSound * 3.2808);
                }
            set
                {
                // Unlike the millisecond setter, distances are rounded to the nearest sample.
                // Changing Temp later changes the distance shown but not the stored samples.
                Delay = (int)Math.Round((value * SamplingFreq) / (speedOfSound * 3.2808));
                }
            }

        /// <summary>
        /// Distance of delay block if it's a speaker delay block in meters
        /// </summary>
        public double distanceInMeters
            {
            get
                {
                return (_delay * (1f / SamplingFreq) * speedOfSound);
                }
            set
                {
                // For example, 10 m at 48000 Hz and 344.4 m/s gives 1393.7, which rounds to 1394
                // samples.
                Delay = (int)Math.Round((value * SamplingFreq) / speedOfSound);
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
            // The writer is flushed but not closed, so the caller keeps ownership of the stream.
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            xmlOut.WriteStartElement("Delay_Function");


            this.SaveConfigToXml(xmlOut);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
            }

        /// <summary>
        /// Copies the current delay to a channel
        /// </summary>
        /// <param name="stream"></param>
        public override void CopyToStream(Stream stream,Encoding encoding)
            {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Delay_Function");
            // Level 1 leaves out Block, the window location and LinkGroup, so pasting onto another
            // channel keeps that channel's own placement and link.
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

            xmlOut.WriteStartElement("Delay");


            if (level == 0)
                {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
                }
            // An unassigned block (negative index) writes an empty Delay element, so its delay and
            // bypass are not saved.
            if (block >= 0)
                {
                xmlOut.WriteAttributeString("Bypass", this.Bypass.ToString());
                xmlOut.WriteAttributeString("Delay", _delay.ToString());

                if (level <= 0)
                    {
                    xmlOut.WriteAttributeString("LinkGroup", _linkGroup.ToString());
                    }
                }
            xmlOut.WriteEndElement();

            }

        /// <summary>
        /// Gets current configuration from a file and restores the delay
        /// </summary>
        /// <param name="stream">
        /// a FileStream
        /// </param>
        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
            {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();
            if (xmlIn.Name == "Delay_Function")
                {
                this.LoadConfigFromXml(xmlIn, SaveToDevice);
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
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
            {
            bool retVal = false;
            // This expects the reader to be positioned on the element just before Delay. One Read
            // must land on the Delay element itself, or nothing loads and false is returned.
            xmlIn.Read();
            if (xmlIn.Name == "Delay")
                {
                retVal = true;
                this.no_device_update = !SaveToDevice;

                string temp;

                temp = xmlIn.GetAttribute("Block");
                // Block is assigned before the check below, so a file's Block value decides
                // whether the settings that follow are applied. The int.Parse calls throw on
                // malformed attributes.
                if (temp != null) block = int.Parse(temp);

                temp = xmlIn.GetAttribute("WindowLocX");
                if (temp != null) ctrlLocation.X = int.Parse(temp);

                temp = xmlIn.GetAttribute("WindowLocY");
                if (temp != null) ctrlLocation.Y = int.Parse(temp);

                //The following sections will only load if the block
                //is allready assigned and is power > 0 (a valid block)
                if (block >= 0)
                    {
                    // Suppressing device updates here stops the Delay and Bypass setters from each
                    // sending a message. One combined update is sent at the end instead, when
                    // SaveToDevice is set.
                    this.no_device_update = true;

                    temp = xmlIn.GetAttribute("Delay");
                    // This goes through the Delay setter, so a saved value above this block's
                    // MAXSAMPLES is clamped on load.
                    if (temp != null) Delay = int.Parse(temp);

                    temp = xmlIn.GetAttribute("Bypass");
                    if (temp != null) Bypass = bool.Parse(temp);

                    // LinkGroup is applied with device updates allowed only when SaveToDevice is
                    // set.
                    this.no_device_update = !SaveToDevice;
                    temp = xmlIn.GetAttribute("LinkGroup");
                    if (temp != null)
                        {
                        this.linkGroup = int.Parse(temp);
                        }
                    this.no_device_update = false;

                    if (SaveToDevice)
                        {
                        this.sendFuncParamUpdate();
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
            // The message must be at least 8 bytes and addressed to this channel type and IO
            // channel. Byte 4, the block-type byte, is not checked here.
            if (option.Length >= 8 && option[3] == _io_channel && option[2] == (byte)this.ChannelType)
                {
                setBypass(option[5] > 0);
                // Bytes 6 and 7 hold the delay as a big-endian 16-bit sample count.
                this.setDelay(option[6] * 0x100 + option[7]);
                }
            }
        /// <summary>
        /// Returns true if functions are same
        /// </summary>
        /// <param name="func">second function</param>
        /// <returns>true if functions are same</returns>
        public override bool compare(dspFunc func)
            {
            // The cast throws InvalidCastException if func is not a delayFunc. Only Delay is
            // compared; bypass and link group are ignored.
            return ((delayFunc)func).Delay == this.Delay;
            }

        /// <summary>
        /// Returns the option to send to device for configuration
        /// </summary>
        /// <returns>delay configuration string</returns>
        internal override byte[] getFuncParamOption()
            {
            // Layout: 0x81, payload length 6, channel type, IO channel, block type (0x12 extra /
            // 0x11 speaker), bypass flag, delay high byte, delay low byte. processOption reads the
            // same layout back.
            byte[] buff = new byte[8];
            buff[0] = 0x81;
            buff[1] = 6;
            buff[2] = (byte)this.ChannelType;
            buff[3] = (byte)IO_channel;
            if (type == CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA)
                {
                buff[4] = 0x12;
                }
            else
                {
                buff[4] = 0x11;
                }
            if (Bypass)
                {
                buff[5] = 1;
                }
            else
                {
                buff[5] = 0;
                }

            // Only 16 bits fit. A delay above 0xFFFF or below zero would be truncated, but every
            // MAXSAMPLES set here is below 0x6000.
            buff[6] = (byte)(Delay / 0x100);
            buff[7] = (byte)(Delay & 0xff);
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
            Font font = new Font("Times New Roman", 10);

            g.DrawString("Block Type:", font, brush, 16 + hOffset, vOffset + 0);
            g.DrawString("Delay:", font, brush, 16 + hOffset, vOffset + 15);
            g.DrawString("Link Group:", font, brush, 16 + hOffset, vOffset + 30);
            g.DrawString("Bypassed:", font, brush, 16 + hOffset, vOffset + 45);



            g.DrawString(Delay.ToString() + " samples", font, brush, 140 + hOffset, vOffset + 15);
            g.DrawString(Bypass ? "Bypassed" : "Not Bypassed", font, brush, 140 + hOffset, vOffset + 45);

            g.DrawString(_linkGroup >= 0 ? _linkGroup.ToString() : "None", font, brush, 140 + hOffset, vOffset + 30);
            if (type == CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE)
                {
                g.DrawString("Speaker Delay Block", font, brush, 140 + hOffset, vOffset + 0);
                }
            else
                {
                g.DrawString("Delay Block", font, brush, 140 + hOffset, vOffset + 0);
                }

            // The brush and font are disposed by hand; an exception from DrawString would skip
            // this.
            brush.Dispose();
            font.Dispose();


            }
        }
    }
