/*
 * Models a ducker block on a DSP device: it holds threshold, depth, release, ducker type and a
 * duck-at-mixer flag, clamps each to a fixed range and raises UI events when they change. Each
 * public property compares the new value, applies it through a set method and then calls
 * sendFuncParamUpdate. processOption applies device packets through the set methods alone, so
 * values read back from the device are not sent out again. getFuncParamOption builds the same byte
 * layout that processOption decodes for 0x81 packets, and 0x82 meter packets feed Ducked and
 * Level. Settings are saved to and loaded from XML; loading holds no_device_update while it
 * assigns properties and sends one update at the end when SaveToDevice is set.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Drawing.Printing;
using GalraZo;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    public class duckerFunc : dspFunc
    {
        /// <summary>
        /// Raised only by the Level setter; any subscriber also makes metersActive true, which
        /// turns on meter requests.
        /// </summary>
        public event Delegates.delegateUIEvent onMeterChange;
        public event Delegates.delegateUIEvent onThresholdChange;
        public event Delegates.delegateUIEvent onReleaseChange;
        public event Delegates.delegateUIEvent onDepthChange;
        /// <summary>
        /// Raised by both setType and setDuckAtMixer, so a handler here must refresh both the type
        /// and the duck-at-mixer display.
        /// </summary>
        public event Delegates.delegateUIEvent onTypeChange;

        /// <summary>
        /// The numeric values travel in the low four bits of parameter byte 9, and the names are
        /// what SaveToXml writes and LoadConfigFromXml matches.
        /// </summary>
        public enum DUCKERTYPE
        {
            HIGHPRIORITY = 0,
            LOWPRIORITY = 1,
            FILIBUSTER = 2,
            PROGRAM = 3
        }

        /// <summary>
        /// Threshold is sent to the device offset by 100, so -80..20 travels as the bytes 20..120
        /// and the default -30 as 70.
        /// </summary>
        public const int THRESHOLDMAX = 20;
        public const int THRESHOLDMIN = -80;
        public const int THRESHOLD_DEFAULT = -30;

        // ducker only has an on-off function which causes 
        // the ducking depth to be set to infinity
        public const int RELEASE_DEFAULT = 4;
        /// <summary>
        /// Release is an index from 0 to 7; Print turns each index into its ms/dB text.
        /// </summary>
        public const int RELEASE_MIN = 0;
        public const int RELEASE_MAX = 7;

        public const int DEPTHMIN = 0;
        /// <summary>
        /// DEPTH_INF equals DEPTHMAX, so the highest allowed depth is the value that Off reports as
        /// true.
        /// </summary>
        public const int DEPTH_INF = 31;
        public const int DEPTHMAX = 31;
        public const int DEPTH_30 = 30;
        public const int DEPTH_DEFAULT = 30;

        private int _threshold = THRESHOLD_DEFAULT;
        private int _release = RELEASE_DEFAULT;
        private int _depth = DEPTH_DEFAULT;
        /// <summary>
        /// Starts at LEVELMIN, the bottom of the meter range.
        /// </summary>
        private float _level = -80;

        /// <summary>
        /// Gates whether _duckAtMixer reaches the device: getFuncParamOption sets the mixer bit
        /// only when both flags are true. The stored flag is still saved to XML and compared.
        /// </summary>
        private bool _SupportsDuckingAtMixer = false;
        private bool _duckAtMixer = false;

        private DUCKERTYPE _type = DUCKERTYPE_DEFAULT;

        public duckerFunc(DalvitraDSP dsp)
            : base(dsp, "CYCLES_DUCKER", null)
        {
            titleString = "Ducker";
        }

        public override string ShortName()
        {
            return "DUCKER";
        }

        private void _onLVC()
        {
            onLinkedValueChange(this);
        }
        /// <summary>
        /// Writes the fields directly, so no change events fire and no parameter update is sent.
        /// _duckAtMixer and _SupportsDuckingAtMixer keep their values.
        /// </summary>
        public override void resetValues()
        {
            _threshold = THRESHOLD_DEFAULT;
            _depth = DEPTH_DEFAULT;
            _bypass = false;
            _linkGroup = -1;
            _release = RELEASE_DEFAULT;
            _type = DUCKERTYPE_DEFAULT;
        }
        public override CalmeVanConstants.DSPFUNCTIONTYPES type
        {
            get { return CalmeVanConstants.DSPFUNCTIONTYPES.DUCKER; }
            internal set { }
        }
        public bool SupportsDuckingAtMixer
        {
            get { return _SupportsDuckingAtMixer; }
            set { _SupportsDuckingAtMixer = value; }
        }
        public bool DuckAtMixer
        {
            get { return _duckAtMixer; }
            set
            {
                // Nothing happens for an unchanged value; otherwise the value is stored, events
                // fire and then one update is sent.
                if (value != _duckAtMixer)
                {
                    setDuckAtMixer(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Stores the flag and notifies without sending an update; processOption uses it for values
        /// that came from the device.
        /// </summary>
        private void setDuckAtMixer(bool value)
        {
            _duckAtMixer = value;
            if (onTypeChange != null)
                onTypeChange();
            onLinkedValueChange(this);
        }

        /// <summary>
        /// PROGRAM is the type used at construction and by resetValues.
        /// </summary>
        public const DUCKERTYPE DUCKERTYPE_DEFAULT = DUCKERTYPE.PROGRAM;

        public DUCKERTYPE duckerType
        {
            get { return _type; }
            set
            {
                if (value != _type)
                {
                    setType(value);
                    sendFuncParamUpdate();
                }
            }
        }

        private void setType(DUCKERTYPE value)
        {
            _type = value;
            if (onTypeChange != null)
                onTypeChange();
            onLinkedValueChange(this);
        }
        public int Threshold
        {
            get { return _threshold; }
            set
            {
                // The compare uses the raw value before clamping. With _threshold at 20, assigning
                // 50 counts as a change, setThreshold clamps it back to 20, and an update is still
                // sent.
                if (_threshold != value)
                {
                    setThreshold(value);
                    sendFuncParamUpdate();
                }
            }
        }
        /// <summary>
        /// Clamps into THRESHOLDMIN..THRESHOLDMAX, stores, raises onThresholdChange and notifies
        /// linked functions, but sends nothing to the device.
        /// </summary>
        protected void setThreshold(int value)
        {
            if (value > THRESHOLDMAX)
                value = THRESHOLDMAX;
            if (value < THRESHOLDMIN)
                value = THRESHOLDMIN;
            _threshold = value;
            if (onThresholdChange != null)
                onThresholdChange();
            onLinkedValueChange(this);
        }

        public int Depth
        {
            get { return _depth; }
            set
            {
                if (_depth != value)
                {
                    setDepth(value);
                    sendFuncParamUpdate();
                }
            }
        }
        /// <summary>
        /// Clamps into 0..31, so -5 becomes 0 and 40 becomes 31; being public, callers can change
        /// depth without a device update.
        /// </summary>
        public void setDepth(int value)
        {
            if (value > DEPTHMAX)
                value = DEPTHMAX;
            if (value < DEPTHMIN)
                value = DEPTHMIN;
            _depth = value;
            if (onDepthChange!=null)
                onDepthChange();
            onLinkedValueChange(this);
        }
        public const int LEVELMIN = -80;
        public const int LEVELMAX = 20;

        // ducker turns "off" by setting depth to infinity.  
        // but infinity is not a configurable option, it is just
        // the highest allowed value of depth.  So, we need to have 
        // an OFF property so that people don't just set depth to some
        // other high value to get the same result.
        public bool Off
        {
            // True only when depth sits at 31; any lower depth, including DEPTH_30, reads as not
            // off.
            get { return (_depth == DEPTH_INF); }
            set
            {
                // Assigning true goes through Depth, so the change check, events and device update
                // all apply.
                if (value)
                {
                    Depth = DEPTH_INF;
                }
            }
        }
        public int Release
        {
            get { return _release; }
            set
            {
                if (_release != value)
                {
                    setRelease(value);
                    sendFuncParamUpdate();
                }
            }
        }
        /// <summary>
        /// Clamps into 0..7, so 9 is stored as 7, then raises onReleaseChange and notifies linked
        /// functions without a device update.
        /// </summary>
        public void setRelease(int value)
        {
            if (value > RELEASE_MAX)
                value = RELEASE_MAX;
            if (value < RELEASE_MIN)
                value = RELEASE_MIN;
            _release = value;
            if (onReleaseChange!=null)
                onReleaseChange();
            onLinkedValueChange(this);
        }
        // this is the metering property for whether or not 
        // the ducker is currently ducking something
        public bool Ducked { get; set; }
        // this is the metering property for how much attenuation 
        // is applied to something else because of the siren/page/dante push-to-talk
        // value should be between -80 and +20, UI will ensure that it's setting
        // something under -80 forward
        public float Level {
            get { return _level; }
            set
            {
                // Equal values return early, and clamping happens only after the comparison, so
                // the stored level always stays within -80..20 and onMeterChange fires only when
                // the value reaching the setter differs.
                if (_level != value)
                {
                    if (value < LEVELMIN)
                    {
                        value = LEVELMIN;
                    }
                    if (value > LEVELMAX)
                    {
                        value = LEVELMAX;
                    }
                    _level = value;
                    if (onMeterChange != null)
                    {
                        onMeterChange();
                    }
                }
            }
        }
        internal override void clearMeters()
        {
            // -90 lies below LEVELMIN and is clamped to -80. Because -90 never equals a stored
            // level, onMeterChange fires even when the meter already reads -80.
            Level = -90;
            Ducked = false;
        }

        public override void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            // Wraps the output in a Ducker_Function root, which is the name LoadConfigFromStream
            // requires before it reads anything.
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Ducker_Function");
            SaveConfigToXml(xmlOut);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }
        /// <summary>
        /// Copies at level 1, so SaveToXml leaves out Block, the window location and linkGroup and
        /// keeps only the audio parameters.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Ducker_Function");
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
            xmlOut.WriteStartElement("Ducker_Function");
            SaveToXml(xmlOut, copyLevel);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }
        /// <summary>
        /// Level 0 adds the block number and window location, levels 0 and below add linkGroup, and
        /// the parameters are written only when a block is assigned (block &gt;= 0).
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("Ducker");

            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
            }
            if (block >= 0)
            {
                xmlOut.WriteAttributeString("Threshold", _threshold.ToString());
                xmlOut.WriteAttributeString("Depth", _depth.ToString());
                xmlOut.WriteAttributeString("Release", _release.ToString());
                xmlOut.WriteAttributeString("Bypass", _bypass.ToString());
                xmlOut.WriteAttributeString("DuckerType", _type.ToString());
                xmlOut.WriteAttributeString("DuckAtMixer", _duckAtMixer.ToString());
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
            // With no resolver, external resources named in the XML are not fetched; whitespace
            // nodes are skipped so the next Read lands on an element.
            xmlIn.XmlResolver = null;
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            // Any other root element means nothing is loaded and no error is raised.
            if (xmlIn.Name == "Ducker_Function")
            {
                LoadConfigFromXml(xmlIn, SaveToDevice);
            }
        }
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            string s;
            bool retVal = false;
            // A single Read steps from the Ducker_Function root to its first child. The method
            // returns true only if that child is a Ducker element.
            xmlIn.Read();
            if (xmlIn.Name == "Ducker")
            {
                retVal = true;
                no_device_update = !SaveToDevice;
                s = xmlIn.GetAttribute("Block");
                if (s != null)
                {
                    // int.Parse throws on text that is not a number, which ends the load partway
                    // through.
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
                if (block >= 0)
                {
                    no_device_update = true; // don't update yet... wait until all parameters are set

                    s = xmlIn.GetAttribute("Threshold");
                    if (s != null)
                    {
                        Threshold = int.Parse(s);
                    }

                    s = xmlIn.GetAttribute("Depth");
                    if (s != null)
                    {
                        Depth = int.Parse(s);
                    }

                    s = xmlIn.GetAttribute("Release");
                    if (s != null)
                    {
                        Release = int.Parse(s);
                    }
                    // do this getAttribute here to provide
                    // compatibility with older export files
                    s = xmlIn.GetAttribute("Bypass");
                    if (s != null)
                    {
                        Bypass = bool.Parse(s);
                    }
                    // do this getAttribute here to provide
                    // compatibility with older export files
                    s = xmlIn.GetAttribute("DuckAtMixer");
                    if (s != null)
                    {
                        DuckAtMixer = bool.Parse(s);
                    }

                    s = xmlIn.GetAttribute("DuckerType");
                    if (s != null)
                    {
                        // Both spellings map to LOWPRIORITY; an unknown name leaves the current
                        // type unchanged.
                        switch (s)
                        {
                            case "HIGHPRIORITY":
                                duckerType = DUCKERTYPE.HIGHPRIORITY;
                                break;
                            case "LOWPRITORITY":
                            case "LOWPRIORITY":
                                duckerType = DUCKERTYPE.LOWPRIORITY;
                                break;
                            case "FILIBUSTER":
                                duckerType = DUCKERTYPE.FILIBUSTER;
                                break;
                            case "PROGRAM":
                                duckerType = DUCKERTYPE.PROGRAM;
                                break;
                            default:
                                break;
                        }
                    }

                    // linkGroup is assigned after the flag goes back to !SaveToDevice, so on a
                    // load that does not save to the device, that assignment runs with device
                    // updates held.
                    no_device_update = !SaveToDevice; // finished updating device
                    s = xmlIn.GetAttribute("linkGroup");
                    if (s != null)
                    {
                        this.linkGroup = int.Parse(s);
                    }
                    no_device_update = false; // all boards rebuilt
                    // A single update carries all loaded parameters to the device instead of one
                    // per property.
                    if (SaveToDevice)
                    {
                        sendFuncParamUpdate();
                    }
                }
            }
            // Cleared on every path, including when the child element is not Ducker, so a later
            // change is never left without a device update.
            no_device_update = false;
            return retVal;
        }

        public bool metersActive
        {
            // Meters are wanted when the UI listens to onMeterChange, or when a forced request
            // count is positive and a block is assigned (-1 means none).
            get { return (onMeterChange != null) || (_forceRequestMeters > 0 && _block != -1); }
        }

        internal override byte[] meterOption
        {
            get
            {
                if (this.metersActive)
                {
                    // Bytes 2 and 3 carry the channel type and IO channel in the same positions
                    // that processOption checks on the reply; null means no meter request is sent.
                    return new byte[] { 0x82, 0x04, (byte)ChannelType, (byte)IO_channel,
                        4, 0 };
                }
                else return null;
            }
        }

        internal override void processOption(byte[] option)
        {
            // Packets for another channel or channel type are ignored, as are packets shorter than
            // four bytes, which the index checks would otherwise reject.
            if (option.Length >= 4 && option[3] == _io_channel && option[2] == (byte)ChannelType)
            {
                switch (option[0])
                {
                    case 0x81:
                        {
                            if (option.Length >= 10)
                            {
                                // Undoes the +100 offset used by getFuncParamOption: byte 70 gives
                                // -30. The set methods are used so these values are not sent back
                                // to the device.
                                setThreshold((int)option[6] - 100);
                                setDepth((int)option[7]);
                                setRelease((int)option[8]);
                                // setType and setDuckAtMixer are byte-wise bit fields
                                setType((DUCKERTYPE)(option[9]&0x0F));
                                setDuckAtMixer((option[9] & 0x80) != 0);
                                setBypass(option[5] > 0);
                            }
                        }
                        break;
                    case 0x82:
                        {
                            if (option.Length >= 11)
                            {
                                // Any nonzero byte counts as ducking.
                                if (option[6] != 0)
                                {
                                    Ducked = true;
                                }
                                else
                                {
                                    Ducked = false;
                                }
                                // The level is read only when byte 5 is zero; otherwise Level
                                // keeps its last value while Ducked still updates.
                                if (option[5] == 0)
                                {
                                    float ducklvl = floatExtended.fromByteArray(new byte[] { option[7], option[8], option[9], option[10] }, 0);
                                    // applies 20*log(ducklvl) which becomes the displayed valued
                                    // this is the actual atteunation that will be applied
                                    Level = (float)(20.0 * Math.Log10(ducklvl) + 20.0);
                                }
                            }
                        }
                        break;
                }
            }
        }

        public override bool compare(dspFunc func)
        {
            // The cast throws InvalidCastException if func is another kind of function. Bypass and
            // linkGroup are not part of the comparison.
            duckerFunc d = (duckerFunc)func;
            return  Threshold == d.Threshold
                    && Release == d.Release
                    && Depth == d.Depth
                    && duckerType == d.duckerType
                    && DuckAtMixer == d.DuckAtMixer;
        }

        internal override byte[] getFuncParamOption()
        {
            // Byte 5 carries bypass as 1 or 0 and byte 6 the threshold plus 100, so the full
            // -80..20 range fits an unsigned byte.
            byte[] option = new byte[10];
            option[0] = 0x81;
            option[1] = 8;
            option[2] = (byte)ChannelType;
            option[3] = (byte)IO_channel;
            option[4] = 4;
            option[5] = (byte)((Bypass) ? 1 : 0);
            option[6] = (byte)(Threshold + 100);
            option[7] = (byte)Depth;
            option[8] = (byte)Release;
            // The mixer bit is added only when the flag is set and supported: LOWPRIORITY (1) with
            // ducking at the mixer gives 0x81, and without it gives 0x01.
            if ((_duckAtMixer) && (_SupportsDuckingAtMixer))
            {
                option[9] = (byte)((int)duckerType + 0x80);
            }
            else
            {
                option[9] = (byte)duckerType;
            }
            return option;
        }

        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            Graphics g = ev.Graphics;
            Brush blackBrush = new SolidBrush(Color.Black);
            Font printFont = new Font("Times New Roman", 10.0F);

            // Labels go in a column at x 16 and values at x 140, with rows 15 units apart, so each
            // value is drawn on the same vOffset row as its label.
            g.DrawString("Block Type:", printFont, blackBrush, 16 + hOffset, vOffset);
            g.DrawString("Threshold:", printFont, blackBrush, 16 + hOffset, 15 + vOffset);
            g.DrawString("Depth:", printFont, blackBrush, 16 + hOffset, 30 + vOffset);
            g.DrawString("Ducker Type:", printFont, blackBrush, 16 + hOffset, 45 + vOffset);
            g.DrawString("Release:", printFont, blackBrush, 16 + hOffset, 60 + vOffset);
            g.DrawString("Link Group", printFont, blackBrush, 16 + hOffset, 75 + vOffset);
            g.DrawString("Bypassed", printFont, blackBrush, 16 + hOffset, 90 + vOffset);

            if (Bypass)
                g.DrawString("Bypassed", printFont, blackBrush, 140 + hOffset, 90 + vOffset);
            else
                g.DrawString("Not Bypassed", printFont, blackBrush, 140 + hOffset, 90 + vOffset);

            if (_linkGroup < 0)
                g.DrawString("None", printFont, blackBrush, 140 + hOffset, 75 + vOffset);
            else
                g.DrawString(_linkGroup.ToString(), printFont, blackBrush, 140 + hOffset, 75 + vOffset);

            g.DrawString("Ducker Block", printFont, blackBrush, 140 + hOffset, vOffset);
            g.DrawString((Threshold) + " dBu", printFont, blackBrush, 140 + hOffset, 15 + vOffset);
            g.DrawString(Depth + " dB", printFont, blackBrush, 140 + hOffset, 30 + vOffset);

            string s = "";
            // Each index 0..7 has its own ms/dB text; an index outside that range leaves s empty,
            // so the release row prints blank.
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
            g.DrawString(s, printFont, blackBrush, 140 + hOffset, 60 + vOffset);

            // Reuses s from the release text; every enum value has its own text here, so the
            // release string never carries over for a defined type.
            switch (_type)
            {
                case DUCKERTYPE.FILIBUSTER:
                    s = "Filibuster";
                    break;
                case DUCKERTYPE.HIGHPRIORITY:
                    s = "High Priority";
                    break;
                case DUCKERTYPE.LOWPRIORITY:
                    s = "Low Priority";
                    break;
                case DUCKERTYPE.PROGRAM:
                    s = "Program";
                    break;
            }
            g.DrawString(s, printFont, blackBrush, 140 + hOffset, 45 + vOffset);

            // The brush and font are created on each call and released here, after the last
            // DrawString.
            blackBrush.Dispose();
            printFont.Dispose();
        }
    }
}
