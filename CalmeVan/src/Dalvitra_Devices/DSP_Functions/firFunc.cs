/*
 * Models an FIR filter block: up to 384 float coefficients plus a tap count, sample rate, source
 * label and bypass flag. These values move between the device, XML configuration and coefficient
 * text files. In processOption, one command sets the control fields and eight others each fill a
 * 48-coefficient slice of the array. sendFuncParamUpdate goes the other way: it sends all eight
 * slice options, then the control option. LoadConfigFromXml and parseFile set the fields while
 * device updates are held back, then push the whole filter at once, and SaveToXml writes the same
 * fields back out.
 */
using System;
using System.Text;
using System.Drawing.Printing;
using System.Xml;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    public class firFunc : dspFunc
    {
        public event Delegates.delegateUIEvent onChange = null;

        const uint MAX_TAPS = 384;
        const uint MAX_SOURCE_STRING_LENGTH = 64;

        string _source = string.Empty;
        /// <summary>
        /// Always MAX_TAPS long once resetValues has run. Only the first Taps entries are sent,
        /// saved or compared, and entries past Taps keep whatever they last held.
        /// </summary>
        float[] _coefficients;

        public uint Taps { get; private set; }
        public uint SampleRate { get; private set; }
        public string Source 
        {
            get
            {
                return (_source);
            }
            private set
            {
                // Null is stored as an empty string, so getFirControlOption and SaveToXml can read
                // Length and write the value without null checks.
                _source = (value == null) ? "" : value;
            }
        }

        /// <summary>
        /// Compares the first Taps entries using exact float equality. other must hold at least
        /// Taps values, and the result is true when Taps is 0.
        /// </summary>
        public bool SameCoefficients(float[] other)
        {
            for (uint i = 0; i < this.Taps; i++)
            {
                if (this._coefficients[i] != other[i])
                {
                    return (false);
                }
            }

            return (true);
        }

        /// <summary>
        /// The cycle key passed to the base class is the FIR key from the dspCycles tables.
        /// </summary>
        public firFunc(DalvitraDSP dsp)
            : base(dsp, "CYCLES_FIR")
        {
            titleString = "FIR Filter";
            _subPresetSupported = false;
            _supportsLinkGroups = false;

            resetValues();
        }

        public override string ShortName()
        {
            return "FIR";
        }

        /// <summary>
        /// Restores a bypassed output filter with no taps, an empty source, 48000 and a new
        /// all-zero coefficient array. Any earlier coefficients are dropped.
        /// </summary>
        public override void resetValues()
        {
            _chanType = CHANNEL_TYPE.OUTPUT;
            _coefficients = new float[MAX_TAPS];
            Taps = 0;
            Source = string.Empty;
            SampleRate = 48000;
            Bypass = true;
        }

        public override CalmeVanConstants.DSPFUNCTIONTYPES type
        {
            get
            {
                return (CalmeVanConstants.DSPFUNCTIONTYPES.FIR);
            }
            internal set
            {
            }
        }

        /// <summary>
        /// Eight groups of 48 cover exactly MAX_TAPS coefficients (8 × 48 = 384). The tap-group
        /// command codes run from 0x78 up as 0x78 + group.
        /// </summary>
        const int MAX_FIR_COEF_PER_OPTION = 48;
        const int MAX_TAP_GROUPS = 8;

        internal override void processOption(byte[] option)
        {
            byte cmdCode = option[CalmeVanConstants.CMD_INDEX];

            switch (cmdCode)
            {
                case 0x2a:	// Parameter update command
                    // The control option needs at least twelve bytes for the bypass, tap count and
                    // sample rate fields. Bytes from 12 on are the source text, trimmed of spaces
                    // and NULs.
                    if (option.Length >= 12)
                    {
                        // Both cases ignore an option whose byte 2 is not zero.
                        if (option[2] == 0)
                        {
                            setBypass(option[5] != 0);
                            // The tap count is big-endian in bytes 6 and 7 and is clamped. 0x01
                            // 0x80 gives 384, and 0x02 0x00 (512) also gives 384.
                            Taps = Math.Min(((uint)option[6] << 8) | option[7], MAX_TAPS);
                            // The sample rate is big-endian in bytes 8 to 11, so 0x00 0x00 0xBB
                            // 0x80 reads as 48000.
                            SampleRate = ((uint)option[ 8] << 24) | 
                                         ((uint)option[ 9] << 16) | 
                                         ((uint)option[10] <<  8) | option[11];

                            int sourceStringLength = option.Length - 12;

                            Source = option.Length > 12
                                          ? Encoding.ASCII.GetString(option, 12, sourceStringLength).Trim(new char[] { ' ', '\0' })
                                          : string.Empty;
                        }
                    }
                    break;
                case 0x78:	// Tap Group 0 (0x78) -> 7 (0x7F)
                case 0x79:
                case 0x7a:
                case 0x7b:
                case 0x7c:
                case 0x7d:
                case 0x7e:
                case 0x7f:
                    if (option.Length >= 5)
                    {
                        if (option[2] == 0)
                        {
                            // The command code picks the slice: 0x7A gives tapBase = (0x7A − 0x78)
                            // × 48 = 96. Coefficients are the four-byte groups after the first
                            // five bytes, so a 197-byte option carries 48 of them and fills
                            // entries 96 to 143. Taps is not changed here.
                            uint tapBase = ((uint)option[CalmeVanConstants.CMD_INDEX] - 0x78) * MAX_FIR_COEF_PER_OPTION;

                            uint tapCount = (uint)(option.Length - 5) / 4;

                            if (tapCount > MAX_FIR_COEF_PER_OPTION)
                            {
                                tapCount = MAX_FIR_COEF_PER_OPTION;
                            }

                            if (tapBase + tapCount > (uint)_coefficients.Length)
                            {
                                tapCount = (tapBase < (uint)_coefficients.Length) ? (uint)_coefficients.Length - tapBase : 0;
                            }

                            int i = 0;

                            while (tapCount-- > 0)
                            {
                                // Getting the byte sequence in the right order
                                byte[] fourBytes = {
                                                       option[CalmeVanConstants.OPTION_DATA1 + i * 4],
                                                       option[CalmeVanConstants.OPTION_DATA1 + i * 4 + 1],
                                                       option[CalmeVanConstants.OPTION_DATA1 + i * 4 + 2],
                                                       option[CalmeVanConstants.OPTION_DATA1 + i * 4 + 3],
                                                   };

                                float value = GalraZo.floatExtended.fromByteArray(fourBytes, 0);

                                _coefficients[tapBase + i] = value;
                                ++i;
                            }
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Does nothing while no_device_update is set or no sender is attached. All eight groups
        /// are sent, including empty ones for slices past Taps, and the control option with Taps,
        /// bypass, rate and source goes last.
        /// </summary>
        internal override void sendFuncParamUpdate()
        {
            if (!no_device_update)
                if (_sendUpdate != null)
                {
                    for (uint tapGroupIndex = 0; tapGroupIndex < MAX_TAP_GROUPS; ++tapGroupIndex)
                    {
                        _sendUpdate(getTapGroupOption(tapGroupIndex), UpdatePriority.Normal);
                    }

                    _sendUpdate(getFirControlOption(), UpdatePriority.Normal);
                }
        }

        /// <summary>
        /// Builds the option for one 48-coefficient slice. With Taps = 100, groups 0 and 1 carry 48
        /// coefficients each, group 2 carries 4 (entries 96 to 99), and groups 3 to 7 carry none,
        /// giving a header-only option. The size byte is 3 plus 4 per coefficient, at most 195.
        /// </summary>
        private byte[] getTapGroupOption(uint tapGroup)
        {
            if (tapGroup >= MAX_TAP_GROUPS)
            {
                throw new ArgumentOutOfRangeException("tapGroup");
            }

            uint tapGroupIndex = tapGroup * MAX_FIR_COEF_PER_OPTION;

            uint tapCount;

            if(tapGroupIndex < Taps)
            {
                uint remainingTaps = Taps - tapGroupIndex;

                tapCount = remainingTaps > MAX_FIR_COEF_PER_OPTION ? MAX_FIR_COEF_PER_OPTION : remainingTaps;
            }
            else
            {
                tapCount = 0;
            }

            byte[] option = new byte[CalmeVanConstants.OPTION_DATA1 + tapCount * 4];

            option[CalmeVanConstants.SOM] = CalmeVanConstants.CMD_UPDATE_PARAMETER;
            option[CalmeVanConstants.SIZE] = (byte)(3 + tapCount * 4);
            option[CalmeVanConstants.SUB_ADDR1] = (byte)this.ChannelType;
            option[CalmeVanConstants.SUB_ADDR2] = (byte)this.IO_channel;
            option[CalmeVanConstants.CMD_INDEX] = (byte)(0x78 + tapGroup);

            uint i = 0;

            while (tapCount-- > 0)
            {
                byte[] value = GalraZo.floatExtended.toByteArray(_coefficients[tapGroupIndex + i]);

                // If a conversion does not give four bytes, that coefficient's slot stays
                // zero-filled.
                if (value.Length == 4)
                {
                    // Putting the byte sequence in the right order
                    option[CalmeVanConstants.OPTION_DATA1 + i * 4] = value[0];
                    option[CalmeVanConstants.OPTION_DATA1 + i * 4 + 1] = value[1];
                    option[CalmeVanConstants.OPTION_DATA1 + i * 4 + 2] = value[2];
                    option[CalmeVanConstants.OPTION_DATA1 + i * 4 + 3] = value[3];
                }

                ++i;
            }

            return option;
        }

        /// <summary>
        /// Builds the control option in the field order that processOption's 0x2a case reads: a
        /// bypass byte, a big-endian two-byte tap count, a big-endian four-byte sample rate, then
        /// the source text. Each character is cast to byte, keeping only its low eight bits.
        /// </summary>
        private byte[] getFirControlOption()
        {
            string source = this.Source;

            // Text longer than 64 characters is cut to 64 with no terminator. Shorter text gets
            // one NUL appended, and text of exactly 64 is sent as it is. For Source "lp.fir" the
            // option carries seven text bytes and a size byte of 17.
            if (source.Length > MAX_SOURCE_STRING_LENGTH)
            {
                source = source.Substring(0, (int)Math.Min(source.Length, MAX_SOURCE_STRING_LENGTH));
            }
            else if (source.Length < MAX_SOURCE_STRING_LENGTH)
            {
                source += "\0";
            }

            byte[] option = new byte[CalmeVanConstants.OPTION_DATA1 + 7 + source.Length];

            option[CalmeVanConstants.SOM] = CalmeVanConstants.CMD_UPDATE_PARAMETER;
            option[CalmeVanConstants.SIZE] = (byte)(2 + 8 + source.Length);
            option[CalmeVanConstants.SUB_ADDR1] = (byte)this.ChannelType;
            option[CalmeVanConstants.SUB_ADDR2] = (byte)this.IO_channel;
            option[CalmeVanConstants.CMD_INDEX] = 0x2a;

            option[CalmeVanConstants.OPTION_DATA1] = (byte)(this.Bypass ? 1 : 0);
            option[CalmeVanConstants.OPTION_DATA1 + 1] = (byte)(this.Taps >> 8);
            option[CalmeVanConstants.OPTION_DATA1 + 2] = (byte)(this.Taps & 0xff);
            option[CalmeVanConstants.OPTION_DATA1 + 3] = (byte)(this.SampleRate >> 24);
            option[CalmeVanConstants.OPTION_DATA1 + 4] = (byte)(this.SampleRate >> 16);
            option[CalmeVanConstants.OPTION_DATA1 + 5] = (byte)(this.SampleRate >>  8);
            option[CalmeVanConstants.OPTION_DATA1 + 6] = (byte)(this.SampleRate & (uint)0xff);

            for(int i = 0; i < source.Length; ++i)
            {
                option[CalmeVanConstants.OPTION_DATA1 + 7 + i] = (byte)source[i];
            }

            return option;
        }

        internal override byte[] getFuncParamOption()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Two filters are equal when Taps, SampleRate and the first Taps coefficients all match.
        /// Source and Bypass play no part in the result.
        /// </summary>
        public override bool compare(dspFunc func)
        {
            firFunc o = (firFunc)func;      // Will throw an exception if compared to the wrong type

            return    (Taps == o.Taps)
                   && (SampleRate == o.SampleRate)
                   && (SameCoefficients(o._coefficients));
        }

        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            // Not supported.
        }

        public override void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            // Put the version of this file.
            XmlTextWriter textOut = new XmlTextWriter(stream, encoding);

            // Use indenting for readability.
            textOut.Formatting = Formatting.Indented;
            // Write the ProcessingModel document.
            textOut.WriteStartDocument();

            textOut.WriteComment(" Dalvitra System Software Configuration File ");
            textOut.WriteComment(" Modifying this generated file will render it invalid ");

            textOut.WriteStartElement("FIR_Function");

            SaveConfigToXml(textOut);

            textOut.WriteEndElement();
            textOut.WriteEndDocument();
            textOut.Flush();
        }

        /// <summary>
        /// Uses level 1, so the Block and window-location attributes are left out and only the
        /// filter fields are written.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter textOut = new XmlTextWriter(stream, encoding);

            // Use indenting for readability.
            textOut.Formatting = Formatting.Indented;
            // Write the ProcessingModel document.
            textOut.WriteStartDocument();

            textOut.WriteStartElement("FIR_Function");

            SaveToXml(textOut, 1);

            textOut.WriteEndElement();
            textOut.WriteEndDocument();
            textOut.Flush();
        }

        public override void SaveToXml(System.Xml.XmlTextWriter xmlOut, int level)
        {
            // This saves the configuration of the ProcessingModel.
            xmlOut.WriteStartElement("FIR");

            // Level 0 adds the Block and window-location attributes. The filter fields and
            // coefficients are written only when block is not negative.
            if(level == 0)
            {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
            }

            if (block >= 0)
            {
                xmlOut.WriteAttributeString("Taps", Taps.ToString());
                xmlOut.WriteAttributeString("SampleRate", SampleRate.ToString());
                xmlOut.WriteAttributeString("Source", Source);
                xmlOut.WriteAttributeString("Bypass", Bypass.ToString());
                // Coefficients are written as attributes c0 to c(Taps−1) in the invariant culture,
                // so a filter with 3 taps has c0, c1 and c2.
                for (int i = 0; i < Taps; ++i)
                {
                    xmlOut.WriteAttributeString(("c" + i), _coefficients[i].ToString(CultureInfo.InvariantCulture));
                }
            }

            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader textIn = new XmlTextReader(stream);
            textIn.WhitespaceHandling = WhitespaceHandling.None;

            // If the ProcessingModel was used as the root element, this will advance to it.
            textIn.MoveToContent();
            // A stream whose root element is not FIR_Function is ignored without an error.
            if (textIn.Name == "FIR_Function")
            {
                LoadConfigFromXml(textIn, SaveToDevice);
            }
        }

        /// <summary>
        /// Expects the node after the reader's current position to be a FIR element, and returns
        /// true whenever it is, even when no filter fields are read. Malformed numbers or booleans
        /// throw from the Parse calls instead of giving false.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            string val;
            bool success = false;

            xmlIn.Read();
            if (xmlIn.Name == "FIR")
            {
                success = true;
                no_device_update = !SaveToDevice;
                // Get block. for backward compatibility.
                val = xmlIn.GetAttribute("Block");
                if (val != null)
                {
                    block = Int32.Parse(val);
                }

                // Get location. for backward compatibility.
                val = xmlIn.GetAttribute("WindowLocX");
                if (val != null)
                {
                    ctrlLocation.X = Int32.Parse(val);
                }
                val = xmlIn.GetAttribute("WindowLocY");
                if (val != null)
                {
                    ctrlLocation.Y = Int32.Parse(val);
                }

                // If No block exist, just skipped since GetAttribute return null.
                if (block >= 0)
                {
                    // While this flag is set, sendFuncParamUpdate returns early, so nothing
                    // half-applied reaches the device as the attributes are set one by one.
                    no_device_update = true;
                    // Taps falls back to the NumberOfTaps attribute, and the presence of
                    // NumberOfTaps clears Bypass. A Bypass attribute, read later, overrides that.
                    // NumberOfTaps="200" with no Bypass gives 200 taps, not bypassed.
                    val = xmlIn.GetAttribute("Taps") ?? xmlIn.GetAttribute("NumberOfTaps");
                    if (val != null)
                    {
                        Taps = Math.Min(UInt32.Parse(val), MAX_TAPS);
                    }

                    if (xmlIn.GetAttribute("NumberOfTaps") != null)
                    {
                        Bypass = false;
                    }

                    val = xmlIn.GetAttribute("SampleRate");
                    if (val != null)
                    {
                            SampleRate = UInt32.Parse(val);
                    }

                    val = xmlIn.GetAttribute("Source");
                    if (val != null)
                    {
                        Source = val;
                    }

                    val = xmlIn.GetAttribute("Bypass");
                    if (val != null)
                    {
                        Bypass = bool.Parse(val);
                    }

                    // Only c0 to c(Taps−1) are read. A missing attribute leaves that coefficient
                    // at its previous value instead of zero.
                    for (int i = 0; i < Taps; ++i)
                    {
                        val = xmlIn.GetAttribute("c" + i);
                        if (val != null)
                        {
                            // Read with the invariant culture the saving ToString uses; a decimal
                            // comma from a file saved under a decimal-comma culture reads as a point.
                            _coefficients[i] = float.Parse(val.Replace(',', '.'), CultureInfo.InvariantCulture);
                        }
                    }

                    no_device_update = false;

                    if (SaveToDevice)
                    {
                        this.sendFuncParamUpdate();
                    }
                }
                // Clears the flag again for the block < 0 path, where it was set from SaveToDevice
                // and would otherwise stay set.
                no_device_update = false;
            }
            return success;
        }

        /// <summary>
        /// Reads a text coefficient file into new local arrays and replaces the filter only after
        /// the whole file has been read. A missing file or a bad number shows its message and
        /// leaves the current filter unchanged.
        /// </summary>
        public void parseFile(string filename)
        {
            float[] coeffs = new float[MAX_TAPS];
            uint sampleRate = 48000;
            uint tapCount = 0;

            try
            {
                using (StreamReader f = new StreamReader(filename))
                {
                    Regex keyValue = new Regex(@"(\w+)\s*=\s*(.+)$");
                    Regex comment = new Regex(@"^\s*;");
                    string line;

                    while ((line = f.ReadLine()) != null)
                    {
                        // Everything after a semicolon is removed and the rest is trimmed, so
                        // blank lines and comment-only lines are skipped.
                        line = Regex.Replace(line, @";.*$", "").Trim();

                        if ((line.Length > 0) && (!comment.IsMatch(line)))
                        {
                            // A name = value line sets the sample rate only when the name is
                            // samplerate, in any case, and other names are ignored. Every other
                            // line must be a single float, parsed in the current culture. For
                            // example, "SampleRate = 44100", "0.5 ; first", "-0.25" gives 44100
                            // and 2 taps.
                            if (keyValue.IsMatch(line))
                            {
                                Match m = keyValue.Match(line);
                                string key = m.Groups[1].Value.ToLower();
                                string value = m.Groups[2].Value;

                                if (key == "samplerate")
                                {
                                    sampleRate = uint.Parse(value);
                                }
                            }
                            else if (tapCount < MAX_TAPS)
                            {
                                coeffs[tapCount++] = float.Parse(line);
                            }
                            else
                            {
                                // The 385th coefficient line shows the warning and stops the
                                // reading. The first 384 coefficients are kept.
                                MessageBox.Show(
                                    "More than 384 taps in FIR file " + filename + ", truncating taps greater than 384.",
                                    "Warning");
                                break;
                            }
                        }
                    }
                }

                // The filter is replaced, onChange is raised and the update is sent, in that
                // order. While no_device_update is set, the send does nothing.
                _coefficients = coeffs;
                Taps = tapCount;
                SampleRate = sampleRate;
                Source = PrettyPath(filename, (int)MAX_SOURCE_STRING_LENGTH);

                if (this.onChange != null)
                {
                    onChange();
                }

                this.sendFuncParamUpdate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The prompt appears only when checkForOverwrite is true and Taps is above zero. Any
        /// answer but Yes, Cancel included, keeps the current coefficients, and a cancelled file
        /// dialog changes nothing either.
        /// </summary>
        public void SelectFile(bool checkForOverwrite)
        {
            if(checkForOverwrite && (Taps > 0))
            {
                if(MessageBox.Show("Replace current FIR coefficients?", "Confirm overwrite of FIR filter.", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    return;
                }
            }

            OpenFileDialog f = new OpenFileDialog();

            f.Filter = "FIR Files (*.fir;*.csv)|*.FIR;*.CSV|All files (*.*)|*.*";
            f.Title = "Load FIR File";
            f.RestoreDirectory = true;

            if(f.ShowDialog() == DialogResult.OK)
            {
                parseFile(f.FileName);
            }
        }

        /// <summary>
        /// Shortens a path for Source to at most maxLength characters. A file name longer than the
        /// limit becomes its first maxLength − 3 characters plus "...". If fewer than four
        /// characters would be left beside the file name, the name alone is returned. Otherwise the
        /// end of the directory fills the space after "...". With a limit of 64 and a 20-character
        /// name, 41 directory characters follow the dots, for 64 in all.
        /// </summary>
        private static string PrettyPath(string path, int maxLength)
        {
            if (path.Length > maxLength)
            {
                string filename = System.IO.Path.GetFileName(path);
                string dir = path.Substring(0, path.Length - filename.Length);

                if (filename.Length > maxLength)
                {
                    return filename.Substring(0, maxLength - 3) + "...";
                }

                int pathLength = maxLength - filename.Length;

                if (pathLength < ".../".Length)
                {
                    return filename;
                }

                pathLength -= "...".Length;

                return "..." + dir.Substring(dir.Length - pathLength, pathLength) + filename;
            }
            else
            {
                return path;
            }
        }
    }
}
