using System;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Xml;
using CalmeVan.Delegates;
using static CalmeVan.CalmeVanConstants;
using GalraZo;
using System.Windows.Forms;


namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// Feedback suppressor built on the parametric EQ base. Every filter is a notch that also
    /// carries a mode and a lock flag, so filter changes go out in this class's own filter message
    /// instead of the base EQ message.
    /// </summary>
    public class fbsFunc : peqFunc
    {
        public enum FBS_FILTER_MODE
        {
            FBS_FILTER_MODE_FLOATING,
            FBS_FILTER_MODE_RESTRICTED,
            FBS_FILTER_MODE_MANUAL
        }

        public enum FBS_FILTER_TIMEOUT
        {
            /// <summary>
            /// The numeric values are seconds. They are sent to the device as a 32-bit big-endian
            /// number, so the names and values must stay in step with the device.
            /// </summary>
            FBS_FILTER_MODE_TIMEOUT_5_SEC = 5,
            FBS_FILTER_MODE_TIMEOUT_15_SEC = 15,
            FBS_FILTER_MODE_TIMEOUT_1_MIN = 60,
            FBS_FILTER_MODE_TIMEOUT_5_MIN = 300,
            FBS_FILTER_MODE_TIMEOUT_15_MIN = 900,
            FBS_FILTER_MODE_TIMEOUT_1_HR = 3600,
            FBS_FILTER_MODE_TIMEOUT_4_HR = 14400,
            FBS_FILTER_MODE_TIMEOUT_24_HR = 86400,
            /// <summary>
            /// This alias shares the value 900 with the 15-minute entry. Because of that, the
            /// loader accepts either name for 15 minutes.
            /// </summary>
            FBS_FILTER_MODE_TIMEOUT_DEFAULT = FBS_FILTER_MODE_TIMEOUT_15_MIN
        }

        public const int FBS_SENSITIVITY_MIN = 0;
        public const int FBS_SENSITIVITY_DEFAULT = 2;
        public const int FBS_SENSITIVITY_MAX = 4;
        /// <summary>
        /// Filter message codes run from 0x66 to 0x71, one per filter, so this count and that code
        /// range must change together.
        /// </summary>
        public const int FBS_FILTERS = 12;

        readonly delegateChanUIEvent updateDeviceFilterCallback;

        public event delegateUIEvent onSensitivityChange;
        public event delegateUIEvent onFilterModeChange;
        public event delegateUIEvent onTimoutChange;
        public event delegateUIEvent onLockoutChange;

        int _sensitivity = FBS_SENSITIVITY_DEFAULT;
        readonly bool[] _locked = new bool[FBS_FILTERS];
        FBS_FILTER_TIMEOUT _timeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_15_MIN;
        readonly FBS_FILTER_MODE[] _mode = new FBS_FILTER_MODE[FBS_FILTERS];

        /// <summary>
        /// The filter count is fixed at 12. Bypass is set through the property while building,
        /// before any send delegate is attached.
        /// </summary>
        public fbsFunc(DalvitraDSP dsp) : base(FBS_FILTERS, false, dsp) {

            Bypass = true;
            titleString = "Feedback Suppressor";

            _type = DSPFUNCTIONTYPES.FBS;


            updateDeviceFilterCallback = fbsFunc_updateDeviceFilter;

            // setup defaut values for FBS filter 

            for (var a = 0; a < _filters; a++) {

                getFilter(a).filterType = FILTERTYPE.NOTCH;

                // With 12 filters, filters 0 to 5 start restricted and 6 to 11 start floating.
                // resetValues repeats this split and must stay in step with it.
                if (a < _filters / 2) {
                    _mode[a] = FBS_FILTER_MODE.FBS_FILTER_MODE_RESTRICTED;
                }
                else {
                    _mode[a] = FBS_FILTER_MODE.FBS_FILTER_MODE_FLOATING;
                }

                // The base per-filter update is swapped for the FBS one, so each filter change
                // sends the 22-byte FBS filter message with mode and lock. If both stayed
                // subscribed, every change would be sent twice.
                _peqfilters[a].updateDevice -= updateDeviceCallback;
                _peqfilters[a].updateDeviceFilter += updateDeviceFilterCallback;
            }

        }

        /// <summary>
        /// Quick and dirty name of this DSP function
        /// </summary>
        public override string ShortName() {
            return ("FBS");
        }

        /// <summary>
        /// Initialize the cycle count for this DSP function.  
        /// </summary>
        public override void initCycles() {
            // A cycle count already reported by the device takes precedence over the table value.
            if (!CyclesUpdatedFromDevice)
                _cyclesToComplete[0] = _cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily, "CYCLES_FBS");
        }

        /// <summary>
        /// Resets all of the parameters of this function to their default values
        /// </summary>
        public override void resetValues() {
            for (var i = 0; i < _filters; i++) {
                // This writes the fields directly, so it raises no per-filter device sends. The
                // mode split matches the constructor.
                _peqfilters[i].filterLevel = 8192;  // EQ_FILTER_LEVEL_DEFAULT
                _peqfilters[i].filterFreq = 2000;   // EQ_FILTER_FREQ_DEFAULT
                _peqfilters[i].filterType = FILTERTYPE.NOTCH; // EQ_FILTER_TYPE_DEFAULT
                _peqfilters[i].filterQIndex = 83;   // EQ_FILTER_Q_DEFAULT
                _peqfilters[i].FilterBypass = true;
                _locked[i] = false; //FBS_FILTER_LOCKOUT_DEFAULT

                if (i < _filters / 2) {
                    _mode[i] = FBS_FILTER_MODE.FBS_FILTER_MODE_RESTRICTED;
                }
                else {
                    _mode[i] = FBS_FILTER_MODE.FBS_FILTER_MODE_FLOATING;
                }
            }

            _sensitivity = FBS_SENSITIVITY_DEFAULT;
            _timeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_15_MIN;
            _bypass = true;
            _linkGroup = -1;
        }

        /// <summary>
        /// Returns the DSP function type.  Note that this value will not be accurate until the dsp function is
        /// actually attached to a dsp device, as only then will the numeric value of the instance within that device's
        /// type be available.
        /// </summary>
        public override DSPFUNCTIONTYPES type {
            get => _type;
            internal set { }
        }

        /// <summary>
        /// Indicates whether the DSP function can be converted to a DSP function of the type identified by 
        /// the parameter <paramref name="compareType"/>
        /// </summary>
        /// <returns></returns>
        public override bool compatibleWithType(DSPFUNCTIONTYPES compareType) {
            switch (compareType) {
                case DSPFUNCTIONTYPES.PEQ2:
                case DSPFUNCTIONTYPES.PEQ4:
                case DSPFUNCTIONTYPES.PEQ6:
                case DSPFUNCTIONTYPES.PEQ10:
                case DSPFUNCTIONTYPES.PEQ15:
                case DSPFUNCTIONTYPES.FBS:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Per-property sends are muted while the five fields change, and then one message is sent
        /// for the filter. Without the mute, each field would send its own partial update.
        /// </summary>
        private void resetFilter(int i) {
            no_device_update = true;
            getFilter(i).FilterBypass = true;
            getFilter(i).filterLeveldB = 0.0f;
            getFilter(i).filterType = FILTERTYPE.NOTCH;
            // This Q index is 50, while resetValues uses 83, so the two resets do not give the
            // same Q.
            getFilter(i).filterQIndex = 50;
            getFilter(i).filterFreq = 2000;
            no_device_update = false;
            updateDeviceFilterCallback(i);
        }

        /// <summary>
        /// Resets the filters to their default (bypass) state
        /// </summary>
        public void resetAllFilters() {
            // Locked filters are skipped, so a lock keeps a filter's values through a reset.
            for (var i = 0; i < Filters; i++)
                if (!_locked[i])
                    resetFilter(i);
        }

        /// <summary>
        /// Resets just the floating filters
        /// </summary>
        public void resetFloatingFilters() {
            // Only unlocked floating filters are cleared. Restricted and manual filters keep their
            // settings.
            for (var i = 0; i < Filters; i++)
                if (_mode[i] == FBS_FILTER_MODE.FBS_FILTER_MODE_FLOATING && !_locked[i])
                    resetFilter(i);
        }

        /// <summary>
        /// Locks all of the filters
        /// </summary>
        public void lockAllFilters() {
            for (var i = 0; i < Filters; i++)
                filterLockSet(i, true);
        }

        /// <summary>
        /// Unlocks all of the filters
        /// </summary>
        public void unlockAllFilters() {
            for (var i = 0; i < Filters; i++)
                filterLockSet(i, false);
        }

        /// <summary>
        /// Gets the filter mode
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public FBS_FILTER_MODE filterModeGet(int filter) {
            // An index at or past the filter count returns floating instead of throwing. A
            // negative index is not checked here.
            if (filter >= Filters) {
                return (FBS_FILTER_MODE.FBS_FILTER_MODE_FLOATING);
            }

            return (_mode[filter]);
        }

        /// <summary>
        /// Sets the filter mode
        /// </summary>
        /// <param name="filter">Index of the filter whose mode is to be set</param>
        /// <param name="mode">New filter mode</param>
        public void filterModeSet(int filter, FBS_FILTER_MODE mode) {
            // An unchanged mode returns early, so no event is raised and no message is sent.
            if (filter >= Filters || _mode[filter] == mode)
                return;

            setFilterMode_fromNetwork(filter, mode);
            fbsFunc_updateDeviceFilter(filter);
        }

        // Sets filter mode based on data received from network
        private void setFilterMode_fromNetwork(int filter, FBS_FILTER_MODE mode) {
            // This is also called for values parsed from device messages. It only updates the
            // state and raises the event, and never sends back to the device.
            if (filter < Filters && _mode[filter] != mode) {
                _mode[filter] = mode;
                onFilterModeChange?.Invoke();
            }
        }

        /// <summary>
        /// Gets the filter locked state
        /// </summary>
        /// <returns></returns>
        public bool filterLockGet(int filter) {
            // An out-of-range index reads as unlocked.
            return (filter < Filters && _locked[filter]);
        }

        /// <summary>
        /// Write the filter locked state
        /// </summary>
        /// <param name="filter">Filter to be locked/unlocked</param>
        /// <param name="locked">true locks the filter, false unlocks it</param>
        public void filterLockSet(int filter, bool locked) {
            if (filter >= Filters || _locked[filter] == locked)
                return;

            setFilterLockout_fromNetwork(filter, locked);
            fbsFunc_updateDeviceFilter(filter);
        }

        // sets filter lockout (locked) state based on data received from network
        private void setFilterLockout_fromNetwork(int filter, bool locked) {
            // The event is raised even when the index is out of range or the value is unchanged.
            if (filter < Filters)
                _locked[filter] = locked;
            onLockoutChange?.Invoke();
        }

        public FBS_FILTER_TIMEOUT filtersTimeout {
            get => _timeout;
            set {
                // The local state and event are updated first, then the whole 11-byte parameter
                // message is sent.
                if (_timeout == value) return;
                setFiltersTimeout(value);
                sendFuncParamUpdate();
            }
        }

        // sets filter timeout specification based on information received from network
        private void setFiltersTimeout(FBS_FILTER_TIMEOUT timeout) {
            _timeout = timeout;
            onTimoutChange?.Invoke();
        }

        /// <summary>
        /// Bypasses all of the filters in this FBS
        /// </summary>
        public void bypassAllFilters() {
            // Bypass is set through the filter property, so each filter may send its own update
            // unless updates are muted.
            for (var i = 0; i < _filters; i++)
                _peqfilters[i].FilterBypass = true;
        }

        /// <summary>
        /// Sensitivity level: '0' = best sensitivity, '4' = least sensitivity
        /// </summary>
        public int sensitivity {
            get => _sensitivity;
            set {
                // The value is not range-checked against 0 to 4 here. It is stored and later cast
                // to a single byte for the device.
                if (value == _sensitivity) return;
                setSensitivity(value);
                sendFuncParamUpdate();
            }
        }

        // sets dsp based on data received from network.  This was done in the old code by checking the buffer, but 
        // in the c# code I chose to do it this way instead
        private void setSensitivity(int value) {
            _sensitivity = value;
            onSensitivityChange?.Invoke();
        }

        /// <summary>
        /// Saves function's configuration data to Stream.
        /// The final written data consists of a complete and valid XML document,
        /// including the opening and closing document identifiers.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="encoding"></param>
        public override void SaveConfigToStream(Stream stream, Encoding encoding) {
            // The writer is flushed but not closed, so the caller keeps ownership of the stream.
            var outStream = new XmlTextWriter(stream, encoding)
            {
                Formatting = Formatting.Indented
            };

            // create the document header.  The document type for the complete device configuration
            // is DOCTYPE.  This can be changed as required to import different document types (such
            // as DSP functions).
            outStream.WriteStartDocument();
            outStream.WriteComment(" Dalvitra System Software Configuration File ");
            outStream.WriteComment(" Modifying this generated file will render it invalid ");

            // This will actually cause the data for the device to be written to the file.  The data
            // is written by classes for the object being saved, and classes for each data item within
            // the object class for special objects (such as DSP functions or crossovers).
            outStream.WriteStartElement("FBS_Function");
            SaveConfigToXml(outStream);
            outStream.WriteEndElement();

            outStream.WriteEndDocument();
            outStream.Flush();
        }

        /// <summary>
        /// Copies this DSP function to a stream as an XML block.
        /// Note that the XML block contains only the contents of this
        /// function, and does not contain an XML Header block.  The XML block misses
        /// a closing element name, so the receiving end of the stream must know what
        /// function is being read before writing this data.
        /// </summary>
        /// <param name="stream">Destination stream for this DSP function</param>
        /// <param name="encoding"></param>
        public override void CopyToStream(Stream stream, Encoding encoding) {
            var outStream = new XmlTextWriter(stream, encoding)
            {
                Formatting = Formatting.Indented
            };
            outStream.WriteStartDocument();
            outStream.WriteStartElement("FBS_Function");
            // Level 1 leaves out the block number, window position and link group, so a copy can
            // be pasted into another block without taking on its placement.
            SaveToXml(outStream, 1);
            outStream.WriteEndElement();
            outStream.WriteEndDocument();
            outStream.Flush();
        }

        /// <summary>
        /// Saves the configuration information for this function to the
        /// specified xml stream.
        /// </summary>
        /// <param name="xmlOut"></param>
        public override void SaveToXml(XmlTextWriter xmlOut, int level) {
            xmlOut.WriteStartElement("FBS");
            xmlOut.WriteAttributeString("Filters", (_filters).ToString());
            // Level 0 is a full configuration save and writes the block and window position.
            if ((level == 0)) {
                xmlOut.WriteAttributeString("Block", (_block).ToString());
                xmlOut.WriteAttributeString("WindowLocX", (ctrlLocation.X).ToString());
                xmlOut.WriteAttributeString("WindowLocY", (ctrlLocation.Y).ToString());
            }

            // A negative block writes only the filter count, with no parameters and no filters.
            if ((block >= 0)) {
                if ((level <= 0)) {
                    xmlOut.WriteAttributeString("LinkGroup", (_linkGroup).ToString());
                }

                xmlOut.WriteAttributeString("Bypass", (Bypass).ToString());
                xmlOut.WriteAttributeString("Sensitivity", (_sensitivity).ToString());
                // The enum name is written, not the number. For 900 seconds the name comes from
                // one of two aliases, which is why the loader accepts both.
                xmlOut.WriteAttributeString("Timeout", (_timeout).ToString());

                for (var i = 0; i < _filters; i++)
                {
                    xmlOut.WriteStartElement("Filter");
                    xmlOut.WriteAttributeString("FilterNum", (_peqfilters[i].FilterNumber).ToString());
                    xmlOut.WriteAttributeString("Locked", (_locked[i]).ToString());
                    xmlOut.WriteAttributeString("Mode", (_mode[i]).ToString());
                    _peqfilters[i].SaveToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }

            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Load the configuration for this DSP function from a file
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="SaveToDevice">If true, writes values to device as it reads them from file</param>
        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice) {
            // The reader is not closed, so the caller keeps ownership of the stream. Resolving
            // external XML is turned off.
            var inStream = new XmlTextReader(stream)
            {
                WhitespaceHandling = WhitespaceHandling.None,
                XmlResolver = null
            };
            inStream.MoveToContent();

            // Note: file format version 3.0 used "PEQ_Function" as the root element type for the FBS function, when it should have been "FBS_Function".
            // The check for "PEQ_Function" has been added to maintain backward compatibility with this old format.
            if ((inStream.Name != "FBS_Function") && (inStream.Name != "PEQ_Function")) {
                return;
            }
            LoadConfigFromXml(inStream, SaveToDevice);
        }

        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice) {
            var returnvalue = false;

            // This moves from the wrapper element to the FBS or PEQ element whose attributes are
            // read next.
            xmlIn.Read();

            // Note: file format version 3.0 used "PEQ" as the root element type for the FBS function, when it should have been "FBS".
            // The check for "PEQ" has been added to maintain backward compatibility with this old format.
            if (xmlIn.Name != "FBS" && xmlIn.Name != "PEQ")
                return returnvalue;

            returnvalue = true;
            // Block-level setters only reach the device when the caller asked to save.
            no_device_update = !SaveToDevice;

            string readString;
            readString = xmlIn.GetAttribute("Block");
            if ((readString != null))
                block = int.Parse(readString);

            readString = xmlIn.GetAttribute("WindowLocX");
            if ((readString != null))
                ctrlLocation.X = int.Parse(readString);

            readString = xmlIn.GetAttribute("WindowLocY");
            if ((readString != null))
                ctrlLocation.Y = int.Parse(readString);

            if ((block >= 0)) {
                readString = xmlIn.GetAttribute("Bypass");
                if ((readString != null))
                    Bypass = bool.Parse(readString);

                readString = xmlIn.GetAttribute("LinkGroup");
                if ((readString != null))
                    this.linkGroup = int.Parse(readString);

                readString = xmlIn.GetAttribute("Sensitivity");
                // This goes through the public property, so a changed value also requests a
                // parameter send, which is subject to the mute flag set above.
                if ((readString != null))
                    sensitivity = int.Parse(readString);

                readString = xmlIn.GetAttribute("Timeout");
                if ((readString != null)) {
                    // Unknown timeout names are ignored, and the current timeout is kept.
                    switch ((readString)) {
                        case "FBS_FILTER_MODE_TIMEOUT_5_SEC":
                            filtersTimeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_5_SEC;
                            break;
                        case "FBS_FILTER_MODE_TIMEOUT_15_SEC":
                            filtersTimeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_15_SEC;
                            break;
                        case "FBS_FILTER_MODE_TIMEOUT_1_MIN":
                            filtersTimeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_1_MIN;
                            break;
                        case "FBS_FILTER_MODE_TIMEOUT_5_MIN":
                            filtersTimeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_5_MIN;
                            break;
                        case "FBS_FILTER_MODE_TIMEOUT_15_MIN":
                        case "FBS_FILTER_MODE_TIMEOUT_DEFAULT":
                            filtersTimeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_15_MIN;
                            break;
                        case "FBS_FILTER_MODE_TIMEOUT_1_HR":
                            filtersTimeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_1_HR;
                            break;
                        case "FBS_FILTER_MODE_TIMEOUT_4_HR":
                            filtersTimeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_4_HR;
                            break;
                        case "FBS_FILTER_MODE_TIMEOUT_24_HR":
                            filtersTimeout = FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_24_HR;
                            break;
                    }
                }

                // Sends are muted for the whole filter loop. Lock and mode changes here update
                // only local state, and all filters are sent together after the loop.
                no_device_update = true;

                // The filter loader reports whether the reader still needs to advance. When it
                // returns false, the reader is already on the next node, and another Read would
                // skip it.
                var readNode = true;
                do {
                    if (readNode) {
                        xmlIn.Read();
                    }
                    else {
                        readNode = true;
                    }

                    if ((xmlIn.NodeType == XmlNodeType.Element) && (xmlIn.Name == "Filter")) {
                        readString = xmlIn.GetAttribute("FilterNum");
                        if ((readString != null)) {
                            var filterNumber = int.Parse(readString);
                            // Filter numbers outside 0 to 11 are skipped, but their child nodes
                            // are still walked by the loop.
                            if (filterNumber >= 0 && filterNumber < _filters) {
                                readString = xmlIn.GetAttribute("Locked");
                                if ((readString != null))
                                    filterLockSet(filterNumber, bool.Parse(readString));

                                readString = xmlIn.GetAttribute("Mode");
                                if ((readString != null)) {
                                    switch ((readString)) {
                                        case "FBS_FILTER_MODE_FLOATING":
                                            filterModeSet(filterNumber, FBS_FILTER_MODE.FBS_FILTER_MODE_FLOATING);
                                            break;
                                        case "FBS_FILTER_MODE_MANUAL":
                                            filterModeSet(filterNumber, FBS_FILTER_MODE.FBS_FILTER_MODE_MANUAL);
                                            break;
                                        case "FBS_FILTER_MODE_RESTRICTED":
                                            filterModeSet(filterNumber, FBS_FILTER_MODE.FBS_FILTER_MODE_RESTRICTED);
                                            break;
                                    }
                                }

                                readNode = _peqfilters[filterNumber].LoadConfigFromXml(xmlIn);
                            }
                        }
                    }
                }
                while (!(xmlIn.EOF || ((xmlIn.Name == "FBS" || xmlIn.Name == "PEQ") && (xmlIn.NodeType == XmlNodeType.EndElement))));

                no_device_update = false;
                if (SaveToDevice) {
                    // At a 96000 Hz sample rate, with device updates not blocked, a message is
                    // shown and nothing is sent.
                    if (SamplingFreq == 96000 && DSP != null && DSP.ContainingDevice != null && DSP.ContainingDevice.block_device_updates == false) {
                        MessageBox.Show(
                            $"Unable to recall feedback suppressor on channel {readString}" +
                            $"\n(feedback suppressor not available when sample rate is 96k)."
                        );
                    }
                    else {
                        // The block parameters go first, then all 12 filter messages.
                        sendFuncParamUpdate();
                        sendAllFilters();
                    }
                }
            }

            // The mute is also cleared on the path where the block is negative.
            no_device_update = false;

            return returnvalue;
        }

        /// <summary>
        /// Used to process a option byte stream specifically for this function.  Processing
        /// for option data for filters is handled within the peqFunc class, but subclasses
        /// are required to handle other option data (such as crossover frequency, plate reverb time, etc)
        /// within this object.
        /// </summary>
        /// <param name="option"></param>
        internal override void processOption(byte[] option) {
            // Byte 4 carries the message code, and a filter message's code also names its filter.
            switch ((option[4])) {
                case 0x24: // FBS Parameters
                    // An FBS parameter message is 11 bytes: bypass, then sensitivity, then the
                    // timeout as 4 big-endian bytes. For example, 0,0,3,0x84 gives 3*256+132 = 900
                    // seconds, which is 15 minutes.
                    if ((option.Length >= 11)) {
                        setBypass((option[5] != 0));
                        setSensitivity(option[6]);
                        // A number that matches no enum member is stored as is.
                        setFiltersTimeout((FBS_FILTER_TIMEOUT)(int)((option[7] * Math.Pow(2, 24)) + (option[8] * Math.Pow(2, 16)) + (option[9] * Math.Pow(2, 8)) + option[10]));
                    }

                    break;

                case 0x30: // config
                    break;
                case 0x31: // commit
                    break;

                case 0x66: // Filter Parameters
                case 0x67: // Filter Parameters
                case 0x68: // Filter Parameters
                case 0x69: // Filter Parameters
                case 0x6A: // Filter Parameters
                case 0x6B: // Filter Parameters
                case 0x6C: // Filter Parameters
                case 0x6D: // Filter Parameters
                case 0x6E: // Filter Parameters
                case 0x6F: // Filter Parameters
                case 0x70: // Filter Parameters
                case 0x71: // Filter Parameters

                    // 0x16 is 22, the full length built by getFilterOption.
                    if ((option.Length >= 0x16)) {
                        // The filter index is taken from byte 5, not from the message code.
                        var filter = option[5];
                        byte[] bytes = {0, 0, 0, 0};

                        if (filter < Filters) {

                            var curFilter = getFilter(filter);
                            curFilter.setFilterBypass((option[6] != 0));
                            curFilter.setFilterType((FILTERTYPE)option[7]);
                            // The mode byte is cast straight to the enum, so a value outside 0 to
                            // 2 is stored unchecked.
                            setFilterMode_fromNetwork(filter, (FBS_FILTER_MODE)option[8]);
                            setFilterLockout_fromNetwork(filter, (option[9] != 0));

                            // Frequency, level and Q take 4 bytes each at offsets 10, 14 and 18,
                            // the same layout getFilterOption writes.
                            bytes[0] = option[10];
                            bytes[1] = option[11];
                            bytes[2] = option[12];
                            bytes[3] = option[13];
                            var bigVal = floatExtended.fromByteArray(bytes, 0);
                            curFilter.setFilterFreqFloat(bigVal);

                            bytes[0] = option[14];
                            bytes[1] = option[15];
                            bytes[2] = option[16];
                            bytes[3] = option[17];
                            bigVal = floatExtended.fromByteArray(bytes, 0);
                            curFilter.setFilterLevelFloat(bigVal);

                            bytes[0] = option[18];
                            bytes[1] = option[19];
                            bytes[2] = option[20];
                            bytes[3] = option[21];
                            bigVal = floatExtended.fromByteArray(bytes, 0);
                            curFilter.setFilterQFloat(bigVal);
                        }
                    }

                    break;  // Filter Parameters
            }
        }

        /// <summary>
        /// Compares another DSP function to this one
        /// </summary>
        /// <param name="func">Remote function to be compared to this one</param>
        /// <returns>True if the two functions are the same, false otherwise</returns>
        public override bool compare(dspFunc func) {
            var returnValue = true;
            // This casts to the EQ base, so any EQ-derived function can be compared. The lock,
            // mode, sensitivity and timeout are not compared.
            var cf = (peqFunc)func;

            if ((Bypass != cf.Bypass))
                returnValue = false;

            if ((Filters != cf.Filters))
                returnValue = false;

            // The loop stops at the first mismatch. The plain & has no effect here because both
            // sides are bool.
            for (var i = 0; i < Filters & returnValue == true; i++) {
                if ((getFilter(i).filterFreq != cf.getFilter(i).filterFreq))
                    returnValue = false;

                if ((getFilter(i).FilterBypass != cf.getFilter(i).FilterBypass))
                    returnValue = false;

                if ((getFilter(i).filterType != cf.getFilter(i).filterType))
                    returnValue = false;

                if ((getFilter(i).filterLeveldB != cf.getFilter(i).filterLeveldB))
                    returnValue = false;

                if ((getFilter(i).filterQIndex != cf.getFilter(i).filterQIndex))
                    returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Gets a raw byte array containing the commands to update the DSP's
        /// function parameters for this feedback suppressor.
        /// </summary>
        internal override byte[] getFuncParamOption() {
            // The second byte is the length after the 2-byte header: 11 - 2 = 9. The filter
            // message follows the same rule: 22 - 2 = 0x14.
            var paramOp = new byte[11];

            paramOp[0] = 0x81;
            paramOp[1] = 0x09;
            paramOp[2] = (byte)ChannelType;
            paramOp[3] = (byte)IO_channel;
            paramOp[4] = (byte)type;

            paramOp[5] = (byte)(Bypass ? 1 : 0);
            paramOp[6] = (byte)_sensitivity;

            // Each byte is shifted and masked from the timeout. For 900 seconds this
            // writes 0, 0, 3 (900 >> 8 = 3), then 0x84.
            paramOp[7] = (byte)(((int)_timeout >> 24) & 0xFF);
            paramOp[8] = (byte)(((int)_timeout >> 16) & 0xFF);
            paramOp[9] = (byte)(((int)_timeout >> 8) & 0xFF);
            paramOp[10] = (byte)((int)_timeout & 0xFF);

            return paramOp;
        }

        void fbsFunc_updateDeviceFilter(int filter) {
            // The send is skipped while muted, before a send delegate is attached, or when the
            // index is out of range.
            if (no_device_update || _sendUpdate == null || filter >= Filters)
                return;

            _sendUpdate(getFilterOption(filter), UpdatePriority.Normal);
        }

        /// <summary>
        /// Gets a raw byte array containing the commands to update the DSP's
        /// filter parameters for this filter on this equalizer.
        /// </summary>
        /// <param name="filter"></param>
        internal byte[] getFilterOption(int filter) {
            var filtOp = new byte[22];
            var curFilter = getFilter(filter);

            filtOp[0] = 0x81;
            filtOp[1] = 0x14;
            filtOp[2] = (byte)ChannelType;
            filtOp[3] = (byte)IO_channel;
            // Filter 0 maps to code 0x66 and filter 11 maps to code 0x71.
            filtOp[4] = (byte)(0x66 + filter);
            filtOp[5] = (byte)filter;

            if ((curFilter.FilterBypass)) {
                filtOp[6] = 1;
            }

            else {
                filtOp[6] = 0;
            }

            filtOp[7] = (byte)curFilter.filterType;
            filtOp[8] = (byte)_mode[filter];
            if ((_locked[filter])) {
                filtOp[9] = 1;
            }

            else {
                filtOp[9] = 0;
            }

            // Each value is copied only if the converter returns exactly 4 bytes. Otherwise the
            // field stays zero.
            var curValue = floatExtended.toByteArray(curFilter.filterFreqFloat);
            if (curValue.Length == 4) {
                filtOp[10] = curValue[0];
                filtOp[11] = curValue[1];
                filtOp[12] = curValue[2];
                filtOp[13] = curValue[3];
            }

            // The level is sent in dB, while the incoming message is applied through
            // setFilterLevelFloat.
            curValue = floatExtended.toByteArray(curFilter.filterLevelFloatdB);
            if (curValue.Length == 4) {
                filtOp[14] = curValue[0];
                filtOp[15] = curValue[1];
                filtOp[16] = curValue[2];
                filtOp[17] = curValue[3];
            }

            curValue = floatExtended.toByteArray(curFilter.filterQFloat);
            if (curValue.Length == 4) {
                filtOp[18] = curValue[0];
                filtOp[19] = curValue[1];
                filtOp[20] = curValue[2];
                filtOp[21] = curValue[3];
            }

            return filtOp;
        }

        // sends data for all filters (used iteratively to send all of the data for a given fbs func block)
        private void sendAllFilters() {
            // This follows the same mute rule as the single-filter send. The caller clears the
            // mute before calling it.
            if (no_device_update || _sendUpdate == null)
                return;

            for (var i = 0; i < _filters; i++)
                _sendUpdate(getFilterOption(i), UpdatePriority.Normal);
        }

        /// <summary>
        /// Prints a summary of this fbs function on the Printer
        /// </summary>
        /// <param name="ev">Reference to print page event arguments</param>
        /// <param name="vOffset">Vertical offset, in points, of top of page element</param>
        /// <param name="hOffset">Horizontal offset, in points, of left edge of page element</param>
        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset) {
            var pr = ev.Graphics;
            var pen = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Font fn;
            int sdelta = FBS_FILTERS;
            int idelta = 11;

            // With more than 10 filters, a smaller font and tighter spacing fit the rows. For 12
            // filters the rows start at vOffset+36 (4*9), and the last row is at 36+11*8 = 124.
            if (Filters > 10) {
                fn = new System.Drawing.Font("Times New Roman", 7);
                sdelta = 9;
                idelta = 8;
            }
            else {
                fn = new System.Drawing.Font("Times New Roman", 8);
            }

            pr.DrawString("Block Type:", fn, pen, 16f + (float)hOffset, vOffset);
            pr.DrawString("Link Group:", fn, pen, 16f + (float)hOffset, sdelta + vOffset);
            pr.DrawString("Bypass:", fn, pen, 16f + (float)hOffset, sdelta * 2 + vOffset);
            if (Filters > 10) {
                pr.DrawString("Filter                   Type                      Level                          Q/BW                           Freq", fn, pen, 10f + (float)hOffset, sdelta * 3 + vOffset);
            }
            else {
                pr.DrawString("Filter            Type          Level           Q/BW         Freq", fn, pen, 10f + (float)hOffset, sdelta * 3 + vOffset);
            }

            pr.DrawString(_linkGroup >= 0 ? _linkGroup.ToString() : "None", fn, pen, 140f + (float)hOffset, sdelta + vOffset);
            pr.DrawString(Bypass ? "Bypassed" : "Not Bypassed", fn, pen, 140f + (float)hOffset, sdelta * 2 + vOffset);
            pr.DrawString("FBS EQ " + Filters + " Block", fn, pen, 140f + (float)hOffset, vOffset);

            // Filters are numbered from 1 on the page, but from 0 in the code and the messages.
            for (var index = 0; index < Filters; ++index)
            {
                pr.DrawString((index + 1).ToString(), fn, pen, 18f + (float)hOffset, (float)(4 * (double)sdelta + vOffset + index * (double)idelta));
                pr.DrawString(getFilter(index).filterTypeStr, fn, pen, 78f + (float)hOffset, (float)(4 * (double)sdelta + vOffset + index * (double)idelta));
                pr.DrawString(Math.Round((double)getFilter(index).filterLeveldB, 1) + " dB", fn, pen, 160f + (float)hOffset, (float)(4 * (double)sdelta + vOffset + index * (double)idelta));
                pr.DrawString(Math.Round(getFilter(index).filterQ, 1) + "/ " + Math.Round(getFilter(index).filterBW, 2) + "oct.", fn, pen, 230f + (float)hOffset, (float)(4 * (double)sdelta + vOffset + index * (double)idelta));
                pr.DrawString(Math.Round((double)getFilter(index).filterFreq, 1) + " Hz ", fn, pen, 320f + (float)hOffset, (float)(4 * (double)sdelta + vOffset + index * (double)idelta));
            }

            // The brush and font are created for each page and are disposed here. The Graphics
            // object belongs to the print event.
            pen.Dispose();
            fn.Dispose();
        }
    }
}
