/*
 * Keeps one table of audio devices, with network devices keyed by a MAC string and USB devices
 * keyed by serial number, and relays traffic between those devices and the network layer through
 * events. Network devices reach the table through addEthDevice, which is called from discovery,
 * typed creation, demo creation and saved XML configuration, and which hooks each new device's
 * events to the private handlers here. Two thread-pool timers walk the table: one sends queued
 * parameter updates or reads every 8 ms, and the other asks for meter data at the meterDelay
 * period. The linking handlers copy a channel, DSP function or VCA change from one device to every
 * other device that implements ILinking. The table object itself is the lock for most walks, adds
 * and removals, and both timers skip a tick rather than wait when it is held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using static GalraZo.DalvitraConstants;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.Delegates;
using static FTD2XX_NET.FTDI;

namespace CalmeVan
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a caller in another application domain works through a
    /// proxy to this one manager rather than through a copy of it.
    /// </summary>
    public sealed class DalvitraDeviceManager : MarshalByRefObject
    {
        private readonly IBulkParameterService bulkParameterService;
        /// <summary>
        /// Policy for devices that discovery reports. Only AUTOMATIC lets processNewEthDevice
        /// register a device whose MAC is not yet in the table; under PROMPT or NONE, only devices
        /// already known are refreshed.
        /// </summary>
        public enum ADD_NEW_DEVICE
        {
            AUTOMATIC,
            PROMPT,
            NONE
        };

        /// <summary>
        /// Shared by every manager instance. Adding and removing devices write to it only when it
        /// has been set, so leaving it null just turns logging off.
        /// </summary>
        public static DalvitraEventLogger eventLogger;

        /// <summary>
        /// Initial capacity of the device table only; the Hashtable grows past it as devices are
        /// added.
        /// </summary>
        private const int _INIT_DEVICE_SIZE = 20;

        /// <summary>
        /// Maps a MAC string (network devices) or a serial number (USB devices) to the device.
        /// Methods here lock on this object while they enumerate it, because the timers walk it on
        /// thread-pool threads.
        /// </summary>
        private readonly Hashtable _dalvitraDevices;
        /// <summary>
        /// Sequence number passed with every EthernetNetworkUpdate and post-incremented on each
        /// send, across all devices, so the first update carries 0 and the next carries 1.
        /// </summary>
        private int _messageNum;
        /// <summary>
        /// Static, so the discovery policy is shared by every manager instance. It is read and
        /// written through deviceNotify.
        /// </summary>
        private static ADD_NEW_DEVICE add_new_device = ADD_NEW_DEVICE.AUTOMATIC;
        /// <summary>
        /// Replaced by the meterDelay setter each time the delay changes. A delay of 0 disposes the
        /// old timer without creating a new one.
        /// </summary>
        private System.Threading.Timer meterTimer = null;
        /// <summary>
        /// Overwritten in the constructor through the meterDelay setter, so the starting value is
        /// 35, not 70.
        /// </summary>
        private int _meterDelay = 70;
        /// <summary>
        /// Created once in the constructor with an 8 ms period and a zero start delay.
        /// </summary>
        private System.Threading.Timer updateTimer = null;

        /// <summary>
        /// The bool is true when a device raised the change itself through ChangeNetwork, and false
        /// when the update timer sends updates that were queued on the device.
        /// </summary>
        public event delegateNetworkEvent3 EthernetNetworkUpdate;
        /// <summary>
        /// Meter reads pass true with a timeout of 1000000, and plain reads from the update timer
        /// pass false with 0.
        /// </summary>
        public event delegateNetworkEvent4 EthernetNetworkGet;
        /// <summary>
        /// Raised at the end of every addEthDevice call, from requestUpdates and renewUpdates, and
        /// whenever a registered device asks for network updates.
        /// </summary>
        public event delegateEthDeviceEvent EthernetNetworkRequestUpdates;
        /// <summary>
        /// Raised once, when a device is first added and its status is not UNCONFIGURED.
        /// </summary>
        public event delegateEthDeviceEvent EthernetHBRequest;
        /// <summary>
        /// Carries no arguments. Listeners must re-read the table, because the event fires after
        /// adds and after every removeDevice call, even when the key was unknown.
        /// </summary>
        public event delegateUIEvent OnDeviceChange;
        /// <summary>
        /// Relayed only for network devices; a USB device asking for flash reprogramming is
        /// ignored.
        /// </summary>
        public event delegateEthDeviceEvent EthernetNetworkFlashReprogram;
        public event delegateMessage PresetRecallDisplay;
        public event delegateMessage DSPErrorDisplay;
        /// <summary>
        /// Hooked only on devices whose subPresetSupported was true at the moment they were added.
        /// </summary>
        public event CalmeVan.Delegates.delegateEthSubPresetSave SubPresetSave;
        public event CalmeVan.Delegates.delegateEthSubPresetGenerateReport SubPresetGenerateReport;


        /// <summary>
        /// Inclusive range for meterDelay in milliseconds. The value 0 lies outside it and means no
        /// meter polling at all.
        /// </summary>
        public const int MINMETERDELAY = 35;
        public const int MAXMETERDELAY = 2001;

        /// <summary>
        /// Assigning 30 to meterDelay goes through the setter, which raises it to MINMETERDELAY
        /// (35) and starts the meter timer 500 ms later. The update timer starts at once and fires
        /// every 8 ms on thread-pool threads, so its callback can run before the caller has
        /// subscribed to any event.
        /// </summary>
        public DalvitraDeviceManager(IBulkParameterService bulkParameterService)
        {
            this.bulkParameterService = bulkParameterService;
            _dalvitraDevices = new Hashtable(DalvitraDeviceManager._INIT_DEVICE_SIZE);
            this.meterDelay = 30;
            updateTimer = new System.Threading.Timer(updateTimer_Elapsed, null, 0, 8);
        }

        public int meterDelay
        {
            get { return _meterDelay; }
            // Clamps the value, then rebuilds the meter timer. Examples: 5000 becomes 2001; 10
            // becomes 35; 0 stays 0, the old timer is disposed, and no new one is created.
            set
            {
                if (value > DalvitraDeviceManager.MAXMETERDELAY) value = DalvitraDeviceManager.MAXMETERDELAY;
                if (value < DalvitraDeviceManager.MINMETERDELAY && value != 0) value = DalvitraDeviceManager.MINMETERDELAY;
                _meterDelay = value;
                // Disposing the previous timer keeps the old period from firing alongside the new
                // one.
                if (meterTimer != null) meterTimer.Dispose();
                if (_meterDelay != 0)
                {
                    // The first meter tick comes 500 ms after each change, and later ticks come
                    // every _meterDelay ms.
                    meterTimer = new System.Threading.Timer(meterTimer_Elapsed, null, 500, _meterDelay);
                }
            }
        }

        public bool AmpOffsetCtrlCreated
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the live table, not a copy. Code that enumerates it should lock it the way this
        /// class does, or a timer adding or removing devices can invalidate the enumeration.
        /// </summary>
        public Hashtable devices
        {
            get { return this._dalvitraDevices; }
        }

        /// <summary>
        /// Static property over add_new_device, so setting it affects discovery for every manager
        /// instance.
        /// </summary>
        public static DalvitraDeviceManager.ADD_NEW_DEVICE deviceNotify
        {
            get { return DalvitraDeviceManager.add_new_device; }
            set { DalvitraDeviceManager.add_new_device = value; }
        }

        /// <summary>
        /// Creates an offline demo device of the given type under a made-up MAC that is not yet in
        /// the table. Returns false for types with no case below, and true once the device has been
        /// handed to addEthDevice.
        /// </summary>
        public bool addUnconfiguredEthDevice(int type)
        {
            // Every demo MAC starts at FE in all six bytes and is stepped downward until its key
            // is free.
            byte[] mac = new byte[6];

            mac[0] = 0xFE;
            mac[1] = 0xFE;
            mac[2] = 0xFE;
            mac[3] = 0xFE;
            mac[4] = 0xFE;
            mac[5] = 0xFE;

            // Counts the MAC down like a number until its string key is unused. Example: if
            // FE:FE:FE:FE:FE:FE is taken, the next try is FE:FE:FE:FE:FE:FD; if FE:FE:FE:FE:FE:00
            // is taken, the last byte is reset to FE and the fifth byte steps down, giving
            // FE:FE:FE:FE:FD:FE.
            while (this._dalvitraDevices.ContainsKey(ethHelper.EthHelper.ToString(mac, true)))
            {
                // j runs from 5 down to 1, so the first byte stays FE. The go flag ends the pass
                // after the first byte that could be decremented, so each pass moves to exactly
                // one new candidate.
                for (int j = 5, go = 0; j > 0 && go == 0; j--)
                {
                    if (mac[j] > 0)
                    {
                        mac[j]--;
                        go = 1;
                    }
                    else
                    {
                        mac[j] = 0xFE;//go backward
                    }
                }
            }

            if (this._dalvitraDevices.ContainsKey(ethHelper.EthHelper.ToString(mac, true)))
            {
                return false;
            }

            DalvitraEthDevice con = null;

            // Each case fixes the model and turns on the option boards a demo unit should show. An
            // unknown type leaves con null, and the method returns false.
            switch (type)
            {
                case (int)DEVICE_TYPE.AMP:
                    con = new Dalvitra_Devices.AmpDevice(mac, CalmeVanConstants.AMP_MODEL.Unconfigured);
                    con.DeviceName = "Demo PE Amp";
                    break;

                case (int)DEVICE_TYPE.AMP_DSP:
                    con = new Dalvitra_Devices.AmpDSPDevice(mac, CalmeVanConstants.AMP_MODEL.Unconfigured);
                    con.DeviceName = "Demo PE Amp DSP";
                    break;

                case (int)DEVICE_TYPE.AMP_COBRANET:
                    con = new Dalvitra_Devices.AmpCobranetDevice(mac, CalmeVanConstants.AMP_MODEL.Unconfigured);
                    con.DeviceName = "Demo PE Amp Cobranet";
                    break;

                // The rackmount demo uses the 8x8 model, while typed network creation below uses
                // 4x4.
                case (int)DEVICE_TYPE.NE_RACKMOUNT:
                    con = new Dalvitra_Devices.NERackmount.NERackmountDevice(mac, CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8);
                    con.DeviceName = "Demo ne8800";
                    ((Dalvitra_Devices.NERackmount.NERackmountDevice)con).cobranetInstalled = true;
                    ((Dalvitra_Devices.NERackmount.NERackmountDevice)con).aes3InputsInstalled = true;
                    break;

                case (int)DEVICE_TYPE.NE_MULTI_AMP:
                    con = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(mac, CalmeVanConstants.AMP_MODEL.MULTIAMP8250);
                    con.DeviceName = "Demo ne8250";
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp1Installed = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp2Installed = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).cobranetInstalled = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).aes3InputsInstalled = true;
                    break;

                case (int)DEVICE_TYPE.NE_ZONEMIXER:
                    con = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(mac, CalmeVanConstants.AMP_MODEL.ZONEMIXER8250);
                    con.DeviceName = "Demo PEMA";
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp1Installed = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp2Installed = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).cobranetInstalled = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).aes3InputsInstalled = true;

                    break;

                // The two nX platform demos differ only in model. Both have just the first DSP
                // option installed.
                case (int)DEVICE_TYPE.NX_PLATFORM_A:
                    con = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(mac, CalmeVanConstants.AMP_MODEL.NX_75_4);
                    con.DeviceName = "Demo nXp";
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp1Installed = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp2Installed = false;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).cobranetInstalled = false;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).aes3InputsInstalled = false;

                    break;

                case (int)DEVICE_TYPE.NX_PLATFORM_BC:
                    con = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(mac, CalmeVanConstants.AMP_MODEL.NX_400_4);
                    con.DeviceName = "Demo nXp";
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp1Installed = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp2Installed = false;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).cobranetInstalled = false;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).aes3InputsInstalled = false;

                    break;

                case (int)DEVICE_TYPE.NE_2CHAN_AMP:
                    con = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(mac, CalmeVanConstants.AMP_MODEL.AMP2400D);
                    con.DeviceName = "Demo ne2400";
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).dsp1Installed = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).cobranetInstalled = true;
                    ((Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)con).aes3InputsInstalled = true;

                    break;

                case (int)DEVICE_TYPE.NE2424M:
                    con = new Dalvitra_Devices.NE2424M.NE2424MDevice(mac);
                    con.DeviceName = "Demo ne24.24M";
                    ((Dalvitra_Devices.NE2424M.NE2424MDevice)con).inputs5_8installed = true;
                    ((Dalvitra_Devices.NE2424M.NE2424MDevice)con).outputs5_8installed = true;
                    ((Dalvitra_Devices.NE2424M.NE2424MDevice)con).outputs13_16installed = true;
                    ((Dalvitra_Devices.NE2424M.NE2424MDevice)con).outputs9_12installed = true;
                    break;

                default:
                    break;
            }

            // Status UNCONFIGURED keeps the demo device offline. addEthDevice skips the heartbeat
            // request and leaves the status as it is, the update timer sends it nothing, and the
            // meter timer polls only CONNECTED or MISCONFIGURED devices.
            if (con != null)
            {
                con.DeviceGroup = "DSP";
                con.deviceAccess.status = CalmeVanConstants.STATUSTYPES.UNCONFIGURED;
                this.addEthDevice(con.MacAddress_ToString, con);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Add new usb device to manager
        /// </summary>
        /// <param name="dev">New USB device</param>
        internal void addUSBDevice(Dalvitra_Devices.DalvitraUSBDevice dev)
        {
            // dev must be a proteaCrossover, because the add path casts to that type to start
            // communication. The table key is its SerialNumber.
            bool addDevice = false;
            string key = dev.SerialNumber;
            DalvitraDevice con = dev;
            // The presence check runs under the table lock. The add and startCom then follow after
            // the lock is released.
            lock (this._dalvitraDevices) { if (!this._dalvitraDevices.ContainsKey(key)) { addDevice = true; } }
            if (addDevice)
            {
                if (con != null)
                {
                    this._dalvitraDevices.Add(key, con);
                    ((Dalvitra_Devices.ProteaCrossover.proteaCrossover)con).startCom();
                }
                // Listeners hear about the device only when its serial number was new.
                if (OnDeviceChange != null)
                {
                    OnDeviceChange();
                }
            }
        }

        /// <summary>
        /// Add new usb device to manager
        /// </summary>
        /// <param name="FT_DEVICE_INFO_NODE">DeviceInfo block</param>
        internal void addUSBDevice(FT_DEVICE_INFO_NODE FT_DEVICE_INFO_NODE)
        {
            // Turns an FTDI device-info entry into a crossover device keyed by its serial number.
            // The entry is ignored when that serial is already registered.
            bool addDevice = false;
            string key = FT_DEVICE_INFO_NODE.SerialNumber;
            DalvitraDevice con = null;
            //check key for validity
            lock (this._dalvitraDevices) { if (!this._dalvitraDevices.ContainsKey(key)) { addDevice = true; } else { } }
            if (addDevice)
            {
                //determine the type of connection

                switch (FT_DEVICE_INFO_NODE.ID & 0xFFFF)
                {
                    case 0xA070:
                        con = new Dalvitra_Devices.ProteaCrossover.proteaCrossover(key, DEVICE_TYPE.PROTEA_CROSSOVER_4X8) { DetectedUsingCustomPID = true };
                        break;
                    case 0xA071:
                        con = new Dalvitra_Devices.ProteaCrossover.proteaCrossover(key, DEVICE_TYPE.PROTEA_CROSSOVER_3X6) { DetectedUsingCustomPID = true };
                        break;
                }

                // The description is tried only when the ID did not match. Both spellings, with
                // and without the space, map to the same type. An unmatched description leaves con
                // null, so nothing is added, but OnDeviceChange is still raised below.
                if (con == null) switch (FT_DEVICE_INFO_NODE.Description)
                    {
                        case "DSP 4.8SP":
                        case "DSP 4.8 SP":
                            con = new Dalvitra_Devices.ProteaCrossover.proteaCrossover(key, DEVICE_TYPE.PROTEA_CROSSOVER_4X8);
                            break;
                        case "DSP 3.6SP":
                        case "DSP 3.6 SP":
                            con = new Dalvitra_Devices.ProteaCrossover.proteaCrossover(key, DEVICE_TYPE.PROTEA_CROSSOVER_3X6);
                            break;
                        case "4x8 DSP":
                            con = new Dalvitra_Devices.ProteaCrossover.proteaCrossover(key, DEVICE_TYPE.EAD_PROTEA_CROSSOVER_4X8);
                            break;
                        case "3x6 DSP":
                            con = new Dalvitra_Devices.ProteaCrossover.proteaCrossover(key, DEVICE_TYPE.EAD_PROTEA_CROSSOVER_3X6);
                            break;
                        default:
                            break;
                    }
                if (con != null)
                {
                    bool added = false;
                    // The key is checked again under the lock, because the table can change
                    // between the first check and this point. Communication starts only for the
                    // device that was actually stored.
                    lock (this._dalvitraDevices) { if (!this._dalvitraDevices.ContainsKey(key)) { this._dalvitraDevices.Add(key, con); added = true; } }
                    if (added) ((Dalvitra_Devices.ProteaCrossover.proteaCrossover)con).startCom();
                }
                if (OnDeviceChange != null)
                {
                    OnDeviceChange();
                }
            }
        }

        /// <summary>
        /// Registers a network device under its MAC key, or refreshes the device already held under
        /// that key. Always returns true. The device passed in must not be null, or this method
        /// would throw on the handler hookups or on the status check.
        /// </summary>
        public bool addEthDevice(string mac, Dalvitra_Devices.DalvitraEthDevice newDevice)
        {
            // Set only when this call put the device into the table. That decides whether event
            // handlers are hooked and the heartbeat is requested.
            bool addDevice = false;

            // The check and the add share one lock, so two callers with the same MAC cannot both
            // insert a device.
            lock (this._dalvitraDevices)
            {
                if (!this._dalvitraDevices.ContainsKey(mac))
                {
                    this._dalvitraDevices.Add(mac, newDevice);
                    addDevice = true;
                }
            }
            if (addDevice)
            {
                // Handlers are attached only on first registration. A device already in the table
                // keeps the hookups it got then, so no handler is ever attached twice.
                newDevice.ChangeNetwork += new delegateEthDeviceEvent(this.ethnetDeviceNetworkUpdate);
                newDevice.requestNetworkUpdates += new delegateDeviceEvent(this.newDevice_requestNetworkUpdates);
                newDevice.beginFlashReprogram += new delegateDeviceEvent(this.newDevice_beginFlashReprogram);
                newDevice.onAmpChannelEvent += new delegateGlobalAmpChanEvent(this.newDevice_onAmpChannelEvent);
                newDevice.findChanSnapValue += new delegateGlobalAmpChanEvent(this.newDevice_findChanSnapValue);
                newDevice.onLinkNameChange += new delegateGlobalLinkNameEvent(this.newDevice_onLinkNameChange);
                newDevice.onDSPValueChange += new delegateGlobalDSPLinkEvent(this.newDevice_onDSPValueChange);
                newDevice.findDSPSnapValue += new delegateGlobalDSPLinkEvent(this.newDevice_findDSPSnapValue);
                newDevice.onVCAValueChange += new delegateGlobalVCALinkEvent(this.newDevice_onVCAValueChange);
                newDevice.findVCASnapValue += new delegateGlobalVCALinkEvent(this.newDevice_findVCASnapValue);
                newDevice.onDSPErrorDisplay += new delegateMessage(this.newDevice_onDSPErrorDisplay);
                newDevice.onPresetRecallDisplay += new delegateMessage(this.newDevice_onPresetRecallDisplay);
                if (newDevice.subPresetSupported)
                {
                    newDevice.onSubPresetSave += new delegateEthSubPresetSave(this.newDevice_onSubPresetSave);
                    newDevice.onSubPresetGenerateReport += new delegateEthSubPresetGenerateReport(this.newDevice_onSubPresetGenerateReport);
                }



                // An unconfigured device, such as a demo one, gets no heartbeat request.
                if (newDevice.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED) ethnetDeviceGetHB(newDevice);

                if (eventLogger != null) eventLogger.writeEvent(DalvitraEventLogger.DalvitraEvents.DeviceManEvents, DalvitraDeviceManager.MAXMETERDELAY, "New Device Added", "MAC = " + mac + "   Device Type = " + newDevice.DeviceType);
            }
            else //device was known 
            {
                // For a known MAC the stored instance wins. Only ServerPort is copied from the
                // argument, and the rest of the method works on the stored device. Example: a
                // rediscovered amp on a new port keeps its settings and event hookups but takes
                // the new port.
                DalvitraDevice tmpDev = (DalvitraDevice)this._dalvitraDevices[mac];

                if (tmpDev is Dalvitra_Devices.DalvitraEthDevice)
                {
                    ((Dalvitra_Devices.DalvitraEthDevice)tmpDev).ServerPort = newDevice.ServerPort;
                    newDevice = (Dalvitra_Devices.DalvitraEthDevice)tmpDev;
                }
            }

            // Any status other than CONNECTED or UNCONFIGURED is raised to CONNECTED. Example: a
            // device loaded from a file as FAILED leaves here as CONNECTED, while an UNCONFIGURED
            // demo device stays UNCONFIGURED.
            if ((newDevice.deviceAccess.status != CalmeVanConstants.STATUSTYPES.CONNECTED) && (newDevice.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED))
                newDevice.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;

            // Raised for new and known devices alike, so every call ends with an update request
            // for the device now in the table.
            if (this.EthernetNetworkRequestUpdates != null) EthernetNetworkRequestUpdates(newDevice);
            if (OnDeviceChange != null)
            {
                OnDeviceChange();
            }
            return true;
        }

        /// <summary>
        /// Forwards a device's report request, with its callback unchanged, to whoever subscribed
        /// to SubPresetGenerateReport.
        /// </summary>
        private void newDevice_onSubPresetGenerateReport(Dalvitra_Devices.DalvitraEthDevice device, int presetNumber, delegateSubPresetCallback callback)
        {
            if (SubPresetGenerateReport != null)
            {
                SubPresetGenerateReport(device, presetNumber, callback);
            }
        }

        /// <summary>
        /// Forwards a sub-preset save from a device to SubPresetSave subscribers; nothing happens
        /// when there are none.
        /// </summary>
        private void newDevice_onSubPresetSave(DalvitraEthDevice device, bool append, int presetNumber)
        {
            if (SubPresetSave != null)
            {
                SubPresetSave(device, append, presetNumber);
            }
        }

        /// <summary>
        /// Builds a network device from a MAC string and a type code, and registers it through the
        /// overload above. Types with no case here, such as the single amps and NE2424M, return
        /// false without adding anything.
        /// </summary>
        public bool addEthDevice(string mac, int type, int serverPort)
        {
            DalvitraEthDevice newDevice = null;
            bool resp = false;
            // The MAC string is turned into bytes for the constructors, while the string itself
            // stays the table key.
            byte[] macbytes = ethHelper.EthHelper.GetBytes(mac);

            switch (type)
            {
                case CalmeVanConstants.UNKNOWN: //unknown
                    if (newDevice != null) resp = addEthDevice(mac, newDevice);
                    break;

                case (int)DEVICE_TYPE.NE_RACKMOUNT:
                    newDevice = new Dalvitra_Devices.NERackmount.NERackmountDevice(macbytes, CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                // The GUI variant builds the same 4x4 rackmount device as the plain type.
                case (int)DEVICE_TYPE.NE_RACKMOUNT_GUI:
                    newDevice = new Dalvitra_Devices.NERackmount.NERackmountDevice(macbytes, CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                case (int)DEVICE_TYPE.NE_MULTI_AMP:
                    newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(macbytes, CalmeVanConstants.AMP_MODEL.MULTIAMP8250);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                case (int)DEVICE_TYPE.NE_ZONEMIXER:
                    newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(macbytes, CalmeVanConstants.AMP_MODEL.ZONEMIXER8250);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                case (int)DEVICE_TYPE.NX_PLATFORM_A:
                    newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(macbytes, CalmeVanConstants.AMP_MODEL.NX_75_4);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                case (int)DEVICE_TYPE.NX_PLATFORM_BC:
                    newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(macbytes, CalmeVanConstants.AMP_MODEL.NX_400_4);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                case (int)DEVICE_TYPE.NE_2CHAN_AMP:
                    newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(macbytes, CalmeVanConstants.AMP_MODEL.AMP2400D);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                case (int)DEVICE_TYPE.FADER_REMOTE_ETH:
                    newDevice = new Dalvitra_Devices.EthRemotes.neRD16M.neRD16MEthDevice(macbytes);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                case (int)DEVICE_TYPE.WR5_ETH:
                    newDevice = new Dalvitra_Devices.EthRemotes.WR5Eth.WR5EthDevice(macbytes);
                    newDevice.ServerPort = serverPort;
                    resp = this.addEthDevice(mac, newDevice);
                    break;

                default:
                    break;
            }
            return resp;
        }

        /// <summary>
        /// An unknown MAC is ignored without error.
        /// </summary>
        public void renameDevice(string mac, string newName)
        {
            if (this._dalvitraDevices.ContainsKey(mac))
            {
                ((DalvitraDevice)this._dalvitraDevices[mac]).DeviceName = newName;
            }
        }

        /// <summary>
        /// Returns null when the MAC or serial number is not in the table.
        /// </summary>
        public DalvitraDevice getDevice(string mac)
        {
            DalvitraDevice resp = null;

            if (this._dalvitraDevices.ContainsKey(mac))
            {
                resp = (DalvitraDevice)this._dalvitraDevices[mac];
            }
            return resp;
        }

        /// <summary>
        /// Stops the device's heartbeat threads and server, takes the device out of the table, and
        /// disposes it, all under the table lock. OnDeviceChange is raised afterward outside the
        /// lock, even when the key was unknown.
        /// </summary>
        public void removeDevice(string mac)
        {
            lock (this._dalvitraDevices)
            {
                if (this._dalvitraDevices.ContainsKey(mac))
                {
                    DalvitraDevice rem = (DalvitraDevice)this._dalvitraDevices[mac];

                    if (rem is DalvitraEthDevice)
                    {
                        DalvitraEthDevice ath = (DalvitraEthDevice)rem;
                        // Threads are ended before the server stops, and HB is cleared afterward,
                        // so the removed device holds no heartbeat object.
                        if (ath.HB != null)
                        {
                            ath.HB.endThreads();
                            ath.HB.stopServer();
                        }
                        ath.HB = null;
                    }

                    try
                    {
                        this._dalvitraDevices.Remove(mac);
                    }
                    catch (Exception)
                    {
                        this._dalvitraDevices.Remove(mac);
                    }

                    // Disposal comes after removal, so the timers, which work under the same lock,
                    // never reach a disposed device through the table.
                    rem.Dispose(true);
                    if (eventLogger != null) eventLogger.writeEvent(DalvitraEventLogger.DalvitraEvents.DeviceManEvents, 2002, "Removed Device", "MAC = " + mac + "   Device Type = " + rem.DeviceType);
                }
            }
            if (OnDeviceChange != null)
            {
                OnDeviceChange();
            }
        }

        /// <summary>
        /// Handles a discovery reply. It builds a candidate device of the reported type, registers
        /// or refreshes it according to the ADD_NEW_DEVICE policy, then applies the reply's options
        /// and reply address to whichever instance is current. An unmatched type does nothing.
        /// </summary>
        public void processNewEthDevice(string mac, int type, List<byte[]> options, IPAddress destIP, int serverPort)
        {
            DalvitraEthDevice device = null;
            switch (type)
            {
                case (int)DEVICE_TYPE.AMP:
                    device = new AmpDevice();
                    break;

                case (int)DEVICE_TYPE.AMP_DSP:
                    device = new AmpDSPDevice();
                    break;

                case (int)DEVICE_TYPE.AMP_COBRANET:
                    device = new AmpCobranetDevice();
                    break;

                case (int)DEVICE_TYPE.NE_RACKMOUNT:
                    device = new Dalvitra_Devices.NERackmount.NERackmountDevice();
                    break;

                case (int)DEVICE_TYPE.NE_MULTI_AMP:
                    device = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.MULTIAMP8250);
                    break;

                case (int)DEVICE_TYPE.NE_ZONEMIXER:
                    device = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.ZONEMIXER8250);
                    break;

                case (int)DEVICE_TYPE.NX_PLATFORM_A:
                    device = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.NX_75_4);
                    break;

                case (int)DEVICE_TYPE.NX_PLATFORM_BC:
                    device = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.NX_400_4);
                    break;

                case (int)DEVICE_TYPE.NE_2CHAN_AMP:
                    device = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.AMP2400D);
                    break;

                case (int)DEVICE_TYPE.NE2424M:
                    device = new Dalvitra_Devices.NE2424M.NE2424MDevice();
                    break;

                case (int)DEVICE_TYPE.FADER_REMOTE_ETH:
                    device = new Dalvitra_Devices.EthRemotes.neRD16M.neRD16MEthDevice();
                    break;

                case (int)DEVICE_TYPE.WR5_ETH:
                    device = new Dalvitra_Devices.EthRemotes.WR5Eth.WR5EthDevice();
                    break;

                default:
                    break;
            }

            if (device != null)
            {
                byte[] macbytes = ethHelper.EthHelper.GetBytes(mac);

                // The MAC bytes are applied only when the string gives exactly 6 bytes; otherwise
                // the candidate keeps the MAC it was constructed with.
                if (macbytes.Length == 6) device.MacAddress = macbytes;
                device.ServerPort = serverPort;

                // Example: under PROMPT, a reply from an unknown MAC is not added, but a reply
                // from a known MAC is still refreshed.
                if ((add_new_device == ADD_NEW_DEVICE.AUTOMATIC) || this._dalvitraDevices.ContainsKey(device.MacAddress_ToString))
                {
                    device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
                    // Options are applied before registration, so the candidate carries its
                    // reported settings when addEthDevice sees it for the first time.
                    device.processOptions(options, false);
                    this.addEthDevice(device.MacAddress_ToString, device);
                }

                // The Hashtable indexer gives null for a missing key, so a candidate that was not
                // registered is kept and processed below without ever entering the table.
                DalvitraDevice tmpDev = (DalvitraDevice)this._dalvitraDevices[device.MacAddress_ToString];

                if (tmpDev is Dalvitra_Devices.DalvitraEthDevice)
                {
                    device = tmpDev as DalvitraEthDevice;
                }

                if (device != null)
                {
                    // Options are applied again to the current instance. For a known MAC that is
                    // the stored device, which the candidate only refreshed.
                    device.processOptions(options, false);
                    if ((device.IpAddress.ToString() != destIP.ToString()) && destIP.ToString() != IPAddress.Broadcast.ToString() && destIP.ToString() != "1.0.0.0")
                    {
                        device.AccessIPEnabled = true;
                        device.AccessIP = destIP;
                    }
                    device.ServerPort = serverPort;
                }
            }
        }

        /// <summary>
        /// Applies a message's options to a registered network device while holding that device's
        /// own mutex. Unknown MACs and USB devices are ignored.
        /// </summary>
        public void processDeviceMesg(string mac, int type, List<byte[]> options)
        {
            DalvitraEthDevice device = null;

            // Only the lookup holds the table lock. Processing holds just the device mutex, so
            // timers can keep walking the table meanwhile.
            lock (this._dalvitraDevices)
            {
                if (this._dalvitraDevices.ContainsKey(mac))
                    if (this._dalvitraDevices[mac] is Dalvitra_Devices.DalvitraEthDevice)
                        device = (Dalvitra_Devices.DalvitraEthDevice)this._dalvitraDevices[mac];
            }

            if (device != null)
            {
                try
                {
                    // The mutex is released in finally, so an exception from processOptions cannot
                    // leave the device locked.
                    device.deviceLock.WaitOne();
                    try
                    {
                        device.processOptions(options, false);
                    }
                    finally
                    {
                        device.deviceLock.ReleaseMutex();
                    }
                }
                catch (NullReferenceException)
                { }
            }
        }

        /// <summary>
        /// Asks the network layer to refresh one device by key. An unknown key does nothing.
        /// </summary>
        public void renewUpdates(string Mac)
        {
            DalvitraDevice dev = null;

            lock (this._dalvitraDevices)
            {
                if (this._dalvitraDevices.ContainsKey(Mac)) dev = (DalvitraDevice)this._dalvitraDevices[Mac];
            }

            if (dev != null)
            {
                requestUpdates(dev);
            }
        }

        /// <summary>
        /// With no argument, requests updates for every network device in the table under the table
        /// lock. USB devices are always skipped.
        /// </summary>
        public void requestUpdates(DalvitraDevice device = null)
        {
            if (device == null)
            {
                lock (this._dalvitraDevices)
                {
                    foreach (DalvitraDevice dev in this._dalvitraDevices.Values)
                    {
                        if (this.EthernetNetworkRequestUpdates != null)
                            if (dev is Dalvitra_Devices.DalvitraEthDevice)
                                EthernetNetworkRequestUpdates((Dalvitra_Devices.DalvitraEthDevice)dev);
                    }
                }
            }
            else
            {
                if (this.EthernetNetworkRequestUpdates != null)
                    if (device is Dalvitra_Devices.DalvitraEthDevice)
                        EthernetNetworkRequestUpdates((Dalvitra_Devices.DalvitraEthDevice)device);
            }
        }

        /// <summary>
        /// new UTF8Encoding() writes no byte-order mark at the start of the file.
        /// </summary>
        public void SaveConfigToFile(string filename)
        {
            SaveConfigToFile(filename, new UTF8Encoding());
        }

        public void SaveConfigToFile(string filename, Encoding encoding)
        {
            // FileMode.Create replaces any existing file of that name.
            System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create);
            SaveConfigToStream(fs, encoding);
            fs.Close();
        }

        /// <summary>
        /// Writes a DSPDeviceManager root with Version 1.0, around the DeviceManager element
        /// written by SaveConfigToXml. LoadConfigFromStream expects exactly this root name.
        /// </summary>
        public void SaveConfigToStream(System.IO.Stream stream, Encoding encoding)
        {
            XmlTextWriter writer = new XmlTextWriter(stream, encoding);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteComment(" Dalvitra System Software Configuration File ");
            writer.WriteComment(" Modifying this generated file will render it invalid ");
            writer.WriteStartElement("DSPDeviceManager");
            writer.WriteAttributeString("Version", "1.0");

            this.SaveConfigToXml(writer);

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        /// <summary>
        /// Writes the meter delay and one DSPDevice element per table entry. Each element carries
        /// Type, MAC, Name and Group attributes plus the device's own content. The table lock is
        /// held throughout, so the device set cannot change mid-write.
        /// </summary>
        public void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            lock (this._dalvitraDevices)
            {
                xmlOut.WriteStartElement("DeviceManager");
                xmlOut.WriteAttributeString("MeterDelay", _meterDelay.ToString());

                foreach (DalvitraDevice device in this._dalvitraDevices.Values)
                {
                    xmlOut.WriteStartElement("DSPDevice");
                    // Read back with Enum.TryParse into DEVICE_TYPE on load, so this text must
                    // parse as one of its names or numbers for the device to be recreated.
                    xmlOut.WriteAttributeString("Type", device.DeviceType.ToString());
                    // On load, network devices take this attribute as their MAC, and USB devices
                    // take it as their serial number.
                    xmlOut.WriteAttributeString("MAC", device.MacAddress_ToString);
                    xmlOut.WriteAttributeString("Name", device.DeviceName);
                    xmlOut.WriteAttributeString("Group", device.DeviceGroup);
                    device.SaveConfigToXml(xmlOut);
                    xmlOut.WriteEndElement();
                }
                xmlOut.WriteEndElement();
            }
        }

        /// <summary>
        /// A missing file is ignored silently. Other I/O and XML errors propagate to the caller.
        /// </summary>
        public void LoadConfigFromFile(string filename, bool SaveToDevice)
        {
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open);
                LoadConfigFromStream(fs, SaveToDevice);
                fs.Close();
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Clearing XmlResolver stops the reader from fetching external resources. MoveToContent
        /// skips the declaration and the two comments to reach the root, and any other root name
        /// loads nothing.
        /// </summary>
        public void LoadConfigFromStream(System.IO.Stream stream, bool SaveToDevice)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.MoveToContent();

            if (reader.Name == "DSPDeviceManager")
            {
                // Moves from the root to its first child, which LoadConfigFromXml expects to be
                // DeviceManager.
                reader.Read();
                this.LoadConfigFromXml(reader, SaveToDevice);
            }
            reader.Close();
        }

        /// <summary>
        /// Must be called with the reader on the DeviceManager element. The whole load holds the
        /// table lock, so both timers skip their ticks until it ends. The nested addEthDevice and
        /// addUSBDevice calls lock again on the same thread, which Monitor allows.
        /// </summary>
        public void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            if (xmlIn.Name == "DeviceManager")
            {
                lock (this._dalvitraDevices)
                {
                    // Goes through the meterDelay setter, so the saved value is clamped and the
                    // meter timer is rebuilt. Int32.Parse throws on text that is not a number.
                    string MeterDelay = xmlIn.GetAttribute("MeterDelay");
                    if (MeterDelay != null)
                        this.meterDelay = Int32.Parse(MeterDelay);

                    // Reads node by node. A new device is built each time the reader stands on a
                    // DSPDevice element.
                    while (xmlIn.Read())
                    {
                        if (xmlIn.Name == "DSPDevice")
                        {
                            DalvitraDevice newDevice = null;
                            string devType = xmlIn.GetAttribute("Type");

                            if (devType != null)
                            {
                                // An unrecognized Type is skipped without error, and that element
                                // adds nothing.
                                if (Enum.TryParse(devType, out DEVICE_TYPE x))
                                    switch (x)
                                    {
                                        default:
                                            break;

                                        case DEVICE_TYPE.AMP:
                                            newDevice = new Dalvitra_Devices.AmpDevice();
                                            break;

                                        case DEVICE_TYPE.AMP_DSP:
                                            newDevice = new Dalvitra_Devices.AmpDSPDevice();
                                            break;

                                        case DEVICE_TYPE.AMP_COBRANET:
                                            newDevice = new Dalvitra_Devices.AmpCobranetDevice();
                                            break;

                                        case DEVICE_TYPE.NE_RACKMOUNT:
                                            newDevice = new Dalvitra_Devices.NERackmount.NERackmountDevice();
                                            break;

                                        case DEVICE_TYPE.NE_MULTI_AMP:
                                            newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.MULTIAMP8250);
                                            break;

                                        case DEVICE_TYPE.NE_ZONEMIXER:
                                            newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.ZONEMIXER8250);
                                            break;

                                        case DEVICE_TYPE.NX_PLATFORM_A:
                                            newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.NX_75_4);
                                            break;

                                        case DEVICE_TYPE.NX_PLATFORM_BC:
                                            newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.NX_400_4);
                                            break;

                                        case DEVICE_TYPE.NE_2CHAN_AMP:
                                            newDevice = new Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice();
                                            break;

                                        case DEVICE_TYPE.FADER_REMOTE_ETH:
                                            newDevice = new Dalvitra_Devices.EthRemotes.neRD16M.neRD16MEthDevice();
                                            break;

                                        case DEVICE_TYPE.NE2424M:
                                            newDevice = new Dalvitra_Devices.NE2424M.NE2424MDevice();
                                            break;

                                        case DEVICE_TYPE.PROTEA_CROSSOVER_4X8:
                                        case DEVICE_TYPE.PROTEA_CROSSOVER_3X6:
                                        case DEVICE_TYPE.EAD_PROTEA_CROSSOVER_4X8:
                                        case DEVICE_TYPE.EAD_PROTEA_CROSSOVER_3X6:
                                            // Every crossover type is built with the serial "0";
                                            // the serial number is then set from the MAC attribute
                                            // below and becomes its key in addUSBDevice.
                                            newDevice = new Dalvitra_Devices.ProteaCrossover.proteaCrossover("0", x);
                                            break;

                                        case DEVICE_TYPE.WR5_ETH:
                                            newDevice = new Dalvitra_Devices.EthRemotes.WR5Eth.WR5EthDevice();
                                            break;
                                    }

                                if (newDevice != null)
                                {
                                    // Name, MAC and Group come from the DSPDevice attributes
                                    // before the device reads its own child content.
                                    newDevice.DeviceName = xmlIn.GetAttribute("Name");
                                    if (newDevice is DalvitraEthDevice)
                                    {
                                        ((DalvitraEthDevice)newDevice).MacAddress = ethHelper.EthHelper.GetBytes(xmlIn.GetAttribute("MAC"));
                                        if (((DalvitraEthDevice)newDevice).MacAddress[0] != 0xFF) newDevice.deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;
                                    }
                                    else if (newDevice is DalvitraUSBDevice)
                                    {
                                        ((DalvitraUSBDevice)newDevice).SerialNumber = xmlIn.GetAttribute("MAC");
                                    }
                                    newDevice.DeviceGroup = xmlIn.GetAttribute("Group");

                                    // The device reads its own saved settings, and SaveToDevice is
                                    // passed through to it unchanged.
                                    newDevice.LoadConfigFromXml(xmlIn, SaveToDevice);

                                    // Registration runs the same add paths as live devices, so a
                                    // loaded network device gets its event hookups and heartbeat
                                    // request, and a loaded crossover starts communication.
                                    if (newDevice is DalvitraEthDevice)
                                    {
                                        this.addEthDevice(newDevice.MacAddress_ToString, (DalvitraEthDevice)newDevice);
                                    }
                                    else if (newDevice is DalvitraUSBDevice)
                                    {
                                        this.addUSBDevice((DalvitraUSBDevice)newDevice);
                                    }
                                    newDevice = (DalvitraDevice)this._dalvitraDevices[newDevice.MacAddress_ToString];
                                }
                            }
                        }

                        // The loop ends at the end of input or at the closing DeviceManager tag,
                        // leaving the reader there for LoadConfigFromStream to close.
                        if (xmlIn.EOF) break;
                        if ((xmlIn.Name == "DeviceManager") && (xmlIn.NodeType == XmlNodeType.EndElement)) break;
                    }
                }

            }// END if xmlIn.Name
        }

        /// <summary>
        /// Hooked to each device's ChangeNetwork event. Unconfigured devices produce no network
        /// traffic, and the others send at once with the flag set to true.
        /// </summary>
        private void ethnetDeviceNetworkUpdate(DalvitraEthDevice device)
        {
            if (device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
                if (this.EthernetNetworkUpdate != null) this.EthernetNetworkUpdate(device, this._messageNum++, true);
        }

        /// <summary>
        /// Skips unconfigured devices, like the update path. The optional arguments default to a
        /// plain read with no timeout.
        /// </summary>
        private void ethnetDeviceNetworkGet(DalvitraEthDevice device, bool meter = false, long timeout = 0)
        {
            if (device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
                if (this.EthernetNetworkGet != null) this.EthernetNetworkGet(device, meter, timeout);
        }

        /// <summary>
        /// Runs every meterDelay ms. TryEnter skips the whole tick if the table is busy, for
        /// example during a configuration load. An InvalidOperationException from the enumeration
        /// ends the rest of that tick quietly.
        /// </summary>
        private void meterTimer_Elapsed(object sender)
        {
            if (Monitor.TryEnter(this._dalvitraDevices))
            {
                if (this._dalvitraDevices.Count > 0)
                {
                    try
                    {
                        foreach (DalvitraDevice dev in this._dalvitraDevices.Values)
                        {
                            // Only CONNECTED or MISCONFIGURED devices whose communication is not
                            // paused are polled for meters.
                            if ((dev.deviceAccess.status == CalmeVanConstants.STATUSTYPES.CONNECTED) || (dev.deviceAccess.status == CalmeVanConstants.STATUSTYPES.MISCONFIGURED))
                            {
                                if (!dev.deviceAccess.PauseCom)
                                {
                                    if (dev is Dalvitra_Devices.DalvitraEthDevice)
                                    {
                                        ((DalvitraEthDevice)dev).deviceCntSinceLastMeter--;
                                        if (((DalvitraEthDevice)dev).deviceHasMetersToGet())
                                        {
                                            this.ethnetDeviceNetworkGet(((DalvitraEthDevice)dev), true, 1000000); // Set a really big delay so that it always comes in after network updates/resends
                                        };
                                    }
                                    else
                                    {
                                        // USB devices are asked for meters directly instead of
                                        // through the network events.
                                        if (dev is Dalvitra_Devices.DalvitraUSBDevice) ((DalvitraUSBDevice)dev).requestMeters();
                                    }
                                }
                            }
                        }
                    }
                    catch (System.InvalidOperationException)
                    { }
                }
                Monitor.Exit(this._dalvitraDevices);
            }
        }

        /// <summary>
        /// Relays a device's request for updates to the network layer. USB devices are ignored.
        /// </summary>
        private void newDevice_requestNetworkUpdates(DalvitraDevice device)
        {
            if (this.EthernetNetworkRequestUpdates != null)
            {
                if (device is Dalvitra_Devices.DalvitraEthDevice)
                {
                    this.EthernetNetworkRequestUpdates((Dalvitra_Devices.DalvitraEthDevice)device);
                }
            }
        }

        /// <summary>
        /// Relays a flash reprogram request to the network layer, only for network devices.
        /// </summary>
        private void newDevice_beginFlashReprogram(DalvitraDevice device)
        {
            if (this.EthernetNetworkFlashReprogram != null)
            {
                if (device is Dalvitra_Devices.DalvitraEthDevice)
                {
                    EthernetNetworkFlashReprogram((Dalvitra_Devices.DalvitraEthDevice)device);
                }
            }
        }

        /// <summary>
        /// Pushes one device's channel change to every other ILinking device in the table. The
        /// source device is skipped, and failed devices are included.
        /// </summary>
        private void newDevice_onAmpChannelEvent(DalvitraDevice dev, AmpChannel chan, bool networkUpdate)
        {
            lock (this._dalvitraDevices)
            {
                foreach (DalvitraDevice device in this._dalvitraDevices.Values)
                {
                    if (device != dev)
                    {
                        if (device is Dalvitra_Devices.ILinking)
                            ((Dalvitra_Devices.ILinking)device).onGlobalAmpChanChange(chan, networkUpdate);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the offset that a channel's link group already has on other devices and copies it
        /// onto chan. The first non-failed ILinking device with a channel in that group sets the
        /// value, and later matches are only compared with it. Example: if B and C both hold the
        /// group and C differs from B, a message box is shown and chan still takes B's offset.
        /// </summary>
        private void newDevice_findChanSnapValue(DalvitraDevice dev, AmpChannel chan, bool networkUpdate)
        {
            AmpChannel groupChan = null;

            try
            {
                lock (this._dalvitraDevices)
                {
                    foreach (DalvitraDevice device in this._dalvitraDevices.Values)
                    {
                        if ((device != dev) && !device.deviceAccess.Failed)
                        {
                            if (device is Dalvitra_Devices.ILinking)
                            {
                                AmpChannel cc = ((Dalvitra_Devices.ILinking)device).linkManager.channel_inGroup(chan.LinkGroup);

                                if (cc != null)
                                {
                                    if (groupChan != null)
                                    {
                                        if (!groupChan.compareOffsetAtten(cc))
                                        {
                                            // The message box is modal and shows on the calling
                                            // thread, inside the table lock, so the lookup waits
                                            // until it is closed.
                                            System.Windows.Forms.MessageBox.Show("Differences in link groups between devices.");
                                        }
                                    }
                                    else
                                    {
                                        groupChan = cc;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.InvalidOperationException)
            { }

            // With no match on any other device, chan keeps its current offset.
            if (groupChan != null) chan.offsetAtten = groupChan.offsetAtten;
        }

        /// <summary>
        /// Copies a link group's new name to the same group on every other non-failed ILinking
        /// device. Only groups marked DeviceLink, and only those whose name differs, are renamed.
        /// </summary>
        private void newDevice_onLinkNameChange(linkGroup linkGroup, DalvitraDevice device, bool networkUpdate)
        {
            lock (this._dalvitraDevices)
            {
                foreach (DalvitraDevice dev in this._dalvitraDevices.Values)
                {
                    if (device != dev)
                    {
                        if (!dev.deviceAccess.Failed)
                        {
                            if (dev is Dalvitra_Devices.ILinking)
                            {
                                Dalvitra_Devices.ILinking eth = (Dalvitra_Devices.ILinking)dev;

                                if ((eth.linkManager.getLinkGroup(linkGroup.Group) != null) && (eth.linkManager.getLinkGroup(linkGroup.Group).Name != linkGroup.Name) && eth.linkManager.getLinkGroup(linkGroup.Group).DeviceLink)
                                    eth.linkManager.getLinkGroup(linkGroup.Group).Name = linkGroup.Name;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pushes one device's DSP function change to every other ILinking device. As with channel
        /// changes, failed devices are included.
        /// </summary>
        private void newDevice_onDSPValueChange(DalvitraDevice dev, Dalvitra_Devices.DSP_Functions.dspFunc func, bool networkUpdate)
        {
            lock (this._dalvitraDevices)
            {
                foreach (DalvitraDevice device in this._dalvitraDevices.Values)
                    if (device != dev)
                        if (device is Dalvitra_Devices.ILinking)
                        {
                            ((Dalvitra_Devices.ILinking)device).onGlobalDSPFuncChnage(func, networkUpdate);
                        }
            }
        }

        /// <summary>
        /// Sets func to the value its link group already has on other devices. The first non-failed
        /// ILinking device with a matching function of the same type serves as the template, and
        /// later matches are only passed to compare.
        /// </summary>
        private void newDevice_findDSPSnapValue(DalvitraDevice dev, Dalvitra_Devices.DSP_Functions.dspFunc func, bool networkUpdate)
        {
            lock (this._dalvitraDevices)
            {
                CalmeVan.Dalvitra_Devices.DSP_Functions.dspFunc tmpFunc = null;

                foreach (DalvitraDevice device in this._dalvitraDevices.Values)
                {
                    if ((device != dev) && !device.deviceAccess.Failed)
                    {
                        if (device is Dalvitra_Devices.ILinking)
                        {
                            CalmeVan.Dalvitra_Devices.DSP_Functions.dspFunc ftmp = ((Dalvitra_Devices.ILinking)device).linkManager.dspfunc_inGroup(func.linkGroup, func.type);

                            if (ftmp != null)
                            {
                                if (tmpFunc != null)
                                {
                                    tmpFunc.compare(ftmp);
                                }
                                else
                                {
                                    tmpFunc = ftmp;
                                }
                            }
                        }
                    }
                }

                if (tmpFunc != null)
                {
                    // The template is written to a memory stream and read back into func, so func
                    // gets its own copy of the settings rather than a shared reference. The
                    // 100-byte starting capacity grows as needed.
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(100);
                    tmpFunc.CopyToStream(ms, new UTF8Encoding());
                    ms.Position = 0;

                    func.LoadConfigFromStream(ms, true);

                    ms.Close();
                }
            }
        }

        /// <summary>
        /// Sets one VCA slot from the first other non-failed ILinking device that has a VCA in the
        /// same link group. Both the level and the mute come from that device's matching channel.
        /// </summary>
        private void newDevice_findVCASnapValue(DalvitraDevice dev, Dalvitra_Devices.DSP_Functions.vcaLevels vca, int vcaNum, bool networkUpdate)
        {
            lock (this._dalvitraDevices)
            {
                CalmeVan.Dalvitra_Devices.DSP_Functions.vcaLevels tmpVCA = null;
                int vcaChan = 0;

                foreach (DalvitraDevice device in this._dalvitraDevices.Values)
                {
                    if ((device != dev) && !device.deviceAccess.Failed)
                    {
                        if (device is Dalvitra_Devices.ILinking)
                        {
                            // The channel index is kept only from the device that tmpVCA is
                            // taken from.
                            int chanTmp = 0;
                            Dalvitra_Devices.DSP_Functions.vcaLevels vtmp = ((Dalvitra_Devices.ILinking)device).linkManager.vca_inGroup(vca.getLinkGroup(vcaNum), ref chanTmp);

                            if (vtmp != null)
                            {
                                if (tmpVCA == null)
                                {
                                    tmpVCA = vtmp;
                                    vcaChan = chanTmp;
                                }
                            }
                        }
                    }
                }
                if (tmpVCA != null)
                {
                    // Both values are set with the flag true, and the level is set before the
                    // mute.
                    vca.setLevel(vcaNum, tmpVCA.getLevel(vcaChan), true);
                    vca.setMute(vcaNum, tmpVCA.getMute(vcaChan), true);
                }
            }
        }

        /// <summary>
        /// Pushes a VCA change to every other ILinking device, passing the slot number and the flag
        /// through unchanged.
        /// </summary>
        private void newDevice_onVCAValueChange(DalvitraDevice dev, Dalvitra_Devices.DSP_Functions.vcaLevels vca, int vcaNum, bool networkUpdate)
        {
            lock (this._dalvitraDevices)
            {
                foreach (DalvitraDevice device in this._dalvitraDevices.Values)
                    if (device != dev)
                        if (device is Dalvitra_Devices.ILinking)
                        {
                            ((Dalvitra_Devices.ILinking)device).onGlobalVCAChange(vca, vcaNum, networkUpdate);
                        }
            }
        }

        /// <summary>
        /// Forwards a device's DSP error text to the DSPErrorDisplay subscribers.
        /// </summary>
        private void newDevice_onDSPErrorDisplay(string msg, DalvitraDevice dev)
        {
            if (this.DSPErrorDisplay != null)
            {
                DSPErrorDisplay(msg, dev);
            }
        }

        /// <summary>
        /// Forwards preset recall text to the PresetRecallDisplay subscribers.
        /// </summary>
        private void newDevice_onPresetRecallDisplay(string msg, DalvitraDevice dev)
        {
            if (this.PresetRecallDisplay != null)
            {
                this.PresetRecallDisplay(msg, dev);
            }
        }

        /// <summary>
        /// Does nothing when the device is null or when no one has subscribed to EthernetHBRequest.
        /// </summary>
        private void ethnetDeviceGetHB(DalvitraEthDevice device)
        {
            if (device != null) if (this.EthernetHBRequest != null) EthernetHBRequest(device);
        }

        /// <summary>
        /// Runs every 8 ms and skips the tick if the table is busy. For each network device that is
        /// not paused, it sends queued updates when there are any, or otherwise a plain read when
        /// the device needs one. Example: a device that has both queued updates and a pending read
        /// sends the updates this tick and the read on a later one.
        /// </summary>
        private void updateTimer_Elapsed(object sender)
        {
            if (Monitor.TryEnter(this._dalvitraDevices))
            {
                try
                {
                    if (this._dalvitraDevices.Count > 0)
                    {
                        foreach (DalvitraDevice dev in this._dalvitraDevices.Values)
                        {
                            if (!dev.deviceAccess.PauseCom)
                            {
                                if (dev is Dalvitra_Devices.DalvitraEthDevice)
                                {
                                    DalvitraEthDevice device = (Dalvitra_Devices.DalvitraEthDevice)dev;
                                    // The device's update queue is locked while the choice is made
                                    // and the event runs, so the device cannot add to the queue in
                                    // between.
                                    lock (device._deviceUpdates)
                                    {
                                        if (device.updatesAvail())
                                        {
                                            // An unconfigured device with queued updates sends
                                            // nothing, and it does not fall through to the read
                                            // branch either.
                                            if (device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
                                            {
                                                if (this.EthernetNetworkUpdate != null) this.EthernetNetworkUpdate(device, this._messageNum++, false);
                                            }
                                        }
                                        else
                                        {
                                            if (device.deviceGetRequired)
                                            {
                                                if (this.EthernetNetworkGet != null) this.EthernetNetworkGet(device, false, 0);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // No catch is around this loop, unlike in the meter timer. The table monitor
                    // is released even if enumerating throws.
                    Monitor.Exit(this._dalvitraDevices);
                }
            }
        }

        /// <summary>
        /// Calls Dispose(true) on each device in the table. The table entries and both timers are
        /// left in place.
        /// </summary>
        public void dispose()
        {
            foreach (Object device in this._dalvitraDevices.Values)
            {
                ((DalvitraDevice)device).Dispose(true);
            }
        }
    }
}
