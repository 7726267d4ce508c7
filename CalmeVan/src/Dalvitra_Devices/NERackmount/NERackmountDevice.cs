/*
 * Models one rackmount DSP unit. Its arrays always hold eight input and eight output channels, two
 * input and two output DSP blocks, four AES receivers, two logic blocks, VCAs and a CobraNet
 * object, while the model value decides how many channels are actually used, printed, saved and
 * metered. initDevice builds and wires these parts and hands each the shared _sendUpdate delegate
 * so their edits reach the unit, so it must run before any other member touches the arrays.
 * Messages from the unit arrive as option lists in processOptions, which holds networkLock, lets
 * every DSP and network audio object read the list, and then routes device-level options to
 * channels, logic blocks, the clock and the installed-option setters. Those setters keep the
 * option exclusions and update which clock sources MasterClock offers, and configuration moves
 * through XML under a NERackmountDevice element.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ImageLibrary;
using GalraZo;
using CalmeVan.Dalvitra_Devices.Cobranet;
using CalmeVan.CanvasControls;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.Remotes;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.EthRemotes.WR5Eth;
using CalmeVan.Dalvitra_Devices.Ethersound;
using static CalmeVan.CalmeVanConstants;

namespace CalmeVan.Dalvitra_Devices.NERackmount
{
    /// <summary>
    /// The device is the hub for the interfaces it implements: each one is served by the parts
    /// built in initDevice, such as MasterClock, the word clock, the VCAs, the logic blocks, the
    /// four DSPs, ESControl and the link manager.
    /// </summary>
    public class NERackmountDevice : DalvitraEthDevice, MClkInterface, wordClockInterface, VCAInterface, ILogicIO, IDalvitraDSPDevice, IEthersoundDev, ILinking, ISubPresets, IneWR5target
    {      
        /// <summary>
        /// True only for the TQP48 model. productImageName uses it to choose between two image
        /// names in the case that groups the 4x8 and TQP48 models.
        /// </summary>
        public bool isFulcrum 
        {
            get
            {
                return _model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_TQP48;
            }
        }

        /// <summary>
        /// PRESETS is copied into _presets in initDevice.
        /// </summary>
        public const int PRESETS = 8;
 		public const int AESRECEIVERS = 4;
 		public const int AESTRANSMITTERS = 4;
 		/// <summary>
 		/// DSPS is the upper bound used by getDSP. Indexes below INPUT_DSPS select input DSPs, and
 		/// the rest up to DSPS select output DSPs.
 		/// </summary>
 		public const int DSPS = 4;
 		public const int INPUT_DSPS = 2;
 		public const int OUTPUT_DSPS = 2;
 		public const int VCACHANNELS = 4;
 		
 		/// <summary>
 		/// These sizes fix the channel arrays no matter which model is chosen. Device-wide channel
 		/// numbers run 0-7 for inputs and 8-15 for outputs, and TOTALCHANNELS is the bound used by
 		/// the name and mute helpers.
 		/// </summary>
 		public const int INCHANNELS = 8;
 		public const int OUTCHANNELS = 8;		
 		public const int TOTALCHANNELS = 16;
 		
 		public const int MAXDSPS = 4;
 		
 		/// <summary>
 		/// COBRANETRECEIVERS is the receiver count given to the Cobranet object built in the field
 		/// initializer below.
 		/// </summary>
 		public const int COBRANETRECEIVERS = 8;
 		public const int COBRANETTRANSMITTERS = 4;
        
 		/// <summary>
 		/// LOGICBLOCKS sizes _logicBlocks and also bounds the block index checked in
 		/// getLogicIOBlock, in XML loading and in incoming logic options.
 		/// </summary>
 		public const int LOGICBLOCKS = 2;
 		public const int LOGICBLOCKPINS = 4;
 		
 		/// <summary>
 		/// REMOTELEVELPINS sets the pin count for the remoteLevel object.
 		/// </summary>
 		public const int REMOTELEVELPINS = 8;
		
		/// <summary>
		/// Installed-option flags. They are normally changed through their property setters, which
		/// keep the exclusions and clock sources up to date. Incoming device info writes the two
		/// preamp flags directly instead.
		/// </summary>
		bool _aesInputsInstalled;
		bool _aesOutputsInstalled;
		bool _cobranetInstalled;        
        bool _danteInstalled;
		bool _preamp1_4Installed;
		bool _preamp5_8Installed;        
        /// <summary>
        /// The model decides channel counts, image names, XML output and the EtherSound channel
        /// sizes. The parameterless constructor leaves it at the enum's default value.
        /// </summary>
        NE_RACKMOUNT_MODEL _model;
        /// <summary>
        /// This is the stored matrix flag. netAudioMatrix reads it combined with
        /// NetworkAudioInstalled, so the stored value can be true while the property reads false.
        /// </summary>
        bool _netAudioMatrixEnabled;
        /// <summary>
        /// These print counters persist between PrintPage calls. Page 0 resets them, and each one
        /// advances once a channel's pages are finished.
        /// </summary>
        int _printInputNumber;
        int _printOutputNumber;


        /// <summary>
        /// GUI model values have no case of their own and fall to the generic default name. The
        /// result becomes _deviceName and the start of ModelName.
        /// </summary>
        private static string nameFromModel(NE_RACKMOUNT_MODEL model)
        {
            switch (model)
            {
                default:
                    return "NE Rackmount";
                case NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4:
                    return "ne4400";
                case NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8:
                    return "ne4800";
                case NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8:
                    return "ne8800";
                case NE_RACKMOUNT_MODEL.NE_RACKMOUNT_TQP48:
                    return "TQP-48";                    
            }
        }

        /// <summary>
        /// Only the three GUI variants map to the GUI device type; every other model, TQP48
        /// included, maps to the plain type.
        /// </summary>
        private static DalvitraConstants.DEVICE_TYPE typeFromModel(NE_RACKMOUNT_MODEL model)
        {
            if (model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4_GUI || model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8_GUI || model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8_GUI)
                return DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT_GUI;
            return DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT;
        }

        /// <summary>
        /// Every DSP is registered with the clock in initDevice. The clock's sample-rate change
        /// event leads back into SetSamplingFreqChange through MasterClock_onSamplingFreqChange.
        /// </summary>
        public MClk MasterClock { get; } = new MClk();        
        /// <summary>
        /// Raised by the EthersoundInstalled setter only when ESControl is actually created or
        /// dropped.
        /// </summary>
        public event delegateUIEvent onESInstallChange;
		/// <summary>
		/// A null ESControl means EtherSound is not installed; EthersoundInstalled only tests this
		/// reference.
		/// </summary>
		public CalmeVan.Dalvitra_Devices.Ethersound.Ethersound ESControl { get; private set; }
		/// <summary>
		/// Filled in initDevice. getAES_Input checks only the upper bound of the index.
		/// </summary>
		private readonly AESInput[] _AESInputs = new AESInput[AESRECEIVERS];
        /// <summary>
        /// The VCAs are registered with the link manager in initDevice and are saved under a VCA
        /// element at XML levels 0 and 1.
        /// </summary>
        private readonly vcaLevels _vcas = new vcaLevels(VCACHANNELS);        
        /// <summary>
        /// The DSP and channel arrays start empty; initDevice creates every entry, and Dispose
        /// expects all of them to exist.
        /// </summary>
        readonly NERackmountInDSP[] _inDsps = new NERackmountInDSP[INPUT_DSPS];
        readonly NERackmountOutDSP[] _outDsps = new NERackmountOutDSP[OUTPUT_DSPS];        
        readonly NERackmountInput[] _inputs = new NERackmountInput[INCHANNELS];
        readonly NERackmountOutput[] _outputs = new NERackmountOutput[OUTCHANNELS];
        /// <summary>
        /// Logic blocks are the only parts created before base.initDevice runs.
        /// </summary>
        readonly LogicIO[] _logicBlocks = new LogicIO[LOGICBLOCKS];
        readonly remoteLevel _remoteLevels = new remoteLevel(REMOTELEVELPINS);                               
        readonly wordClock _wordClockStatus = new wordClock();
        /// <summary>
        /// Starts enabled. The mixerEnable property changes it after a confirmation and a cycle
        /// check, while setMixerEnable applies device echoes with neither.
        /// </summary>
        private bool _mixerEnabled = true;       
        /// <summary>
        /// The Cobranet object is always built, even when the option is not installed. HBcobranet
        /// and cobranet both return this same instance.
        /// </summary>
        readonly CalmeVan.Dalvitra_Devices.Cobranet.Cobranet _cobraNet = new CalmeVan.Dalvitra_Devices.Cobranet.Cobranet(CN_MODEL.CMN2, COBRANETRECEIVERS);
        /// <summary>
        /// Changed through FrontPanelEnabled, which sends the change, or through
        /// setFrontPanelEnabled, which applies echoes from the unit.
        /// </summary>
        bool _frontPanelEnabled = true;
        /// <summary>
        /// Raised by each installed-option setter and by netAudioMatrixSet, so views can refresh
        /// option-dependent controls.
        /// </summary>
        public event delegateUIEvent onInstalledOptionsChange;
        public event delegateUIEvent onInstalledDSPChange;
        public event delegateUIEvent onMixerEnableChange;
        public event delegateUIEvent onMeterTypeChange;
        public event delegateUIEvent onFrontPanelEnabledChange;
	    /// <summary>
	    /// Full-scale metering is the starting type. The MeterType setter pushes any change to all
	    /// four DSPs.
	    /// </summary>
	    METER_TYPES _meterType = METER_TYPES.METER_TYPE_FS;
	    

        /// <summary>
        /// The default constructor keeps the enum's default model and always uses the non-GUI
        /// device type.
        /// </summary>
        public NERackmountDevice() : base()
        {
            // This constructor and the next one fix the non-GUI device type, so passing a GUI
            // model here still gives the plain NE_RACKMOUNT type.
            _deviceType = (byte)DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT;
            _deviceName = nameFromModel(_model);
        }
        
        public NERackmountDevice(NE_RACKMOUNT_MODEL model) : base()
        {
            _deviceType = (byte)DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT;
            _model = model;
            _deviceName = nameFromModel(_model);
        }

        /// <summary>
        /// These constructors take the device type from the model, so GUI models get the GUI device
        /// type.
        /// </summary>
        public NERackmountDevice(string deviceGroup, NE_RACKMOUNT_MODEL model) : base(deviceGroup)
        {
            _model = model;
            _deviceType = (byte)typeFromModel(model);
            _deviceName = nameFromModel(_model);
        }

        public NERackmountDevice(byte[] macAddress, NE_RACKMOUNT_MODEL model)
            : base(macAddress)
        {
            _model = model;
            _deviceType = (byte)typeFromModel(model);
            _deviceName = nameFromModel(_model);
        }

        /// <summary>
        /// Assumes initDevice has filled every array; a null entry would throw here.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            // Children are disposed before base.Dispose runs, in the order inputs, outputs, input
            // DSPs, output DSPs, then AES inputs.
            for (int i = 0; i < _inputs.Length; ++i)
            {
                _inputs[i].Dispose();
            }
            for (int i = 0; i < _outputs.Length; ++i)
            {
                _outputs[i].Dispose();
            }
            for (int i = 0; i < _inDsps.Length; ++i)
            {
                _inDsps[i].Dispose();
            }
            for (int i = 0; i < _outDsps.Length; ++i)
            {
                _outDsps[i].Dispose();
            }
            for (int i = 0; i < _AESInputs.Length; ++i)
            {
                _AESInputs[i].Dispose();
            }
            base.Dispose(disposing);
        }
        

        /// <summary>
        /// Capability flags and the preset count are set before base.initDevice is called, so they
        /// are already in place while it runs.
        /// </summary>
        protected override void initDevice()
        {

            _rd8cSupported = true;
            _enableIPOnly = true; 
            _enableAudioOnly = true;
            _enableAudioParamChange = true;
            _enableLevelChange = false;
            _enablePresetRecallChange = true;
            _enableInputDSPOnly = true;
            _enableOutputDSPOnly = true;
            _supportsSubPresets = true;
            _WR5Supported = true;
            _supportsSubPresets = true;
            _presetSupported = true;
            _presets = PRESETS;

            // Logic blocks are made before base.initDevice() runs; the DSPs, channels and AES
            // inputs are made after it.
            for (int i = 0; i < LOGICBLOCKS; ++i)
            {
                // Each block gets its index and its pin count. Its SendUpdate delegate routes the
                // block's changes through the device's shared sender.
                _logicBlocks[i] = new LogicIO(i, LOGICBLOCKPINS);
                _logicBlocks[i].SendUpdate = _sendUpdate;
                _logicBlocks[i].SubPresetSupported = true;
            }
            base.initDevice();


            // Each receiver is built with its index as a byte and starts enabled.
            for (int i = 0; i < AESRECEIVERS; ++i)
            {
                _AESInputs[i] = new AESInput((byte)i);
                _AESInputs[i].AES_Enabled = true;
            }

            for (int i = 0; i < INPUT_DSPS; ++i)
            {
                // Each input DSP serves four channels starting at i * 4, so DSP 0 covers inputs
                // 0-3 and DSP 1 covers inputs 4-7.
                _inDsps[i] = new NERackmountInDSP(this, 4, i * (INCHANNELS / INPUT_DSPS));
                // The DSP starts at the device's current rate. SetSamplingFreqChange keeps it in
                // step later.
                _inDsps[i].SamplingFreq = (int)_samplingFreq;
                _inDsps[i].SubPresetsSupported = _supportsSubPresets;
                _inDsps[i].deviceUpdate = _sendUpdate;
                _inDsps[i].deviceUpdates = _sendUpdates;                                
                // Registering with MasterClock and with linkManager lets clock changes and
                // parameter links reach this DSP. The bulk-update events bracket the DSP's
                // multi-message changes with the device's begin and end messages.
                MasterClock.addDSP(_inDsps[i]);
                _inDsps[i].beginBulkUpdate += dsp_beginBulkUpdate;
                _inDsps[i].endBulkUpdate += dsp_endBulkUpdate;
                linkManager.addDSP(_inDsps[i]);                
                _inDsps[i].deviceAccess = deviceAccess;
                // _vcas.SendUpdate is overwritten on every pass. After both loops it holds the
                // delegate from the last output DSP.
                _vcas.SendUpdate = _inDsps[i].deviceUpdate;

                // These callbacks take device-wide channel numbers: 0-7 select inputs and 8-15
                // select outputs.
                _inDsps[i].getChannelMuteFunc = getChannelMute;
                _inDsps[i].setChannelNameFunc = setChannelName;
                _inDsps[i].setChannelMuteFunc = setChannelMute;
                // The input DSPs read MeterType while the output DSPs read _meterType; both return
                // the same field.
                _inDsps[i].setMeterType(MeterType);
            }            
            // Each DSP gets a name getter fixed to its own four channels, matching the channel
            // bases above.
            _inDsps[0].getChannelNameFunc = getChannelNameDSP1;            
            _inDsps[1].getChannelNameFunc = getChannelNameDSP2;
            

            for (int i = 0; i < OUTPUT_DSPS; ++i)
            {
                // Output DSP channel bases start after the eight inputs: DSP 0 starts at 8 and DSP
                // 1 at 12.
                _outDsps[i] = new NERackmountOutDSP(this, 4, (i * (OUTCHANNELS/OUTPUT_DSPS)) + INCHANNELS);
                _outDsps[i].SamplingFreq = (int)_samplingFreq;
                _outDsps[i].SubPresetsSupported = _supportsSubPresets;
                _outDsps[i].deviceUpdate = _sendUpdate;
                _outDsps[i].deviceUpdates = _sendUpdates;
                MasterClock.addDSP(_outDsps[i]);
                _outDsps[i].beginBulkUpdate += dsp_beginBulkUpdate;
                _outDsps[i].endBulkUpdate += dsp_endBulkUpdate;
                // Only output DSPs have RD8C support at the mixer turned on.
                _outDsps[i].RD8CAtMixerSupported = true;
                linkManager.addDSP(_outDsps[i]);                
                _outDsps[i].deviceAccess = deviceAccess;
                _vcas.SendUpdate = _outDsps[i].deviceUpdate;


                _outDsps[i].getChannelMuteFunc = getChannelMute;
                _outDsps[i].setChannelNameFunc = setChannelName;
                _outDsps[i].setChannelMuteFunc = setChannelMute;
                _outDsps[i].setMeterType(_meterType);
                // Only output DSPs can ask for a parameter reload. The handler just sets
                // deviceGetRequired.
                _outDsps[i].requestParams += NERackmountDevice_requestParams;
            }            
            _outDsps[0].getChannelNameFunc = getChannelNameDSP3;
            _outDsps[1].getChannelNameFunc = getChannelNameDSP4;
            

            for (int i = 0; i < INCHANNELS; ++i)
            {
                // The second argument follows the device-wide numbering: input i gets i, and
                // output i gets i + INCHANNELS, so output 3 gets 11.
                _inputs[i] = new NERackmountInput(i, i);
                _inputs[i].DeviceAccess = _deviceAccess;
                // Each channel adds the shared sender to its updateDevice event, so channel edits
                // go straight to the unit.
                _inputs[i].updateDevice += _sendUpdate;
            }

            for(int i = 0; i < OUTCHANNELS; ++i)
            {
                _outputs[i] = new NERackmountOutput(i, i + INCHANNELS);
                _outputs[i].DeviceAccess = _deviceAccess;
                _outputs[i].updateDevice += _sendUpdate;
            }
            
            // The sub-preset callbacks use the same split as the name getters: DSP-local channels
            // 0-3 map to inputs 0-3, inputs 4-7, outputs 0-3 and outputs 4-7 for the four DSPs in
            // turn.
            _inDsps[0].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP1;
            _inDsps[1].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP2;
            _outDsps[0].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP3;
            _outDsps[1].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP4;

            _inDsps[0].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP1;
            _inDsps[1].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP2;
            _outDsps[0].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP3;
            _outDsps[1].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP4;

            // Every output mixer channel reports auto-mix response changes. The handlers copy the
            // new value to all mixer channels on both output DSPs, so the response stays
            // device-wide.
            for(int i = 0;i < _outDsps[0].Channels;++i)
            {
                ((mixerFunc)_outDsps[0].getFunction(i, DSPFUNCTIONTYPES.MIXER)).onAutoResponseChange += NERackmountDevice_onAutoResponseChange1;
            }
            // This loop does the same for output DSP 1, using a handler that reads its source
            // value from DSP 1.
            for (int i = 0; i < _outDsps[1].Channels; ++i)
            {
                ((mixerFunc)_outDsps[1].getFunction(i, DSPFUNCTIONTYPES.MIXER)).onAutoResponseChange += NERackmountDevice_onAutoResponseChange2;
            }

            // Clock sources supported from the start: word clock, internal and auto. AES3 and
            // network sources are enabled later by the option setters, according to what hardware
            // is installed.
            MasterClock.onSamplingFreqChange += MasterClock_onSamplingFreqChange;
            // The clock uses the same access object and sender as the channels, so clock-source
            // changes go to the unit.
            MasterClock.Access = _deviceAccess;
            MasterClock.SendUpdate = _sendUpdate;
            MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.WORDCLOCK_MCLK, true);
            MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AES3_MCLK, false);
            MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.NETWORK_MCLK, false);
            MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.INTERNAL_MCLK, true);
            MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK, true);

            // The link manager gets the sub-preset support flag and the VCA levels, so VCA groups
            // take part in linking.
            _linkManager.subPresetsSupported = _supportsSubPresets;
            _linkManager.addVCA(_vcas);
            

            // HBcobranet is _cobraNet, so CobraNet edits go through the shared sender, and its
            // fixed rate starts at the current rate. SetSamplingFreqChange refreshes that rate.
            HBcobranet.updateDevice += _sendUpdate;
            HBcobranet.fixedCobraNetSamplingFreq = _samplingFreq;
            // Only the first four transmitters are watched for bundle-size changes.
            for (int i = 0; i < 4;++i)
            {                
                HBcobranet.getTransmitter(i).onBundleSizeChange += NERackmountDevice_onBundleSizeChange;
            }
        }             

        /// <summary>
        /// Copies the response of the changed channel on output DSP 0 to every mixer channel on
        /// both output DSPs. Setting those values may raise the change event again; with an
        /// unchanged value this only repeats the same copy.
        /// </summary>
        void NERackmountDevice_onAutoResponseChange1(int chan)
        {
            // The value is read from the channel that raised the event. All eight mixer channels
            // then receive it, including the one it came from.
            float res = ((mixerFunc)_outDsps[0].getFunction(chan, DSPFUNCTIONTYPES.MIXER)).AutMixResponse;
            for (int i = 0; i < _outDsps[0].Channels; ++i)
            {
                ((mixerFunc)_outDsps[0].getFunction(i, DSPFUNCTIONTYPES.MIXER)).AutMixResponse = res;
            }
            for (int i = 0; i < _outDsps[1].Channels; ++i)
            {
                ((mixerFunc)_outDsps[1].getFunction(i, DSPFUNCTIONTYPES.MIXER)).AutMixResponse = res;
            }
        }

        /// <summary>
        /// Same as the DSP 0 handler, but takes its value from output DSP 1.
        /// </summary>
        void NERackmountDevice_onAutoResponseChange2(int chan)
        {
            float res = ((mixerFunc)_outDsps[1].getFunction(chan, DSPFUNCTIONTYPES.MIXER)).AutMixResponse;
            for (int i = 0; i < _outDsps[0].Channels; ++i)
            {
                ((mixerFunc)_outDsps[0].getFunction(i, DSPFUNCTIONTYPES.MIXER)).AutMixResponse = res;
            }
            for (int i = 0; i < _outDsps[1].Channels; ++i)
            {
                ((mixerFunc)_outDsps[1].getFunction(i, DSPFUNCTIONTYPES.MIXER)).AutMixResponse = res;
            }
        }

        /// <summary>
        /// The flag only marks that parameters must be fetched again; installing EtherSound sets
        /// the same flag.
        /// </summary>
        void NERackmountDevice_requestParams()
        {
            deviceGetRequired = true;
        }

        /// <summary>
        /// After a CobraNet transmitter's bundle size shrinks, any output mapped to a sub-channel
        /// beyond the new size is unmapped with mapChannel(0, 0). Transmitter 0 means unmapped, so
        /// transmitter n reads bundle n-1. For example, an output on transmitter 2, sub-channel 5,
        /// is cleared if bundle 1 drops to 4 channels.
        /// </summary>
        void NERackmountDevice_onBundleSizeChange()
        {
            // The handler is not told which transmitter changed, so it checks all eight outputs.
            // The <= test clears a sub-channel equal to the bundle size too: sub-channel 4 with
            // bundle size 4 is unmapped.
            for(int i = 0;i < 8;++i)
            {
                if (_outputs[i].transmitter != 0 && _cobraNet.getTransmitter(_outputs[i].transmitter - 1).BundleSize <= _outputs[i].subChannel)
                {
                    _outputs[i].mapChannel(0, 0);
                }
            }
        }

        /// <summary>
        /// Always true. RD16MFadersAvailable builds the fader list that goes with this support.
        /// </summary>
        public override bool supportsRD16M
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The clock's current frequency is applied with fromNetwork set to true. This updates the
        /// base state, every DSP and the CobraNet fixed rate.
        /// </summary>
        private void MasterClock_onSamplingFreqChange()
        {
            SetSamplingFreqChange(MasterClock.currentSampleFreq, true);
        }

        /// <summary>
        /// The setter compares against the old type and, on a change, updates all four DSPs even on
        /// models that use fewer. It then raises onMeterTypeChange.
        /// </summary>
        public METER_TYPES MeterType
        {
            get
            {
                return _meterType;
            }
            set
            {
                if (_meterType != value)
                {
                    _meterType = value;
                    foreach(NERackmountInDSP dsp in _inDsps)
                    {
                        dsp.setMeterType(_meterType);
                    }
                    foreach(NERackmountOutDSP dsp in _outDsps)
                    {
                        dsp.setMeterType(_meterType);
                    }
                    onMeterTypeChange?.Invoke();
                }
            }
        }

        /// <summary>
        /// The 4x8 and TQP-48 share one case; isFulcrum chooses between them. Other models,
        /// including all GUI variants, use the 8x8 image.
        /// </summary>
        string productImageName()
        {
            // The choice uses the Model property. An unlisted model gets the 8x8 image name.
            switch (this.Model)
            {
                case NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4:
                    return "ne4400";

                case NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8:
                case NE_RACKMOUNT_MODEL.NE_RACKMOUNT_TQP48:
                    return isFulcrum ? "tqp48" : "ne4800";

                default:
                    return "ne8800";
            }            
        }

        public override Bitmap deviceFrontImage
        {
            get
            {                
                // The image key is the productImageName result with -front added; the rear image
                // adds -rear in the same way.
                return Images.ProductImage(productImageName() + "-front"); 
            }
        }

        public override Bitmap deviceRearImage
        {
            get
            {
                return Images.ProductImage(productImageName() + "-rear");
            }
        }

        public override SortedList MetersAvailable()
        {
            // The base list may be null, in which case a new list is used. Entries go in with the
            // control as key and a TreeNode labelled with the channel name as value.
            SortedList tmp = base.MetersAvailable();
            if (tmp == null)
            {
                tmp = new SortedList();
            }
            // Only the channels the model uses are listed, so a 4x8 adds four input meters and
            // eight output meters.
            for (int i = 0; i < numberInputChannels(); ++i)
            {
                tmp.Add(new canvasLedControl(this, i, canvasLedControl.canvasLedType.INPUT_METER),
                                new TreeNode(Inputs(i).Name + ": Input Meter"));
            }
            for (int i = 0; i < numberOutputChannels(); ++i)
            {
                tmp.Add(new canvasLedControl(this, i, canvasLedControl.canvasLedType.OUTPUT_METER),
                                new TreeNode(Outputs(i).Name + ": Output Meter"));
            }

            return tmp;
        }

        public override SortedList FadersAvailable()
        {
            SortedList tmp = base.FadersAvailable();
            if (tmp == null)
            {
                tmp = new SortedList();
            }
            for (int i = 0; i < numberInputChannels(); ++i)
            {
                // Input faders use the channel index directly as the DSP gain channel.
                tmp.Add(new canvasFaderControl(this, i, canvasFaderControl.canvasFaderType.DSP_GAIN),
                                new TreeNode(Inputs(i).Name + ": DSP Gain"));
            }
            for (int i = 0; i < numberOutputChannels(); ++i)
            {
                // The output fader index adds the output offset, so output 0 is channel 8 in the
                // DSP gain numbering.
                tmp.Add(new canvasFaderControl(this, i + outputChannelNumberOffset(), canvasFaderControl.canvasFaderType.DSP_GAIN),
                            new TreeNode(Outputs(i).Name + ": DSP Gain"));
            }

            return tmp;
        }

        /// <summary>
        /// Only the 8x8 and 8x8 GUI models have eight inputs. The arrays always hold eight inputs
        /// and eight outputs, and these counts limit which of them are used.
        /// </summary>
        public override int numberInputChannels()
        {
            if (this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4 ||
                this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8 || 
                this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_TQP48 ||
                this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4_GUI || 
                this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8_GUI)
            {
                return 4;
            }
            return 8;
        }

        public override int numberOutputChannels()
        {
            // Only the two 4x4 variants have four outputs; every other model reports eight.
            if (this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4 || this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4_GUI )
            {
                return 4;
            }
            return 8;
        }
        
        /// <summary>
        /// Output channels are numbered after the eight input slots regardless of model, so a 4x4
        /// still places its outputs at 8-11.
        /// </summary>
        public override int outputChannelNumberOffset()
        {
            return 8;
        }

        public override SortedList RD16MFadersAvailable(bool getInputs, bool getOutputs, string suffix)
        {
            // A fresh list is built on each call and nothing is merged from the base class. Inputs
            // are added before outputs when both are requested.
            SortedList tmp = new SortedList();
            if (getInputs)
            {
                this.AddRD16MFaderRef(tmp, numberInputChannels(), 0, 1, suffix);
            }
            if (getOutputs)
            {
                this.AddRD16MFaderRef(tmp, numberOutputChannels(), 0, 0, suffix);
            }
            return tmp;
        }



        public override int StatusNetworkTreeNodeIconIndex()
        {
            // Both connected states map to the online icon. Any status not listed, such as an
            // offline one, gets the offline icon.
            switch (deviceAccess.status)
            {                
                case STATUSTYPES.CONNECTED:
                case STATUSTYPES.CONNECTED_COBRANET:
                    {                        
                        return (int)imageLibraryimageIndexes.NETWORK_STATUS_ONLINE;
                    }
                case STATUSTYPES.MISCONFIGURED:
                case STATUSTYPES.UNCONFIGURED:
                    {                        
                        return (int)imageLibraryimageIndexes.NETWORK_STATUS_UNCONFIGURED;
                    }
                case STATUSTYPES.FAILED:            
                    {
                        return (int)imageLibraryimageIndexes.NETWORK_STATUS_FAILED;
                    }
                default:
                    {                        
                        return (int)imageLibraryimageIndexes.NETWORK_STATUS_OFFLINE;
                    }
            }
        }

        /// <summary>
        /// A plain settable form reference with no logic attached.
        /// </summary>
        public Form dspEnableControlWindow { get; set; }

        /// <summary>
        /// The installed DSP counts simply mirror the model's channel counts.
        /// </summary>
        public int installedDSPInputs { get { return this.numberInputChannels(); } }

        public int installedDSPOutputs { get { return this.numberOutputChannels(); } }

        /// <summary>
        /// calcCycles runs on all four DSPs, including ones a smaller model does not use. One spare
        /// cycle or fewer counts as over budget and throws EDSPCycleCount on the first DSP that
        /// fails.
        /// </summary>
        public override void CalculateDSPCycles()
        {
            // Input DSPs are checked before output DSPs. The exception carries the remaining cycle
            // count of the DSP that failed.
            foreach (NERackmountInDSP dsp in _inDsps)
            {
                dsp.calcCycles("CalculateDSPCycles()");
                int cyc = dsp.getCyclesAvailable();
                if (cyc <= 1)
                {
                    throw new EDSPCycleCount("DSP Cycle Count Exceeded!", cyc);
                }
            }
            foreach (NERackmountOutDSP dsp in _outDsps)
            {
                dsp.calcCycles("CalculateDSPCycles()");
                int cyc = dsp.getCyclesAvailable();
                if (cyc <= 1)
                {
                    throw new EDSPCycleCount("DSP Cycle Count Exceeded!", cyc);
                }
            }
        }

        /// <summary>
        /// Each of the four DSPs, input DSPs first, is handed to bulkUpdateAndClear, whatever the
        /// model.
        /// </summary>
        public override void ClearAllDSPBlocks()
        {
            foreach (DalvitraDSP dsp in _inDsps)
            {               
                bulkUpdateAndClear(dsp);
            }
            foreach (DalvitraDSP dsp in _outDsps)
            {                
                bulkUpdateAndClear(dsp);
            }
        }

        /// <summary>
        /// Each installed option adds a 16-pixel line below the "Options" label. If printOfs is
        /// still 60, nothing was printed and "None" fills the first slot.
        /// </summary>
        void printSettings(PrintPageEventArgs ev, int verticalOffset)
        {
            // The page has two columns: device settings and options at x 6 to 70 on the left, DSP
            // settings at x 400 to 500 on the right.
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 10);

            using (SolidBrush blackBrush = new SolidBrush(Color.Black))
            {                
                g.DrawString("SETTINGS", font, blackBrush, 6, verticalOffset + 0);
                g.DrawString("Name:", font, blackBrush, 16, verticalOffset + 20);
                g.DrawString("Model:", font, blackBrush, 15, verticalOffset + 40);
                g.DrawString("Options", font, blackBrush, 16, verticalOffset + 60);
                g.DrawString("Installed:", font, blackBrush, 16, verticalOffset + 74);

                g.DrawString(DeviceName, font, blackBrush, 70, verticalOffset + 20);

                g.DrawString(this.Model.ToString(), font, blackBrush, 70, verticalOffset + 40);

                // The first option line sits at +60, level with the Options label. For example,
                // AES inputs plus CobraNet print at +60 and +76, and +76 is next to the Installed:
                // label at +74.
                int printOfs = 60;
                int inc = 16;
                if (_aesInputsInstalled)
                {
                    g.DrawString("AES Inputs", font, blackBrush, 70, verticalOffset + printOfs);
                    printOfs += inc;
                }
                if (_aesOutputsInstalled)
                {
                    g.DrawString("AES Outputs", font, blackBrush, 70, verticalOffset + printOfs);
                    printOfs += inc;
                }
                if (_preamp1_4Installed)
                {
                    g.DrawString("Mic Preamps 1-4", font, blackBrush, 70, verticalOffset + printOfs);
                    printOfs += inc;
                }
                if (_preamp5_8Installed)
                {
                    g.DrawString("Mic Preamps 5-8", font, blackBrush, 70, verticalOffset + printOfs);
                    printOfs += inc;
                }
                if (_cobranetInstalled)
                {
                    g.DrawString("CobraNet", font, blackBrush, 70, verticalOffset + printOfs);
                    printOfs += inc;
                }
                if (EthersoundInstalled)
                {
                    g.DrawString("EtherSound", font, blackBrush, 70, verticalOffset + printOfs);
                    printOfs += inc;
                }
                if (printOfs == 60)
                {
                    g.DrawString("None", font, blackBrush, 70, verticalOffset + printOfs);
                }

                // Security and network details both start at +160, on the left and right columns.
                this.PrintSecurity(ev, 6, verticalOffset + 160);
                this.PrintNetwork(ev, 400, verticalOffset + 160);

                g.DrawString("DSP SETTINGS", font, blackBrush, 400, verticalOffset + 0);
                g.DrawString("Sample Rate:", font, blackBrush, 400, verticalOffset + 20);
                g.DrawString("Master Clock:", font, blackBrush, 400, verticalOffset + 40);
                g.DrawString("Matrix Mode:", font, blackBrush, 400, verticalOffset + 60);

                // Only the 48 kHz and 96 kHz rates print; any other rate leaves the sample rate
                // field empty.
                switch (_samplingFreq)
                {
                    case SAMPLING_FREQ.F48K:
                        g.DrawString("48kHz:", font, blackBrush, 500, verticalOffset + 20);
                        break;
                    case SAMPLING_FREQ.F96K:
                        g.DrawString("96kHz:", font, blackBrush, 500, verticalOffset + 20);
                        break;
                }

                // Each 48 kHz and 96 kHz pair maps to one label. A source that is not listed
                // leaves the field empty.
                switch (MasterClock.SelectedMasterClockSource)
                {
                    case MClk.MCLK_OPTIONS.AES48K:
                    case MClk.MCLK_OPTIONS.AES96K:
                        g.DrawString("AES Input 1/2", font, blackBrush, 500, verticalOffset + 40);
                        break;
                    case MClk.MCLK_OPTIONS.AUTO_NETWORK_48K:
                    case MClk.MCLK_OPTIONS.AUTO_NETWORK_96K:
                        g.DrawString("Auto Selection", font, blackBrush, 500, verticalOffset + 40);
                        break;
                    case MClk.MCLK_OPTIONS.INTERNAL48K:
                    case MClk.MCLK_OPTIONS.INTERNAL96K:
                        g.DrawString("Internal", font, blackBrush, 500, verticalOffset + 40);
                        break;
                    case MClk.MCLK_OPTIONS.NETWORK_48K:
                    case MClk.MCLK_OPTIONS.NETWORK_96K:
                        g.DrawString("Network Audio", font, blackBrush, 500, verticalOffset + 40);
                        break;
                    case MClk.MCLK_OPTIONS.WORDCLOCK48K:
                    case MClk.MCLK_OPTIONS.WORDCLOCK96K:
                        g.DrawString("Wordclock Input", font, blackBrush, 500, verticalOffset + 40);
                        break;
                }

                if(_netAudioMatrixEnabled)
                    g.DrawString("Network Audio Matrix", font, blackBrush, 500, verticalOffset + 60);
                else
                    g.DrawString("Normal", font, blackBrush, 500, verticalOffset + 60);
                
                // The VCA section goes at +400 below the settings, with a null sender.
                this._vcas.PrintPage(null, ev, verticalOffset + 400);
            }
        }

        /// <summary>
        /// Printing runs as a state machine over pages. Page 0 holds the device settings, then one
        /// or more pages for each input, then each output, then a final page for logic and
        /// CobraNet. A DSP's PrintPage returning true means that channel needs another page, so the
        /// counter only advances on false.
        /// </summary>
        public override void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // md stays true on every page except the final logic page, and it decides whether
            // another page is requested.
            bool md = true;
            if (this.PrintPageNum == 0)
            {
                // Page 0 prints the base header and then the settings block at y 170, and resets
                // both channel counters so a new print job starts at channel 0.
                base.PrintPage(sender, ev);
                printSettings(ev, 170);
                this._printInputNumber = 0;
                this._printOutputNumber = 0;
            }
            else if (_printInputNumber < numberInputChannels())
            {
                this.PrintHeader(sender, ev, this.PrintPageNum);                
                // The device channel picks its DSP, and translateProtocolChannelNumber converts it
                // to the DSP-local number. Input paths pass 1 as the first argument and output
                // paths pass 0.
                DalvitraDSP dspBlock = this.getDSPFromInChan(_printInputNumber);
                if (!dspBlock.PrintPage(sender, ev, dspBlock.translateProtocolChannelNumber(1, this._printInputNumber)))
                {
                    ++this._printInputNumber;
                }
            }
            else if (this._printOutputNumber < numberOutputChannels())
            {
                this.PrintHeader(sender, ev, this.PrintPageNum);                
                DalvitraDSP dspBlock = this.getDSPFromOutChan(_printOutputNumber);
                if (!dspBlock.PrintPage(sender, ev, dspBlock.translateProtocolChannelNumber(0,this._printOutputNumber)))
                {
                    ++this._printOutputNumber;
                }
            }
            else
            {
                // The two logic blocks print side by side at y 170.
                this.getLogicIOBlock(0).Print(ev, 6, 170);
                this.getLogicIOBlock(1).Print(ev, 400, 170);

                if (_cobranetInstalled)
                {
                    cobranet.Print(ev, 6, 300);
                }

                // Only the final page clears HasMorePages; every earlier page asks for another.
                md = false;                
            }
            // Example: a 4x4 in which every channel fits one page prints page 0, four input pages,
            // four output pages and the final page, nine pages in all.
            if (md)
            {
                ev.HasMorePages = true;
                ++this.PrintPageNum;
            }
        }




        /// <summary>
        /// Installing EtherSound removes CobraNet and Dante, as only one network audio option is
        /// kept. The network clock source is updated before the other options are cleared, and each
        /// clearing setter updates it again.
        /// </summary>
        public bool EthersoundInstalled
        {            
            // The property is derived entirely from ESControl, with no separate flag.
            get
            {
                return this.ESControl != null;                
            }
            set
            {
                if (value && this.ESControl == null)
                {
                    // The new object is sized from the model's current input and output counts.
                    // setESChanCount right after resizes it for matrix mode.
                    this.ESControl = new global::CalmeVan.Dalvitra_Devices.Ethersound.Ethersound(this.numberInputChannels(), this.numberOutputChannels());
                    // NetworkAudioInstalled is already true here because ESControl was just
                    // assigned, so the network clock source becomes supported.
                    this.MasterClock.setMasterClockSourceSupported(global::CalmeVan.Dalvitra_Devices.MClk.MCLK_SOURCES.NETWORK_MCLK, this.NetworkAudioInstalled);
                    this.setESChanCount();
                    this.ESControl.updateDevice += this._sendUpdate;
                    onInstalledOptionsChange?.Invoke();
                    // The device must be read again so the new EtherSound object gets its state.
                    this.deviceGetRequired = true;
                    // Clearing CobraNet with false does not recurse back into this setter, because
                    // the CobraNet setter only clears the other options when it is set to true.
                    this.cobranetInstalled = false;
                    this.DanteInstalled = false;
                    this.onESInstallChange?.Invoke();
                }
                else if (!value && this.ESControl != null)
                {
                    // Removal drops the reference, recomputes network clock support from the
                    // options still installed, and raises both events.
                    this.ESControl = null;
                    this.MasterClock.setMasterClockSourceSupported(global::CalmeVan.Dalvitra_Devices.MClk.MCLK_SOURCES.NETWORK_MCLK, this.NetworkAudioInstalled);
                    onInstalledOptionsChange?.Invoke();
                    this.onESInstallChange?.Invoke();
                }
            }
        }

        /// <summary>
        /// Reads false while no network audio card is installed, even if the stored flag is set.
        /// The setter compares against the stored flag instead.
        /// </summary>
        public bool netAudioMatrix
        {
            // An example of the getter: a stored flag of true with no network audio card reads
            // false.
            get
            {
                return this.NetworkAudioInstalled && this._netAudioMatrixEnabled;
            }
            set
            {
                if (this._netAudioMatrixEnabled != value)
                {
                    // The local state changes before the message is built, so the byte sent
                    // reflects the new flag.
                    netAudioMatrixSet(value);
                    // This setter checks block_device_updates, while FrontPanelEnabled checks
                    // no_device_update.
                    if (!block_device_updates)
                    {
                        // Option message format: option code, a 1, then the value as 0 or 1.
                        byte[] optBuf = new byte[3];
                        optBuf[0] = (byte)CalmeVanConstants.OPT_DSP_NETAUDIO_MATRIX_ENABLE;
                        optBuf[1] = 1;
                        if (_netAudioMatrixEnabled)
                        {
                            optBuf[2] = 1;                            
                        }
                        else
                        {
                            optBuf[2] = 0;
                        }
                        _sendUpdate(optBuf, UpdatePriority.Normal);
                    }                    
                }
            }
        }

        /// <summary>
        /// Applies matrix mode locally without sending anything. The setter uses it, and so do
        /// echoes in processOptions. The EtherSound sizes are recomputed because matrix mode
        /// changes them.
        /// </summary>
        protected void netAudioMatrixSet(bool enabled)
        {
            _netAudioMatrixEnabled = enabled;
            setESChanCount();            
            onInstalledOptionsChange?.Invoke();
        }



        /// <summary>
        /// The loop runs to OUTPUT_DSPS but also updates the input DSPs; this works only while both
        /// counts are equal.
        /// </summary>
        public override void SetSamplingFreqChange(SAMPLING_FREQ freq, bool fromNetwork)
        {
            // The base update runs first. The DSPs then take the new rate, and the CobraNet fixed
            // rate reads _samplingFreq after the base call.
            base.SetSamplingFreqChange(freq, fromNetwork);
            for (int i = 0; i < OUTPUT_DSPS; ++i)
            {
                _inDsps[i].SamplingFreq = (int)freq;
                _outDsps[i].SamplingFreq = (int)freq;
            }
            HBcobranet.fixedCobraNetSamplingFreq = _samplingFreq;
        }

        /// <summary>
        /// The DSP-local channel 0-3 maps onto device channels with an offset of 0 or 4. Getters
        /// return false for local channels of 4 and above; the setters do no range check.
        /// </summary>
        internal bool getSubPresetChanSelectedDSP1(int channel)
        {
            if (channel < 4)
            {
                return _inputs[channel].SubPresetSelected;
            }
            return false;
        }

        internal bool getSubPresetChanSelectedDSP2(int channel)
        {
            if (channel < 4)
            {
                return _inputs[channel + 4].SubPresetSelected;
            }
            return false;
        }

        internal bool getSubPresetChanSelectedDSP3(int channel)
        {
            if (channel < 4)
            {
                return _outputs[channel].SubPresetSelected;
            }
            return false;
        }

        internal bool getSubPresetChanSelectedDSP4(int channel)
        {
            if (channel < 4)
            {
                return _outputs[channel + 4].SubPresetSelected;
            }
            return false;
        }



        internal void setSubPresetChanSelectedDSP1(int channel, bool selected)
        {
            _inputs[channel].SubPresetSelected = selected;
        }

        internal void setSubPresetChanSelectedDSP2(int channel, bool selected)
        {
            _inputs[channel + 4].SubPresetSelected = selected;
        }
        
        internal void setSubPresetChanSelectedDSP3(int channel, bool selected)
        {
            _outputs[channel].SubPresetSelected = selected;
        }
        
        internal void setSubPresetChanSelectedDSP4(int channel, bool selected)
        {
            _outputs[channel + 4].SubPresetSelected = selected;
        }
                

        /// <summary>
        /// Level 0 writes model and option attributes. VCA, EtherSound and the mixer flag are
        /// written only up to level 1, and CobraNet up to level 2. The second input and output DSPs
        /// are saved only on models that use them.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {            
            // The element name must match the one LoadConfigFromXml checks before it reads
            // anything.
            xmlOut.WriteStartElement("NERackmountDevice");
            if (level == 0)
            {
                // Enum ToString writes member names such as NE_RACKMOUNT_8x8, and the loader's
                // switch matches these names.
                xmlOut.WriteAttributeString("Model", this._model.ToString());
                xmlOut.WriteAttributeString("NetMatrixMode", this._netAudioMatrixEnabled.ToString());
                xmlOut.WriteAttributeString("MeterType", this._meterType.ToString());
                xmlOut.WriteAttributeString("FPEnable", this.FrontPanelEnabled.ToString());
            }
            if (level == 0)
            {
                xmlOut.WriteAttributeString("AES3InputInstalled", this._aesInputsInstalled.ToString());
                xmlOut.WriteAttributeString("AES3OutputInstalled", this._aesOutputsInstalled.ToString());
                xmlOut.WriteAttributeString("CNInstalled", this._cobranetInstalled.ToString());
                xmlOut.WriteAttributeString("MicPre1Installed", this._preamp1_4Installed.ToString());
                xmlOut.WriteAttributeString("MicPre2Installed", this._preamp5_8Installed.ToString());
                xmlOut.WriteAttributeString("ESInstalled", this.EthersoundInstalled.ToString());
                xmlOut.WriteAttributeString("DanteInstalled", this._danteInstalled.ToString());
            }            

            // Base settings go inside their own Base element, so the loader can pass that child to
            // base.LoadConfigFromXml.
            xmlOut.WriteStartElement("Base"); base.SaveToXml(xmlOut, level); xmlOut.WriteEndElement();


            // Both logic blocks are written at every level, each tagged with its block number for
            // the loader.
            xmlOut.WriteStartElement("LogicIOBlock");
            xmlOut.WriteAttributeString("Block", "0");
            this._logicBlocks[0].SaveToXml(xmlOut,level);
            xmlOut.WriteEndElement();

            xmlOut.WriteStartElement("LogicIOBlock");
            xmlOut.WriteAttributeString("Block", "1");
            this._logicBlocks[1].SaveToXml(xmlOut, level);
            xmlOut.WriteEndElement();
            

            if (level <= 1)
            {
                xmlOut.WriteStartElement("VCA");
                this._vcas.SaveConfigToXml(xmlOut);
                xmlOut.WriteEndElement();
            }


            // Input DSP 0 is always written. The loader sends DSPNumber values straight to getDSP,
            // while output DSPs add INPUT_DSPS.
            xmlOut.WriteStartElement("INDSP");
            xmlOut.WriteAttributeString("DSPNumber", "0");
            this._inDsps[0].SaveConfigToXml(xmlOut, level);                      
            xmlOut.WriteEndElement();

            if (this.numberInputChannels() > 4)
            {
                xmlOut.WriteStartElement("INDSP");
                xmlOut.WriteAttributeString("DSPNumber", "1");
                this._inDsps[1].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();
            }

            xmlOut.WriteStartElement("OUTDSP");
            xmlOut.WriteAttributeString("DSPNumber", "0");
            this._outDsps[0].SaveConfigToXml(xmlOut, level);
            xmlOut.WriteEndElement();

            if (this.numberOutputChannels() > 4)
            {
                xmlOut.WriteStartElement("OUTDSP");
                xmlOut.WriteAttributeString("DSPNumber", "1");
                this._outDsps[1].SaveConfigToXml(xmlOut,level);
                xmlOut.WriteEndElement();
            }


            // Only the channels the model uses are written, with zero-based Chan numbers. A 4x4
            // writes Input 0-3 and Output 0-3.
            for (int i = 0; i < this.numberInputChannels(); ++i)
            {
                xmlOut.WriteStartElement("Input");
                xmlOut.WriteAttributeString("Chan", i.ToString());
                this._inputs[i].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();
            }
            for (int i = 0; i < this.numberOutputChannels(); ++i)
            {
                xmlOut.WriteStartElement("Output");
                xmlOut.WriteAttributeString("Chan", i.ToString());
                this._outputs[i].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();
            }

            if (_cobranetInstalled && level <= 2)
            {
                xmlOut.WriteStartElement("CobraNet");
                this._cobraNet.SaveToXml(xmlOut, level);
                xmlOut.WriteEndElement();                
            }

            if (EthersoundInstalled && level <= 1)
            {
                xmlOut.WriteStartElement("Ethersound");
                ESControl.SaveToXml(xmlOut, level);
                xmlOut.WriteEndElement();
            }

            // Dante is written as an empty element, and only when EtherSound is installed.
            if (EthersoundInstalled && level <= 1)
            {
                xmlOut.WriteStartElement("Dante");                
                xmlOut.WriteEndElement();
            }
            
            // level < 2 is the same range as level <= 1 used for the VCA and EtherSound elements.
            if(level < 2)
            {
                xmlOut.WriteStartElement("MixerEnabled");                
                    xmlOut.WriteAttributeString("Value", _mixerEnabled.ToString());
                            
                xmlOut.WriteEndElement();
            }

            // RD8C data is written with no wrapper element here.
            if(RD8CRemotesSupported)
            {
                RD8C?.SaveToXml(xmlOut, level);
            }

            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// The root attributes are applied before the child elements. Installed options and matrix
        /// mode are restored from the file only while the device is offline or failed, so a
        /// connected unit's reported hardware is kept; AES3 inputs need the device to be offline.
        /// no_device_update holds !SaveToDevice for the whole load and is reset after base loading,
        /// which may change it.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool ret = false;
            // The first Read should land on the device element. If it does not, every attribute
            // and child is skipped and false is returned.
            xmlIn.Read();            
            no_device_update = !SaveToDevice;
            if ((xmlIn.Name == "NERackmountDevice"))
            {           
                // A model string that matches no case leaves _model unchanged. The model is
                // assigned directly, without modelSet, so DSP cycles and EtherSound sizes are not
                // recalculated here.
                string tmp = xmlIn.GetAttribute("Model");
                if (tmp != null)
                {
                    switch (tmp)
                    {
                        // Accepts older spellings of the 4x4 model name.
                        case "NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4":
                        case "NE_RACKMOUNT_4X4":
                        case "NE_RACKMOUNT_4x4":
                            this._model = NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4;
                            break;
                        case "NE_RACKMOUNT_4x4_GUI":
                            this._model = NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4_GUI;
                            break;
                        case "NE_RACKMOUNT_4x8":
                            this._model = NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8;
                            break;
                        case "NE_RACKMOUNT_4x8_GUI":
                            this._model = NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8_GUI;
                            break;
                        case "NE_RACKMOUNT_8x8":
                            this._model = NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8;
                            break;
                        case "NE_RACKMOUNT_8x8_GUI":
                            this._model = NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8_GUI;
                            break;
                        case "NE_RACKMOUNT_TQP48":
                            this._model = NE_RACKMOUNT_MODEL.NE_RACKMOUNT_TQP48;
                            break;                        
                    }
                }

                tmp = xmlIn.GetAttribute("MeterType");
                if (tmp != null )
                {
                    switch (tmp)
                    {
                        case "METER_TYPE_DBU":
                            // MeterType is set through the property, so all DSPs get the type and
                            // onMeterTypeChange fires when it differs.
                            MeterType = METER_TYPES.METER_TYPE_DBU;
                            break;
                        case "METER_TYPE_FS":
                            MeterType = METER_TYPES.METER_TYPE_FS;
                            break;
                        case "METER_TYPE_VU":
                            MeterType = METER_TYPES.METER_TYPE_VU;
                            break;                        
                    }
                }

                tmp = xmlIn.GetAttribute("FPEnable");
                if (tmp != null)
                {
                    // bool.Parse throws on text other than True or False in any case. Here the
                    // FrontPanelEnabled setter sends the change only when no_device_update is
                    // false, that is, when SaveToDevice is true.
                    FrontPanelEnabled = bool.Parse(tmp);
                }

                tmp = xmlIn.GetAttribute("NetMatrixMode");
                if (tmp != null)
                {
                    if (this._deviceAccess.Offline || this._deviceAccess.Failed)
                    {
                        // Matrix mode is restored before the network options. If EtherSound is
                        // installed later in this load, its setter calls setESChanCount, which
                        // then reads the stored flag together with the now-installed option.
                        this.netAudioMatrix = bool.Parse(tmp);
                    }
                }

                tmp = xmlIn.GetAttribute("AES3InputInstalled");
                if (tmp != null && this._deviceAccess.Offline)
                {
                    this.aes3InputsInstalled = bool.Parse(tmp);
                }
                tmp = xmlIn.GetAttribute("AES3OutputInstalled");
                if (tmp != null)
                {
                    if (this._deviceAccess.Offline || this._deviceAccess.Failed)
                    {
                        this.aes3OutputsInstalled = bool.Parse(tmp);
                    }
                }
                tmp = xmlIn.GetAttribute("CNInstalled");
                if (tmp != null)
                {
                    if (this._deviceAccess.Offline || this._deviceAccess.Failed)
                    {
                        // The network options are applied in the order CobraNet, EtherSound,
                        // Dante, and each true value clears the others. A file marking all three
                        // as installed therefore ends with only Dante.
                        this.cobranetInstalled = bool.Parse(tmp);
                    }
                }
                tmp = xmlIn.GetAttribute("MicPre1Installed");
                if (tmp != null)
                {
                    if (this._deviceAccess.Offline || this._deviceAccess.Failed)
                    {
                        // Preamps 1-4 are applied after AES3 inputs. If both are true in the file,
                        // the preamps win and AES3 inputs are cleared.
                        this.preamp1_4Installed = bool.Parse(tmp);
                    }
                }
                tmp = xmlIn.GetAttribute("MicPre2Installed");
                if (tmp != null)
                {
                    if (this._deviceAccess.Offline || this._deviceAccess.Failed)
                    {
                        this.preamp5_8Installed = bool.Parse(tmp);
                    }
                }
                tmp = xmlIn.GetAttribute("ESInstalled");
                if (tmp != null)
                {
                    if (this._deviceAccess.Offline || this._deviceAccess.Failed)
                    {
                        this.EthersoundInstalled = bool.Parse(tmp);
                    }
                }
                tmp = xmlIn.GetAttribute("DanteInstalled");
                if (tmp != null)
                {
                    if (this._deviceAccess.Offline || this._deviceAccess.Failed)
                    {
                        this.DanteInstalled = bool.Parse(tmp);
                    }
                }
                
                ret = true;
                // A child loader returning false means it already stopped on the next node, so the
                // next loop pass skips its own Read. Only the logic blocks use this.
                bool readNext = true;                
                // The loop reads children until EOF or the closing device element. Unknown element
                // names are passed over.
                do
                {
                    if (readNext)
                    {
                        xmlIn.Read();
                    }
                    else
                    {
                        readNext = true;
                    }
                    if (xmlIn.NodeType == XmlNodeType.Element)
                    {                        
                        switch (xmlIn.Name)
                        {
                            case "Base":
                                // The base loader may change no_device_update, so it is set again
                                // from SaveToDevice right after.
                                base.LoadConfigFromXml(xmlIn, SaveToDevice);
                                no_device_update = !SaveToDevice;
                                break;
                            case "LogicIOBlock":
                                tmp = xmlIn.GetAttribute("Block");
                                if (tmp != null)
                                {
                                    // Negative or non-numeric block numbers throw, because only
                                    // the upper bound is checked.
                                    int channel = Int32.Parse(tmp);
                                    if(channel < LOGICBLOCKS)
                                    {
                                        readNext = this._logicBlocks[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
                                    }
                                }
                                break;
                            case "INDSP":
                                tmp = xmlIn.GetAttribute("DSPNumber");
                                if (tmp != null)
                                {
                                    // Int32.Parse throws on non-numeric text. getDSP returns null
                                    // for indexes of 4 and above, and those elements are skipped.
                                    DalvitraDSP dspTmp = this.getDSP(Int32.Parse(tmp));
                                    if (dspTmp != null)
                                    {
                                        dspTmp.LoadConfigFromXml(xmlIn, SaveToDevice);
                                    }
                                }
                                break;
                            case "OUTDSP":
                                tmp = xmlIn.GetAttribute("DSPNumber");
                                if (tmp != null)
                                {
                                    // Output DSP numbers in the file start at 0 and are shifted
                                    // past the input DSPs to form the getDSP index.
                                    DalvitraDSP dspTmp = this.getDSP(Int32.Parse(tmp) + (INPUT_DSPS));
                                    if (dspTmp != null)
                                    {
                                        dspTmp.LoadConfigFromXml(xmlIn, SaveToDevice);
                                    }
                                }
                                break;
                            case "VCA":
                                this._vcas.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;
                            case "Input":
                                tmp = xmlIn.GetAttribute("Chan");
                                if (tmp != null)
                                {
                                    // Inputs returns null for channels of 8 and above, which skips
                                    // the element. The cast is to the channel's concrete type.
                                    NERackmountInput inTmp = (NERackmountInput)this.Inputs(Int32.Parse(tmp));
                                    if (inTmp != null)
                                    {
                                        inTmp.LoadConfigFromXml(xmlIn, SaveToDevice);                                        
                                    }
                                }
                                break;
                            case "Output":
                                tmp = xmlIn.GetAttribute("Chan");
                                if (tmp != null)
                                {
                                    NERackmountOutput outTmp = (NERackmountOutput)this.Outputs(Int32.Parse(tmp));
                                    if (outTmp != null)
                                    {
                                        outTmp.LoadConfigFromXml(xmlIn, SaveToDevice);                                        
                                    }
                                }
                                break;
                            case "CobraNet":
                                // CobraNet settings load even when the option is not installed,
                                // because _cobraNet always exists.
                                _cobraNet.LoadConfigFromXml(xmlIn, SaveToDevice);                                
                                break;
                            case "Ethersound":
                                // EtherSound settings load only if ESControl exists at this point,
                                // from the ESInstalled attribute or the device's current state.
                                ESControl?.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;
                            case "RD8C":
                                if(RD8CRemotesSupported)
                                {
                                    RD8C?.LoadFromXml(xmlIn, SaveToDevice);
                                }
                                break;
                            case "MixerEnabled":
                                tmp = xmlIn.GetAttribute("Value");
                                if (tmp != null)
                                {
                                    // The mixer flag goes through the mixerEnable property, so the
                                    // confirmation prompt and the cycle check apply during a load.
                                    mixerEnable = bool.Parse(tmp);
                                }
                                break;
                        }
                    }
                }while (!(xmlIn.EOF || (xmlIn.Name == "NERackmountDevice" && xmlIn.NodeType == XmlNodeType.EndElement)));                
            }
            // When the loop stopped on the closing element, that element is consumed, leaving the
            // reader just past this device.
            if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "NERackmountDevice")
            {
                xmlIn.ReadEndElement();
            }
            // Device updates are enabled again whatever the load did, including when the root
            // element was missing.
            no_device_update = false;
            return ret;
        }


        public remoteLevel RemoteLevels { get { return _remoteLevels; } }
        
        /// <summary>
        /// Indexes of LOGICBLOCKS and above give null.
        /// </summary>
        public LogicIO getLogicIOBlock(int blockNum) 
        {
            if (blockNum >= LOGICBLOCKS)
                return null;
            return _logicBlocks[blockNum];
        }

        public int LogicBlocksAvailable
        {
            get
            {
                return LOGICBLOCKS;
            }
        }

        public int LogicPinsPerBlockAvailable
        {
            get
            {
                return LOGICBLOCKPINS;
            }
        }
        
        /// <summary>
        /// Indexes at or past the array length give null.
        /// </summary>
        public AESInput getAES_Input(int receiverNumber)
        {
            if (receiverNumber >= this._AESInputs.Length)
                return null;
            return this._AESInputs[receiverNumber];

        }

        public vcaLevels VCAS { get { return _vcas; } }
        
        /// <summary>
        /// The local state and event change before the message is sent. Echoes from the unit use
        /// setFrontPanelEnabled instead, which does not send again.
        /// </summary>
        public bool FrontPanelEnabled 
        { 
            get
            {
                return _frontPanelEnabled;
            }
            set
            {
                if(_frontPanelEnabled != value)
                {
                    setFrontPanelEnabled(value);
                    if(!no_device_update)
                    {
                        byte[] buf = new byte[3];
                        buf[0] = (byte)CalmeVanConstants.OPT_FRONT_PANEL_CONTROL;
                        buf[1] = (byte)1;
                        if (_frontPanelEnabled)
                        {
                            buf[2] = 1;
                        }
                        else
                        {
                            buf[2] = 0;
                        }
                        _sendUpdate(buf, UpdatePriority.Normal);
                    }                         
                }
            }
        }

        void setFrontPanelEnabled(bool enabled)
        {
            _frontPanelEnabled = enabled;
            onFrontPanelEnabledChange?.Invoke();
        }

        /// <summary>
        /// Channels 0-7 are inputs and 8-15 are outputs. Higher numbers give an empty name or false
        /// mute, and sets for them are ignored. Negative numbers are not checked.
        /// </summary>
        public string getChannelName(int channel)
        {
            // Example: channel 10 is 10 - 8 = output 2, and channel 16 or above gives an empty
            // string.
            if (channel < INCHANNELS)
            {
                return this._inputs[channel].Name;
            }
            else if (channel < TOTALCHANNELS)
            {
                return this._outputs[channel - INCHANNELS].Name;
            }
            return "";
        }
        /// <summary>
        /// These four getters serve one DSP each with local channels 0-3, adding 0 or 4 to reach
        /// the array index. Local channel 4 or above gives an empty name.
        /// </summary>
        public string getChannelNameDSP1(int channel)
        {
            if (channel >= 4) return "";
            return this._inputs[channel].Name;
        }
        public string getChannelNameDSP2(int channel)
        {
            if (channel >= 4) return "";
            return this._inputs[channel + 4].Name;
        }
        public string getChannelNameDSP3(int channel)
        {
            if (channel >= 4) return "";
            return this._outputs[channel].Name;
        }
        public string getChannelNameDSP4(int channel)
        {
            if (channel >= 4) return "";
            return this._outputs[channel + 4].Name;
        }
        /// <summary>
        /// The setters use the same 0-7 and 8-15 split as getChannelName.
        /// </summary>
        public void setChannelName(int channel, string name)
        {
            if (channel < INCHANNELS)
            {
                this._inputs[channel].Name = name;
            }
            else if (channel < TOTALCHANNELS)
            {
                this._outputs[channel - INCHANNELS].Name = name;
            }
        }
        public bool getChannelMute(int channel)
        {
            if (channel < INCHANNELS)
            {
                return this._inputs[channel].Mute;
            }
            else if (channel < TOTALCHANNELS)
            {
                return this._outputs[channel - INCHANNELS].Mute;
            }
            return false;
        }
        public void setChannelMute(int channel, bool mute)
        {
            if (channel < INCHANNELS)
            {
                this._inputs[channel].Mute = mute;
            }
            else if (channel < TOTALCHANNELS)
            {
                this._outputs[channel - INCHANNELS].Mute = mute;
            }
        }

        /// <summary>
        /// AES3 inputs and mic preamps 1-4 exclude each other; installing either clears the other.
        /// The change guard stops the pair from recursing.
        /// </summary>
        public bool aes3InputsInstalled 
        { 
            // Whether the AES3 clock source is offered follows this flag on every real change.
            get
            {
                return this._aesInputsInstalled;
            }
            set
            {
                if (this._aesInputsInstalled != value)
                {
                    this._aesInputsInstalled = value;
                    this.MasterClock.setMasterClockSourceSupported(global::CalmeVan.Dalvitra_Devices.MClk.MCLK_SOURCES.AES3_MCLK, this._aesInputsInstalled);
                    if (this._aesInputsInstalled)
                    {
                        this.preamp1_4Installed = false;
                    }
                    onInstalledOptionsChange?.Invoke();
                }
            }
        }
        /// <summary>
        /// There is no change guard, so every assignment raises onInstalledOptionsChange. The flag
        /// has no effect on clock sources.
        /// </summary>
        public bool aes3OutputsInstalled 
        { 
            get
            {
                return this._aesOutputsInstalled;
            }
            set
            {
                this._aesOutputsInstalled = value;
                onInstalledOptionsChange?.Invoke();
            }
        }
        /// <summary>
        /// CobraNet, Dante and EtherSound exclude each other. The clock source is updated before
        /// the others are cleared, and those setters update it again. The CobraNet and Dante
        /// setters have no change guard, so they fire the options event on every assignment.
        /// </summary>
        public bool cobranetInstalled 
        { 
            // Clock support is recomputed from all three network options, so clearing CobraNet
            // while Dante is installed keeps the network clock source.
            get
            {
                return this._cobranetInstalled;
            }
            set
            {
                this._cobranetInstalled = value;
                this.MasterClock.setMasterClockSourceSupported(global::CalmeVan.Dalvitra_Devices.MClk.MCLK_SOURCES.NETWORK_MCLK, this.NetworkAudioInstalled);
                onInstalledOptionsChange?.Invoke();
                if(this._cobranetInstalled)
                {
                    this.DanteInstalled = false;
                    this.EthersoundInstalled = false;
                }
            }
        }

        /// <summary>
        /// The pattern matches the CobraNet setter: clearing with false does not recurse, and
        /// setting with true clears CobraNet and EtherSound.
        /// </summary>
        public bool DanteInstalled
        {
            get
            {
                return this._danteInstalled;
            }
            set
            {
                this._danteInstalled = value;
                this.MasterClock.setMasterClockSourceSupported(global::CalmeVan.Dalvitra_Devices.MClk.MCLK_SOURCES.NETWORK_MCLK, this.NetworkAudioInstalled);
                onInstalledOptionsChange?.Invoke();
                if (this._danteInstalled)
                {
                    this.cobranetInstalled = false;
                    this.EthersoundInstalled = false;
                }
            }
        }

        /// <summary>
        /// True when any of the three network audio options is installed; it decides network clock
        /// support and netAudioMatrix.
        /// </summary>
        public bool NetworkAudioInstalled
        {
            get
            {
                return this.cobranetInstalled || this.EthersoundInstalled || this.DanteInstalled;
            }
        }

        public bool preamp1_4Installed 
        { 
            get
            {
                return this._preamp1_4Installed;
            }
            set
            {
                if (this._preamp1_4Installed != value)
                {
                    this._preamp1_4Installed = value;
                    if(this._preamp1_4Installed)
                    {
                        // Binds each input's preamp to the PREAMP function of its DSP at the
                        // DSP-local channel number. Removing the option sets it back to null.
                        for (int i = 0; i < 4; ++i)
                        {
                            // For inputs 0-3 this is input DSP 0. The preamp function is looked up
                            // at the DSP-local channel.
                            DalvitraDSP tmp = this.getDSPFromInChan(i);
                            this._inputs[i].preamp = ((preampFunc)tmp.getFunction(tmp.translateProtocolChannelNumber(1, i), DSPFUNCTIONTYPES.PREAMP));
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 4; ++i)
                        {
                            this._inputs[i].preamp = null;
                        }
                    }
                    if (this._preamp1_4Installed)
                    {
                        this.aes3InputsInstalled = false;
                    }
                    onInstalledOptionsChange?.Invoke();
                }
            }
        }
        public bool preamp5_8Installed 
        { 
            get
            {
                return this._preamp5_8Installed;
            }
            set
            {
                if (this._preamp5_8Installed != value)
                {
                    this._preamp5_8Installed = value;
                    // Unlike the 1-4 setter, installing preamps 5-8 does not clear AES3 inputs.
                    if (this._preamp5_8Installed)
                    {
                        for (int i = 4; i < 8; ++i)
                        {
                            DalvitraDSP tmp = this.getDSPFromInChan(i);
                            this._inputs[i].preamp = ((preampFunc)tmp.getFunction(tmp.translateProtocolChannelNumber(1, i), DSPFUNCTIONTYPES.PREAMP));
                        }
                    }
                    else
                    {
                        for (int i = 4; i < 8; ++i)
                        {
                            this._inputs[i].preamp = null;
                        }
                    }    
                    onInstalledOptionsChange?.Invoke();
                }
            }
        }

             

        /// <summary>
        /// The model is read-only here. It changes through modelSet, which runs on device-info
        /// messages, and through XML loading.
        /// </summary>
        public NE_RACKMOUNT_MODEL Model
        {
            get
            {
                return this._model;
            }
        }
        /// <summary>
        /// DSP 0 of each direction always reloads; DSP 1 reloads only when the model uses more than
        /// four channels in that direction.
        /// </summary>
        public void ReloadAllDefaultCycles()
        {
            this._inDsps[0].ReloadDefaultCycles();
            if (this.numberInputChannels() > 4)
            {
                this._inDsps[1].ReloadDefaultCycles();
            }
            this._outDsps[0].ReloadDefaultCycles();
            if (this.numberOutputChannels() > 4)
            {
                this._outDsps[1].ReloadDefaultCycles();
            }
            
        }
        /// <summary>
        /// Reloads the default cycle counts and recalculates only the DSPs the new model uses, then
        /// resizes the EtherSound channel counts.
        /// </summary>
        internal void modelSet(NE_RACKMOUNT_MODEL mdl)
        {
            // The model is set first, so the channel-count checks below and setESChanCount use the
            // new model. The origin text passed to calcCycles names this call.
            this._model = mdl;
            this.ReloadAllDefaultCycles();
            string orgin  = $"modelSet={this._model}";
            this._inDsps[0].calcCycles($"_inDsps[0] {orgin}");
            if(numberInputChannels() > 4) 
                this._inDsps[1].calcCycles($"_inDsps[1] {orgin}");
            this._outDsps[0].calcCycles($"_outDsps[0] {orgin}");
            if (numberOutputChannels() > 4) 
                this._outDsps[1].calcCycles($"_outDsps[1] {orgin}");
			this.setESChanCount();
		}

		/// <summary>
		/// In matrix mode EtherSound takes all eight input slots. Its output count follows the
		/// model's input count instead of its output count.
		/// </summary>
		private void setESChanCount()
		{
            // Example for a 4x8: matrix mode gives 8 ES inputs and 4 ES outputs, while normal mode
            // gives 4 ES inputs and 8 ES outputs.
            if (ESControl != null)
            {
                if(this.netAudioMatrix)
                {
                    this.ESControl.ESInputsLen = INCHANNELS;
                    this.ESControl.ESOutputLen = this.numberInputChannels();
                }
                else
                {
                    this.ESControl.ESInputsLen = this.numberInputChannels();
                    this.ESControl.ESOutputLen = this.numberOutputChannels();
                }
            } 
		}

        /// <summary>
        /// For example, an ne8800 with CobraNet and AES3 inputs reads "ne8800 w/ CN AES/EBU". The
        /// trailing space is trimmed.
        /// </summary>
        public override string ModelName
        {
            // With no network audio and no AES3 option, the bare model name is returned without
            // the w/ part.
            get 
            {                
                string buf = nameFromModel(this._model);
                if (NetworkAudioInstalled || aes3InputsInstalled || aes3OutputsInstalled)
                {
                    buf += " w/ ";
                    if (cobranetInstalled)
                        buf += "CN ";
                    if (EthersoundInstalled)
                        buf += "ES ";
                    if (DanteInstalled)
                        buf += "Dante ";
                    if (aes3InputsInstalled || aes3OutputsInstalled)
                        buf += "AES/EBU ";
                }

                return buf.TrimEnd(' ');
            }
        }

        /// <summary>
        /// Every model other than the two 8x8 variants counts as four-input, the 4x8 and TQP48
        /// models included.
        /// </summary>
        public bool fourInputsInstalled
        {
            get
            {
                return !this.eightInputsInstalled;
            }
        }
        public bool eightInputsInstalled
        {
            get
            {
                return this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8 || this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8_GUI;
            }
        }
        public bool fourOutputsInstalled
        {
            get
            {
                return (this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4 || this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4_GUI);
            }
        }
        public bool eightOutputsInstalled
        {
            get
            {
                return !this.fourOutputsInstalled;
            }
        }

        /// <summary>
        /// Disabling asks the user first, unless device updates are suppressed. Enabling is refused
        /// when any output DSP's spare cycles, plus mixer-bypassed cycles minus mixer-engaged
        /// cycles, fall below 0. On success the change is sent and the method returns. On refusal
        /// onMixerEnableChange still fires so views can restore the old state.
        /// </summary>
        public bool mixerEnable
        {
            // The cycle test uses the mixer function on channel 0 of each output DSP. Example: 10
            // spare cycles, 5 bypassed and 20 engaged give -5, which refuses enabling.
            get
            {
                return this._mixerEnabled;
            }
            set
            {
                if(value != _mixerEnabled)
                {
                    bool cancle = false;
                    if (!value && !this.no_device_update)
                    {
                        if(DalvitraMessageBoxes.MixerDisabledMessage() != DialogResult.Yes)
                        {
                            cancle = true;
                        }
                    }
                    bool cycleWarning = false;
                    for(int i = 0; i < OUTPUT_DSPS && value; ++i)
                    {
                        if(this._outDsps[i].getCyclesAvailable() +  ((mixerFunc)_outDsps[i].getFunction(0, DSPFUNCTIONTYPES.MIXER)).cyclesBypased() - ((mixerFunc)_outDsps[i].getFunction(0, DSPFUNCTIONTYPES.MIXER)).cyclesEngaged() < 0)
                        {
                            cycleWarning = true;
                        }
                    }

                    // Disabling skips the cycle loop because the loop runs only while value is
                    // true. Disabling is therefore refused only when the user declines the prompt.
                    if((value && !cycleWarning) || (!value && !cancle))
                    {
                        setMixerEnable(value);
                        byte[] buf = new byte[3];
                        buf[0] = (byte)CalmeVanConstants.OPT_DSP_MIXER_ENABLE;
                        buf[1] = 1;
                        if (this._mixerEnabled)
                        {
                            buf[2] = 1;
                        }
                        else
                        {
                            buf[2] = 0;
                        }
                        this._sendUpdate(buf, UpdatePriority.Normal);
                        // The early return skips the final event, because setMixerEnable has
                        // already raised onMixerEnableChange.
                        return;
                    }
                    else if(cycleWarning)
                    {
                        DalvitraWarnings.DSPFullMessage(DeviceName);
                    }
                    onMixerEnableChange?.Invoke();
                    
                }
            }
        }

        /// <summary>
        /// Applies the state locally without sending it to the device; used for device echoes and
        /// by the setter.
        /// </summary>
        void setMixerEnable(bool value)
        {
            // Every output DSP gets the flag; input DSPs are not touched.
            this._mixerEnabled = value;
            for (int i = 0; i < _outDsps.Length; ++i)
            {
                this._outDsps[i].mixerEnabled = value;
            }
            onMixerEnableChange?.Invoke();
        }

        /// <summary>
        /// The internal override and the public cobranet property return the same object.
        /// </summary>
        internal override CalmeVan.Dalvitra_Devices.Cobranet.Cobranet HBcobranet
        {
            get
            {
                return this._cobraNet;
            }
        }
        
        public CalmeVan.Dalvitra_Devices.Cobranet.Cobranet cobranet
        {
            get
            {
                return _cobraNet;
            }
        }
        
        /// <summary>
        /// Channels 4-7 come back from the full array even on four-input models. Only indexes of 8
        /// and above return null.
        /// </summary>
        public override DalvitraChannel Inputs(int channel)
        {            
            if (channel >= INCHANNELS)
            {                
                return null;
            }
            return this._inputs[channel];
        }

        public override DalvitraChannel Outputs(int channel)
        {
            if (channel >= OUTCHANNELS)
            {                
                return null;
            }
            return this._outputs[channel];
        }

        /// <summary>
        /// Example: getDSP(3) is 3 - 2 = output DSP 1, and getDSP(4) is null.
        /// </summary>
        public DalvitraDSP getDSP(int i)
        {
            if (i < INPUT_DSPS)
            {
                return this._inDsps[i];
            }
            else if (i < DSPS)
            {
                return this._outDsps[i - INPUT_DSPS];
            }
            return null;
        }
        public override bool hasDSP()
        {            
            return true;
        }
        /// <summary>
        /// Channel / 4 picks the DSP, so channels 0-3 use DSP 0 and 4-7 use DSP 1.
        /// </summary>
        public override DalvitraDSP getDSPFromInChan(int chan)
        {            
            if (chan >= INCHANNELS)
                return null;
            return this._inDsps[chan / 4];
        }

        public override DalvitraDSP getDSPFromOutChan(int chan)
        {
            if (chan >= OUTCHANNELS)
                return null;
            // The same split applies to outputs: output channels 4-7 use output DSP 1.
            return this._outDsps[chan / 4];
        }
        
        /// <summary>
        /// True only for the three GUI model variants.
        /// </summary>
        public bool hasGUI
        {
            get
            {
                return this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4_GUI || this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8_GUI || this._model == NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8_GUI;
            }
        }

        /// <summary>
        /// Clears sub-preset selection on all eight channels in each direction, all four DSPs and
        /// both logic blocks, whatever the model.
        /// </summary>
        public override void clearSubPresetSelected()
        {
            for(int i = 0;i < INCHANNELS;++i)
            {
                _inputs[i].SubPresetSelected = false;
            }
            for(int i = 0;i < OUTCHANNELS;++i)
            {
                _outputs[i].SubPresetSelected = false;
            }

            for(int i = 0;i < INPUT_DSPS;++i)
            {
                _inDsps[i].clearSubPresetSelected();
            }
            for (int i = 0; i < OUTPUT_DSPS; ++i)
            {
                _outDsps[i].clearSubPresetSelected();
            }

            for(int i = 0;i < LOGICBLOCKS;++i)
            {
                _logicBlocks[i].SubPresetSelected = false;
            }
        }


        public wordClock WordClock
        {
            get
            {
                return this._wordClockStatus;
            }
        }
        /// <summary>
        /// Meter polls wait at most 2 ms for the network lock and drop the whole batch if it is
        /// busy; other option batches wait without limit. The lock is always released in the
        /// finally block, and global linking is blocked while options are applied so that echoed
        /// values do not spread to linked devices.
        /// </summary>
        public override void processOptions(List<byte[]> options, bool meter)
        {
           
            if (meter)
            {                
                if (!this.networkLock.WaitOne(2))
                {                    
                    return;
                }
            }
            else
            {
                this.networkLock.WaitOne();
            }
            // The try/finally below makes sure linking is unblocked and the mutex released even
            // when option handling throws.
            this.linkManager.blockGlobalLinking(true);
            try
            {
                // Each DSP receives the whole list and takes the options addressed to it. The
                // CobraNet and EtherSound objects only see the list when installed.
                for (int i = 0; i < INPUT_DSPS; ++i)
                {
                    this._inDsps[i].processOptions(options);
                }
                for (int i = 0; i < OUTPUT_DSPS; ++i)
                {
                    this._outDsps[i].processOptions(options);
                }
                if (cobranetInstalled)
                {
                    this._cobraNet.processOptions(options);
                }
                if (EthersoundInstalled)
                {
                    this.ESControl.processOptions(options);
                }
                // This second pass handles device-level options. Unknown option codes fall through
                // the switch and are ignored.
                for (int i = 0; i < options.Count; ++i)
                {
                    byte[] opt = options[i];
                    switch (opt[0])
                    {
                        case CalmeVanConstants.OPT_DVCA_LEVEL:
                        case CalmeVanConstants.OPT_DVCA_LINK_GROUP:
                        case CalmeVanConstants.OPT_DVCA_NAME:
                            this._vcas.processOption(opt);
                            break;
                        case CalmeVanConstants.OPT_FRONT_PANEL_CONTROL:
                            // Short messages are skipped with continue, which moves to the next
                            // option instead of leaving the switch.
                            if (opt.Length < 3) continue;
                            // The local setters are used here, so values echoed by the unit are
                            // not sent back to it.
                            this.setFrontPanelEnabled(opt[2] > 0);
                            break;
                        case CalmeVanConstants.OPT_DSP_MIXER_ENABLE:
                            if (opt.Length < 3) continue;
                            this.setMixerEnable(opt[2] > 0);
                            break;
                        case CalmeVanConstants.OPT_DSP_CHANNEL_METER:
                            // Any IOMETERSDATA message resets the meter-clear countdown to 20,
                            // even one too short to process further.
                            this._cntToClearMeters = 20;
                            if (opt.Length < 4) continue;
                            // Byte 2 selects the direction, 1 for input and 0 for output, and byte
                            // 3 is the zero-based channel. Channels at or past the array size are
                            // ignored.
                            if (opt[2] == 1 && opt[3] < INCHANNELS)
                            {
                                this._inputs[opt[3]].processOption(opt);
                                
                            }
                            else if (opt[2] == 0 && opt[3] < OUTCHANNELS)
                            {
                                this._outputs[opt[3]].processOption(opt);
                                
                            }
                            break;
                        case CalmeVanConstants.OPT_COBRANET_RX_MAP:
                            // CobraNet receive maps need at least 5 bytes, with the input channel
                            // in byte 2; transmit maps need 3 bytes, with the output channel in
                            // byte 2.
                            if (opt.Length < 5 || opt[2] >= INCHANNELS) continue;
                            this._inputs[opt[2]].processOptionCNMap(opt);
                            break;
                        case CalmeVanConstants.OPT_COBRANET_TX_MAP:
                            if (opt.Length < 3 || opt[2] >= OUTCHANNELS) continue;
                            this._outputs[opt[2]].processOptionCNMap(opt);
                            break;
                        case CalmeVanConstants.OPT_CHANNEL_NAME:
                        case CalmeVanConstants.OPT_MUTE:
                        case CalmeVanConstants.OPT_INPUT_SOURCE:
                        case CalmeVanConstants.OPT_CHAN_COMMENT:
                            if (opt.Length < 4) continue;
                            if (opt[2] == 1 && opt[3] < INCHANNELS)
                            {
                                this._inputs[opt[3]].processOption(opt);
                                
                            }
                            else if (opt[2] == 0 && opt[3] < OUTCHANNELS)
                            {
                                this._outputs[opt[3]].processOption(opt);
                                
                            }
                            break;
                        case CalmeVanConstants.OPT_AES_RECEIVER:
                            // Byte 2 selects the AES receiver and must be below AESRECEIVERS;
                            // logic options use byte 2 as the block index in the same way.
                            if (opt.Length < 4 || opt[2] >= AESRECEIVERS) continue;
                            this._AESInputs[opt[2]].processOption(opt);
                            break;
                        case CalmeVanConstants.OPT_LOGIC_BLOCK:
                        case CalmeVanConstants.OPT_LOGIC_STATE:
                            if (opt.Length < 4 || opt[2] >= LOGICBLOCKS ) continue;
                            this._logicBlocks[opt[2]].processOption(opt);
                            break;
                        // SAMPFREQSRC carries the installed-option bits in byte 4 and the model in
                        // byte 5. Byte 6, holding the EtherSound and Dante bits, is optional, so a
                        // 6-byte message leaves those two options as they were.
                        case CalmeVanConstants.OPT_DEVICE_INFO:
                            if (opt.Length < 6) continue;
                            // The setters run in this order. A true CobraNet bit clears EtherSound
                            // and Dante, and byte 6 can then set them again: bits 0x8 in byte 4
                            // and 0x1 in byte 6 end with EtherSound installed and CobraNet
                            // cleared.
                            this.aes3InputsInstalled = ((opt[4] & 0x10) != 0);
                            this.cobranetInstalled = ((opt[4] & 0x8) != 0);
                            this.aes3OutputsInstalled = ((opt[4] & 0x20) != 0);
                            // The preamp bits are written to the fields directly, bypassing the
                            // preamp1_4Installed and preamp5_8Installed setters. Channel preamp
                            // references are therefore not rebound here, and the setters' clearing
                            // of aes3InputsInstalled does not run.
                            this._preamp1_4Installed = ((opt[4] & 0x40) != 0);
                            this._preamp5_8Installed = ((opt[4] & 0x80) != 0);
                            // modelSet runs after the option bits are applied and before
                            // EtherSound is installed. This order means the channel counts given
                            // to a new Ethersound object, and those from setESChanCount, come from
                            // the new model.
                            this.modelSet((NE_RACKMOUNT_MODEL)opt[5]);
                            if (opt.Length < 7) continue;
                            this.EthersoundInstalled = ((opt[6] & 0x1) != 0);
                            this.DanteInstalled = ((opt[6] & 0x2) != 0);
                            break;
                        case CalmeVanConstants.OPT_MCLK:
                        case CalmeVanConstants.OPT_MCLK_STATUS:
                            // Both clock option codes go to MasterClock, which may raise its
                            // sample-rate event and so reach SetSamplingFreqChange.
                            this.MasterClock.processOption(opt);
                            break;
                        case CalmeVanConstants.OPT_REMOTE_LEVEL:
                            this._remoteLevels.processOptions(opt);
                            break;
                        case CalmeVanConstants.OPT_WORDCLOCK_STATUS:
                            this._wordClockStatus.processOption(opt);
                            break;
                        case CalmeVanConstants.OPT_DSP_NETAUDIO_MATRIX_ENABLE:
                            // The length is not checked here; a 2-byte NETMATRIXMODE message
                            // throws, and the catch below silently ends the rest of the batch.
                            netAudioMatrixSet(opt[2] > 0);
                            break;
                    }
                }
            }
            catch
            {                
            }
            finally
            {
                this.linkManager.blockGlobalLinking(false);
                this.networkLock.ReleaseMutex();
            }
            // The base class handles the same option list only after the lock is released and
            // linking is unblocked.
            base.processOptions(options,meter);
        }
        /// <summary>
        /// Only input DSP 0 is asked for available functions and cycle counts.
        /// </summary>
        internal override void deviceGetAllOptions(List<byte[]> options)
        {                        
            // Queries are added in this order: DSP functions and cycles, base queries, AES
            // receivers, CobraNet (even when not installed), logic blocks, word clock, remote
            // levels, and finally EtherSound when installed.
            this._inDsps[0].getAvailFuncOptions(options);            
            this._inDsps[0].getCyclesOptions(options);

            base.deviceGetAllOptions(options);
            
            for (int i = 0; i < AESRECEIVERS; ++i)
            {
                this._AESInputs[i].deviceGetALLOptions(options);
            }
            this._cobraNet.deviceGetAllOptions(options);
            
            for (int i = 0; i < LOGICBLOCKS; ++i)
            {
                this._logicBlocks[i].deviceGetALLOptions(options);
            }
            this._wordClockStatus.deviceGetALLOptions(options);
            this._remoteLevels.deviceGetALLOptions(options);
            
            if (EthersoundInstalled)
            {
                this.ESControl.deviceGetAllOptions(options);
            }
        }

        /// <summary>
        /// Two-byte messages with a 0 second byte are sent as queries for the mixer, matrix mode
        /// and front panel states.
        /// </summary>
        internal override void deviceGetUserParamOptions(List<byte[]> options)
        {
            // VCA queries come first, then the base user parameters, then the three state queries
            // below.
            _vcas.deviceGetALLOptions(options);
            base.deviceGetUserParamOptions(options);

            byte[] opt = new byte[2];
            opt[0] = (byte)CalmeVanConstants.OPT_DSP_MIXER_ENABLE;
            opt[1] = 0;
            options.Add(opt);

            opt = new byte[2];
            opt[0] = (byte)CalmeVanConstants.OPT_DSP_NETAUDIO_MATRIX_ENABLE;
            opt[1] = 0;
            options.Add(opt);

            opt = new byte[2];
            opt[0] = (byte)CalmeVanConstants.OPT_FRONT_PANEL_CONTROL;
            opt[1] = 0;
            options.Add(opt);
            
        }

        internal override void deviceGetAllSubPresetOptions(List<byte[]> options)
        {
            // Sub-preset options are gathered for all eight channels in each direction and all
            // DSPs, whatever the model, before the base options.
            for (int i = 0; i < INCHANNELS; ++i)
            {
                _inputs[i].deviceGetALLSubPresetOptions(options);
            }
            for (int i = 0; i < OUTCHANNELS; ++i)
            {
                _outputs[i].deviceGetALLSubPresetOptions(options);
            }
            for (int i = 0; i < INPUT_DSPS;++i)
            {
                _inDsps[i].getSubPresetOptions(options);
            }
            for(int i = 0;i < OUTPUT_DSPS;++i)
            {
                _outDsps[i].getSubPresetOptions(options);
            }

            for (int i = 0; i < LOGICBLOCKS; ++i)
            {
                _logicBlocks[i].getSubPresetOptions(options);
            }
            base.deviceGetAllSubPresetOptions(options);
        }

        internal override void deviceGetPresetOptions(List<byte[]> options)
        {
            // Preset options come from every channel and DSP, then the clock, then the base class.
            for (int i = 0; i < INCHANNELS; ++i)
            {
                this._inputs[i].deviceGetALLOptions(options);
            }
            for (int i = 0; i < OUTCHANNELS; ++i)
            {
                this._outputs[i].deviceGetALLOptions(options);
            }
            for (int i = 0; i < INPUT_DSPS; ++i)
            {
                this._inDsps[i].getPresetOptions(options);
            }
            for (int i = 0; i < OUTPUT_DSPS; ++i)
            {
                this._outDsps[i].getPresetOptions(options);
            }
            this.MasterClock.deviceGetALLOptions(options);
            base.deviceGetPresetOptions(options);
        }

        internal override void deviceGetMeters(List<byte[]> options)
        {
            // Channel meters are limited to the channels the model uses, while every DSP and logic
            // block is polled.
            for (int i = 0; i < this.numberInputChannels(); ++i)
            {
                this._inputs[i].channelGetMeters(options);
            }
            for (int i = 0; i < this.numberOutputChannels(); ++i)
            {
                this._outputs[i].channelGetMeters(options);
            }
            for (int i = 0; i < this._inDsps.Length; ++i)
            {
                this._inDsps[i].getMeters(options);
            }
            for (int i = 0; i < this._outDsps.Length; ++i)
            {
                this._outDsps[i].getMeters(options);
            }
            for (int i = 0; i < this._logicBlocks.Length; ++i)
            {
                this._logicBlocks[i].getMeters(options);
            }
        }

        /// <summary>
        /// Each loop stops as soon as any meter source is found pending.
        /// </summary>
        internal override bool deviceHasMetersToGet()
        {
            // The !ret test in each loop condition also skips all later loops once a pending
            // source is found.
            bool ret = false;
            for (int i = 0; !ret && i < numberInputChannels(); ++i)
            {
                ret |= _inputs[i].hasMetersToGet();
            }
            for (int i = 0; !ret && i < numberOutputChannels(); ++i)
            {
                ret |= _outputs[i].hasMetersToGet();
            }
            for (int i = 0; !ret && i < _inDsps.Length; ++i)
            {
                ret |= _inDsps[i].hasMetersToGet();
            }
            for (int i = 0; !ret && i < _outDsps.Length;++i)
            {
                ret |= _outDsps[i].hasMetersToGet();
            }            
            for(int i = 0; !ret && i < LOGICBLOCKS;++i)
            {
                ret |= _logicBlocks[i].hasMetersToGet();
            }
            return ret;
        }

        internal override void deviceClearMeters()
        {
            // Clearing covers whole arrays, so unused channels on smaller models are cleared too.
            for (int i = 0; i < _inputs.Length; ++i)
            {
                _inputs[i].clearMeters();
            }
            for(int i = 0; i < _outputs.Length; ++i)
            {
                _outputs[i].clearMeters();
            }
            for (int i = 0; i < _inDsps.Length; ++i)
            {
                _inDsps[i].clearMeters();
            }
            for (int i = 0; i < _outDsps.Length; ++i)
            {
                _outDsps[i].clearMeters();
            }
            for (int i = 0; i < _logicBlocks.Length; ++i)
            {
                _logicBlocks[i].clearMeters();
            }
        }
           
        /// <summary>
        /// When both lists are null, all channels the model uses are included. If only one list is
        /// null, it is passed on as null.
        /// </summary>
        internal override void dsp_beginBulkUpdate(int[] inputChans, int[] outputChans, UpdatePriority priority = UpdatePriority.High)
        {
            // Example for a 4x8 with both lists null: the inputs become [0,1,2,3] and the outputs
            // [0..7].
            if (inputChans == null && outputChans == null)
            {
                inputChans = new int[numberInputChannels()];                
                for(int i = 0;i < inputChans.Length;++i)
                {
                    inputChans[i] = i;
                }
                outputChans = new int[numberOutputChannels()];
                for (int i = 0; i < outputChans.Length; ++i)
                {
                    outputChans[i] = i;
                }                
            }
            _sendUpdate(getBulkUpdateOpt(true, inputChans, outputChans), priority);
        }

        internal override void dsp_endBulkUpdate(UpdatePriority priority = UpdatePriority.Low)
        {
            // The end message carries no channel lists and defaults to low priority, while the
            // begin message defaults to high.
            _sendUpdate(getBulkUpdateOpt(false, null, null), priority);
        }

        /// <summary>
        /// Returns the enum member name of the model, not the display name from ModelName.
        /// </summary>
        public override string ToString()
        {
            return this._model.ToString();
        }
    }
}
