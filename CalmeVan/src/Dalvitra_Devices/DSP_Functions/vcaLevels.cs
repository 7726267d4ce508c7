/*
 * Holds the gain level, mute state, name and link group of each VCA channel, and keeps them in
 * step with the UI, a device link and XML files. Each setter changes one value, then raises the
 * matching UI event, then sends an encoded option through SendUpdate unless the change came from
 * the network, then raises a linked event. processOption decodes incoming options into those same
 * setters, and the get…Option methods build the outgoing ones. XML save and load use nested "VCAS"
 * and "vcas" elements holding one "VCA<n>" element per channel, so that a whole set or a single
 * channel can be stored or copied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Text;
using GalraZo;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    public class vcaLevels
    {
        /// <summary>
        /// The four per-channel arrays are all sized to _numVCAChannels in init and are indexed by
        /// channel number.
        /// </summary>
        private bool[] _mute;
        private float[] _level;
        private string[] _name;
        /// <summary>
        /// A link group of -1 means the channel is in no group. On the wire the value is shifted up
        /// by one, so 0 there means none.
        /// </summary>
        private int[] _linkGroup;

        /// <summary>
        /// The default of 4 is used only by the parameterless constructor. The other constructor
        /// overwrites it before init runs.
        /// </summary>
        private readonly int _numVCAChannels = 4;

        public const int MAXLEVEL = 12;
        public const int LEVEL0DB = 0;
        public const int MINLEVEL = -50;
        /// <summary>
        /// LEVELOFF sits one step below MINLEVEL (-51). setLevel stores it for any level below
        /// MINLEVEL.
        /// </summary>
        public const int LEVELOFF = MINLEVEL - 1;

        public event delegateChanUIEvent muteChange;
        public event delegateChanUIEvent levelChange;
        public event delegateChanUIEvent nameChange;
        public event delegateChanUIEvent linkGroupChange;
        internal event delegateVCALinkEvent linkedValueChanged;
        internal event delegateVCAEvent linkedGroupChanged;

        /// <summary>
        /// Passed along with every linkedValueChanged event. LoadConfigFromXml sets it to
        /// !SaveToDevice and it keeps that value afterwards.
        /// </summary>
        internal bool no_device_update;

        /// <summary>
        /// Callback that sends an encoded option to the device. When it is null, local changes are
        /// only stored and reported to the UI.
        /// </summary>
        private deviceUpdate _sendUpdate;

        public vcaLevels()
        {
            init();
        }

        public vcaLevels(int numVCAs)
        {
            // Sets the channel count before init, because init sizes every array from it.
            _numVCAChannels = numVCAs;
            init();
        }

        /// <summary>
        /// Resets every channel to its defaults: unmuted, 0 dB, name "Group n" with a zero-based n,
        /// and no link group.
        /// </summary>
        private void init()
        {
            _mute = new bool[this._numVCAChannels];
            _level = new float[this._numVCAChannels];
            _name = new string[this._numVCAChannels];
            _linkGroup = new int[this._numVCAChannels];

            for (int iLoop = 0; iLoop < this._numVCAChannels; ++iLoop)
            {
                _mute[iLoop] = false;
                _level[iLoop] = LEVEL0DB;
                _name[iLoop] = "Group " + (iLoop);
                _linkGroup[iLoop] = -1;
            }
        }

        public deviceUpdate SendUpdate
        {
            get { return _sendUpdate; }
            set { this._sendUpdate = value; }
        }

        private const int VCACOMOFFSET = 8192;
        private const int VCANAMELEN = 20;
        /// <summary>
        /// Draws the channels in two columns, 400 units apart, with two channels per 130-unit row
        /// block below vOffset. For example, channel 3 gets column 3 % 2 = 1 (labels at x 416,
        /// values at x 540) and block 3 / 2 = 1 (y offset 130). The five label rows inside a block
        /// are 20 units apart.
        /// </summary>
        public void PrintPage(Object sender, PrintPageEventArgs ev, int vOffset)
        {
            Graphics g = ev.Graphics;
            Brush b = new SolidBrush(Color.Black);
            Font f = new Font("Times New Roman", 10);

            g.DrawString("VCA SETTINGS", f, b, 6, 00 + vOffset);
            for (int i = 0; i < this.numberVCAs; i++)
            {
                g.DrawString("Number:", f, b, 16 + (i % 2) * 400, 20 + vOffset + (i / 2) * 130);
                g.DrawString("Name:", f, b, 16 + (i % 2) * 400, 40 + vOffset + (i / 2) * 130);
                g.DrawString("Level:", f, b, 16 + (i % 2) * 400, 60 + vOffset + (i / 2) * 130);
                g.DrawString("Mute Status:", f, b, 16 + (i % 2) * 400, 80 + vOffset + (i / 2) * 130);
                g.DrawString("Link Group:", f, b, 16 + (i % 2) * 400, 100 + vOffset + (i / 2) * 130);
                g.DrawString(i.ToString(), f, b, 140 + (i % 2) * 400, 20 + vOffset + (i / 2) * 130);
                g.DrawString(_name[i], f, b, 140 + (i % 2) * 400, 40 + vOffset + (i / 2) * 130);
                g.DrawString(_level[i] + " dB", f, b, 140 + (i % 2) * 400, 60 + vOffset + (i / 2) * 130);
                g.DrawString(((_mute[i] == true) ? "Muted" : "UnMuted"), f, b, 140 + (i % 2) * 400, 80 + vOffset + (i / 2) * 130);
                g.DrawString(((_linkGroup[i] >= 0) ? this._linkGroup[i].ToString() : "None"), f, b, 140 + (i % 2) * 400, 100 + vOffset + (i / 2) * 130);
            }
            f.Dispose();
            b.Dispose();
        }

        public int numberVCAs
        {
            get { return this._numVCAChannels; }
        }

        public virtual Form ControlWindow { get; set; }

        //************************************************************************************
        //************************* Getters and Setters **************************************
        //************************************************************************************

        public int getLinkGroup(int vcaChan)
        {
            if (vcaChan >= 0 && vcaChan < _numVCAChannels)
            {
                return _linkGroup[vcaChan];
            }
            return -1;
        }

        /// <summary>
        /// Event order matters: the UI hears first, then the device update goes out unless
        /// fromNetwork is set, then linkedGroupChanged fires. Setting a value the channel already
        /// has, or using an out-of-range channel, does nothing at all.
        /// </summary>
        public void setLinkGroup(int vcaChan, int linkGroup, bool fromNetwork)
        {
            if (vcaChan >= 0 && vcaChan < _numVCAChannels)
            {
                if (_linkGroup[vcaChan] != linkGroup)
                {
                    _linkGroup[vcaChan] = linkGroup;

                    if (linkGroupChange != null)
                    {
                        this.linkGroupChange(vcaChan);
                    }

                    if (_sendUpdate != null && !fromNetwork)
                    {
                        this._sendUpdate(getVcaLinkGroupOption(vcaChan), UpdatePriority.Normal);
                    }

                    if (linkedGroupChanged != null)
                    {
                        this.linkedGroupChanged(this, vcaChan);
                    }
                }
            }
        }

        /// <summary>
        /// Out-of-range channels read as unmuted.
        /// </summary>
        public bool getMute(int vcaChan)
        {
            if (vcaChan >= 0 && vcaChan < _numVCAChannels)
            {
                return _mute[vcaChan];
            }
            return false;
        }

        /// <summary>
        /// Out-of-range channels read as MINLEVEL.
        /// </summary>
        public float getLevel(int vcaChan)
        {
            if (vcaChan >= 0 && vcaChan < _numVCAChannels)
            {
                return _level[vcaChan];
            }
            return MINLEVEL;
        }

        /// <summary>
        /// Sends the combined level-and-mute option, since the device carries both in one 0x10
        /// option.
        /// </summary>
        public void setMute(int vcaChan, bool mute, bool fromNetwork)
        {
            if (vcaChan >= 0 && vcaChan < _numVCAChannels)
            {
                if (_mute[vcaChan] != mute)
                {
                    _mute[vcaChan] = mute;

                    if (muteChange != null)
                    {
                        this.muteChange(vcaChan);
                    }

                    if (_sendUpdate != null && !fromNetwork)
                    {
                        this._sendUpdate(getVcaParameterOption(vcaChan), UpdatePriority.Normal);
                    }

                    if (linkedValueChanged != null)
                    {
                        this.linkedValueChanged(this, vcaChan, no_device_update);
                    }
                }
            }
        }

        /// <summary>
        /// Clamps the level to MAXLEVEL..MINLEVEL, storing LEVELOFF for anything below MINLEVEL.
        /// For example, 15 is stored as 12 and -60 as -51. The change test compares the raw
        /// argument before clamping, so passing 20 when 12 is already stored still raises every
        /// event.
        /// </summary>
        public void setLevel(int vcaChan, float level, bool fromNetwork)
        {
            if (vcaChan >= 0 && vcaChan < _numVCAChannels)
            {
                if (_level[vcaChan] != level)
                {
                    if (level > MAXLEVEL)
                    {
                        level = MAXLEVEL;
                    }

                    if (level < MINLEVEL)
                    {
                        level = LEVELOFF;
                    }

                    _level[vcaChan] = level;

                    if (levelChange != null)
                    {
                        this.levelChange(vcaChan);
                    }

                    if (_sendUpdate != null && !fromNetwork)
                    {
                        this._sendUpdate(getVcaParameterOption(vcaChan), UpdatePriority.Normal);
                    }

                    if (linkedValueChanged != null)
                    {
                        this.linkedValueChanged(this, vcaChan, no_device_update);
                    }
                }
            }
        }

        public string getName(int vcaChan)
        {
            if (vcaChan >= 0 && vcaChan < _numVCAChannels)
            {
                return _name[vcaChan];
            }
            // Out-of-range channels read as an empty name.
            return "";
        }

        /// <summary>
        /// The name is compared with string inequality, so only a different text raises the events.
        /// </summary>
        public void setName(int vcaChan, string name, bool fromNetwork)
        {
            if (vcaChan >= 0 && vcaChan < _numVCAChannels)
            {
                if (_name[vcaChan] != name)
                {
                    _name[vcaChan] = name;

                    if (nameChange != null)
                    {
                        this.nameChange(vcaChan);
                    }

                    if (_sendUpdate != null && !fromNetwork)
                    {
                        this._sendUpdate(getVcaNameOption(vcaChan), UpdatePriority.Normal);
                    }

                    if (linkedValueChanged != null)
                    {
                        this.linkedValueChanged(this, vcaChan, no_device_update);
                    }
                }
            }
        }

        public void SaveConfigToFile(string filename)
        {
            SaveConfigToFile(filename, new UTF8Encoding());
        }

        public void SaveConfigToFile(string filename, Encoding encoding)
        {
            // FileMode.Create replaces any existing file at that path.
            FileStream fs = new FileStream(filename, FileMode.Create);
            this.SaveConfigToStream(fs, encoding);
            fs.Close();
        }

        public void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            SaveToXml(xmlOut, 0);
        }

        public void LoadConfigFromFile(string filename, bool SaveToDevice)
        {
            try
            {
                // Only a missing file is ignored. Parse errors and other IO errors reach the
                // caller.
                FileStream fs = new FileStream(filename, FileMode.Open);
                this.LoadConfigFromStream(fs, SaveToDevice);
                fs.Close();
            }
            catch (FileNotFoundException) { }
        }

        /// <summary>
        /// Copy level 0 saves every channel with its LinkGroup.
        /// </summary>
        public void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            this.CopyToStream(-1, stream, encoding, 0);
        }

        /// <summary>
        /// Copy level 1 writes every channel but leaves out LinkGroup.
        /// </summary>
        public void CopyToStream(Stream stream, Encoding encoding)
        {
            this.CopyToStream(-1, stream, encoding, 1);
        }

        /// <summary>
        /// vcaNum -1, or any out-of-range value, writes all channels. A valid index writes only
        /// that channel. The writer is flushed but not closed, so the stream stays with the caller.
        /// </summary>
        public void CopyToStream(int vcaNum, Stream stream, Encoding encoding, int copyLevel)
        {

            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("VCAS");

            SaveToXml(xmlOut, copyLevel, vcaNum);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Level picks the detail: 0 writes everything, 1 drops LinkGroup, 2 writes only Level and
        /// Mute for a single channel, and 3 or more writes nothing. For a single valid vcaNum,
        /// LinkGroup is never written and Name is written only at level 1 or below.
        /// </summary>
        public void SaveToXml(XmlTextWriter xmlOut, int level, int vcaNum = -1)
        {
            if (level < 3)
            {
                xmlOut.WriteStartElement("vcas");

                if (vcaNum >= 0 && vcaNum < this.numberVCAs)
                {
                    xmlOut.WriteStartElement("VCA" + vcaNum);
                    // The level is written in invariant culture so that it always uses a dot as
                    // the decimal separator. Mute is written as "True" or "False", which
                    // bool.Parse reads back.
                    xmlOut.WriteAttributeString("Level", getLevel(vcaNum).ToString(CultureInfo.InvariantCulture));
                    xmlOut.WriteAttributeString("Mute", getMute(vcaNum).ToString());
                    if (level <= 1)
                    {
                        xmlOut.WriteAttributeString("Name", getName(vcaNum));
                    }

                    xmlOut.WriteEndElement();
                }
                else
                {
                    for (int iLoop = 0; iLoop < this._numVCAChannels; ++iLoop)
                    {
                        xmlOut.WriteStartElement("VCA" + iLoop);
                        xmlOut.WriteAttributeString("Level", getLevel(iLoop).ToString(CultureInfo.InvariantCulture));
                        xmlOut.WriteAttributeString("Mute", getMute(iLoop).ToString());
                        xmlOut.WriteAttributeString("Name", getName(iLoop));
                        if (level < 1)
                        {
                            xmlOut.WriteAttributeString("LinkGroup", getLinkGroup(iLoop).ToString());
                        }

                        xmlOut.WriteEndElement();
                    }
                }

                xmlOut.WriteEndElement();
            }
        }

        public void LoadConfigFromStream(Stream stream, bool SaveToDevice, int vcaNum = -1)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            // Reads the rest of the stream only when its root element is "VCAS"; anything else is
            // ignored.
            if (xmlIn.Name == "VCAS")
            {
                LoadConfigFromXml(xmlIn, SaveToDevice, vcaNum);
            }
        }

        /// <summary>
        /// Expects the reader to be on the "VCAS" element, so the first Read moves to "vcas". It
        /// returns false if that element isn't found, and true otherwise.
        /// </summary>
        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice, int LoadvcaNum = -1)
        {
            bool result = false;
            xmlIn.Read();

            this.no_device_update = !SaveToDevice;

            if (xmlIn.Name == "vcas")
            {
                result = true;
                // Loops until the closing "vcas" tag. The comparison is case-sensitive, so "vcas"
                // never matches the "VCA" prefix test.
                while (xmlIn.NodeType != XmlNodeType.EndElement || xmlIn.Name != "vcas")
                {
                    xmlIn.Read();
                    if (xmlIn.Name.StartsWith("VCA"))
                    {
                        // The channel index is parsed from the element name after its "VCA"
                        // prefix; "VCA2" gives 2. A LoadvcaNum of 0 or more overrides it, so a
                        // single copied channel can be pasted onto a different channel.
                        int vcaNum = Int32.Parse(xmlIn.Name.Remove(0, 3));
                        if (LoadvcaNum >= 0)
                        {
                            vcaNum = LoadvcaNum;
                        }
                        if (vcaNum >= 0 && vcaNum < this._numVCAChannels)
                        {
                            string buf;
                            buf = xmlIn.GetAttribute("Level");
                            if (buf != null)
                            {
                                // Commas are turned into dots so that values saved under a
                                // comma-decimal culture still parse. Level and mute pass
                                // fromNetwork false, so they are sent whenever SendUpdate is set,
                                // whatever SaveToDevice says.
                                setLevel(vcaNum, float.Parse(buf.Replace(',', '.'), CultureInfo.InvariantCulture), false);
                            }
                            buf = xmlIn.GetAttribute("Mute");
                            if (buf != null)
                            {
                                setMute(vcaNum, bool.Parse(buf), false);
                            }
                            buf = xmlIn.GetAttribute("Name");
                            if (buf != null)
                            {
                                // in local mode, don't change the name on the device
                                setName(vcaNum, buf, !SaveToDevice);
                            }
                            buf = xmlIn.GetAttribute("LinkGroup");
                            if (buf != null)
                            {
                                // in local mode, don't change the linkGroup on the device
                                setLinkGroup(vcaNum, int.Parse(buf), !SaveToDevice);
                            }
                        }
                    }
                }
            }
            return result;
        }

        //********************************************************
        //***************** Network Functions ********************
        //********************************************************

        public virtual void deviceGetALLOptions(List<byte[]> options)
        {
            for (byte iLoop = 0; iLoop < (byte)numberVCAs; ++iLoop)
            {
                options.Add(new byte[] { 0x10, 0x01, iLoop });
                options.Add(new byte[] { 0x11, 0x01, iLoop });
                options.Add(new byte[] { 0x12, 0x01, iLoop });
            }
        }

        /// <summary>
        /// Decodes an option whose byte 0 is the code and byte 2 the channel index. Every change
        /// passes fromNetwork true, so nothing is sent back to the device. Options of 3 bytes or
        /// fewer, and unknown codes, are ignored.
        /// </summary>
        public void processOption(byte[] option)
        {
            if (option.Length > 3)
            {
                switch (option[0])
                {
                    case 0x10:      // vca level & mute
                        if (option.Length >= 6)
                        {
                            // Any nonzero byte 3 means muted. Bytes 4 and 5 carry the level.
                            if (option[3] != 0)
                            {
                                setMute(option[2], true, true);
                            }
                            else
                            {
                                setMute(option[2], false, true);
                            }
                            setLevel(option[2], DalvitraMath.dBFromBytes(option[4], option[5]), true);
                        }
                        break;
                    case 0x11:      // VCA Link in or out
                        if (option.Length >= 4)
                        {
                            // Shifts the wire value back down by one, so 0 becomes -1 (no group)
                            // and 3 becomes group 2.
                            setLinkGroup(option[2], (int)option[3] - 1, true);
                        }
                        break;
                    case 0x12:      // VCA name
                        if (option.Length >= 23)
                        {
                            // extract the string
                            string name = "";
                            // Takes 20 bytes starting at offset 3 and maps each byte straight to a
                            // char. Whitespace is trimmed first and NUL padding second. For
                            // example, "Bass" followed by sixteen NULs becomes "Bass".
                            for (int iLoop = 0; iLoop < VCANAMELEN; ++iLoop)
                            {
                                name += char.ToString((char)option[3 + iLoop]);
                            }
                            setName(option[2], name.Trim().Trim(new char[] { (char)0x00 }), true);
                        }
                        break;
                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Returns null when vcaNum is not below the channel count. Byte 3 is 1 for muted and 0
        /// otherwise.
        /// </summary>
        public byte[] getVcaParameterOption(int vcaNum)
        {
            if (vcaNum < numberVCAs)
            {
                byte[] result = new byte[6];
                result[0] = 0x10;
                result[1] = 4;      // fixed length command
                result[2] = (byte)vcaNum;
                if (getMute(vcaNum) == true)
                {
                    result[3] = 1;
                }
                else
                {
                    result[3] = 0;
                }
                // The level is sent in tenths of a dB offset by 8192, high byte first. For
                // example, -6.5 dB gives -65 + 8192 = 8127, which is byte 4 = 31 and byte 5 = 191.
                // 0 dB gives 0x20, 0x00, and MAXLEVEL gives 8312, which is 32 and 120.
                result[4] = (byte)((int)((getLevel(vcaNum) * 10) + VCACOMOFFSET) / 256);
                result[5] = (byte)(((int)(getLevel(vcaNum) * 10) + VCACOMOFFSET) & 0xff);
                return result;
            }
            return null;
        }

        public byte[] getVcaLinkGroupOption(int vcaNum)
        {
            if (vcaNum < numberVCAs)
            {
                // The link group goes out shifted up by one, matching the decoding in
                // processOption.
                return new byte[4] { 0x11, 2, (byte)vcaNum, (byte)(getLinkGroup(vcaNum) + 1) };
            }
            return null;
        }

        /// <summary>
        /// Builds a 23-byte option with the name in bytes 3 to 22. Names longer than 20 characters
        /// are cut to 20, and each char is cast to one byte.
        /// </summary>
        public byte[] getVcaNameOption(int vcaNum)
        {
            if (vcaNum < numberVCAs)
            {
                byte[] result = new byte[3 + VCANAMELEN];
                result[0] = 0x12;
                result[1] = 21;
                result[2] = (byte)vcaNum;
                char[] name = getName(vcaNum).ToCharArray();
                for (int iLoop = 0; iLoop < name.Length && iLoop < VCANAMELEN; ++iLoop)
                {
                    result[3 + iLoop] = (byte)name[iLoop];
                }

                // add the trailing null
                for (int iLoop = name.Length; iLoop < VCANAMELEN; ++iLoop)
                {
                    result[3 + iLoop] = 0;
                }
                return result;
            }
            return null;
        }
    }
}
