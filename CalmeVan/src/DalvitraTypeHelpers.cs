using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;
using System.Threading;
using System.Linq;
using System.Text;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Ethersound;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.Dalvitra_Devices.Remotes;

namespace CalmeVan
{
    #region Interfaces
    //<summary>
    // define an interface for a bulk parameter save
    //</summary>
    public interface IBulkParameterService
    {
        /// <summary>
        /// Save and load take the same arguments, so a file written by BulkPresetSave can be passed
        /// back to BulkPresetLoad for the same device and sub preset server.
        /// </summary>
        void BulkPresetSave(string filename, DalvitraDevice device, DalvitraSubPresetServer subPreServer,
            IProgress<string> progress);
        void BulkPresetLoad(string filename, DalvitraDevice device, DalvitraSubPresetServer subPreServer,
            IProgress<string> progress);
    }
    internal interface IDWPing
    {
        /// <summary>
        /// Returns true when the host answered; ErrorMessage holds the reason when it did not.
        /// </summary>
        bool ping(string strHostName);
        /// <summary>
        /// Timeout and Repeats are write-only and AvgTime, AvgTTL and ErrorMessage are read-only,
        /// so settings go in before ping and results are read after it.
        /// </summary>
        int Timeout { set; }
        int Repeats { set; }
        int AvgTime { get; }
        int AvgTTL { get; }
        string ErrorMessage { get; }
    }
    // define an interface for abstracting socket read/write operations
    public interface ISocketService
    {
        /// <summary>
        /// replyCount is an out parameter, so every implementation must assign it before returning,
        /// including when no reply arrives.
        /// </summary>
        byte[] SendGetMessage(byte[] message, DalvitraEthDevice device, out int replyCount, bool singleResponse = true,
            Func<byte[], bool> processAck = null, Action<byte[], int> processOptions = null );
        /// <summary>
        /// Unlike SendGetMessage, this has no processOptions callback; only processAck may be
        /// given.
        /// </summary>
        byte[] SendSetMessage(byte[] message, DalvitraEthDevice device, out int replyCount,bool singleResponse = true,Func<byte[], bool> processAck = null);
    }
    #endregion

    public enum SAMPLING_FREQ
    {
        /// <summary>
        /// Each member's value is the sampling rate in hertz, so a cast to int gives the rate
        /// directly, for example (int)SAMPLING_FREQ.F48K is 48000.
        /// </summary>
        F44K1 = 44100,
        F48K = 48000,
        F88K2 = 88200,
        F96K = 96000,
        F192K = 192000,
        /// <summary>
        /// UNKNOWN is 0, which is also the default value of an uninitialised SAMPLING_FREQ field,
        /// so an unset rate reads as UNKNOWN.
        /// </summary>
        UNKNOWN = 0
    }
}
namespace CalmeVan.Dalvitra_Devices
{
    /// <summary>
    /// Enumerator for Channel Types in Devices
    /// </summary>
    public enum CHANNEL_TYPE
    {
        /// <summary>
        /// INPUT is 1 and OUTPUT is 0, so default(CHANNEL_TYPE) is OUTPUT, not INPUT.
        /// </summary>
        INPUT = 1,
        OUTPUT = 0,
        pANY = 2
        
    }

    public enum WARNING_TYPES
    {
        DSP_DISABLE,
        SAMPLING_FREQUENCY,
        DSP_FULL
    }
    public enum DSP_INPUT_TYPES
    {
        ANALOG,
        DIGITAL,
        NETWORK,
        /// <summary>
        /// UNUSED is set to 255 explicitly, so ANALOG, DIGITAL and NETWORK keep the values 0, 1 and
        /// 2.
        /// </summary>
        UNUSED = 255
    }
    public enum UpdatePriority
    {
        /// <summary>
        /// Lower numbers mean more urgent: Highest is 0 and Lowest is 500, so a sort by value puts
        /// the most urgent update first.
        /// </summary>
        Highest = 0, // reserved for commands that must be executed first for some reason
        High = 50,  // reserved for required parameters needed for current preset - DSP Enable, installed cards, etc..
        Normal = 100, // should be used for most updates
        Low = 150, // use for non-urgent updates like meters, etc.
        /// <summary>
        /// The values are spaced apart rather than consecutive, so a new level can be placed
        /// between two existing ones without renumbering.
        /// </summary>
        Lowest = 500 // use for Bulk Updates, Presets, etc...
    }

    internal interface MClkInterface
    {
        event delegateUIEvent onSamplingFreqChange;
        MClk MasterClock { get; }
    }
    //<summary> DSP device interface - mixer enable and installed DSP modules
    //</summary>
    public interface IDalvitraDSPDevice
    {
        //<summary>Called when a Mixer is enabled</summary>
        event delegateUIEvent onMixerEnableChange;
        //<summary>Called when a DSP module is added or removed</summary>
        event delegateUIEvent onInstalledDSPChange;
        Form dspEnableControlWindow { get; set; }
        /// <summary>
        /// TRUE if Mixer is enabled
        /// </summary>
        bool mixerEnable { get; set; }
        int installedDSPInputs { get; }
        int installedDSPOutputs { get; }
        DalvitraDSP getDSP(int dspNum);
        DalvitraDSP getDSPFromInChan(int chan);
        DalvitraDSP getDSPFromOutChan(int chan);
    }
    //<summary> devices that support linking of amp channels, VCAs and DSP functions</summary>
    public interface ILinking
    {
        DalvitraLinkManager linkManager { get; }
        bool onGlobalAmpChanChange(AmpChannel chan, bool networkUpdate);
        /// <summary>
        /// vcaNum selects one level within vca; networkUpdate tells whether the change came from
        /// the network.
        /// </summary>
        bool onGlobalVCAChange(vcaLevels vca, int vcaNum, bool networkUpdate);
        bool onGlobalDSPFuncChnage(dspFunc func, bool networkUpdate);
    }
    public interface ILogicIO
    {
        int LogicBlocksAvailable { get; }
        int LogicPinsPerBlockAvailable { get; }
        LogicIO getLogicIOBlock(int blockNum);
    }
    //<summary> Information about clock indpendent of device type</summary>
    internal interface wordClockInterface
    {
        wordClock WordClock { get; }
    }
    //<summary>similar to amp control interface, holds all RS232 remotes that are connected via the stereo mini jacks on the back 
    //of device, not supported on ethernet devices</summary>
    public interface IRemotes
    {
        //<summary> Event dispatched when the device receives a message from one of the remotes</summary>
        event deviceUpdate onRemoteMessageReceived;
        event delegateUIEvent onWR5CountChange;
        event delegateUIEvent onWR5CksumChange;
        bool WR5RequireChecksum { get; set; }
        List<Iremote> Remotes { get; }
        void RemotesAdd(Iremote newRemote);
        bool RD8CRemotesSupported { get; }
        rd8c RD8C { get; }
        /// <summary>
        /// This covers coax zone remotes, while RD8CRemotesSupported covers the RD8C separately;
        /// check the matching property before using Remotes or RD8C.
        /// </summary>
        bool RemotesSupported { get; } // true if device supports coax zone remotes
        //<summary> calls the bulkUpdate method in MsgString for device to bring remote up to date
        //<param name="wr5Remote">a pointer to the remote instance to transmit data to</param>
        //</summary>
        void newWR5Remote_beginReprogram(wr5 wr5Remote);
        /// <summary>
        /// Can be called again after startup to find remotes that were powered off or disconnected
        /// when the device first came up.
        /// </summary>
        void scanForRemotes(); // used at startup in case Remote power off or disconnected
        /// <summary>
        /// The offsets and counts together give a channel range, for example offset 8 with 4
        /// channels covers channels 8 to 11.
        /// </summary>
        int RemoteInputChannelOffset { get; }
        int RemoteInputChannels { get; }
        int RemoteOutputChannelOffset { get; }
        int RemoteZoneOutputChannels { get; }
        int RemoteZoneOutputChannelOffset { get; }
    }
    //<summary> for devices that have subpresets, provides an interface for accessing sub presets </summary>
    public interface ISubPresets
    {
        
        void SaveSubPresetProtea(int PresetNumber, bool Append);
        void getSubPresetReport(int presetNumber, delegateSubPresetCallback SubPresetCallback);
    }

    public interface rtcEventDevice
    {
        rtcEvents rtcEvents { get; }
    }
    public interface faultLogDevice
    {
        faultLog faultLogGet { get; }
    }
}

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    // <summary>Filter Types</summary>
    public enum FILTERTYPE
    {
        /// <summary>
        /// The explicit values fix each filter type to a number, so reordering or inserting members
        /// must keep these numbers unchanged.
        /// </summary>
        PARAMETRIC = 0,
        LOWSHELF6 = 1,
        LOWSHELF12 = 2,
        HIGHSHELF6 = 3,
        HIGHSHELF12 = 4,
        ALLPASS = 5,
        LOWPASS = 6,
        HIGHPASS = 7,
        NOTCH = 8,
        BANDPASS = 9,
        // Types PEQWindow names that no filter of these devices has.
        BE = 10,
        LEVEL = 11,
        NOTCH_PRO = 12,
        RESERVED = 13,
        DELAY = 14
    }

    // <summary>HPF/LPF TYPES</summary>
    public enum HPFLPF_TYPE
    {
        /// <summary>
        /// Each type keeps a fixed number from 0 to 12; changing these numbers changes which filter
        /// type a stored value stands for.
        /// </summary>
        BW12 = 0,
        BS12 = 1,
        LR12 = 2,
        BWLR18 = 3,
        BS18 = 4,
        BW24 = 5,
        BS24 = 6,
        LR24 = 7,
        BW48 = 8,
        BS48 = 9,
        LR48 = 10,
        NLR4 = 11,
        NLR8 = 12
    }

    public enum HPFLPF_CROSSOVER_TYPES
    {
        /// <summary>
        /// NONE is 0, so default(HPFLPF_CROSSOVER_TYPES) is NONE.
        /// </summary>
        NONE = 0,
        CROSSOVER2 = 1,
        CROSSOVER3 = 2,
        CROSSOVER4 = 3
    }

    //<summary> Used by Programmable Signal Generator to determine the Signal Type</summary>
    public enum SIGNAL_GENERATOR_MODE
    {
        /// <summary>
        /// SINEWAVE is 0, so an unset SIGNAL_GENERATOR_MODE is SINEWAVE.
        /// </summary>
        SINEWAVE = 0,
        WHITE_NOISE = 1,
        PINK_NOISE = 2
    }
    // <summary>
    // GEQ filter types
    // </summary>

    public enum GEQFILTERTYPE
    {
        /// <summary>
        /// PROPORTIONAL is 1 and CONSTANT is 0, so an unset GEQFILTERTYPE reads as CONSTANT.
        /// </summary>
        PROPORTIONAL = 1,
        CONSTANT = 0
    }

    // <summary> Volume control link groups</summary>
    public interface VCAInterface
    {
        vcaLevels VCAS { get; }
    }
}
/// <summary>
/// Ethersound Support - Interfaces, etc...
/// </summary>
namespace CalmeVan.Dalvitra_Devices.Ethersound
{
    /// <summary> 
    /// Interface that defines the Ethersound Subsystem - this is a good example of an
    /// interface that provides an API to a specific device. An XCP2600 doesn't always have the 
    /// Ethersound Subsystem installed, but this is how it is accessed if it is.  
    /// </summary>
    /// 
    public interface IEthersoundDev
    {
        Ethersound ESControl { get; }
        bool EthersoundInstalled { get; set; }
        DalvitraChannel Inputs(int channel);
        DalvitraChannel Outputs(int channel);
        event delegateUIEvent onESInstallChange;
    }
}
/// <summary>
/// Remotes - remote coax or RS232 remotes like WR5
/// </summary>
namespace CalmeVan.Dalvitra_Devices.Remotes
{
    /// <summary>
    /// common methods and properties for all remotes, including the push botton remotes
    /// which are not supported at this time
    /// </summary>
    public interface Iremote
    {
        event deviceUpdate updateDevice;
        event delegateWR5Event beginReprogram;
        event delegateUIEvent onNameChange;
        void dispose();
        void processRS232Data(byte[] option);
        /// <summary>
        /// The remote type is read-only, so a remote instance keeps the type it reports.
        /// </summary>
        DalvitraDevice.REMOTE_TYPES remoteType { get; }
        void SaveConfigToStream(Stream stream, Encoding encoding);
        void CopyToStream(Stream stream, Encoding encoding);
        void SaveToXml(XmlTextWriter xmlOut, int level);
        /// <summary>
        /// SaveToDevice chooses whether loaded settings are also sent to the remote;
        /// LoadConfigFromXml returns a bool to report success, while LoadConfigFromStream returns
        /// nothing.
        /// </summary>
        void LoadConfigFromStream(Stream stream, bool SaveToDevice);
        bool LoadConfigFromXml(XmlTextReader xmlIn);
        void requestSettings();
        void requestFirmwareVersion();
        void flashReprogram();
        void IdentifyRemote();
        int serialNumber { get; }
        int FirmwareVersion { get; }
        /// <summary>
        /// Settable from outside so callers can clear the flag once pending changes have been sent.
        /// </summary>
        bool changesPending { get; set; }
        string name { get; set; }
        Form ControlWindow { get; set; }
    }
}

namespace CalmeVan.Delegates
{
    #region Delegate Declarations
    // UI and device event delegates
    public delegate void delegateUIEvent();
    public delegate void delegateMessage(string msg, DalvitraDevice dev);
    public delegate void delegateDeviceEvent(DalvitraDevice device);
    public delegate void delegateEthDeviceEvent(DalvitraEthDevice device);
    // DeviceController
    public delegate void deviceUpdate(byte[] update,UpdatePriority priority = UpdatePriority.Normal);
    public delegate void deviceUpdates(List<byte []> updates);
    
    // delegate invoked when the sampling rate changes
    public delegate void delegateSampleRateChange(SAMPLING_FREQ freq, bool fromNetwork);

    // TCP/IP Socket Routines 
    public delegate void DelegateProcMesg(int received, Byte[] msg, IPAddress destIP, int serverPort);
    // Callback For TCP Server Socket Code
    //<summary>
    // Processes TCP Messages - this callback simply invokes doUpdate
    // and includes the strings and type of device.
    //</summary>
    //<param name="mac">MAC address of the device in ASCI format 00-0A-fe-00-xx-xx</param>
    //<param name="Devicetype">Type of Device. Example DEVICE_XCP_6</param>
    //<param name="options">List of [options] in the received datagram.</param>
    public delegate void DelegateProcOptions(string mac, int Devicetype, List<byte[]> options);

    //<summary>
    // processes new device messages from Dalvitra_Network
    //</summary>
    public delegate void DelegateProcNewDev(String mac, int Devicetype, List<Byte[]> options, IPAddress destIP, int serverPort);
    public delegate void delegateNetworkEvent3(DalvitraEthDevice device, int messageNum, bool sendNow);
    public delegate void delegateNetworkEvent4(DalvitraEthDevice device, bool inhibitRetry, long timeout);
    
    public delegate void delegateRenewUpdates(string mac);
    #endregion
    #region Bulk update and preset status delegates

    /// <summary>
    /// Bulk updates start at High priority by default, while delegateEndBulkUpdate defaults to Low,
    /// so the closing step ranks below the bulk data.
    /// </summary>
    public delegate void delegateBulkUpdate(int[] InChans, int[] OutChans,UpdatePriority priority = UpdatePriority.High);
    /// <summary>
    /// The default Low ranks after Normal updates, so the end of a bulk update sorts behind
    /// ordinary traffic queued at the default level.
    /// </summary>
    public delegate void delegateEndBulkUpdate(UpdatePriority priority = UpdatePriority.Low);

    public delegate frmPresetStatus delegatePresetStat();
    //<summary>called when preset is loaded or saved or cleared to update UI</summary>
    public delegate void PresetInfoUpdateDelegate(int preset);
    #endregion
    #region delegates dealing with bulk update and bulk preset operations
    public delegate void delegateEthBulkPreset(string filename, DalvitraEthDevice device);
    public delegate void delegateEthSubPresetSave(DalvitraEthDevice device, bool append, int presetNumber);
    public delegate void delegateEthSubPresetGenerateReport(DalvitraEthDevice device, int presetNumber, delegateSubPresetCallback callback);
    public delegate void delegateSubPresetCallback(DalvitraSubPresetReport report);
    #endregion
    
    #region Amp Control Delegates
    // Amp Gain Level change for Analog Input Channel
    public delegate void delegateAmpChanEvent(AmpChannel chan);
    public delegate void delegateAmpChanLinkEvent(AmpChannel chan, bool networkUpdate);
    public delegate void delegateGlobalAmpChanEvent(DalvitraDevice dev, AmpChannel chan, bool networkUpdate); 
    #endregion

    #region DSP Audio Channel Input and Output Channel Generic controls
    public delegate void delegateChanNameEvent(int chan, string name);
    public delegate void delegateChanMuteEvent(int chan, bool mute);             
    public delegate string delegateGetChanNameEvent(int chan);
    public delegate bool delegateGetChanMuteEvent(int chan);
    
    public delegate void delegateChanUIEvent(int chan);
    public delegate void delegateBoolEvent(bool param);
    internal delegate void delegateChanLinkEvent(int chan, bool networkUpdate);
    internal delegate void delegateGlobalLinkNameEvent(linkGroup linkGroup, DalvitraDevice device, bool networkUpdate);
    public delegate void delegateLinkNameEvent(linkGroup linkGroup, bool networkUpdate);
    #endregion

    #region DSP Functions
    public delegate void delegateDSPFuncEvent(dspFunc func);
    public delegate void delegateDSPFuncLinkEvent(dspFunc func, bool networkUpdate);
    internal delegate void delegateVCALinkEvent(vcaLevels vcas, int vca, bool networkUpdate);
    internal delegate void delegateGlobalVCALinkEvent(DalvitraDevice dev, vcaLevels vca, int vcaNum, bool networkUpdate);
    public delegate void delegateDSPFuncBlockChange(int channel, CalmeVanConstants.DSPFUNCTIONTYPES Func, int block);
    public delegate void delegateVCAEvent(vcaLevels vcas, int vca);
    /// <summary>
    /// Returns the cycle count as an int.
    /// </summary>
    public delegate int delegateDSPGetCycles();
    public delegate void delegateGlobalDSPLinkEvent(DalvitraDevice dev, dspFunc func, bool networkUpdate);
    public delegate void delegateUserUIEvent(int userNum);
    #endregion

    #region WR5 Remote Support
    //<summary> notifies UI elements that the remote has 
    //received data and passes the remote back to user
    //</summary>
    public delegate void delegateWR5Event(wr5 remote);
    #endregion

    #region Parametric Digital Equalizer Load Monitor
    /// <summary>
    /// valid is false when mag and phase for this chan and freq are not usable.
    /// </summary>
    public delegate void delegateLoadMonEvent(int chan, int freq, float mag, float phase, bool valid);
    #endregion
}
