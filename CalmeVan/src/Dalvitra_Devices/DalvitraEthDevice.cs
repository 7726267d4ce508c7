/*
 * Base class for network-attached devices. It keeps the local copy of a device's network, preset,
 * user and remote settings, and turns changes to them into byte options of the form code byte,
 * length byte, then data. Setters and helper methods build such options and hand them to
 * _sendUpdate, which queues them unless outbound updates are suppressed. getSetMessages and
 * getGetAllMessages later drain the queues or request lists and wrap the options in headed packets
 * sized to fit. Incoming options go through processOptions, which decodes each one by its code and
 * updates local state through the set* helpers, raising UI events. The class also relays
 * link-manager events, tracks serial remotes found by discovery replies, and saves and restores
 * its settings as XML.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using TorleRen;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.Dalvitra_Devices.Cobranet;
using CalmeVan.Dalvitra_Devices.Remotes;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
using CalmeVan.Users;
using ethHelper;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;
using System.Text;
using System.Linq;

namespace CalmeVan.Dalvitra_Devices
{
    public abstract class DalvitraEthDevice : DalvitraDevice, IRemotes
    {
        /// <summary>
        /// Compares equal to the IPAddress(0) values the address fields start with, so
        /// hasUnsetIPAddress reports a freshly built device's addresses as unset and XML loading
        /// may fill them.
        /// </summary>
        static readonly IPAddress UnsetIPAddress = new IPAddress(new byte[] { 0, 0, 0, 0 });
       /// <summary>
       /// Static, so one counter is shared by every device instance; makeSetMessages stamps it into
       /// bytes 26-27 of each set packet and wraps it back to 0 at 65000.
       /// </summary>
       static int messageNumber = 1;

        override internal void securityFailure()
        {
            base.securityFailure();
        }

        /// <summary>
        /// Entering CONNECTED or MISCONFIGURED flags a full option read (deviceGetRequired) and
        /// asks requestNetworkUpdates subscribers to start network work for this device; other
        /// statuses change nothing here.
        /// </summary>
        protected override void _deviceAccess_AccessChange()
        {
            if (_deviceAccess.status == CalmeVanConstants.STATUSTYPES.CONNECTED ||
                    _deviceAccess.status == CalmeVanConstants.STATUSTYPES.MISCONFIGURED)
            {
                deviceGetRequired = true;
                if (requestNetworkUpdates != null)
                    requestNetworkUpdates(this);
            }
        }

        /// <summary>
        /// Used by UpdateOnlyIfUnset to decide whether the current value may be replaced by one
        /// parsed from text.
        /// </summary>
        public delegate bool IsUnsetPredicate<T>(T current);

        public delegate T ParseDelegate<T>(string valueAsString);
        #region ART devices
        public virtual bool supportsRD16M
        {
            get { return false; }
        }
        #endregion

        #region Set & Get parameters
        #region Global Events
        public event delegateDeviceEvent requestNetworkUpdates;

        public event delegateDeviceEvent beginFlashReprogram;

        #endregion

        #region NetworkSettings

        public override string DeviceName
        {
            get
            {
                return base.DeviceName;
            }
            set
            {
                // A null name is ignored, and a name equal to the current one after trimming both
                // sides sends nothing.
                if (value != null)
                {
                    if (value.Trim() != _deviceName.Trim())
                    {
                        // The local name is stored first, and the outgoing option is built from
                        // the stored _deviceName rather than from value.
                        setDeviceName(value);

                        // ChangeNetwork having a subscriber, together with no_device_update being
                        // false, is the test used throughout for sending a change to the device
                        // instead of only keeping it locally.
                        if (ChangeNetwork != null && !no_device_update)
                        {
                            byte[] bb = getDeviceNameOption(_deviceName);
                            _sendUpdate(bb);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the 22-byte name option: code 110, length 20, then exactly 20 characters, cut at
        /// 20 and padded with zeros. For "Amp1" the result is 110, 20, 'A', 'm', 'p', '1' and
        /// sixteen zeros. Each char is cast to a byte, keeping only its low eight bits.
        /// processOptions reads the same code back as the device name.
        /// </summary>
        protected byte[] getDeviceNameOption(string deviceName)
        {
            char[] ca = deviceName.ToCharArray(0, deviceName.Length);
            byte[] bb = new byte[22];
            bb[0] = (byte)110;
            bb[1] = (byte)20;  //20 zeroed chars
            for (int ind = 0; ind < 20; ind++)
            {
                if (ind < ca.Length)
                {
                    bb[ind + 2] = (byte)ca[ind];
                }
                else
                {
                    bb[ind + 2] = 0;
                }
            }
            return bb;
        }
        /// <summary>
        /// Sends code 248 with a zero length byte and no data; it is sent only when the device is
        /// online and updates are allowed.
        /// </summary>
        public void startLedTest()
        {
            if (ChangeNetwork != null && !no_device_update)
            {
                byte[] bb = new byte[2];
                bb[0] = (byte)248;
                bb[1] = (byte)0;
                _sendUpdate(bb);
            }
        }
        /// <summary>
        /// Sends code 112 with one data byte of 1, under the same online check as the other
        /// setters.
        /// </summary>
        public override void IdendifyDevice()
        {
            if (ChangeNetwork != null && !no_device_update)
            {
                byte[] bb = new byte[3];
                bb[0] = (byte)112;
                bb[1] = (byte)1;
                bb[2] = 1;  //set
                _sendUpdate(bb);
            }
        }

        #region Events

        public event delegateUIEvent onIPAddressChange;
        public event delegateUIEvent onSubnetAddressChange;
        public event delegateUIEvent onGatewayAddressChange;
        public event delegateUIEvent onBroadcastAddressChange;
        public event delegateUIEvent onDHCPChange;
        public event deviceUpdate onRemoteMessageReceived;

        public event delegateUIEvent onWR5CountChange;
        public event delegateUIEvent onWR5CksumChange;

        #endregion

        #endregion
        #region linking

        internal event delegateGlobalAmpChanEvent onAmpChannelEvent;
        internal event delegateGlobalAmpChanEvent findChanSnapValue;
        internal event delegateGlobalDSPLinkEvent onDSPValueChange;
        internal event delegateGlobalDSPLinkEvent findDSPSnapValue;
        internal event delegateGlobalVCALinkEvent onVCAValueChange;
        internal event delegateGlobalVCALinkEvent findVCASnapValue;
        internal event delegateGlobalLinkNameEvent onLinkNameChange;
        #endregion

        #region Access
        public event delegateUIEvent onAccessParamChange;

        /// <summary>
        /// Its subscription acts as the online switch: setters send options only while it has a
        /// handler, and _sendUpdates raises it once after a batch has been queued.
        /// </summary>
        internal event delegateEthDeviceEvent ChangeNetwork;
        #endregion
        #endregion

        #region Protected Members
        protected System.Net.IPAddress _ipAddress = new System.Net.IPAddress(0);
        protected System.Net.IPAddress _subnetMask = new System.Net.IPAddress(0);
        protected System.Net.IPAddress _gateway = new System.Net.IPAddress(0);
        protected System.Net.IPAddress _broadcast = new System.Net.IPAddress(0);
        protected bool _dhcpEnabled = true;


        // access parameters
        protected bool _accessIPEnabled = false;
        protected System.Net.IPAddress _accessIP = new System.Net.IPAddress(0);
        /// <summary>
        /// Exposed through ServerPort and the obsolete port properties, which all return this one
        /// value.
        /// </summary>
        protected int _serverPort = CalmeVanConstants.SERVER_PORT;

        /// <summary>
        /// Cache for MacAddress_ToString; once it is non-empty it is returned from then on.
        /// </summary>
        private String _macString = "";

        //link manager
        protected DalvitraLinkManager _linkManager;  //class to manager global link values

        //remotes
        protected List<Iremote> _remotes; // All supported remotes
        /// <summary>
        /// A derived class must set this before initDevice runs, since initDevice creates _rd8c
        /// only when the flag is already true.
        /// </summary>
        protected bool _rd8cSupported = false; // Is an RD8C remote supported
        protected rd8c _rd8c = null; //the rd8c remote

        /// <summary>
        /// Mirrors the device's remote-checksum option (code 161); it is changed through
        /// setWR5CksumRequired so that onWR5CksumChange fires.
        /// </summary>
        protected bool _wr5RequireCksum = false;

        /// <summary>
        /// Set through deviceGetInProgress; while it is true, deviceGetRequired reports false so a
        /// second full read is not started.
        /// </summary>
        private bool _getInProgress;
        #endregion

        #region Constructors
        /// <summary>
        /// Fills all six bytes of the inherited _macAddress with 255; hasUnsetMacAddress treats
        /// that value as unset, so a MAC loaded from XML replaces it.
        /// </summary>
        protected DalvitraEthDevice()
        {        // constructor
            // Maximum MAC address
            for (int jj = 0; jj < 6; jj++)
            {

                _macAddress[jj] = 255;
            }
        }

        protected DalvitraEthDevice(byte[] macAddress)
        {   // normal constructor
            // Any array whose length is not exactly 6 is ignored, leaving _macAddress as the base
            // class set it.
            if (macAddress.Length == 6)
            {     // check length
                _macAddress = macAddress;
            }
        }

        protected DalvitraEthDevice(string deviceGroup)
            : base(deviceGroup)
        {
            // Maximum MAC address
            for (int jj = 0; jj < 6; jj++)
            {

                _macAddress[jj] = 255;
            }
        }

        /// <summary>
        /// Must run after the derived class has set _rd8cSupported and the remote support flag,
        /// because both decide here whether _remotes and _rd8c are created. Every link-manager
        /// event is bound to a private handler that re-raises it with this device as sender. The
        /// updateDevice events of the link manager, every user slot, the admin user and the default
        /// user are bound to _sendUpdate, so their changes go through the same queue and
        /// suppression rules as this class's own.
        /// </summary>
        protected override void initDevice()
        {
            base.initDevice(); //do standard devvice init

            // setup link manager
            _linkManager = new DalvitraLinkManager(_deviceAccess);
            _linkManager.onGlobalDSPValueChange += new delegateDSPFuncLinkEvent(_linkManager_onGlobalDSPValueChange);
            _linkManager.findDSPSnapValue += new delegateDSPFuncLinkEvent(_linkManager_findDSPSnapValue);
            _linkManager.onGlobalAmpChanChange += new delegateAmpChanLinkEvent(_linkManager_onGlobalAmpChanChange);
            _linkManager.findChanSnapValue += new delegateAmpChanLinkEvent(_linkManager_findChanSnapValue);
            _linkManager.onGlobalVCAChange += new delegateVCALinkEvent(_linkManager_onGlobalVCAChange);
            _linkManager.findVCASnapValue += new delegateVCALinkEvent(_linkManager_findVCASnapValue);
            _linkManager.onLinkNameChange += new delegateLinkNameEvent(_linkManager_onLinkNameChange);


            // Link-manager option changes reach the device only through this binding.
            _linkManager.updateDevice += new deviceUpdate(_sendUpdate);

            // remote updates
            for (int jj = 0; jj < CalmeVanConstants.MAX_USERS; jj++)
                _users[jj].updateDevice += new deviceUpdate(_sendUpdate);

            _adminUser.updateDevice += new deviceUpdate(_sendUpdate);
            _defaultUser.updateDevice += new deviceUpdate(_sendUpdate);
            // _remotes stays null on devices without remote support; RemotesAdd and
            // processRS232Msg depend on this flag to avoid touching it.
            if (RemotesSupported)
            {
                _remotes = new List<Iremote>();
            }
            //link in RD8C
            if (_rd8cSupported)
            {
                _rd8c = new rd8c(_sendUpdate);
            }
        }

        #endregion

        #region Device Specific

        public override string DeviceGroup
        {
            get
            {
                return base.DeviceGroup;
            }
            set
            {
                if (value != null)
                {
                    // Both sides are trimmed of whitespace and of NUL characters, so a group read
                    // back from the device with zero padding counts as equal to the same text
                    // without padding.
                    if (_deviceGroup.Trim().Trim( new char[]{'\0'}) != value.Trim().Trim(new char[] { '\0' }))
                    {
                            setDeviceGroup(value);
                            if (ChangeNetwork != null && !no_device_update)
                            {
                                // Only the first 20 characters are kept; for a 25-character group,
                                // putarray gets characters 0-19. The option then has the same
                                // 22-byte layout as the name option, with code 111.
                                char[] str2array = _deviceGroup.ToCharArray();
                                char[] putarray = str2array;
                                if (str2array.Length > 20)
                                {
                                    putarray = new char[20];
                                }
                                else
                                {
                                    putarray = new char[str2array.Length];
                                }
                                for (int ii = 0; ii < putarray.Length; ii++)
                                {
                                    putarray[ii] = str2array[ii];
                                }
                                byte[] bb = new byte[22];
                                bb[0] = (byte)111;
                                bb[1] = (byte)20;  //20 zeroed chars
                                for (int ind = 0; ind < 20; ind++)
                                {
                                    if (ind < putarray.Length)
                                    {
                                        bb[ind + 2] = (byte)putarray[ind];
                                    }
                                    else
                                    {
                                        bb[ind + 2] = 0;
                                    }
                                }
                                _sendUpdate(bb);
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Code 247 with one data byte, 1 to mute all and 0 to unmute. Unlike the other setters it
        /// does not check ChangeNetwork, but _sendUpdate still drops it when updates are suppressed
        /// or the device is offline.
        /// </summary>
        public void sendMuteAllMsg(bool muteAll)
        {
            {
                byte[] bb = new byte[3];
                bb[0] = (byte)247;
                bb[1] = (byte)1;
                if (muteAll)
                {
                    bb[2] = 1;
                }
                else
                {
                    bb[2] = 0;
                }
                _sendUpdate(bb);
            }
        }
        public override string workingPresetName
        {
            get
            {
                return base.workingPresetName;
            }
            set
            {
                // Only devices with presets take the name. The option is sent with preset number
                // 0, which processOptions case 48 treats as the working preset name, not a stored
                // slot.
                if (_presetSupported)
                {
                    if (_workingPresetName != value)
                    {
                        setWorkingPresetName(value);
                        if (ChangeNetwork != null && !no_device_update)
                        {
                            _sendUpdate(getPresetNameOpt(_workingPresetName, 0));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Accepts presetNum from 0 through numPresets. With a temporary preset only the save
        /// message is sent; otherwise the slot also takes the working name locally and is marked as
        /// a full preset, not a sub-preset.
        /// </summary>
        public override void savePresetProtea(int presetNum, bool useTmpPreset)
        {
            if (presetNum <= numPresets && presetNum >= 0)
            {
                _sendUpdate(DalvitraDevice.getSavePresetProteaMsg((int)presetNum, useTmpPreset));
                if (!useTmpPreset)
                {
                    _presetName[presetNum] = workingPresetName;
                    _isSubPreset[presetNum] = false;
                }
            }
        }

        /// <summary>
        /// Changes only the local name table; nothing is sent to the device.
        /// </summary>
        internal void updatePresetName(int presetNum, string name)
        {
            if (presetNum <= numPresets && presetNum >= 0)
            {
                _presetName[presetNum] = name;
            }
        }

        /// <summary>
        /// Local preset numbers are zero-based but the wire value is one-based: recalling preset 0
        /// sends 50, 2, 1, followed by the mute flag. processOptions case 51 undoes the same offset
        /// with option[2] - 1.
        /// </summary>
        public override void recallPresetProtea(int presetNum, bool muteOutputs)
        {
            if (presetNum <= numPresets && presetNum >= 0)
            {
                byte[] bb = new byte[4];
                bb[0] = (byte)50;
                bb[1] = (byte)2;
                bb[2] = (byte)(presetNum + 1);
                if (muteOutputs)
                {
                    bb[3] = 1;
                }
                else
                {
                    bb[3] = 0;
                }
                _sendUpdate(bb);
            }
        }

        /// <summary>
        /// Four conditions must all hold before anything is sent: a beginFlashReprogram subscriber,
        /// full access or the advanced programmer switch, an online device, and the user confirming
        /// the dialog.
        /// </summary>
        public void flashReprogram()
        {
            if (beginFlashReprogram != null)
            {
                if ((deviceAccess.Full_Access) || DalvitraFlashDownloader.AdvancedFlashProgrammer)   //only allow if user is full access
                {
                    if (ChangeNetwork != null && !no_device_update && (MessageBox.Show("This will place the device into reprogram mode.\nDo you wish to continue?", "Reprogram?", MessageBoxButtons.OKCancel) == DialogResult.OK)) 
                    {
                        byte[] bb = new byte[2];
                        bb[0] = (byte)254;
                        bb[1] = (byte)0;
                        // Highest priority puts the option in _immediateUpdates, which
                        // getSetMessages sends before any regular updates.
                        _sendUpdate(bb,UpdatePriority.Highest); 
                        // This must follow the send, because _sendUpdate drops everything while
                        // no_device_update is true. From here on all later updates from this
                        // device are dropped.
                        no_device_update = true;
                        beginFlashReprogram(this);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the remote programming form bound to this device; the form sends through
        /// _sendUpdate, so its messages follow the same queueing and suppression rules. A null
        /// remote leaves the form's ID and firmware fields at their defaults.
        /// </summary>
        public void newWR5Remote_beginReprogram(wr5 wr5Remote)
        {
            Remotes.RemoteFlashProgrammer.frmFlashProgram frmRemoteFlashPrg = new Remotes.RemoteFlashProgrammer.frmFlashProgram();
            if (wr5Remote != null)
            {
                frmRemoteFlashPrg.wr5ID = wr5Remote.serialNumber;
                frmRemoteFlashPrg.deviceFirmwareRev = wr5Remote.FirmwareVersion;
            }
            frmRemoteFlashPrg.dev = this;
            frmRemoteFlashPrg.sendUpdate = this._sendUpdate;
            frmRemoteFlashPrg.Show();
        }

        #endregion

        #region linking
        public DalvitraLinkManager linkManager
        {
            get
            {
                return _linkManager;
            }
        }

        /// <summary>
        /// Changes from a link group whose DeviceLink flag is false are not forwarded to other
        /// devices.
        /// </summary>
        private void _linkManager_onGlobalDSPValueChange(dspFunc func, bool networkUpdate)
        {
            if (!_linkManager.getLinkGroup(func.linkGroup).DeviceLink)
                return;
            if (onDSPValueChange != null)
                onDSPValueChange(this, func,networkUpdate);
        }
        /// <summary>
        /// Passes a global DSP change from elsewhere into this device's link manager and returns
        /// its result.
        /// </summary>
        public bool onGlobalDSPFuncChnage(dspFunc func, bool networkUpdate)
        {
            return _linkManager.dsp_GlobalValueChange(func, networkUpdate);
        }
        private void _linkManager_findDSPSnapValue(dspFunc func, bool networkUpdate)
        {
            if (findDSPSnapValue != null)
                findDSPSnapValue(this, func, networkUpdate);
        }

        private void _linkManager_onGlobalAmpChanChange(AmpChannel chan, bool networkUpdate)
        {
            if (onAmpChannelEvent != null)
                onAmpChannelEvent(this, chan, networkUpdate);
        }
        public bool onGlobalAmpChanChange(AmpChannel chan, bool networkUpdate)
        {
            return _linkManager.ampChannel_GlobalValueChange(chan, networkUpdate);
        }

        private void _linkManager_findChanSnapValue(AmpChannel chan, bool networkUpdate)
        {
            if (findChanSnapValue != null)
                findChanSnapValue(this, chan, networkUpdate);
        }
        private void _linkManager_onGlobalVCAChange(vcaLevels vca, int vcaNum, bool networkUpdate)
        {
            if (onVCAValueChange != null)
                onVCAValueChange(this, vca, vcaNum, networkUpdate);
        }
        /// <summary>
        /// The networkUpdate flag is not passed on to the link manager here, unlike the DSP and
        /// amplifier-channel versions.
        /// </summary>
        public bool onGlobalVCAChange(vcaLevels vca, int vcaNum, bool networkUpdate)
        {
            return _linkManager.vca_globalValueChange(vca, vcaNum);
        }
        private void _linkManager_findVCASnapValue(vcaLevels vca, int vcaNum, bool networkUpdate)
        {
            if (findVCASnapValue != null)
                findVCASnapValue(this, vca, vcaNum, networkUpdate);
        }
        /// <summary>
        /// Only changes made locally are forwarded; name changes that came in from the network stop
        /// here.
        /// </summary>
        private void _linkManager_onLinkNameChange(linkGroup linkGroup, bool networkUpdate)
        {
            if (onLinkNameChange != null && !networkUpdate)
                onLinkNameChange(linkGroup, this, networkUpdate);
        }

        #endregion

        #region Access Parameters

        /// <summary>
        /// Local setting only; it raises onAccessParamChange when the value actually changes, and
        /// no option is sent to the device.
        /// </summary>
        public int ServerPort
        {
            get { return _serverPort; }
            set
            {
                if (_serverPort != value)
                {
                    _serverPort = value;
                    if (onAccessParamChange != null)
                        onAccessParamChange();
                }
            }
        }

        /// <summary>
        /// These four ports all return _serverPort.
        /// </summary>
        [Obsolete]
        public int GetParamPort { get { return _serverPort; } }
        [Obsolete]
        public int SetParamPort { get { return _serverPort; } }
        [Obsolete]
        public int ConfigPort { get { return _serverPort; } }

        [Obsolete]
        public int UpdatePort { get { return _serverPort; } }

        /// <summary>
        /// Unlike the address setters, the local value changes first and then code 106 is sent with
        /// 1 for enabled and 0 for disabled. processOptions case 106 reads the same code back.
        /// </summary>
        public bool DhcpEnabled
        {
            get { return _dhcpEnabled; }
            set
            {
                if (_dhcpEnabled != value)
                {
                    setDHCPEnabled(value);

                    if (ChangeNetwork != null && !no_device_update)
                    {
                        byte[] bb = new byte[3];
                        bb[0] = (byte)106;
                        bb[1] = (byte)1;
                        if (_dhcpEnabled)
                        {
                            bb[2] = (byte)1;
                        }
                        else
                        {
                            bb[2] = (byte)0;
                        }
                        _sendUpdate(bb);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the flag and tells the UI unless no_UI_updates is set; processOptions uses it for
        /// values read back from the device.
        /// </summary>
        protected void setDHCPEnabled(bool value)
        {
            _dhcpEnabled = value;
            if (onDHCPChange != null && !no_UI_updates)
            {
                onDHCPChange();
            }

        }

        #endregion
        #region heartbeat server
        internal DalvitraHeartBeatServer _hb; //the heartbeat server
        /// <summary>
        /// Replacing the server stops the old one, swaps the field under the instance lock, then
        /// starts the new one; assigning null just stops the current server.
        /// </summary>
        internal DalvitraHeartBeatServer HB {
            get { return _hb; }
            set { 
                    if(_hb != null)
                        _hb.stopServer();
                    lock (this)
                    {
                        _hb = value;
                    }
                    if(_hb != null)
                        _hb.startServer();
            }
        }
        #endregion
        #region Remotes
        /// <summary>
        /// Reached from processOptions case 160. Bytes 3-6 must match the serial header that
        /// getDeviceDiscoMsg writes (240, 0, 1, 42), and byte 7 holds the command or remote type.
        /// Discovery replies add a remote; other messages go to every known remote whose serial
        /// number and type match, and are then raised through onRemoteMessageReceived.
        /// </summary>
        internal virtual void processRS232Msg(byte[] option)
        {
            //at a minimum these opts must be 8 bytes in length.. if not they are loop-back or unknown
            if (option.Length > (8) &&
                option[3] == (byte)240 &&  //serial message
                    option[4] == (byte)0 &&  //device type normal Dalvitra
                        option[5] == (byte)1 &&  
                            option[6] == (byte)42)
            {
                // A discovery reply needs command 13, sub-byte 1 and at least 33 bytes, so the
                // 20-character name at bytes 12-31 is present.
                if (option[7] == (byte)13 && option[8] == (byte)1 && option.Length >= 33) //response as to which serial port we can respond on.. 
                {//(don't worry about selecting which port, we will always use the last selected port.. [making port selection moot])
                    if (option[9] == (byte)12)//port 1 is RS232-AUX
                    {
                        string nm = "";
                        for (int ii = 12; ii < 32; ii++)//name is 20 chars
                        {
                            nm += ((char)option[ii]).ToString();
                        }
                        // The serial number is byte 10 times 128 plus byte 11, so bytes 2 and 5
                        // give 261; the name keeps any zero padding. RemotesAdd only renames an
                        // existing remote with the same serial number and type.
                        wr5 newRemote = new wr5(option[10] * 128 + option[11]);
                        newRemote.name = nm;
                        RemotesAdd(newRemote);
                    }
                }
                else if(_WR5Supported && option.Length > 11) //normal remote message
                {
                    // Uses the same 128-based serial number as discovery; this branch needs at
                    // least 12 bytes so that index 11 exists.
                    int devSerial = option[10] * 128 + option[11];
                        foreach (Iremote r in _remotes)
                        {
                            if (r.serialNumber == (int)devSerial && (byte)r.remoteType == option[7])
                            {
                                r.processRS232Data(option);
                            }
                        }
                        if (onRemoteMessageReceived != null)
                            onRemoteMessageReceived(option, UpdatePriority.Normal);
                }
            }
        }
        /// <summary>
        /// Builds the 10-byte remote discovery request. Byte 1 gives the 8 bytes that follow it,
        /// and bytes 3-6 are the serial header that processRS232Msg expects on replies.
        /// </summary>
        internal byte[] getDeviceDiscoMsg()
        {
            byte[] bb = new byte[10];
            bb[0] = 0xA0;
            bb[1] = 8;
            bb[2] = 0;
            bb[3] = 0xF0; //serial message
            bb[4] = 0; //device types (normal Dalvitra)
            bb[5] = 1;
            bb[6] = 0x2A;
            bb[7] = 0x0D; //Remote discovery message = commmand 13
            bb[8] = 0x00;
            bb[9] = (byte)247; //Dalvitra door chime.. stands for discovery door chime
            return bb;
        }

        /// <summary>
        /// Does nothing on devices without remote support; replies arrive later through
        /// processOptions case 160 and add remotes through RemotesAdd.
        /// </summary>
        public void scanForRemotes()
        {
            if (_WR5Supported)
            {
                _sendUpdate(getDeviceDiscoMsg());
            }
        }
        /* <Remote Discovery>
         * 0 - 0xA0
         * 1 - 8
         * 2 - 0
         * 3 - 240
         * 4 - 0
         * 5 - 1
         * 6 - 0x2A
         * 7 - 0x0D
         * 8 - 0
         * 9 - =247  'Door Chime
         */ 
        //============= set the number of channels to have room for remote control ==========

        /// <summary>
        /// Used with remotes in user area, Number of input channels this device has
        /// </summary>
        public virtual int RemoteInputChannels
        {
            get { return numberInputChannels(); }
        }
        /// <summary>
        /// Used with remotes in user area, Number of output channels this device has
        /// </summary>
        public virtual int RemoteOutputChannels
        {
            get { return numberOutputChannels(); }
        }

        /// <summary>
        /// Used with remotes in user area.. If device has an input offset that it uses, add it here
        /// </summary>
        public virtual int RemoteInputChannelOffset
        {
            get { return 0; }
        }
        /// <summary>
        /// Used with remotes in user area.. If device has an output offset that it uses, add it here
        /// </summary>
        public virtual int RemoteOutputChannelOffset
        {
            get { return 0; }
        }

        /// <summary>
        /// Used with remotes in user area.. total number of available channels per snapshot space
        /// </summary>
        public virtual int RemoteZoneOutputChannels { get { return RemoteOutputChannels; } }
        /// <summary>
        /// Used with remotes in user area.. the first channel of a given snapshot space
        /// </summary>
        public virtual int RemoteZoneOutputChannelOffset { get { return RemoteOutputChannelOffset; } }
        /// <summary>
        /// If a remote requires a checksum, use this property
        /// </summary>
        public virtual bool WR5RequireChecksum
        {
            get { return _wr5RequireCksum; }
            // The local flag and onWR5CksumChange are updated before code 161 is sent with 1 or 0.
            // processOptions case 161 and the 0xA1 request in deviceGetAllOptions use the same
            // code.
            set
            {
                if (_wr5RequireCksum != value)
                {
                    setWR5CksumRequired(value);

                    if (ChangeNetwork != null && !no_device_update)
                    {
                        byte[] bb = new byte[3];
                        bb[0] = (byte)161;
                        bb[1] = (byte)1;
                        bb[2] = (byte)((_wr5RequireCksum ? 1 : 0));
                        _sendUpdate(bb);
                    }
                }
            }
        }

        private void setWR5CksumRequired(bool p)
        {
            _wr5RequireCksum = p;
            if (onWR5CksumChange != null)
            {
                onWR5CksumChange();
            }
        }

        /// <summary>
        /// Nothing happens when remotes are unsupported or _remotes is null. A remote with an
        /// already known serial number and type only passes its name to the stored one, and the new
        /// object is dropped. A new remote is stored and bound to _sendUpdate and to the reprogram
        /// form. It is asked for its settings at once when the device is connected or
        /// misconfigured; otherwise deviceGetAllOptions asks later.
        /// </summary>
        public virtual void RemotesAdd(Iremote newRemote)
        {
            if (RemotesSupported && _remotes!=null)
            {
                bool found = false;
                if (_remotes != null)
                {
                    foreach (Iremote r in _remotes)
                    {
                        // The loop does not stop at the first match, so every stored remote with
                        // the same serial number and type takes the new name.
                        if (newRemote.serialNumber == r.serialNumber && newRemote.remoteType == r.remoteType)
                        {
                            found = true;
                            r.name = newRemote.name; //update the name
                        }
                    }
                    if (!found)
                    {
                        _remotes.Add(newRemote);
                        newRemote.updateDevice += new deviceUpdate(_sendUpdate);
                        newRemote.beginReprogram += new delegateWR5Event(newWR5Remote_beginReprogram);
                        if (_deviceAccess.Connected || _deviceAccess.Misconfigured)
                        {
                            newRemote.requestSettings();
                        }
                        if (onWR5CountChange != null)
                        {
                            onWR5CountChange();
                        }
                    }
                }
            }
        }

        #region Members

        public bool RemotesSupported
        {
            get { return _WR5Supported; }
        }
        public bool RD8CRemotesSupported
        {
            get
            {
                return _rd8cSupported;
            }
        }
        public rd8c RD8C
        {
            get { return _rd8c; }
        }

        #endregion

        #endregion

        #region Network Settings

        /// <summary>
        /// Values are compared as text, so assigning an equal address does nothing. While online,
        /// the setter only sends code 100 with the four address bytes and leaves _ipAddress as it
        /// is; the local value changes when the device reports code 100 back through
        /// processOptions. While offline or suppressed, the value is stored directly.
        /// </summary>
        public System.Net.IPAddress IpAddress
        {
            get { return _ipAddress; }
            set
            {
                if (value.ToString() != _ipAddress.ToString())
                {
                    if (ChangeNetwork != null && !no_device_update)
                    {
                        byte[] bb = new byte[6];
                        bb[0] = (byte)100;
                        bb[1] = (byte)4;  //4 bytes
                        value.GetAddressBytes().CopyTo(bb, 2);
                        _sendUpdate(bb);
                    }
                    else
                    {
                        setIPAddress(value);
                    }
                }
            }
        }

        /// <summary>
        /// While the access IP is not explicitly enabled, AccessIP follows the device address and
        /// raises onAccessParamChange.
        /// </summary>
        protected void setIPAddress(System.Net.IPAddress value)
        {
            _ipAddress = value;

            // update access IP if not explicitly set
            if (!AccessIPEnabled) AccessIP = _ipAddress;

            if (onIPAddressChange != null && !no_UI_updates)
            {
                //update ip address in ashlydeviceparam
                onIPAddressChange();
            }
        }

        /// <summary>
        /// Same send-or-store pattern as IpAddress, with code 101; the local field changes only
        /// when not online, or when the device reports it back.
        /// </summary>
        public System.Net.IPAddress SubnetMask
        {
            get { return _subnetMask; }
            set
            {
                if (value.ToString() != _subnetMask.ToString())
                {
                    if (ChangeNetwork != null && !no_device_update)
                    {
                        byte[] bb = new byte[6];
                        bb[0] = (byte)101;
                        bb[1] = (byte)4;  //4 bytes
                        value.GetAddressBytes().CopyTo(bb, 2);
                        _sendUpdate(bb);
                    }
                    else
                    {
                        setSubnetMask(value);
                    }
                }
            }
        }
        /// <summary>
        /// Written under the instance lock, which is the same lock the HB and MacAddress setters
        /// use.
        /// </summary>
        protected void setSubnetMask(System.Net.IPAddress value)
        {
            lock (this)
            {
                _subnetMask = value;
            }
            if (onSubnetAddressChange != null && !no_UI_updates)
            {
                onSubnetAddressChange();
            }
        }

        /// <summary>
        /// Same send-or-store pattern as IpAddress, with code 102.
        /// </summary>
        public System.Net.IPAddress Gateway
        {
            get { return _gateway; }
            set
            {
                if (value.ToString() != _gateway.ToString())
                {
                    if (ChangeNetwork != null && !no_device_update)
                    {
                        byte[] bb = new byte[6];
                        bb[0] = (byte)102;
                        bb[1] = (byte)4;  //4 bytes
                        value.GetAddressBytes().CopyTo(bb, 2);
                        _sendUpdate(bb);
                    }
                    else
                    {
                        setGateway(value);
                    }
                }
            }
        }
        protected void setGateway(System.Net.IPAddress value)
        {
            lock (this)
            {
                _gateway = value;
            }

            if (onGatewayAddressChange != null && !no_UI_updates)
            {
                onGatewayAddressChange();
            }
        }

        /// <summary>
        /// Same send-or-store pattern as IpAddress, with code 103.
        /// </summary>
        public System.Net.IPAddress Broadcast
        {
            get { return _broadcast; }
            set
            {
                if (value.ToString() != _broadcast.ToString())
                {
                    if (ChangeNetwork != null && !no_device_update)
                    {
                        byte[] bb = new byte[6];
                        bb[0] = (byte)103;
                        bb[1] = (byte)4;  //4 bytes
                        value.GetAddressBytes().CopyTo(bb, 2);
                        _sendUpdate(bb);
                    }
                    else
                    {
                        setBroadcast(value);
                    }
                }
            }
        }

        protected void setBroadcast(System.Net.IPAddress value)
        {
            lock (this)
            {
                _broadcast = value;
            }

            if (onBroadcastAddressChange != null && !no_UI_updates)
            {
                onBroadcastAddressChange();
            }
        }
        /// <summary>
        /// Arrays of any length other than 6 are ignored. The array is stored as given, not copied,
        /// so later changes to it by the caller change this device's MAC.
        /// </summary>
        public byte[] MacAddress
        {
            get { return _macAddress; }
            set
            {
                lock (this)
                {
                    if (value.Length == 6)
                    {
                        _macAddress = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cached text once it has been built; a null MAC gives null and leaves the
        /// cache empty.
        /// </summary>
        public override string MacAddress_ToString
        {
            get
            {
                if (_macString.Length > 0)
                {
                    return _macString;
                }
                else if (_macAddress == null)
                {
                    return null;
                }
                else
                {
                    // Each byte becomes two upper-case hex digits joined by hyphens; all bytes 255
                    // give "FF-FF-FF-FF-FF-FF". The result is cached, so later MacAddress
                    // assignments do not change what this property returns.
                    _macString = string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}", _macAddress[0], _macAddress[1], _macAddress[2], _macAddress[3], _macAddress[4], _macAddress[5]);
                    return _macString;
                }
            }
        }

        //=============== Access Paramters =============

        public bool AccessIPEnabled
        {
            get { return _accessIPEnabled; }
            // Always raises onAccessParamChange, even when the value does not change. Disabling it
            // overwrites _accessIP with the current device IP, which also affects XML loading
            // order.
            set
            {
                _accessIPEnabled = value;
                if (!_accessIPEnabled)
                {   // if disableing AccessIP, copy IP
                    _accessIP = IpAddress;
                }
                if (onAccessParamChange != null)
                    this.onAccessParamChange();
            }
        }

        /// <summary>
        /// Local only: it stores the address and raises onAccessParamChange, with no option sent.
        /// </summary>
        public System.Net.IPAddress AccessIP
        {
            get { return _accessIP; }
            set
            {
                _accessIP = value;
                if (onAccessParamChange != null)
                    this.onAccessParamChange();
            }
        }


        virtual internal CalmeVan.Dalvitra_Devices.Cobranet.Cobranet HBcobranet
        {
            get
            {
                return null; // not supported
            }
        }
        #endregion
        #region Remote Handling

        virtual public List<Iremote> Remotes
        {
            get
            {
                return _remotes;
            }
        }
        #endregion

        #region Save and Load

        /// <summary>
        /// Level 0 writes the full record: network and window attributes, remotes, users and link
        /// manager. Levels 3 and 4 leave out name, group and tab page. Level 4 also leaves out all
        /// users and the link manager, and level 3 keeps the users but leaves out the link manager.
        /// </summary>
        override public void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("Device");

            if (level == 0)
            {
                xmlOut.WriteAttributeString("MAC_Addr", this.MacAddress_ToString);
                xmlOut.WriteAttributeString("Device_Type", DeviceType.ToString());
                xmlOut.WriteAttributeString("IPAddr", this.IpAddress.ToString());
                xmlOut.WriteAttributeString("Subnet", this.SubnetMask.ToString());
                xmlOut.WriteAttributeString("Gateway", this.Gateway.ToString());
                xmlOut.WriteAttributeString("Broadcast", this.Broadcast.ToString());
                xmlOut.WriteAttributeString("DHCPEnabled", this.DhcpEnabled.ToString());
                xmlOut.WriteAttributeString("AccessIPEnabled", this.AccessIPEnabled.ToString());
                xmlOut.WriteAttributeString("AccessIP", this.AccessIP.ToString());
                xmlOut.WriteAttributeString("Serverport", this.ServerPort.ToString());

                xmlOut.WriteAttributeString("SamplingFreq", ((int)SamplingFreq).ToString());

                xmlOut.WriteAttributeString("WindowSizeHeight", ctrlSize.Height.ToString());
                xmlOut.WriteAttributeString("WindowSizeWidth", ctrlSize.Width.ToString());

                xmlOut.WriteAttributeString("WindowLocX", this.ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", this.ctrlLocation.Y.ToString());
                xmlOut.WriteAttributeString("WindowState", ctrlState.ToString());

            }

            if (level != 3 && 
                level != 4)
            {
                xmlOut.WriteAttributeString("Device_Name", DeviceName.Trim());
                xmlOut.WriteAttributeString("Device_Group", DeviceGroup);
                xmlOut.WriteAttributeString("tabPage", this.tabPage.ToString());
            }
            // now remote users
            if (_WR5Supported && level == 0)
            {
                // Each remote is wrapped in a "Remote" element whose Type attribute is the remote
                // type's name; LoadConfigFromXml only rebuilds those whose Type reads
                // "REMOTE_WR5".
                for (int ii = 0; ii < _remotes.Count; ii++)
                {
                    xmlOut.WriteStartElement("Remote");
                        xmlOut.WriteAttributeString("Type",_remotes[ii].remoteType.ToString());
                        _remotes[ii].SaveToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }
            // Null user slots are skipped; the admin and default users are always written at these
            // levels.
            if (level != 4)
            {
                foreach (DalvitraUser u in this._users)
                {
                    if (u != null)
                    {
                        xmlOut.WriteStartElement("DevUser");
                        xmlOut.WriteAttributeString("UserNum", u.UserNumber.ToString());
                        u.SaveConfigToXml(xmlOut);
                        xmlOut.WriteEndElement();
                    }
                }
                xmlOut.WriteStartElement("AdminUser");
                _adminUser.SaveConfigToXml(xmlOut);
                xmlOut.WriteEndElement();
                xmlOut.WriteStartElement("DefaultUser");
                _defaultUser.SaveConfigToXml(xmlOut);
                xmlOut.WriteEndElement();
                if (this._deviceAccess.loggedInUser != null)
                {
                    xmlOut.WriteStartElement("loggedInUser");
                    _deviceAccess.loggedInUser.SaveConfigToXml(xmlOut);
                    xmlOut.WriteEndElement();
                }

                //also save a link manager here
                if (level != 3 && _linkManager != null)
                {
                    // The link manager is written only when it exists, which is after initDevice
                    // has run.
                    xmlOut.WriteStartElement("DeviceLinkManager");
                    _linkManager.SaveConfigToXml(xmlOut);
                    xmlOut.WriteEndElement();
                }
            }
            xmlOut.WriteEndElement();

        }

        /// <summary>
        /// True only for 0.0.0.0.
        /// </summary>
        private bool hasUnsetIPAddress(IPAddress value)
        {
            return value.Equals(UnsetIPAddress);
        }

        private IPAddress parseIPAddress(string valueAsString)
        {
            return IPAddress.Parse(valueAsString);
        }

        /// <summary>
        /// Returns true for six-byte arrays whose first three bytes differ from the listed values;
        /// the all-255 value the constructors set passes, so a MAC from XML replaces it.
        /// </summary>
        private bool hasUnsetMacAddress(byte[] value)
        {
            return (value.Length == 6 &&
                    value[0] != (byte)0 &&
                    value[1] != (byte)20 &&
                    value[2] != (byte)170);
        }

        public T UpdateOnlyIfUnset<T>(T current, String valueAsString, IsUnsetPredicate<T> isUnset, ParseDelegate<T> parse)
        {
            var value = current;
            try
            {
                if (valueAsString != null && isUnset(current))
                    value = parse(valueAsString);
                return value;
            }
            catch
            {
                return value;
            }
        }


        /// <summary>
        /// Returns true only when a "Device" element was found. The MAC and the four addresses are
        /// only filled when still unset; other attributes, when present, overwrite current values
        /// through their property setters. Then the child elements are read for users, link manager
        /// and remotes, and the closing Device tag is consumed. Int32, Byte and Boolean parse
        /// errors in attributes are not caught here.
        /// </summary>
        override public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool retVal = false;

            // If the reader is not already on the Device element, it advances one node and checks
            // again.
            if (xmlIn.Name != "Device")
                xmlIn.Read();
                // When SaveToDevice is false every setter below only changes local state. When it
                // is true and the device is online, the address setters send options instead of
                // storing the values directly.
                no_device_update = !SaveToDevice;

            if (xmlIn.Name == "Device")
            {     // look for master "Device" tag
                retVal = true;	// is device

                // load MAC Address
                MacAddress = UpdateOnlyIfUnset(MacAddress, xmlIn.GetAttribute("MAC_Addr"), hasUnsetMacAddress, EthHelper.GetBytes);

                String contents = "";
                if ((contents = xmlIn.GetAttribute("Device_Name")) != null) {DeviceName = contents; }
                if ((contents = xmlIn.GetAttribute("Device_Group")) != null) { DeviceGroup = contents; }
                if ((contents = xmlIn.GetAttribute("Device_Type")) != null) { _deviceType = Byte.Parse(contents); }
                if ((contents = xmlIn.GetAttribute("tabPage")) != null) { tabPage = Int32.Parse(contents); }
                
                // load IP Address
                IpAddress = UpdateOnlyIfUnset(IpAddress, xmlIn.GetAttribute("IPAddr"), hasUnsetIPAddress, parseIPAddress);
                // The mask, gateway, broadcast and, on the next line, access IP only take the
                // file's value while the current one is still 0.0.0.0.
                SubnetMask = UpdateOnlyIfUnset(SubnetMask, xmlIn.GetAttribute("Subnet"), hasUnsetIPAddress, parseIPAddress);
                Gateway = UpdateOnlyIfUnset(Gateway, xmlIn.GetAttribute("Gateway"), hasUnsetIPAddress, parseIPAddress);
                Broadcast = UpdateOnlyIfUnset(Broadcast, xmlIn.GetAttribute("Broadcast"), hasUnsetIPAddress, parseIPAddress);

                AccessIP = UpdateOnlyIfUnset(AccessIP, xmlIn.GetAttribute("AccessIP"), hasUnsetIPAddress, parseIPAddress);
                if ((contents = xmlIn.GetAttribute("DHCPEnabled")) != null) { DhcpEnabled = Boolean.Parse(contents); }
                // This runs after AccessIP is loaded; loading "False" here replaces the loaded
                // access IP with the current device IP.
                if ((contents = xmlIn.GetAttribute("AccessIPEnabled")) != null) { AccessIPEnabled = Boolean.Parse(contents); }
                if ((contents = xmlIn.GetAttribute("Serverport")) != null) { ServerPort = Int32.Parse(contents); }
                // Only 48000 and 96000 change the sampling frequency; any other number leaves it
                // as it was.
                if ((contents = xmlIn.GetAttribute("SamplingFreq")) != null) {
                    if (Int32.Parse(contents) == 48000)
                        SamplingFreq = SAMPLING_FREQ.F48K;
                    else if (Int32.Parse(contents) == 96000)
                        SamplingFreq = SAMPLING_FREQ.F96K;
                }


                if ((contents = xmlIn.GetAttribute("WindowSizeHeight")) != null) { ctrlSize.Height = Int32.Parse(contents); }
                if ((contents = xmlIn.GetAttribute("WindowSizeWidth")) != null) { ctrlSize.Width = Int32.Parse(contents); }

                if ((contents = xmlIn.GetAttribute("WindowLocX")) != null) { this.ctrlLocation.X = Int32.Parse(contents); }
                if ((contents = xmlIn.GetAttribute("WindowLocY")) != null) { this.ctrlLocation.Y = Int32.Parse(contents); }
                if ((contents = xmlIn.GetAttribute("WindowState")) != null)
                {
                    if (contents == "Maximized")
                        ctrlState = FormWindowState.Maximized;
                    else if (contents == "Minimized")
                        ctrlState = FormWindowState.Minimized;
                    else if (contents == "Normal")
                        ctrlState = FormWindowState.Normal;
                }

                // A self-closing Device element has no children, so the method returns here.
                if (xmlIn.IsEmptyElement)
                {
                    return retVal;
                }
                // Reads one node at a time and handles known element names until the closing
                // Device tag or the end of the input; unknown names are skipped.
                do
                {
                    xmlIn.Read();

                    switch (xmlIn.Name)
                    {
                        case "DevUser":
                            {
                                contents = xmlIn.GetAttribute("UserNum");
                                if (contents != null)
                                {
                                    int useIndex = Int32.Parse(contents);
                                    if (useIndex < numberUsers && useIndex >= 0)
                                    {
                                        // While saving to the device, the user record currently
                                        // logged in is not overwritten from the file. User numbers
                                        // outside 0 to numberUsers - 1 are ignored.
                                        if (loggedInUser.UserNumber != useIndex || SaveToDevice == false)
                                        {
                                            _users[useIndex].LoadConfigFromXml(xmlIn);
                                        }
                                    }
                                }
                            }
                            break;

                        case "AdminUser":

                            if (loggedInUser.UserNumber != _adminUser.UserNumber ||
                                    SaveToDevice == false)
                            {
                                _adminUser.LoadConfigFromXml(xmlIn);
                            }
                            break;

                        case "DefaultUser":

                            if (loggedInUser.UserNumber != _defaultUser.UserNumber ||
                                    SaveToDevice == false)
                            {
                                _defaultUser.LoadConfigFromXml(xmlIn);
                            }
                            break;

                        // The logged-in user and the link manager load with no check, so both must
                        // exist when the file has these elements.
                        case "loggedInUser":
                            _deviceAccess.loggedInUser.LoadConfigFromXml(xmlIn);
                            break;
                        case "DeviceLinkManager":
                            _linkManager.LoadConfigFromXml(xmlIn);
                            break;
                        case "WR5_Remote":
                            if (_WR5Supported)
                            {
                                wr5 r = new wr5(0);
                                r.LoadConfigFromXml(xmlIn);
                                RemotesAdd(r);
                            }
                            break;
                        // Only remotes typed "REMOTE_WR5" are rebuilt; other types are read past.
                        // The serial number 0 passed in here is replaced by the loaded settings,
                        // and RemotesAdd merges remotes that are already known.
                        case "Remote":
                            if (_WR5Supported)
                            {
                                contents = xmlIn.GetAttribute("Type");
                                if (contents != null && contents == "REMOTE_WR5")
                                {
                                    wr5 r = new wr5(0);
                                    r.LoadConfigFromXml(xmlIn,true);
                                    RemotesAdd(r);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                while (!xmlIn.EOF && (xmlIn.Name != "Device" || xmlIn.NodeType != XmlNodeType.EndElement));
            }
            // Consumes the closing Device tag when the loop stopped on it, so the caller's reader
            // continues after this device.
            if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "Device")
            {
                xmlIn.ReadEndElement();

            }
            // Outbound updates are allowed again after a completed load.
            no_device_update = false;
            return retVal;
        }

        #endregion
        #region Options

        /// <summary>
        /// Meter batches stop after the length update, with no other decoding. For others,
        /// networkLock and the link-manager block are held for the whole batch and always released
        /// in finally, even if a handler throws. Values arrive through the set* helpers rather than
        /// the public setters, so decoding never queues options back to the device. Unknown codes
        /// are ignored.
        /// </summary>
        public virtual void processOptions(List<byte[]> options, bool meter)
        {
            Message.UpdateOptionLengths(options);
            if (meter)
                return;

            networkLock.WaitOne();
            linkManager.blockGlobalLinking(true);
            try
            {
                foreach (byte[] option in options)
                {
                    switch (option[0])
                    {
                        case 161: // remote checksum required
                            if (option.Length >= 3)
                            {
                                setWR5CksumRequired(option[2] != 0);
                            }
                            break;
                        case 80: // rd8c remote
                            if (_rd8cSupported)
                            {
                                _rd8c.processOption(option);
                            }
                            break;
                        case 160: // serial message
                            if (option.Length > 3 && option[2] == 1)
                            {
                                processRS232Msg(option);
                            }
                            break;
                        case 108: // access IP
                            // Receiving an access IP also switches AccessIPEnabled on, which
                            // raises onAccessParamChange.
                            if (option[1] >= 4 && option.Length >= 6)
                            {
                                AccessIP = new IPAddress(new byte[] { option[2], option[3], option[4], option[5] });
                                AccessIPEnabled = true;
                            }
                            break;
                        case 51: // preset recalled
                            // Byte 2 is the one-based preset number. A reply of 51, 1, 3 shows
                            // _presetName[2] and makes it the working name. Any value out of range
                            // is skipped for display, but a full re-read is still flagged.
                            if (option[1] == 1 && option.Length >= 3 && option[2] >= 1 && option[2] <= numPresets && option[2] <= _presetName.Length)
                            {
                                launchPresetRecallDisplay("Preset Recalled: " + _presetName[option[2] - 1]);
                                setWorkingPresetName(_presetName[option[2] - 1]);
                            }
                            deviceGetRequired = true;
                            break;
                        // Byte 3 gives the number of presets. Both name tables are rebuilt with
                        // that size, dropping earlier names; names start as "Preset 0" to "Preset
                        // n-1" until the device sends its own.
                        case 52: // sub preset support and number of presets
                            if (option.Length >= 4)
                            {
                                subPresetSupported = option[2] != 0;
                                _presets = option[3];
                                _presetName = new string[_presets];
                                _isSubPreset = new bool[_presets];
                                for (int ii = 0; ii < _presets; ii++)
                                {
                                    _presetName[ii] = "Preset " + ii;
                                    _isSubPreset[ii] = false;
                                }
                            }
                            break;
                        // Error code 253 is ignored. Codes 245-248 have fixed math texts, and with
                        // at least 7 bytes the message includes the location. For example
                        // option[4] = 0, option[5] = 1 and option[6] = 2 reads "in output 2 block
                        // 3". An empty error text shows nothing.
                        case 139: // DSP error
                            if (option.Length >= 4)
                            {
                                string errorMsg = DalvitraDSP.getDSPErrorMsg(option[3]);
                                if (option[3] != 253)
                                {
                                    string mathError = null;
                                    switch (option[3])
                                    {
                                        case 248:
                                            mathError = "Divide by zero";
                                            break;
                                        case 247:
                                            mathError = "Square root of negative number";
                                            break;
                                        case 246:
                                            mathError = "Log of negative number";
                                            break;
                                        case 245:
                                            mathError = "Power of negative number";
                                            break;
                                    }
                                    if (mathError != null && option.Length >= 7)
                                    {
                                        errorMsg = string.Format("{0} in {1} {2} block {3}\n\nContact Dalvitra Technical Support",
                                            mathError, option[4] == 0 ? "output" : "input", option[5] + 1, option[6] + 1);
                                    }
                                    if (errorMsg != "")
                                    {
                                        launchDSPErrorDisplay("DSP ERROR: " + errorMsg);
                                    }
                                }
                            }
                            break;
                        // The pause is byte 2 times 256 plus byte 3, so 1, 44 gives 300.
                        case 250: // pause
                            if (option.Length >= 4)
                            {
                                _deviceAccess.setPause(option[2] * 256 + option[3]);
                            }
                            break;
                        case 100: // IP Address
                            if (option.Length >= 6)
                            {
                                setIPAddress(new IPAddress(new byte[] { option[2], option[3], option[4], option[5] }));
                            }
                            break;
                        case 101: // Subnet Mask
                            if (option.Length >= 6)
                            {
                                setSubnetMask(new IPAddress(new byte[] { option[2], option[3], option[4], option[5] }));
                            }
                            break;
                        case 102: // Gateway
                            if (option.Length >= 6)
                            {
                                setGateway(new IPAddress(new byte[] { option[2], option[3], option[4], option[5] }));
                            }
                            break;
                        case 103: // Broadcast
                            if (option.Length >= 6)
                            {
                                setBroadcast(new IPAddress(new byte[] { option[2], option[3], option[4], option[5] }));
                            }
                            break;
                        // Every byte from index 2 to the end becomes a character, so zero padding
                        // from the device stays in the stored name; no length check is made.
                        case 110: // Device Name
                            {
                                string name = "";
                                for (int ii = 2; ii < option.Length; ii++)
                                {
                                    name += ((char)option[ii]).ToString();
                                }
                                setDeviceName(name);
                            }
                            break;
                        case 111: // Device Group
                            {
                                string group = "";
                                for (int ii = 2; ii < option.Length; ii++)
                                {
                                    group += ((char)option[ii]).ToString();
                                }
                                setDeviceGroup(group);
                            }
                            break;
                        // Byte 2 picks the user: 254 is the default user, 255 the admin user, and
                        // any number below MAX_USERS a numbered slot; other values are ignored.
                        // These match the requests built in deviceGetUserParamOptions.
                        case 1: // user settings
                            if (option.Length > 2)
                            {
                                if (option[2] == 254)
                                {
                                    getDefaultUser().processOption(option);
                                }
                                else if (option[2] == 255)
                                {
                                    getAdminUser().processOption(option);
                                }
                                else if (option[2] < CalmeVanConstants.MAX_USERS)
                                {
                                    getUser(option[2]).processOption(option);
                                }
                            }
                            break;
                        case 106: // DHCP Enable
                            if (option.Length >= 3)
                            {
                                setDHCPEnabled(option[2] == 1);
                            }
                            break;
                        // Only byte 3 is kept as the firmware revision.
                        case 113: // Firmware Version
                            if (option.Length >= 4)
                            {
                                firmwareRevision = option[3];
                            }
                            break;
                        case 8: // linking
                            linkManager.processOption(option);
                            break;
                        // Needs at least 23 bytes and a device with presets. Byte 2 is the preset
                        // number and bytes 3 onward are the name, padding included. Number 0 sets
                        // the working name, as sent by the workingPresetName setter; n sets
                        // _presetName[n-1]. When the length byte is at least 22 and a byte 23
                        // exists, that byte marks the slot as a sub-preset. PresetInfoUpdate is
                        // raised for every accepted option, including number 0.
                        case 48: // preset name
                            if (option.Length >= 23 && presetSupported)
                            {
                                string presetName = "";
                                for (int ii = 3; ii < option.Length; ii++)
                                {
                                    presetName += ((char)option[ii]).ToString();
                                }
                                int presetNum = option[2];
                                if (presetNum == 0)
                                {
                                    setWorkingPresetName(presetName);
                                }
                                else if (presetNum <= _presetName.Length)
                                {
                                    _presetName[presetNum - 1] = presetName;
                                    if (option[1] >= 22 && option.Length > 23 && presetNum <= _isSubPreset.Length)
                                    {
                                        _isSubPreset[presetNum - 1] = option[23] != 0;
                                    }
                                }
                                if (PresetInfoUpdate != null)
                                    PresetInfoUpdate(presetNum);
                            }
                            break;
                    }
                }
            }
            finally
            {
                // Released in the reverse order of taking them.
                linkManager.blockGlobalLinking(false);
                networkLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// True only when a full read was asked for, the device status is not FAILED and no read is
        /// already running.
        /// </summary>
        internal virtual bool deviceGetRequired
        {
            get
            {
                return (_getAllOptsRequiredFlag && this.deviceAccess.status != CalmeVanConstants.STATUSTYPES.FAILED && !_getInProgress);
            }
            set
            {
                _getAllOptsRequiredFlag = value;
            }
        }
        internal virtual bool deviceGetInProgress
        {
            get
            {
                return _getInProgress;
            }
            set { _getInProgress = value; }
        }
        
        internal virtual void deviceGetAllSubPresetOptions(List<byte[]> options)
        {
        }

        /// <summary>
        /// Builds the requests for a full read. Each request is a code with a zero length byte, and
        /// the codes match the replies decoded in processOptions: 0x71 is 113, 0x34 is 52, 0xA1 is
        /// 161 and 0x30 is 48. Preset name requests run from 0, the working name, up to _presets
        /// inclusive. Derived classes override this to add their own requests.
        /// </summary>
        internal virtual void deviceGetAllOptions(List<byte[]> options)
        {
            options.Add(new byte[2] { 0x71, 0 });       //Get Firmware Version
            options.Add(new byte[2] { 0x34, 0 });       //Get SubPreset Support
            options.Add(new byte[2] { 0xA1, 0 });       //Get checksum option
            if (_presetSupported)
            {
                options.Add(new byte[3] { 0x30, 1, 0 });
                for (byte i = 1; i <= (byte)_presets; i++)
                {   //Get Preset Names
                    options.Add(new byte[3] { 0x30, 1, i });
                }
            }
            deviceGetUserParamOptions(options);
            deviceGetPresetOptions(options);

            if (RemotesSupported)
            {
                // With remote support the discovery request joins the read, and each known remote
                // is asked for its settings right away through its own updateDevice path.
                byte[] getWMs = getDeviceDiscoMsg();

                options.Add(getWMs);
                if (_remotes != null)
                {
                    foreach(Iremote r in _remotes)
                    {
                        r.requestSettings();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for every numbered user slot, then the default (254) and admin (255) users, then
        /// the network settings; the RD8C adds its own requests when supported.
        /// </summary>
        internal virtual void deviceGetUserParamOptions(List<byte[]> options)
        {
            for (int ii = 0; ii < CalmeVanConstants.MAX_USERS; ii++)
            {
                options.Add(new byte[3] { 0x01, 0x01, (byte)ii });       //User settings
            }
            options.Add(new byte[3] { 0x01, 0x01, 254 });                //Default User settings
            options.Add(new byte[3] { 0x01, 0x01, 255 });                //Admin User settings
            options.Add(new byte[2] { CalmeVanConstants.OPT_IP_ADDRESS, 0 });               //IP Address
            options.Add(new byte[2] { CalmeVanConstants.OPT_SUBNET_MASK, 0 });               //Subnet Mask
            options.Add(new byte[2] { CalmeVanConstants.OPT_GATEWAY, 0 });               //Gateway
            options.Add(new byte[2] { CalmeVanConstants.OPT_BROADCAST, 0 });               //Broadcast
            options.Add(new byte[2] { CalmeVanConstants.OPT_DHCP_ENABLED, 0 });               //DHCP Enable
            if (_rd8cSupported)
            {
                _rd8c.deviceGetALLOptions(options);
            }
        }

        internal virtual void deviceGetPresetOptions(List<byte[]> options)
        {
            options.Add(new byte[2] { CalmeVanConstants.OPT_DEVICE_NAME, 0 });               //Device Name
            options.Add(new byte[2] { CalmeVanConstants.OPT_DEVICE_GROUP, 0 });               //Device Group
        }

        // meter logging

        internal virtual void deviceGetMeters(List<byte[]> options)
        {
        }

        internal virtual bool deviceHasMetersToGet()
        {
            return false;
        }

        internal virtual void deviceClearMeters()
        {
        }

        /// <summary>
        /// Negative values and values equal to the current count are ignored; setting the count to
        /// 0 clears the meters through deviceClearMeters.
        /// </summary>
        internal virtual int deviceCntSinceLastMeter
        {
            get
            {
                return _cntToClearMeters;
            }
            set
            {
                if ((value != _cntToClearMeters) && (value >= 0))
                {
                    _cntToClearMeters = value;
                    if (_cntToClearMeters == 0)
                    {
                        this.deviceClearMeters();
                    }
                }
            }
        }


        #endregion

        #region Updates

        /// <summary>
        /// Options are dropped when null, while no_device_update is set, while the device is
        /// offline, or when the logged-in user has NO_ACCESS. Highest priority goes to
        /// _immediateUpdates and everything else to _deviceUpdates. Nothing is sent here;
        /// getSetMessages drains the queues later.
        /// </summary>
        protected void _sendUpdate(byte[] update, UpdatePriority priority = UpdatePriority.Normal)
        {
            if (update != null && !no_device_update && 
                (!this.deviceAccess.Offline && this.deviceAccess.loggedInUser.securityLevel != CalmeVanConstants.SECURITYSTATUS.NO_ACCESS))
            {
                // The two locks are always taken in this order, _deviceAccess then _deviceUpdates;
                // getSetMessages takes only _deviceUpdates, which also guards _immediateUpdates.
                lock (_deviceAccess)
                {
                    lock (_deviceUpdates)
                    {
                        if (priority == UpdatePriority.Highest)
                        {
                            _immediateUpdates = filterUpdates(update, _immediateUpdates);
                        }
                        else
                        {
                            _deviceUpdates = filterUpdates(update, _deviceUpdates);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the update to the list unless it should replace or match a queued one, then returns
        /// the same list. An update starting 0x81 of at least 5 bytes replaces a queued one with
        /// the same length and the same first five bytes, so only the latest value is sent. An
        /// update starting 0xA0 of at least 12 bytes is skipped when the same array object is
        /// already queued. Everything else is appended in order.
        /// </summary>
        private List<byte[]> filterUpdates(byte[] update, List<byte[]> updates)
        {
            bool done = false;

            if (update.Length >= 5 && update[0] == 0x81)
            {
                var firstFiveOfUpdate = update.Take(5);
                int index = updates.FindIndex(ba => ba.Length == update.Length && ba.Take(5).SequenceEqual(firstFiveOfUpdate));
                if (index != -1)
                {
                    updates[index] = update;
                    done = true;
                }
            }
            else if (update.Length >= 12 && update[0] == 0xA0)
            {
                int index = updates.FindIndex(ba => ba == update);
                done = !(index == -1);
            }

            if (!done)
                updates.Add(update);
            return updates;
        }

        /// <summary>
        /// Reports nothing while a batch is being queued by _sendUpdates, even if the queues are
        /// not empty.
        /// </summary>
        internal bool updatesAvail()
        {
            return (!block_device_updates && (_deviceUpdates.Count > 0 || _immediateUpdates.Count > 0));
        }

        /// <summary>
        /// Queues the whole list at normal priority while block_device_updates is set, so
        /// updatesAvail stays false until the batch is complete. Then it restores the earlier flag
        /// and raises ChangeNetwork once, if updates are no longer blocked.
        /// </summary>
        internal void _sendUpdates(List<byte[]> updates)
        {
            bool blocked = block_device_updates;
            block_device_updates = true;
            foreach (byte[] u in updates)
            {
                this._sendUpdate(u, UpdatePriority.Normal);
            }
            block_device_updates = blocked;
            if (!block_device_updates)
            {
                if (ChangeNetwork != null)
                    ChangeNetwork(this);
            }
        }

        #endregion
        #region Printing

        /// <summary>
        /// Draws a heading at vOffset and six label/value rows 20 units apart, with values 110
        /// units right of the labels. The returned 140 is the vertical space the block uses.
        /// </summary>
        virtual internal int PrintNetwork(PrintPageEventArgs ev, int hOffset, int vOffset)
        {
            Graphics g = ev.Graphics;

            Brush printBrush = new SolidBrush(Color.Black);
            Font printFont = new Font("Times New Roman", 10);

            g.DrawString("NETWORK", printFont, printBrush, hOffset, vOffset);
            g.DrawString("IP Address:", printFont, printBrush, hOffset + 10, vOffset + 20);
            g.DrawString("Subnet Mask:", printFont, printBrush, hOffset + 10, vOffset + 40);
            g.DrawString("Gateway:", printFont, printBrush, hOffset + 10, vOffset + 60);
            g.DrawString("Broadcast:", printFont, printBrush, hOffset + 10, vOffset + 80);
            g.DrawString("DHCP Enabled:", printFont, printBrush, hOffset + 10, vOffset + 100);
            g.DrawString("Access IP:", printFont, printBrush, hOffset + 10, vOffset + 120);
            
            g.DrawString(this.IpAddress.ToString(), printFont, printBrush, hOffset + 120, vOffset + 20);
            g.DrawString(this.SubnetMask.ToString(), printFont, printBrush, hOffset + 120, vOffset + 40);
            g.DrawString(this.Gateway.ToString(), printFont, printBrush, hOffset + 120, vOffset + 60);
            g.DrawString(this.Broadcast.ToString(), printFont, printBrush, hOffset + 120, vOffset + 80);
            g.DrawString(this.DhcpEnabled ? "Enabled" : "Disabled", printFont, printBrush, hOffset + 120, vOffset + 100);
            g.DrawString(_accessIPEnabled ? this.AccessIP.ToString() : "Disabled", printFont, printBrush, hOffset + 120, vOffset + 120);

            printBrush.Dispose();
            printFont.Dispose();

            return 140;
        }

        #endregion

        #region presets

        /// <summary>
        /// Builds the 23-byte preset name option: code 48, length 21 (one number byte plus 20
        /// characters), the preset number, then 20 characters padded with zeros. Number 0 is the
        /// working preset name.
        /// </summary>
        static internal byte[] getPresetNameOpt(string name, byte presetNum)
        {
            byte[] bb = new byte[23];
            bb[0] = (byte)48; // preset name
            bb[1] = (byte)21; // length = presetname number (1) + chars (20)
            bb[2] = (byte)presetNum;
            char[] ca = name.ToCharArray();
            for (int ii = 0; ii < 20; ii++)
            {
                if (ii < ca.Length)
                {
                    bb[3 + ii] = (byte)ca[ii];
                }
                else
                {
                    bb[3 + ii] = 0;
                }
            }
            return bb;
        }

        #endregion

        #region Network & Updates

        #region Set

        /// <summary>
        /// When immediate updates are queued, only they are returned and the regular queue waits
        /// for the next call; this is how the flash reprogram request goes first. Both queues are
        /// packed with preset number 0 and emptied once packed.
        /// </summary>
        internal List<byte[]> getSetMessages()
        {
            lock (_deviceUpdates)
            {
                if (_immediateUpdates.Count > 0)
                {
                    List<byte[]> immediateList = makeSetMessages(_immediateUpdates, 0);
                    _immediateUpdates.Clear();
                    return immediateList;
                }
                List<byte[]> regularList = makeSetMessages(_deviceUpdates, 0);
                _deviceUpdates.Clear();
                if (DalvitraDeviceManager.eventLogger != null)
                {
                    // Only the regular list is logged, and it goes through maskCredentials first.
                    DalvitraDeviceManager.eventLogger.writeEvent(DalvitraEventLogger.DalvitraEvents.DeviceEvents, 5000, this.MacAddress_ToString, maskCredentials(regularList));
                }
                return regularList;
            }
        }

        // copies of set messages with the password bytes cleared, for logging
        private static List<byte[]> maskCredentials(List<byte[]> messages)
        {
            List<byte[]> masked = new List<byte[]>();
            foreach (byte[] m in messages)
            {
                byte[] copy = (byte[])m.Clone();
                // Bytes 18-25 are where makeSetMessages writes the 8-byte password, after the
                // 4-byte marker, 6-byte MAC and 8-byte user name; shorter messages are zeroed only
                // up to their end.
                for (int ii = 18; ii < 26 && ii < copy.Length; ii++)
                    copy[ii] = 0;
                masked.Add(copy);
            }
            return masked;
        }

        /// <summary>
        /// Packet size limits in bytes; makeGetMessages and makeSetMessages subtract header and
        /// headroom allowances from them, and derived classes may override them.
        /// </summary>
        protected internal virtual int outboundMessageMaximumSize() { return 500; }
        protected internal virtual int inboundMessageMaximumSize() { return 1500; }

        internal List<byte[]> getGetAllMessages()
        {
            List<byte[]> allOpts = new List<byte[]>();

            deviceGetAllOptions(allOpts);
            
            return makeGetMessages(allOpts);
        }

        /// <summary>
        /// Every get packet is the 14-byte header (four 0x8F bytes, the MAC, four zero bytes), then
        /// one payload, then OPT_END. With the default 500 and 1500, the request room is 500 - 14 -
        /// 20 - 8 - 14 - 50 = 394 bytes and the reply room is 1500 - 14 - 20 - 8 - 14 - 150 = 1294
        /// bytes.
        /// </summary>
        internal List<byte[]> makeGetMessages(List<byte[]> options)
        {
            var messages = new List<byte[]>();
            var baseMsg = new List<byte>();
            baseMsg.AddRange(new byte[] { 0x8F, 0x8F, 0x8F, 0x8F });
            baseMsg.AddRange(this.MacAddress);
            baseMsg.Add((byte)0);
            baseMsg.Add((byte)0);
            baseMsg.Add((byte)0); // no fields in get messages
            baseMsg.Add((byte)0);

            int outSize = this.outboundMessageMaximumSize(); // maximum message size (not including terminator)
            int inSize = this.inboundMessageMaximumSize();

            outSize -= 14; // ethernet header
            outSize -= 20; // IP header
            outSize -= 8; // UDP header

            outSize -= 14; // ethernet header (reply)
            outSize -= 50; // extra for some headroom

            inSize -= 14; // ethernet header (reply) 
            inSize -= 20; // IP header (reply) 
            inSize -= 8; // UDP header (reply) 

            inSize -= 14; // ethernet header (request)
            inSize -= 150; // extra for some headroom (large as the ACK can be very large)
            
            // Both limits go to Message.PackPayload; each payload it returns becomes one packet,
            // in order.
            var payloads = Message.PackPayload(options, outSize, inSize);

            foreach (var p in payloads)
            {
                var msg = new List<byte>(outboundMessageMaximumSize());
                msg.AddRange(baseMsg);
                msg.AddRange(p);
                msg.Add(CalmeVanConstants.OPT_END); // terminator

                messages.Add(msg.ToArray());
            }

            return messages;
        }

        internal List<byte[]> makeSetMessages(List<byte[]> options, int presetNumber)
        {
            return makeSetMessages(options, presetNumber, this.loggedInUser.name, this.loggedInUser.pw);
        }

        /// <summary>
        /// Every set packet has a 30-byte header, then one payload, then OPT_END. The header holds
        /// four 0xAA bytes, the MAC, the user name and password cut or zero-padded to 8 bytes each,
        /// a two-byte message number, a preset flag and a zero byte. Payload room with the default
        /// 500 is 500 - 14 - 20 - 8 - 30 - 50 = 378 bytes, and reply size is not limited.
        /// </summary>
        internal List<byte[]> makeSetMessages(List<byte[]> options, int presetNumber, string username, string password)
        {
            var messages = new List<byte[]>();
            var baseMsg = new List<byte>();
            baseMsg.AddRange(new byte[] { 0xAA, 0xAA, 0xAA, 0xAA });
            baseMsg.AddRange(this.MacAddress);
            // Characters outside ASCII are encoded by Encoding.ASCII and do not keep their own
            // values.
            baseMsg.AddRange(System.Text.Encoding.ASCII.GetBytes(username.PadRight(8, '\0').Substring(0, 8))); // enforce user name to 8 chars
            baseMsg.AddRange(System.Text.Encoding.ASCII.GetBytes(password.PadRight(8, '\0').Substring(0, 8))); // enforce password to 8 chars
            baseMsg.Add((byte)0);  // message num hi (setting later)
            baseMsg.Add((byte)0);  // message num lo (setting later)
            // Preset number 0 gives flag 0x00; any other number gives 0x10.
            baseMsg.Add((byte)(presetNumber == 0 ? 0x00 : 0x10));
            baseMsg.Add((byte)0);

            int maxSize = this.outboundMessageMaximumSize(); // maximum message size (not including terminator)

            maxSize -= 14; // ethernet header
            maxSize -= 20; // IP header
            maxSize -= 8; // UDP header

            maxSize -= 30; // extra for some headroom
            maxSize -= 50;

            var payloads = Message.PackPayload(options, maxSize, int.MaxValue);

            
            foreach (var p in payloads)
            {
                // Each packet takes the next shared message number, high byte first: number 300 is
                // written as 1, 44. After 64999 the counter wraps to 0.
                baseMsg[26] = (byte)(messageNumber / 256);
                baseMsg[27] = (byte)(messageNumber & 0xFF);
                messageNumber = (messageNumber + 1) % 65000;

                var msg = new List<byte>(outboundMessageMaximumSize());
                msg.AddRange(baseMsg);
                msg.AddRange(p);
                msg.Add(CalmeVanConstants.OPT_END);       // terminator

                messages.Add(msg.ToArray());
            }

            return messages;
        }

        /// <summary>
        /// Builds the sub-preset save packets. The 30-byte header has four 0x7F bytes, the MAC,
        /// user name and password cut or padded to 8, the message number, 0x81 for a new save or
        /// 0x82 to append, and presetNumber + 1. Options go from byte 30 until the write position
        /// reaches 400, and each chunk is cut to its used length. A device that gives no options
        /// still gets one packet holding only the header and terminator.
        /// </summary>
        internal List<byte[]> getSubPresetMessages(bool append, int presetNumber, int _messageNum)
        {
            List<byte[]> allMessages = new List<byte[]>();
            List<byte[]> opts = new List<byte[]>();

            byte[] singleMessage = new byte[500];
            int i;
            int optionArrayIndex = 0;
            deviceGetAllSubPresetOptions(opts);
            for (i = 0; i < 4; i++)
                singleMessage[i] = 0x7F;
            for (i = 0; i < 6; i++)
                singleMessage[i + 4] = MacAddress[i];

            String tUser = _deviceAccess.loggedInUser.name;
            char[] caUser = tUser.ToCharArray();
            for (i = 0; i < 8; i++)
                if (i < tUser.Length)
                    singleMessage[i + 10] = (byte)caUser[i];
                else
                    singleMessage[i + 10] = 0;

            tUser = _deviceAccess.loggedInUser.pw;
            caUser = tUser.ToCharArray();
            for (i = 0; i < 8; i++)
                if (i < tUser.Length)
                    singleMessage[i + 18] = (byte)caUser[i];
                else
                    singleMessage[i + 18] = 0;
            singleMessage[26] = (byte)(_messageNum / 256);
            singleMessage[27] = (byte)(_messageNum & 0xFF);
            _messageNum++; if (_messageNum >= 65000) _messageNum = 0;

            // Only the first chunk can carry 0x81; byte 28 is set to 0x82 after every chunk, so
            // later chunks append to the same preset.
            if (append)
                singleMessage[28] = 0x82;
            else	// new scene
                singleMessage[28] = 0x81;
            singleMessage[29] = (byte)(presetNumber + 1);
            
            do
            {
                i = 30;

                // pack into chunks
                if (opts != null)
                {
                    if (opts.Count > 0)
                    {
                        // An option that starts below byte 400 is copied whole, so options must be
                        // no more than 100 bytes for the terminator to still fit in the 500-byte
                        // buffer.
                        while (optionArrayIndex < opts.Count && i < 400)
                        {
                            byte[] option = opts[optionArrayIndex++];

                            if (option != null)
                            {
                                foreach (byte val in option)
                                {
                                    singleMessage[i++] = val;
                                }
                            }
                        }
                    }
                }
                singleMessage[i++] = CalmeVanConstants.OPT_END; // terminator
                byte[] sendChunk = new byte[i];
                for (int j = 0; j < i; j++)
                {
                    sendChunk[j] = singleMessage[j];
                }
                allMessages.Add(sendChunk);
                singleMessage[28] = 0x82;
                if (opts == null)       // device doesn't support it
                    return allMessages;    // return here
            }
            while (optionArrayIndex < opts.Count);
                
            return allMessages;
        }

        #endregion

        #region Get

        // meter logging

        internal List<byte[]> getMeterMessages()
        {
            List<byte[]> allOpts = new List<byte[]>();

            deviceGetMeters(allOpts);

            return makeGetMessages(allOpts);
        }

        /// <summary>
        /// Builds a single 31-byte sub-preset read request with the same 0x7F header layout as the
        /// save packets. Byte 28 is 0x00 for a read, and byte 29 is presetNumber as given, without
        /// the + 1 the save packets add.
        /// </summary>
        internal byte[] getSubPresetRequestMessages(int presetNumber, int messageNum)
        {
            var singleMessage = new byte[31];

            for (int i = 0; i < 4; i++)
                singleMessage[i] = 0x7F;
            for (int i = 0; i < 6; i++)
                singleMessage[i + 4] = MacAddress[i];
            
            String tUser = _deviceAccess.loggedInUser.name;
            var caUser = tUser.ToCharArray();
            for (int i = 0; i < 8; i++)
                if (i < tUser.Length)
                    singleMessage[i + 10] = (byte)caUser[i];
                else
                    singleMessage[i + 10] = 0;

            tUser = _deviceAccess.loggedInUser.pw;
            caUser = tUser.ToCharArray();
            for (int i = 0; i < 8; i++)
                if (i < tUser.Length)
                    singleMessage[i + 18] = (byte)caUser[i];
                else
                    singleMessage[i + 18] = 0;
            singleMessage[26] = (byte)(messageNum / 256);
            singleMessage[27] = (byte)(messageNum & 0xFF);
            messageNum++; 
            singleMessage[28] = 0x00;	// get, not append
            singleMessage[29] = (byte)presetNumber;
            singleMessage[30] = CalmeVanConstants.OPT_END; // terminator
            return singleMessage;
        }

        #endregion

        /// <summary>
        /// Works only on devices with sub-preset support; the subscriber builds the report and
        /// calls SubPresetCallback.
        /// </summary>
        public void getSubPresetReport(int presetNumber, delegateSubPresetCallback SubPresetCallback)
        {
            if (subPresetSupported)
            {
                if (onSubPresetGenerateReport != null)
                {
                    onSubPresetGenerateReport(this, presetNumber, SubPresetCallback);
                }
            }
        }
        #endregion
        #region status
        override public CalmeVanConstants.STATUSTYPES Status
        {
            get
            {
                return base.Status;
            }
            // A new status is written to _deviceAccess. Only a change from any other status into
            // CONNECTED flags a full read and requests network updates.
            internal set
            {
                if (Status != value)
                {
                    CalmeVanConstants.STATUSTYPES oldstatus = _deviceAccess.status;
                    _deviceAccess.status = value;
                    if (oldstatus != CalmeVanConstants.STATUSTYPES.CONNECTED &&
                            _deviceAccess.status == CalmeVanConstants.STATUSTYPES.CONNECTED)
                    {
                        this.deviceGetRequired = true;
                        if (this.requestNetworkUpdates != null)
                            requestNetworkUpdates(this);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only with sub-preset support and a save subscriber. A fresh save, not an append,
        /// copies the working name into the slot. Either way the slot is marked as a sub-preset,
        /// with PresetNumber used as a direct index into both tables.
        /// </summary>
        public void SaveSubPresetProtea(int PresetNumber, bool Append)
        {
            if ((subPresetSupported) && (onSubPresetSave != null))
            {
                onSubPresetSave(this, Append, PresetNumber);
                if (!Append)
                {
                    this._presetName[PresetNumber] = this.workingPresetName;
                }
                this._isSubPreset[PresetNumber] = true;
            }
        }
        public event PresetInfoUpdateDelegate PresetInfoUpdate;
        internal event delegateEthSubPresetSave onSubPresetSave;
        internal event delegateEthSubPresetGenerateReport onSubPresetGenerateReport;

        #endregion
    }
}
