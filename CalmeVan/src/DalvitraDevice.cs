/*
 * Provides the abstract base for a networked DSP device: it holds the device's name, group, preset
 * table, user accounts, sampling frequency and connection status, and raises UI events when the
 * name, group, working preset name or sampling frequency is set. Configuration moves through XML:
 * the save methods wrap a DSP_Device root around SaveToXml at a chosen level, and
 * LoadConfigFromStream suspends device updates, clears DSP blocks unless the data is a sub-preset,
 * hands the reader to LoadConfigFromXml and recomputes DSP cycles, falling back to
 * ReloadSettingsFromDevice on failure. Static helpers build the small byte messages for preset
 * save, preset clear and bulk-update bracketing, while pending messages sit in _deviceUpdates and
 * _immediateUpdates, which code here locks on the list objects themselves. It also draws a printed
 * header and security summary and maps status to a display colour and a severity number.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using ImageLibrary;

using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Users;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.EthRemotes.neRD16M;

namespace CalmeVan
{
    public abstract class DalvitraDevice
    {
        #region Global (File Static) Definitions
        /// <summary>
        /// Used as the maximum length of device and working preset names: setDeviceName and
        /// setWorkingPresetName cut longer strings to this many characters.
        /// </summary>
        public const int METERTIMEOUT = 20;
        #endregion
        #region Private / Protected
        protected SAMPLING_FREQ _samplingFreq = SAMPLING_FREQ.F48K;

        protected Form _errorForm = null;
        protected Form _presetRecalledForm = null;
        protected Form _cntrlForm = null;
        protected Mutex networkLock = new Mutex(); //Mutex used to keep device UI thread updates from occuring before the UI and backend have synchronized
        public System.Drawing.Size ctrlSize;
        public Point ctrlLocation;
        public FormWindowState ctrlState;
        protected int _printPageNum = 0;
        protected int _cntToClearMeters = 0;
        protected int _tab_page = 0; //A page is an override of other settings

        public int userConfigure = 0;   //0: no config, 1: valid config, 2: used config
        protected deviceAccess _deviceAccess = new deviceAccess();
        /// <summary>
        /// Six bytes, the length of an Ethernet MAC address.
        /// </summary>
        protected byte[] _macAddress = new byte[6];
        protected byte _deviceType;

        protected int _firmwareRev;
        protected bool _presetSupported;
        protected bool _supportsSubPresets;
        protected bool _WR5Supported = false;
        protected int _presets;
        protected int _workingPresetNum;
        protected string _workingPresetName = "";
        protected string[] _presetName;
        protected bool[] _isSubPreset;

        protected string _deviceName = "";
        protected string _deviceGroup = "";

        protected bool no_device_update = false;
        protected bool no_UI_updates = false;

        /// <summary>
        /// One slot per possible user; initDevice fills every slot, so numberUsers always reports
        /// MAX_USERS.
        /// </summary>
        protected DalvitraUser[] _users = new DalvitraUser[CalmeVanConstants.MAX_USERS];
        protected AdminUser _adminUser = new AdminUser();
        protected DefaultUser _defaultUser = new DefaultUser();

        /// <summary>
        /// Outgoing message queues; ReloadSettingsFromDevice empties both while holding a lock on
        /// each list object, so other code touching them should lock the same list.
        /// </summary>
        public List<byte[]> _deviceUpdates = new List<byte[]>();
        public List<byte[]> _immediateUpdates = new List<byte[]>();
        protected bool _getAllOptsRequiredFlag = true;


        public Mutex deviceLock = new Mutex();

        /// <summary>
        /// The seven security flags are protected and exposed only through getter properties, so
        /// only derived classes can change them; IP-only and audio-only start enabled, the rest
        /// start false.
        /// </summary>
        protected bool _enableIPOnly = true;
        protected bool _enableAudioOnly = true;
        protected bool _enableAudioParamChange;
        protected bool _enableLevelChange;
        protected bool _enablePresetRecallChange;
        protected bool _enableInputDSPOnly;
        protected bool _enableOutputDSPOnly;
        #endregion

		#region Public
        public bool block_device_updates = false; //Turns off all updates being sent

        public abstract Bitmap deviceFrontImage { get; }
        public abstract Bitmap deviceRearImage { get; }

        public abstract int numberInputChannels();
        public abstract int numberOutputChannels();
        public abstract int outputChannelNumberOffset();
        public abstract DalvitraChannel Inputs(int channel);
        public abstract DalvitraChannel Outputs(int channel);

        public abstract string MacAddress_ToString { get; }
        public abstract void savePresetProtea(int presetNum, bool useTmpPreset);
        public abstract void recallPresetProtea(int presetNum, bool muteOutputs);

        public event delegateUIEvent onSamplingFreqChange;

        public event delegateUIEvent onDeviceNameChange;
        public event delegateUIEvent onDeviceGroupChange;
        public event delegateUIEvent onPresetNameChange;
		public event delegateUIEvent onDisposing;
        public event delegateMessage onPresetRecallDisplay;
        public event delegateMessage onDSPErrorDisplay;
        #endregion

        #region Constructors
        /// <summary>
        /// Both constructors call the virtual initDevice, so an override runs before the derived
        /// constructor body has executed.
        /// </summary>
        protected DalvitraDevice()
		{
            initDevice();
		}

        protected DalvitraDevice(string deviceGroup)
		{
			// Assigned directly rather than through setDeviceGroup, so no onDeviceGroupChange
			// event fires during construction.
			_deviceGroup = deviceGroup;
			initDevice();
		}

        /// <summary>
        /// Creates MAX_USERS empty users at FULL security, a blank admin and a FULL default user,
        /// and logs in the default user when no one is logged in yet. Because this runs from the
        /// base constructor, _presetSupported and _presets only hold values here if set earlier,
        /// for example by a derived field initializer, which C# runs before the base constructor.
        /// </summary>
        protected virtual void initDevice()
        {
            for (int i = 0; i < CalmeVanConstants.MAX_USERS; i++)
            {
                _users[i] = new DalvitraUser(i, "", "", CalmeVanConstants.SECURITYSTATUS.FULL);
            }
            _adminUser = new AdminUser("");
            _defaultUser = new DefaultUser(CalmeVanConstants.SECURITYSTATUS.FULL);

            if (_deviceAccess.loggedInUser == null)
            {
                _deviceAccess.loggedInUser = new LoggedInUser(getDefaultUser());
            }

            // Each call adds another subscription, so calling initDevice a second time would make
            // the handler run twice per access change.
            _deviceAccess.AccessChange += new delegateUIEvent(_deviceAccess_AccessChange);

            if (_presetSupported)
            {
                _presetName = new string[_presets];
                _isSubPreset = new bool[_presets];
            }
            // Gives one-based default names: with five presets the slots read "Preset 1" to
            // "Preset 5".
            for (int i = 0; i < _presets; i++)
            {
                _presetName[i] = "Preset " + (i + 1);
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Raises onDisposing only when called with disposing true; a false call does nothing here.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (onDisposing != null)
                {
                    onDisposing();
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Both launch helpers pass this device as the sender so a listener can tell which device
        /// produced the message.
        /// </summary>
        protected virtual void launchPresetRecallDisplay(string msg)
        {
            if (onPresetRecallDisplay != null)
            {
                onPresetRecallDisplay(msg, this);
            }
        }

        protected virtual void launchDSPErrorDisplay(string msg)
        {
            if (onDSPErrorDisplay != null)
            {
                onDSPErrorDisplay(msg, this);
            }
        }

        public Form ErrorForm
        {
            get { return _errorForm; }
            set { _errorForm = value; }
        }

        public Form PresetForm
        {
            get { return _presetRecalledForm; }
            set { _presetRecalledForm = value; }
        }

        public Form ControlForm
        {
            get { return _cntrlForm; }
            // Setting a new form refreshes its title right away, so the caption shows the name and
            // preset without waiting for a change event.
            set
            {
                _cntrlForm = value;
                updateCntrlTitle();
            }
        }

        public bool securityIPOnlyEnabled
        {
            get { return _enableIPOnly; }
        }

        public bool securityAudioOnlyEnabled
        {
            get { return _enableAudioOnly; }
        }

        public bool securityAudioParamChangeEnabled
        {
            get { return _enableAudioParamChange; }
        }

        public bool securityLevelChangeEnabled
        {
            get { return _enableLevelChange; }
        }

        public bool securityPresetRecallChangeEnabled
        {
            get { return _enablePresetRecallChange; }
        }

        public bool securityInputDSPOnlyEnabled
        {
            get { return _enableInputDSPOnly; }
        }

        public bool securityOutputDSPOnlyEnabled
        {
            get { return _enableOutputDSPOnly; }
        }

        public virtual string ModelName
        {
            get { return "DSP Device"; }
        }

		#region Virtual functions
        /// <summary>
        /// The base returns null for both lists, so callers must handle a device that offers no
        /// meters or faders.
        /// </summary>
        public virtual SortedList MetersAvailable()
        {
            return null;
        }

        public virtual SortedList FadersAvailable()
        {
            return null;
        }

        public SAMPLING_FREQ SamplingFreq
        {
            get { return _samplingFreq; }
            set { SetSamplingFreqChange(value, false); }
        }

        /// <summary>
        /// The base ignores fromNetwork and raises onSamplingFreqChange even when the frequency is
        /// unchanged; overrides can use the flag to tell a network-originated change from a local
        /// one.
        /// </summary>
        public virtual void SetSamplingFreqChange(SAMPLING_FREQ freq, bool fromNetwork)
        {
            _samplingFreq = freq;
			if (onSamplingFreqChange != null)
			{
				onSamplingFreqChange();
			}
        }

        public byte DeviceType
        {
            get { return _deviceType; }
        }

        public virtual Users.DalvitraUser loggedInUser
        {
            get { return (_deviceAccess.loggedInUser == null ? null : _deviceAccess.loggedInUser.User); }
            // If the device has no logged-in user wrapper, the assignment is silently dropped;
            // initDevice normally ensures the wrapper exists.
            set
            {
                lock (this)
                {
                    if (_deviceAccess.loggedInUser != null)
                        _deviceAccess.loggedInUser.User = value;
                }
            }
        }

        internal LoggedInUser deviceLoggedInUser
        {
            get { return(_deviceAccess.loggedInUser); }
        }

        public virtual CalmeVanConstants.STATUSTYPES Status
        {
            get { return _deviceAccess.status; }

            // Writes only when the status actually differs, and the internal setter raises no
            // event.
            internal set
            {
                if (Status != value)
                {
                    _deviceAccess.status = value;
                }
            }
        }

        public deviceAccess deviceAccess
        {
            get { return _deviceAccess; }
        }

        public virtual DalvitraDSP getDSPFromInChan(int chan)
        {
            return null;
        }

        public virtual bool hasDSP()
        {
            return false;
        }

        public virtual DalvitraDSP getDSPFromOutChan(int chan)
        {
            return null;
        }

        public virtual void CalculateDSPCycles()
        {
            return;
        }

        public virtual void ClearAllDSPBlocks()
        {
            return;
        }

        /// <summary>
        /// Wraps the clear in a Highest-priority bulk bracket with null channel lists;
        /// getBulkUpdateOpt turns a null list into an all-zero bitmap.
        /// </summary>
        protected void bulkUpdateAndClear(DalvitraDSP dsp)
        {
            dsp_beginBulkUpdate(null, null, UpdatePriority.Highest);
            dsp.clearAllBlocks();
            dsp_endBulkUpdate(UpdatePriority.Highest);

        }
		#endregion
		#region Public functions

        public TreeNode TreeNode
        {
            get;
            set;
        }

        public int tabPage
        {
            get { return _tab_page; }
            // Field setters here take lock(this), the same monitor the loggedInUser setter uses.
            set { lock (this) { _tab_page = value; } }
        }

        public int numberUsers
        {
            get { return _users.Length; }
        }

        public int firmwareRevision
        {
            get { return _firmwareRev; }
            set { lock (this) { _firmwareRev = value; } }
        }

        public bool presetSupported
        {
            get { return _presetSupported; }
            protected set { _presetSupported = value; }
        }

        public bool subPresetSupported
        {
            get { return _supportsSubPresets; }
            protected set { _supportsSubPresets = value; }
        }

        public virtual String workingPresetName
        {
            get { return _workingPresetName; }
            // Ignored when presets are not supported or the name is unchanged, so no event or
            // title refresh happens in those cases.
            set { if (_presetSupported && _workingPresetName != value) { setWorkingPresetName(value); } }
        }

        /// <summary>
        /// Cuts the name to METERTIMEOUT (20) characters before storing, then notifies listeners
        /// and refreshes the form title; for example "Main Hall Evening Program" becomes "Main Hall
        /// Evening Pr".
        /// </summary>
        protected void setWorkingPresetName(String value)
        {
            if (value.Length > METERTIMEOUT)
            {
                value = value.Substring(0, METERTIMEOUT);
            }
            _workingPresetName = value;
            if (onPresetNameChange != null)
            {
                onPresetNameChange();
            }
            updateCntrlTitle();
        }

        public int numPresets
        {
            get { return _presets; }
        }

        public String getPresetName(int presetNum)
        {
            // Out-of-range numbers give an empty string instead of an index error.
            if (presetNum >= _presets)
            {
                return "";
            }

            // Strips trailing NUL, 0x01 and space padding, so a stored "Preset 1\0\0" returns
            // "Preset 1".
            return _presetName[presetNum].TrimEnd(new char[] { '\0', '\x0001', ' ' });
        }

        public bool getPresetIsSubPreset(int presetNum)
        {
            // The range test short-circuits, so an index at or past _presets returns false without
            // touching _isSubPreset.
            return (presetNum < _presets) && _isSubPreset[presetNum];
        }

        /// <summary>
        /// Builds a four-byte message; the second byte, 2, equals the count of bytes after it. The
        /// preset is sent one-based, so presetNum 3 with useTmpPreset false gives {0x31, 2, 4, 0};
        /// the byte cast wraps numbers above 254.
        /// </summary>
        internal static byte[] getSavePresetProteaMsg(int presetNum, bool useTmpPreset)
        {
            byte[] data = new byte[4];

            data[0] = 0x31;
            data[1] = 2;
            data[2] = (byte)(presetNum + 1);
            if (useTmpPreset)
            {
                data[3] = 1;
            }
            else
            {
                data[3] = 0;
            }

            return (data);
        }

        public void updateCntrlTitle()
        {
            // Returns quietly when no usable form exists, since Invoke and Text need a live window
            // handle.
            if (_cntrlForm == null || _cntrlForm.IsDisposed || !_cntrlForm.IsHandleCreated)
            {
                return;
            }

            if (_cntrlForm.InvokeRequired)
            {
                // Called from another thread, it queues itself to the UI thread with BeginInvoke
                // and returns without waiting; the rerun then takes the else branch.
                _cntrlForm.BeginInvoke(new delegateUIEvent(updateCntrlTitle));
            }
            else
            {

                if (presetSupported)
                {//Empty char at the end of the strings
                    // new char[1] is an array holding one '\0', so the second Trim removes NUL
                    // padding; the result reads like "Amp 1    Preset: Main".
                    _cntrlForm.Text = DeviceName.Trim().Trim(new char[1]) + "    Preset: " + workingPresetName.Trim();
                }
                else
                {
                    _cntrlForm.Text = DeviceName;
                }
            }
        }

        public void SaveConfigToFile(string filename)
        {
            // new UTF8Encoding() is constructed without a byte order mark, so the saved file
            // starts directly with the XML declaration.
            SaveConfigToFile(filename, new UTF8Encoding());
        }

        public void SaveConfigToFile(string filename, Encoding encoding)
        {
            // FileMode.Create overwrites any existing file of that name.
            FileStream output = new FileStream(filename, FileMode.Create);
            SaveConfigToStream(output, encoding);
            output.Close();
        }

        /// <summary>
        /// Writes level 0 through SaveConfigToXml inside a DSP_Device root; the writer is flushed
        /// but not closed, so the caller's stream stays open and the caller closes it.
        /// </summary>
        public void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            xmlOut.WriteStartElement("DSP_Device");
            SaveConfigToXml(xmlOut);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Uses level 1; what each level includes is decided by the SaveToXml override.
        /// </summary>
        public virtual void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("DSP_Device");
            SaveToXml(xmlOut, 1);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Marks the root with IsSubPreset="True" and saves at level 4; LoadConfigFromStream reads
        /// that attribute to skip clearing existing DSP blocks before loading.
        /// </summary>
        public virtual void SaveSubPresetToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("DSP_Device");
            xmlOut.WriteAttributeString("IsSubPreset", true.ToString());
            SaveToXml(xmlOut, 4);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        public virtual void CopyToStream(Stream stream, Encoding encoding, int level)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("DSP_Device");
            SaveToXml(xmlOut, level);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        public virtual void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            SaveToXml(xmlOut, 0);
        }

        public abstract void SaveToXml(XmlTextWriter xmlOut, int level);

        public abstract bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice);

        /// <summary>
        /// A missing file is ignored and nothing loads; other errors from opening the file
        /// propagate, while parse and load errors are handled inside LoadConfigFromStream.
        /// </summary>
        public void LoadConfigFromFile(string filename, bool SaveToDevice)
        {
            try
            {
                FileStream input = new FileStream(filename, FileMode.Open);
                LoadConfigFromStream(input, SaveToDevice);
                input.Close();
            }
            catch (FileNotFoundException) { }
        }

        public virtual void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            // Keeps the caller's blocking state so the finally block can restore it whatever path
            // the load takes.
            bool loadPreset = block_device_updates;
            try
            {
                XmlTextReader xmlIn = new XmlTextReader(stream);
                xmlIn.WhitespaceHandling = WhitespaceHandling.None;

                xmlIn.MoveToContent();
                // Any other root element makes the load a no-op.
                if (xmlIn.Name == "DSP_Device")
                {
                    // Blocks outgoing device updates while settings are applied in bulk.
                    block_device_updates = true;
                    // Boolean.Parse accepts the "True" written by SaveSubPresetToStream; a missing
                    // attribute means a full preset.
                    bool isSubPreset = (xmlIn.GetAttribute("IsSubPreset") != null) ? Boolean.Parse(xmlIn.GetAttribute("IsSubPreset")) : false;
                    if (!isSubPreset)
                    {
                        // A full preset replaces everything, so existing DSP blocks are cleared
                        // first; a sub-preset is layered over the current blocks.
                        ClearAllDSPBlocks();
                    }

                    LoadConfigFromXml(xmlIn, SaveToDevice);

                    // Recomputed after loading; an EDSPCycleCount thrown during the load or this
                    // step is caught below.
                    CalculateDSPCycles();

                    // Waits up to 10000 ms for the master clock's sampling-frequency event before
                    // returning; the wait's result is not checked.
                    if (this is MClkInterface)
                    {
                        (this as MClkInterface).MasterClock.samplingFrequencyChangedEvent.WaitOne(10000);
                    }
                }
            }
            catch (XmlException)
            {
            }
            catch (EDSPCycleCount)
            {
                // On a cycle overage the user is told, any sub-preset selection is cleared and
                // settings are pulled back from the device, discarding queued updates.
                MessageBox.Show("The preset you select will cause a DSP overage, disabling the device. " +
                    "Your settings will be reverted.", "Failed to Load Preset", MessageBoxButtons.OK, MessageBoxIcon.Error);
                clearSubPresetSelected();
                ReloadSettingsFromDevice(true);
            }
            catch (Exception)
            {
                // Any other failure also discards queued updates and requests a fresh read; a
                // malformed XML document, caught above, does neither.
                ReloadSettingsFromDevice(true);
            }
			finally{
				block_device_updates = loadPreset;
			}
		}

        /// <summary>
        /// With clearUpdates true, both pending queues are emptied first so stale local changes are
        /// not sent over the reloaded state.
        /// </summary>
        public void ReloadSettingsFromDevice(bool clearUpdates = true)
        {
            if (clearUpdates)
            {
                lock (_deviceUpdates)
                {
                    _deviceUpdates.Clear();
                }

                lock (_immediateUpdates)
                {
                    _immediateUpdates.Clear();
                }
            }

            // For Ethernet devices this only flags that a full read is needed, done under the
            // _deviceUpdates lock so it does not interleave with queue processing.
            if (this is DalvitraEthDevice)
            {
                lock (_deviceUpdates)
                {
                    (this as DalvitraEthDevice).deviceGetRequired = true;
                }
            }
        }
        #region Update Grouping
        /// <summary>
        /// Base bulk-update hooks do nothing; derived devices override them to bracket a group of
        /// DSP changes.
        /// </summary>
        internal virtual void dsp_beginBulkUpdate(int[] inputChans, int[] outputChans, UpdatePriority priority = UpdatePriority.High)
        {
            return;
        }

        internal virtual void dsp_endBulkUpdate(UpdatePriority priority = UpdatePriority.Low)
        {
            return;
        }

        /// <summary>
        /// Three-byte message whose last byte is 0 for preset 0 and 0xFF for any other preset
        /// number.
        /// </summary>
        internal static byte[] getClearPresetOpt(int preset)
        {
            byte[] data = new byte[3];

            data[0] = 0xFB;
            data[1] = 1;
            if (preset == 0)
            {
                data[2] = 0;
            }
            else
            {
                data[2] = 0xFF;
            }

            return (data);
        }

        /// <summary>
        /// Eleven bytes: a lead byte, 9 (the count of bytes after it), a begin/end flag, then the
        /// input and output channel bitmaps, each four bytes most significant first. Inputs {0, 2}
        /// give bitmap 0x5, sent as 00 00 00 05.
        /// </summary>
        internal static byte[] getBulkUpdateOpt(bool begin, int[] InChannels, int[] OutChannels)
        {
            byte[] data = new byte[11];

            uint In = ChannelArrayToBitmap(InChannels);
            uint Out = ChannelArrayToBitmap(OutChannels);

            data[0] = 0xFC;
            data[1] = 9;
            if (begin)
            {
                data[2] = 1;
            }
            else
            {
                data[2] = 0;
            }
            data[3] = (byte)(In >> 24);
            data[4] = (byte)(In >> 16);
            data[5] = (byte)(In >> 8);
            data[6] = (byte)(In & 0xFF);

            data[7] = (byte)(Out >> 24);
            data[8] = (byte)(Out >> 16);
            data[9] = (byte)(Out >> 8);
            data[10] = (byte)(Out & 0xFF);

            return (data);
        }

        /// <summary>
        /// Sets bit n for each channel n; null gives 0. Only channels 0 to 31 get distinct bits,
        /// because C# takes an int shift count modulo 32, so channel 32 sets the same bit as
        /// channel 0.
        /// </summary>
        private static uint ChannelArrayToBitmap(int[] channels)
        {
            uint bit_map = 0x0;

            if (channels != null)
            {
                foreach (int chan in channels)
                {
                    bit_map |= (uint)(1 << chan);
                }
            }

            return (bit_map);
        }

        #endregion

        /// <summary>
        /// Base does nothing; called after a DSP overage during a preset load.
        /// </summary>
        public virtual void clearSubPresetSelected()
        {
        }

        #region Names
        public virtual string DeviceName
        {
            // Trimming spaces and NULs on read and comparison means a name that differs only in
            // padding does not count as a change.
            get { return (_deviceName.Trim(new char[] { ' ', '\0' })); }
            set
            {
                if (value != null && value.Trim(new char[] { ' ', '\0' }) != _deviceName.Trim(new char[] { ' ', '\0' }))
                {
                    setDeviceName(value);
                }
            }
        }

        /// <summary>
        /// Stores the truncated but untrimmed value, and only when the status is not FAILED; the
        /// change event (unless no_UI_updates is set) and the title refresh still run when the
        /// store is skipped.
        /// </summary>
        protected void setDeviceName(String value)
        {
            if (value.Length > METERTIMEOUT)
            {
                value = value.Substring(0, METERTIMEOUT);
            }
            if (_deviceAccess.status != CalmeVanConstants.STATUSTYPES.FAILED)
            {
                _deviceName = value;
            }
            if (onDeviceNameChange != null && !no_UI_updates)
            {
                onDeviceNameChange();
            }
            updateCntrlTitle();
        }

        public virtual string DeviceGroup
        {
            // Trims whitespace first, then NULs.
            get { return (_deviceGroup.Trim().Trim(new char[] { '\0' })); }
            set
            {
                if (value != null && _deviceGroup.Trim().Trim(new char[] { '\0' }) != value.Trim().Trim(new char[] { '\0' }))
                {
                    setDeviceGroup(value);
                }
            }
        }

        /// <summary>
        /// Unlike device names, groups are not truncated and are stored regardless of status.
        /// </summary>
        protected void setDeviceGroup(String value)
        {
            _deviceGroup = value;
            if (onDeviceGroupChange != null && !no_UI_updates)
            {
                onDeviceGroupChange();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Another name for block_device_updates; both read and write the same field.
        /// </summary>
        internal bool disable_networkUpdates
        { 
            get 
            { 
                return block_device_updates;
            } 
            set 
            { 
                block_device_updates = value; 
            }
        }

		#region Device Specific Functionality

        public virtual void IdendifyDevice()
        {
            return;
        }
        #endregion

		#region Security
        /// <summary>
        /// Out-of-range indexes return null rather than throwing.
        /// </summary>
        public DalvitraUser getUser(int userNum)
        {
            if ((userNum < _users.Length) && (userNum >= 0))
            {
                return _users[userNum];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// setUser - Sets the user configuration number 'userNum' to name, pw, and level.
        /// </summary>
        /// <param name="userNum">Index, 0-4.</param>
        /// <param name="name">User name, 3-16 Alpha-Numeric Characters.</param>
        /// <param name="pw">Numeric PIN.</param>
        /// <param name="level">LOW, MODERATE, HIGH, or FULL privilege.</param>
        public void setUser(int userNum, String name, String pw, CalmeVanConstants.SECURITYSTATUS level)
        {
            // Name and PIN are assigned while block_device_updates is true, the security level
            // after it is cleared; the flag ends false whatever it was before. userNum indexes
            // _users directly, so it must lie in 0..MAX_USERS-1.
            block_device_updates = true;
            _users[userNum].name = name;
            _users[userNum].pw = pw;
            block_device_updates = false;
            _users[userNum].securityLevel = level;
        }

        public AdminUser getAdminUser()
        {
            return _adminUser;
        }

        public DefaultUser getDefaultUser()
        {
            return _defaultUser;
        }

        #endregion;

        internal virtual void postDspError(int error)
        {
            // No message is shown when nobody is subscribed or when the error code is 0xFF.
            if (onDSPErrorDisplay != null && error != 0xFF)
                onDSPErrorDisplay("DSP ERROR: " + DalvitraDSP.getDSPErrorMsg(error), this);
        }

        internal virtual void securityFailure()
        {
            // Shows a modal message box, blocking the calling thread until dismissed.
            MessageBox.Show("Security Failure");
        }

        protected virtual void _deviceAccess_AccessChange()
        {
        }

        #region Printing
        internal int PrintPageNum
        {
            get { return _printPageNum; }
            set { _printPageNum = value; }
        }

        public void resetPrintPage()
        {
            PrintPageNum = 0;
        }

        public virtual void PrintPage(object sender, PrintPageEventArgs ev)
        {   //Must be version 0, as we don't know which version of printer config is desired
            PrintHeader(sender, ev, 0);
        }
        
        /// <summary>
        /// Draws at fixed coordinates: two logos, labelled lines for site, name, device and notes,
        /// plus the device name, MAC address and today's date; only device type 0x0008 gets a
        /// description on the Device line.
        /// </summary>
        internal virtual void PrintHeader(object sender, PrintPageEventArgs ev, int pageNum)
        {
            Graphics g = ev.Graphics;
            Bitmap logoImage = Images.getDalvitraBlackLogo();
            g.DrawImage(logoImage, 10, 20, 278, 35);

            Brush b = new SolidBrush(Color.Black);
            Font f = new Font("Times New Roman", 12);
            g.DrawString("Device Settings", f, b, 340, 30);

            logoImage = Images.getNELogo();
            g.DrawImage(logoImage, 600, 20, 120, 40);

            f = new Font("Times New Roman", 10);
            using (Pen pn_1 = new Pen(b, 1))
            {
                g.DrawString("Installation Site:", f, b, 6, 70);
                g.DrawLine(pn_1, 105, 83, 300, 83);
                g.DrawString("Device Name:", f, b, 6, 90);
                g.DrawLine(pn_1, 105, 104, 300, 104);
                g.DrawString("Device:", f, b, 6, 110);
                g.DrawLine(pn_1, 105, 126, 300, 126);
                g.DrawString("MAC Address:", f, b, 6, 130);

                g.DrawString(DeviceName, f, b, 105, 90);
                g.DrawString(MacAddress_ToString, f, b, 105, 130);
                if (DeviceType == 0x0008)
                {
                    g.DrawString("PE Series Amp (Standard Input)", f, b, 105, 110);
                }

                g.DrawString("Date:", f, b, 400, 70);
                g.DrawLine(pn_1, 450, 83, 680, 83);
                g.DrawString("Notes:", f, b, 400, 90);
                g.DrawLine(pn_1, 450, 103, 680, 103);
                g.DrawLine(pn_1, 450, 123, 680, 123);
                g.DrawLine(pn_1, 450, 143, 680, 143);
                // DateTime.Today has a midnight time part, so ToString prints that time after the
                // date in the current culture's format.
                g.DrawString(DateTime.Today.ToString(), f, b, 455, 70);
            }
        }

        /// <summary>
        /// Draws the logged-in user and a table of users 1 to 5, then returns 190 so the caller can
        /// move its vertical offset past this block. It needs a logged-in user and at least five
        /// user slots, since getUser returns null past the end.
        /// </summary>
        internal virtual int PrintSecurity(PrintPageEventArgs ev, int hOffset, int vOffset)
        {
            Graphics g = ev.Graphics;
            Brush b = new SolidBrush(Color.Black);
            Font f = new Font("Times New Roman", 10);

            g.DrawString("SECURITY", f, b, hOffset + 0, vOffset + 0);
            g.DrawString("Logged In User:", f, b, hOffset + 10, vOffset + 20);
            g.DrawString("User Security Level:", f, b, hOffset + 10, vOffset + 40);
            g.DrawString(loggedInUser.name, f, b, hOffset + 129, vOffset + 20);
            g.DrawString(loggedInUser.securityLevel.ToString(), f, b, hOffset + 129, vOffset + 40);

            g.DrawString("User       Name           Level", f, b, hOffset + 10, vOffset + 70);

            g.DrawString(" 1 ", f, b, hOffset + 10, vOffset + 90);
            g.DrawString(getUser(0).name, f, b, hOffset + 54, vOffset + 90);
            g.DrawString(getUser(0).securityLevel.ToString(), f, b, hOffset + 134, vOffset + 90);

            g.DrawString(" 2 ", f, b, hOffset + 10, vOffset + 105);
            g.DrawString(getUser(1).name, f, b, hOffset + 54, vOffset + 105);
            g.DrawString(getUser(1).securityLevel.ToString(), f, b, hOffset + 134, vOffset + 105);

            g.DrawString(" 3 ", f, b, hOffset + 10, vOffset + 120);
            g.DrawString(getUser(2).name, f, b, hOffset + 54, vOffset + 120);
            g.DrawString(getUser(2).securityLevel.ToString(), f, b, hOffset + 134, vOffset + 120);

            g.DrawString(" 4 ", f, b, hOffset + 10, vOffset + 135);
            g.DrawString(getUser(3).name, f, b, hOffset + 54, vOffset + 135);
            g.DrawString(getUser(3).securityLevel.ToString(), f, b, hOffset + 134, vOffset + 135);

            g.DrawString(" 5 ", f, b, hOffset + 10, vOffset + 150);
            g.DrawString(getUser(4).name, f, b, hOffset + 54, vOffset + 150);
            g.DrawString(getUser(4).securityLevel.ToString(), f, b, hOffset + 134, vOffset + 150);

            g.DrawString("Default Security Level:", f, b, 16, vOffset + 170);
            g.DrawString(getDefaultUser().securityLevel.ToString(), f, b, hOffset + 144, vOffset + 170);

            // The brush and font are disposed here because this method created them.
            b.Dispose();
            f.Dispose();

            return (190);
        }
        #endregion
        #region Serializable
        public override string ToString()
        {
            return ("Device");
        }
        #endregion
        #region Network Meters
        /// <summary>
        /// Numeric values of remote models; the numbers are used as given.
        /// </summary>
        public enum REMOTE_TYPES
        {
            REMOTE_WR5 = 12,
            REMOTE_RW8M = 22
        }
        /// <summary>
        /// Adds count fader references for consecutive channels starting at offset: chanType 1
        /// names them from Inputs, 0 from Outputs, and any other type leaves the name empty. With
        /// count 2 and offset 4, channels 4 and 5 are added.
        /// </summary>
        protected void AddRD16MFaderRef(SortedList sl, int count, int offset, byte chanType, String suffix)
        {
            for (int i = 0; i < count; i++)
            {
                string name = "";
                switch (chanType)
                {
                    case 1:
                        name = Inputs(i + offset).Name;
                        break;

                    case 0:
                        name = Outputs(i + offset).Name;
                        break;
                    default:
                        break;
                }
                // SortedList.Add throws ArgumentException on a duplicate key, so adding a channel
                // twice to the same list fails.
                sl.Add(new neRD16FaderRef(MacAddress_ToString, chanType, (i + offset), 23), name + suffix);
            }
        }

        public virtual SortedList RD16MFadersAvailable(bool getInputs, bool getOutputs, string suffix)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// The base always returns icon index 1; derived devices can vary it by status.
        /// </summary>
        public virtual int StatusNetworkTreeNodeIconIndex()
        {
            return 1;
        }

        /// <summary>
        /// Statuses not listed fall to Magenta.
        /// </summary>
        public Color ColorFromStatus(CalmeVanConstants.STATUSTYPES status)
        {
            switch (status)
            {
                case CalmeVanConstants.STATUSTYPES.CONNECTED:
                    return (Color.Green);
                case CalmeVanConstants.STATUSTYPES.CONNECTED_COBRANET:
                    return (Color.Lime);
                case CalmeVanConstants.STATUSTYPES.FAILED:
                    return (Color.Red);
                case CalmeVanConstants.STATUSTYPES.MISCONFIGURED:
                    return (Color.DarkOrange);
                case CalmeVanConstants.STATUSTYPES.OFFLINE:
                    return (Color.LightGray);
                case CalmeVanConstants.STATUSTYPES.UNCONFIGURED:
                    return (Color.Blue);
                default:
                    return (Color.Magenta);
            }
        }

        public System.Drawing.Color StatusColor()
        {
            return (ColorFromStatus(deviceAccess.status));
        }

        /// <summary>
        /// Higher means worse: connected, CobraNet-connected and offline are 0, unconfigured 1,
        /// misconfigured 2, failed 3, and any unlisted status 4, paired with the Magenta colour
        /// above.
        /// </summary>
        public int SeverityFromStatus(CalmeVanConstants.STATUSTYPES status)
        {
            switch (status)
            {
                case CalmeVanConstants.STATUSTYPES.CONNECTED:
                    return(0);
                case CalmeVanConstants.STATUSTYPES.CONNECTED_COBRANET:
                    return (0);
                case CalmeVanConstants.STATUSTYPES.FAILED:
                    return (3);
                case CalmeVanConstants.STATUSTYPES.MISCONFIGURED:
                    return (2);
                case CalmeVanConstants.STATUSTYPES.OFFLINE:
                    return (0);
                case CalmeVanConstants.STATUSTYPES.UNCONFIGURED:
                    return (1);
                default:
                    return (4);
            }
        }

        /// <summary>
        /// StatusColor and StatusSeverity apply the mappings above to the device's current status.
        /// </summary>
        public int StatusSeverity()
        {
            return (SeverityFromStatus(deviceAccess.status));
        }
    }
}
