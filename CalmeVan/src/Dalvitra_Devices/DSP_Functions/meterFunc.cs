using GalraZo;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using CalmeVan.Delegates;
using System;

using System.Text;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
    {
    /// <summary>
    /// Represents a Meter DSP function
    /// Class : meterFunc
    /// </summary>
    public class meterFunc : dspFunc
        {
        /// <summary>
        /// Called when level changed, used for updating UI
        /// </summary>
        public event delegateUIEvent onLevelChange;
        /// <summary>
        /// -100 matches the floor enforced by the level_dBu setter.
        /// </summary>
        private float _level = -100;
        private int _maxLevel = 20;



        /// <summary>
        /// A meter for meterign levels of the DSP.
        /// </summary>
        /// <param name="dsp">
        /// the DSP this is attached too
        /// </param>
        public meterFunc(DalvitraDSP dsp) : base(dsp, "CYCLES_METER", null)
            {
            titleString = "Meter";
            _supportsBypass = false;
            }

        /// <summary>
        /// Short name of meter block
        /// </summary>
        /// <returns></returns>
        public override string ShortName()
            {
            return ("METER");
            }

        /// <summary>
        /// Resets and values for meter block
        /// </summary>
        public override void resetValues()
            {
            }
        /// <summary>
        /// Type of function
        /// </summary>
        public override CalmeVanConstants.DSPFUNCTIONTYPES type
            {
            get
                {
                return (CalmeVanConstants.DSPFUNCTIONTYPES.METER);
                }
            internal set
                {
                }
            }

        /// <summary>
        /// Level of meter block in dBu.
        /// Minimum value -90 dBu
        /// </summary>
        public float level_dBu
            {
            get
                {
                // An unassigned block always reads -90 regardless of the stored level.
                if (_block == -1)
                    {
                    return -90;

                    }
                return (_level);
                }
            set
                {
                if (_level != value)
                    {
                    // Only the lower bound is clamped, to -100. Log10 of 0 gives negative
                    // infinity, which lands here and becomes -100.
                    if (value < -100)
                        {
                        value = -100;
                        }
                    _level = value;
                    if (onLevelChange != null)
                        {
                        onLevelChange();
                        }
                    }

                }
            }

        /// <summary>
        /// Clears the level, called when polling meters
        /// </summary>
        internal override void clearMeters()
            {
            // This goes through the setter, so UI listeners are notified when the level drops.
            this.level_dBu = -90;
            }

        /// <summary>
        /// Sets the maximum dBu level of meter.
        /// </summary>
        public int maxLevel
            {
            get
                {
                return (_maxLevel);
                }

            set
                {
                if (_maxLevel != value)
                    {

                    _maxLevel = value;
                    }
                }
            }


        /// <summary>
        /// Used to get meter data from device.
        /// </summary>
        internal override byte[] meterOption
            {
            get
                {
                // && binds tighter than ||. Both a subscribed UI listener and a forced request
                // need an assigned block.
                if ((onLevelChange != null || _forceRequestMeters > 0) && _block != -1)
                    {
                    // 0x82 marks a meter poll and 0x1a selects the meter request. The trailing 0
                    // is echoed as option[5], which processOption checks.
                    byte[] retVal = { 0x82, 0x04, (byte)ChannelType, (byte)IO_channel, 0x1a, 0 };

                    return (retVal);
                    }
                return (null);
                }
            }


        /// <summary>
        /// Processes a meter poll option
        /// </summary>
        /// <param name="option">poll option from device</param>
        internal override void processOption(byte[] option)
            {
            // option.Length is checked after option[0] is read, so an empty array throws before
            // the length check can reject it.
            if (option[0] == 0x82 && option.Length >= 10 && option[5] == 0)
                {

                // Bytes 6–9 carry a 4-byte float in the device's format, decoded by floatExtended.
                float x = floatExtended.fromByteArray(new byte[]
                { option[6], option[7], option[8], option[9] }, 0);
                // This converts linear amplitude to dB with a fixed +20 offset. For example, x =
                // 0.1 gives -20 + 20 = 0 dBu, and x = 1 gives 20 dBu.
                level_dBu = (float)(20 * Math.Log10(x) + 20);
                }
            }

        /// <summary>
        /// Saves this device's configuration to a file, gets passed to SaveToXml
        /// </summary>
        /// <param name="stream">
        /// A file stream to save to
        /// </param>
        public override void SaveConfigToStream(Stream stream, Encoding encoding)
            {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            xmlOut.WriteStartElement("Meter_Function");

            this.SaveConfigToXml(xmlOut);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
            }

        /// <summary>
        /// Copies the current meter option to a channel
        /// </summary>
        /// <param name="stream"></param>
        public override void CopyToStream(Stream stream,Encoding encoding)
            {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Meter_Function");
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
            xmlOut.WriteStartElement("Meter");


            // A meter has no adjustable settings, so outside level 0 it saves an empty element.
            if (level == 0)
                {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
                }
            xmlOut.WriteEndElement();
            }

        /// <summary>
        /// Gets current configuration from a file and restores the Meter
        /// </summary>
        /// <param name="stream">
        /// a FileStream
        /// </param>
        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
            {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();
            if (xmlIn.Name == "Meter_Function")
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
           /// should we save change to device
           /// </param>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
            {
            bool retVal = false;
            xmlIn.Read();
            // Updates stay suppressed for the whole load. Meters send nothing, so no update
            // follows.
            this.no_device_update = !SaveToDevice;
            if (xmlIn.Name == "Meter")
                {
                retVal = true;
                string temp;

                temp = xmlIn.GetAttribute("Block");
                if (temp != null) block = int.Parse(temp);

                temp = xmlIn.GetAttribute("WindowLocX");
                if (temp != null) ctrlLocation.X = int.Parse(temp);

                temp = xmlIn.GetAttribute("WindowLocY");
                if (temp != null) ctrlLocation.Y = int.Parse(temp);

                }
            this.no_device_update = false;
            return retVal;
            }

        /// <summary>
        /// Returns true if functions are same
        /// </summary>
        /// <param name="func">second function</param>
        /// <returns>true if functions are same</returns>
        public override bool compare(dspFunc func)
            {
            // Any two meters count as equal, because they have no settings.
            return true;
            }

        /// <summary>
        /// Returns option for setting up meter block, but meters cannot
        /// be changed.
        /// </summary>
        /// <returns>null</returns>
        internal override byte[] getFuncParamOption()
            {
            return null;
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
            g.DrawString("Meter Block", font, brush, 140 + hOffset, vOffset + 0);

            brush.Dispose();
            font.Dispose();


            }

        }
    }
