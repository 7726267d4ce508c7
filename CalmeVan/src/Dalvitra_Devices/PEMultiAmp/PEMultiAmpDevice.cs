/*
 * Models a family of multichannel amplifiers and zone mixers as one networked device. From the
 * model it derives channel counts, the DSP family, product images and option defaults. It holds
 * eight inputs, eight outputs, two DSPs, the VCAs, the master clock, the network audio modules and
 * the Nx fault-pin state, and keeps the installed-option flags consistent with each other. Local
 * changes become option byte arrays (code, data length, data) sent through _sendUpdate unless
 * no_device_update is set. processOptions takes device replies under networkLock and routes them
 * to the DSPs, modules and channels without sending anything back. initDevice creates the child
 * objects that commonInitialization and the Model setter then configure, so those objects must
 * exist first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.Cobranet;
using CalmeVan.Dalvitra_Devices.Ethersound;
using CalmeVan.Dalvitra_Devices.EthRemotes.WR5Eth;
using CalmeVan.CanvasControls;
using GalraZo;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;

namespace CalmeVan.Dalvitra_Devices.PEMultiAmp
{
    /// <summary>
    /// One object serves every MultiAmp, 2-channel, zone mixer, Nx and PE model listed below; the
    /// stored model decides channel counts, DSP family, aux naming and which option paths (RTC,
    /// fault pins, sleep time) are active.
    /// </summary>
    public class PEMultiAmpDevice : AmpDevice, MClkInterface, VCAInterface, IDalvitraDSPDevice, Ethersound.IEthersoundDev, IneWR5target, rtcEventDevice, faultLogDevice
    {
		//*************************************************
		// Member Variables.
		//*************************************************
		private readonly rtcEvents _rtcEvents = new rtcEvents();
        private readonly faultLog _faultLog = new faultLog();

        /// <summary>
        /// One receiver object per AES3 input, indexed by the receiver byte (byte 2) of
        /// OPT_AES_RECEIVER options; getAES_Input returns null from index 4 up.
        /// </summary>
        private readonly AESInput[] _AESInputs = new AESInput[AES3RECEIVERS];
		/// <summary>
		/// Four VCA levels shared by both DSPs; initDevice registers them with the link manager,
		/// and FadersAvailable offers one VCA fader per level.
		/// </summary>
		private readonly vcaLevels _vcas = new vcaLevels(VCACHANNELS);
		/// <summary>
		/// Two DSPs split the channels by chan / VCACHANNELS: DSP 0 handles inputs and outputs 0-3,
		/// DSP 1 handles 4-7. For example, output 6 gives 6 / 4 = 1.
		/// </summary>
		private readonly PEMultiAmpDSP[] _dsp = new PEMultiAmpDSP[MAXDSPS];

		/// <summary>
		/// The supported clock sources are switched on and off by the installed-option setters. A
		/// sampling-rate change reported by the clock reaches every DSP through
		/// MasterClock_onSamplingFreqChange.
		/// </summary>
		public MClk MasterClock { get; } = new MClk();
		
		/// <summary>
		/// processOptions casts the data byte of OPT_AMP_GAIN_SETTING straight into this type, so
		/// these values follow that byte.
		/// </summary>
		public enum AMPGAINSETTINGS
		{
			AMP_GAIN_INVALID = 0,
			AMP_GAIN_26DB = 1,
			AMP_GAIN_32DB = 2,
			AMP_GAIN_1_4V = 3
		}

        /// <summary>
        /// Built in initDevice with channel number i. The loops in this class index all eight slots
        /// whatever the model's input count.
        /// </summary>
        private readonly NERackmountInput[] _inputs = new NERackmountInput[INCHANNELS];
        /// <summary>
        /// Each output wraps an amp channel. initDevice also puts that amp channel into the base
        /// _channels array, so base-class channel code and this output work on the same object.
        /// </summary>
        private readonly AmpDSPInOut_AmpChannel[] _outputs = new AmpDSPInOut_AmpChannel[OUTCHANNELS];
        /// <summary>
        /// A single CobraNet module object; both HBcobranet and cobranet return it. initDevice
        /// wires its updates to _sendUpdate.
        /// </summary>
        private readonly Cobranet.Cobranet _cobraNet = new Cobranet.Cobranet(CalmeVanConstants.CN_MODEL.CMN2, COBRANETRECEIVERS);
        /// <summary>
        /// Eight slots, filled per output index in initDevice and addressed by byte 2 of
        /// OPT_HPF_OPTION options.
        /// </summary>
        private readonly hpfOption[] _hpfOptions = new hpfOption[8];

        private bool _micPreInstalled;              // flag for Mic preamps installed
		private bool _highPassInstalled;            // flag for high pass eq installed
		private bool _aesInputsInstalled;           // flag for AES3 Inputs installed
        private bool _dsp1Installed;                // flag for DSP1 installed
        private bool _dsp2Installed;                // flag for DSP2 installed
        private bool _cobranetInstalled;            // flag for cobranet module installed
        private bool _danteInstalled;               // flags for dante audio network installed
        /// <summary>
        /// Starts true; setMixerEnable copies any new value into both DSPs.
        /// </summary>
        private bool _mixerEnabled = true;

        /// <summary>
        /// Changed only through AmplifierGain, which fires onGainSettingsChange on a real change.
        /// </summary>
        private AMPGAINSETTINGS _gainSettings = AMPGAINSETTINGS.AMP_GAIN_26DB;

        /// <summary>
        /// Slots stay null until the Model setter creates them for the model's input count.
        /// ChannelRefSweepData and the XML load/save paths therefore meet null for unfilled slots.
        /// </summary>
        private readonly neLoadSweepData[] _loadSweepData = new neLoadSweepData[INCHANNELS];

        /// <summary>
        /// Holds the single byte exchanged in OPT_IDLE_SLEEP_TIME; IdleSleepTime sends it,
        /// setSleepTime takes it from the device.
        /// </summary>
        private int _idleSleepTime;

        /// <summary>
        /// One entry per data byte of the last OPT_DIP_SWITCHES reply; null until the first reply
        /// arrives.
        /// </summary>
        public int[] nxDIPSwitch;

        /// <summary>
        /// One entry per data byte of the last OPT_BASEIO_FIRMWARE_REV reply; null until then.
        /// </summary>
        public int[] baseIOFirmware;

        /// <summary>
        /// Null until the first OPT_RTC_TEMPERATURE reply, then the four data bytes read as a
        /// float.
        /// </summary>
        public float? ambientTemperature;
        /// <summary>
        /// Starts at construction time, so the first meter poll of an Nx model already requests a
        /// temperature reading.
        /// </summary>
        private DateTime nextRTCTemperatureReading = DateTime.Now;

		/// <summary>
		/// Bits are combined per fault pin and sent as one byte each, so every value must stay
		/// within a byte.
		/// </summary>
		[Flags]
		public enum NxFault {
			None                = 0x0,
			OverTemperature     = 0x1,
			RailVoltage         = 0x2,
			AveragePower        = 0x4
		}

		/// <summary>
		/// One NxFault mask for each of the four pins. EnableFaultPinSource sends all four
		/// together, and SaveToXml writes them as Pin1 to Pin4.
		/// </summary>
		private NxFault[] faultPinConfiguration = new NxFault[4];

		public event delegateUIEvent onInstalledOptionsChange;  // flag that an option was changed
		public event delegateUIEvent onInstalledDSPChange;      // flag that a dsp option was installed or removed
		public event delegateUIEvent onMixerEnableChange;       // flag that the mixer mode was changed
		/// <summary>
		/// Besides reporting protect changes, a subscriber here makes deviceGetMeters request
		/// protect status and makes deviceHasMetersToGet return true.
		/// </summary>
		public event delegateUIEvent onProtectChange;           // flag that amp protection has changed
		public event delegateUIEvent onGainSettingsChange;      // flag that the gain settings for the amplifier have changed
		/// <summary>
		/// Called with channel, frequency, peak, average and a flag. processOptions decodes these
		/// only when a handler is attached.
		/// </summary>
		public event delegateLoadMonEvent onLoadMonDataRx;      // new data received from DSP analysis routine
		public event delegateUIEvent onESInstallChange;         // flag was set for ethersound install change
		public event delegateUIEvent onSleepTimeChange;
		public event delegateUIEvent onDIPSwitchChange;
		public event delegateUIEvent onAmbientTemperatureChange;

		//*************************************************
		// Public Functions
		//*************************************************


		//*************************************************
		// Class Startup/Shutdown
		//*************************************************
		public PEMultiAmpDevice() : base(CalmeVanConstants.AMP_MODEL.MULTIAMP8250)
		{
		    // Every constructor runs commonInitialization after the base constructor has handled
		    // the model; the parameterless one uses MULTIAMP8250.
		    commonInitialization();
		}
		public PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL model) : base(model)
		{
		    commonInitialization();
		}
		public PEMultiAmpDevice(string deviceGroup, CalmeVanConstants.AMP_MODEL model) : base(deviceGroup, model)
		{
		    commonInitialization();
		}
		public PEMultiAmpDevice(byte[] macAddress, CalmeVanConstants.AMP_MODEL model) : base(macAddress, model)
		{
			commonInitialization();
		}

		/// <summary>
		/// Shared tail of every constructor. It classifies the model, applies zone-mixer defaults,
		/// sets MAXCHANNELS, names the device from ModelName and relabels aux outputs. It indexes
		/// _outputs and the DSPs directly, so the arrays built in initDevice must already be
		/// filled.
		/// </summary>
		private void commonInitialization()
		{
			// Throws IndexOutOfRangeException for any model that initDeviceType does not list, so
			// an unsupported model fails construction here.
			initDeviceType();
            if (isZoneMixer)
			{
				// Only the _70, _100 and _25 zone mixer variants reach this loop. The four plain
				// variants keep their DSP high-pass function as it is.
				if (Model != CalmeVanConstants.AMP_MODEL.ZONEMIXER4125 &&
				    Model != CalmeVanConstants.AMP_MODEL.ZONEMIXER4250 &&
				    Model != CalmeVanConstants.AMP_MODEL.ZONEMIXER8125 &&
				    Model != CalmeVanConstants.AMP_MODEL.ZONEMIXER8250)
				{
                    // For each amp channel, the owning DSP is found and the channel number
                    // translated into its protocol numbering. The HPF function is then set to no
                    // crossover and preset 0, passed to setFunction, and afterwards given type
                    // BW12 and frequency 80.
                    for (int i = 0; i < ampChannels; i++)
                    {
                        var dspNum = (this.getDSPFromOutChan(i) as PEMultiAmpDSP);
                        var c = dspNum.translateProtocolChannelNumber(0, i);
                        var lockFilter = dspNum.getFunction(c, CalmeVanConstants.DSPFUNCTIONTYPES.HPF) as hpfFunc;
                        lockFilter.xType = HPFLPF_CROSSOVER_TYPES.NONE;
                        lockFilter.PresetNumber = 0;
                        dspNum.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.HPF, c, 0, false);
                        lockFilter.hpfType = HPFLPF_TYPE.BW12;
                        lockFilter.hpfFreq = 80;
					}
					
				}

                // Every zone mixer sets the pull-up on all eight outputs, including those above
                // ampChannels on 4-channel models.
                for (int i = 0; i < OUTCHANNELS; i++)
                {
                    _outputs[i].AmpChannel.Pullup = 9760;
                }
			}
            // MAXCHANNELS follows ampChannels. The device name then comes from ModelName, which
            // appends tags for options already flagged.
            initMaxChannel();
            this._deviceName = ModelName;
            this.overwriteOutputChannelNames();
        }

        /// <summary>
        /// Maps each model to the numeric device type that productImageName and the base class
        /// read. Each PE model gets its own type, and any unlisted model throws.
        /// </summary>
        private void initDeviceType()
		{
			switch(_model)
			{
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_70:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_25:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_25:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_100:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_100:
					_deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP;
					break;
				case CalmeVanConstants.AMP_MODEL.AMP800D:
				case CalmeVanConstants.AMP_MODEL.AMP1600D:
				case CalmeVanConstants.AMP_MODEL.AMP2400D:
				case CalmeVanConstants.AMP_MODEL.AMP800D70:
				case CalmeVanConstants.AMP_MODEL.AMP1600D70:
				case CalmeVanConstants.AMP_MODEL.AMP2400D70:
				case CalmeVanConstants.AMP_MODEL.AMP800D25:
				case CalmeVanConstants.AMP_MODEL.AMP800D100:
				case CalmeVanConstants.AMP_MODEL.AMP1600D100:
				case CalmeVanConstants.AMP_MODEL.AMP2400D100:
					_deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.NE_2CHAN_AMP;
					break;
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_70:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_70:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_25:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_25:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_70:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_100:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_100:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_25:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_25:
					_deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.NE_ZONEMIXER;
					break;
				case CalmeVanConstants.AMP_MODEL.NX_75_2:
				case CalmeVanConstants.AMP_MODEL.NX_150_2:
				case CalmeVanConstants.AMP_MODEL.NX_75_4:
				case CalmeVanConstants.AMP_MODEL.NX_150_4:
					_deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.NX_PLATFORM_A;
					break;
				case CalmeVanConstants.AMP_MODEL.NX_400_2:
				case CalmeVanConstants.AMP_MODEL.NX_800_2:
				case CalmeVanConstants.AMP_MODEL.NX_1500_2:
				case CalmeVanConstants.AMP_MODEL.NX_3000_2:
				case CalmeVanConstants.AMP_MODEL.NX_400_4:
				case CalmeVanConstants.AMP_MODEL.NX_800_4:
				case CalmeVanConstants.AMP_MODEL.NX_1500_4:
				case CalmeVanConstants.AMP_MODEL.NX_3000_4:
					_deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.NX_PLATFORM_BC;
					break;
				case CalmeVanConstants.AMP_MODEL.PE2125: _deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.PE_AMP_DSP; break;
				case CalmeVanConstants.AMP_MODEL.PE1260: _deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.PE2_150_AMP_DSP; break;
				case CalmeVanConstants.AMP_MODEL.PE2250: _deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.PE4_150_AMP_DSP; break;
				case CalmeVanConstants.AMP_MODEL.PE4250: _deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.PE4_250_AMP_DSP; break;
				case CalmeVanConstants.AMP_MODEL.PE3206: _deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.PE3206; break;
				case CalmeVanConstants.AMP_MODEL.PE4050cd: _deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.PE4050CD; break;
				case CalmeVanConstants.AMP_MODEL.PE6004: _deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.PE6004; break;
				case CalmeVanConstants.AMP_MODEL.PE7206: _deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.PE7206; break;
				default:
					throw new IndexOutOfRangeException("don't understand model of " + _model);
			}
		}

		/// <summary>
		/// Renames outputs above the amp channels as aux outputs. 2-channel models get Aux A and
		/// Aux B on outputs 2 and 3, and 4-channel models get Aux A to Aux D on outputs 4-7. All
		/// other models keep their names.
		/// </summary>
		private void overwriteOutputChannelNames()
		{
			switch(this.Model)
			{
				default:
					break;
				case CalmeVanConstants.AMP_MODEL.NX_75_2:
				case CalmeVanConstants.AMP_MODEL.NX_150_2:
				case CalmeVanConstants.AMP_MODEL.NX_400_2:
				case CalmeVanConstants.AMP_MODEL.NX_800_2:
				case CalmeVanConstants.AMP_MODEL.NX_1500_2:
				case CalmeVanConstants.AMP_MODEL.NX_3000_2:
				case CalmeVanConstants.AMP_MODEL.AMP800D:
				case CalmeVanConstants.AMP_MODEL.AMP1600D:
				case CalmeVanConstants.AMP_MODEL.AMP2400D:
				case CalmeVanConstants.AMP_MODEL.AMP800D70:
				case CalmeVanConstants.AMP_MODEL.AMP1600D70:
				case CalmeVanConstants.AMP_MODEL.AMP2400D70:
				case CalmeVanConstants.AMP_MODEL.AMP800D25:
				case CalmeVanConstants.AMP_MODEL.AMP800D100:
				case CalmeVanConstants.AMP_MODEL.AMP1600D100:
				case CalmeVanConstants.AMP_MODEL.AMP2400D100:
					this.Outputs(2).Name = "Aux A";
					this.Outputs(3).Name = "Aux B";
					break;
				// additional cases for output chans 4-7
				case CalmeVanConstants.AMP_MODEL.NX_75_4:
				case CalmeVanConstants.AMP_MODEL.NX_150_4:
				case CalmeVanConstants.AMP_MODEL.NX_400_4:
				case CalmeVanConstants.AMP_MODEL.NX_800_4:
				case CalmeVanConstants.AMP_MODEL.NX_1500_4:
				case CalmeVanConstants.AMP_MODEL.NX_3000_4:

				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_25:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_70:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_25:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_100:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_25:
					this.Outputs(4).Name = "Aux A";
					this.Outputs(5).Name = "Aux B";
					this.Outputs(6).Name = "Aux C";
					this.Outputs(7).Name = "Aux D";
					break;
			}
		}

		/// <summary>
		/// Dispose the base amp class and any children holding unmanaged resources
		/// </summary>
		public override void Dispose(bool disposing)
		{
			// Children are disposed before base.Dispose. The loops expect every slot filled, which
			// initDevice does for all three arrays.
			for (int i = 0; i < _inputs.Length; i++) _inputs[i].Dispose();
			for (int i = 0; i < _outputs.Length; i++) _outputs[i].Dispose();
			for (int i = 0; i < _dsp.Length; i++) _dsp[i].Dispose();
			base.Dispose(disposing);
		}

		#region Network Support Methods

		/// <summary>
		/// Creates every child object and wires it to this device's access object and _sendUpdate,
		/// then calls base.initDevice. After that it connects the master clock, link manager, VCAs
		/// and network modules. Channel and DSP objects are created before the base call; clock,
		/// link and module wiring comes after it.
		/// </summary>
		protected override void initDevice()
		{
			CHANNELS = AMPCHANS;
			_WR5Supported = true;
			initArrays();
			_rd8cSupported = true;
			_enableIPOnly = true;
			_enableAudioOnly = true;
			_enableAudioParamChange = true;
			_enableLevelChange = false;
			_enablePresetRecallChange = true;
			_enableInputDSPOnly = true;
			_enableOutputDSPOnly = true;
			_supportsSubPresets = true;
			_presetSupported = true;
			// Capability flags for the base class, set before the channels are built; _presets
			// takes PRESETS (31).
			_presets = PRESETS;

			int i;
			for (i = 0; i < INCHANNELS; i++)
			{
				_inputs[i] = new NERackmountInput(i, i);
				_inputs[i].DeviceAccess = this.deviceAccess;
				_inputs[i].updateDevice = this._sendUpdate;
			}

			for (i = 0; i < OUTCHANNELS; i++)
			{
				// Output i gets global channel number i + INCHANNELS, so 8-15. Its
				// PEMultiAmpChannel is also stored in _channels[i].
				_outputs[i] = new AmpDSPInOut_AmpChannel(i, DalvitraChannel.ChannelType.Output, i + INCHANNELS, true, new PEMultiAmpChannel(i));
				_channels[i] = _outputs[i].AmpChannel;
				_channels[i].DeviceAccess = this.deviceAccess;

				_hpfOptions[i] = new hpfOption(i); 
				_hpfOptions[i].sendUpdate = _sendUpdate;
			}

			for (i = 0; i < MAXDSPS; i++)
			{
				// DSP i covers VCACHANNELS (4) channels starting at i * 4, so DSP 0 starts at 0
				// and DSP 1 at 4. Each DSP inherits the current sub-preset support, sampling rate
				// and device access, and is added to the master clock.
				_dsp[i] = new PEMultiAmpDSP(this, VCACHANNELS, i * VCACHANNELS, dspCycles.DspFamily.Other);
				_dsp[i].SubPresetsSupported = _supportsSubPresets;
				_dsp[i].SamplingFreq = (int)_samplingFreq;
				_dsp[i].deviceAccess = this.deviceAccess;

				_dsp[i].deviceUpdate = _sendUpdate;
				_dsp[i].deviceUpdates = _sendUpdates;
				// DSP-driven bulk changes are bracketed on the wire by dsp_beginBulkUpdate and
				// dsp_endBulkUpdate.
				_dsp[i].beginBulkUpdate += new delegateBulkUpdate(dsp_beginBulkUpdate);
				_dsp[i].endBulkUpdate += new delegateEndBulkUpdate(dsp_endBulkUpdate);
				_dsp[i].RD8CAtMixerSupported = true;
				MasterClock.addDSP(_dsp[i]);
			}

			//now that we've created the objects, assign them delegate functions to override base class
			_dsp[0].getChannelNameFunc = new delegateGetChanNameEvent(getChannelNameDSP1);
			_dsp[1].getChannelNameFunc = new delegateGetChanNameEvent(getChannelNameDSP2);
			_dsp[0].getChannelSubPresetSelectedFunc = new delegateGetChanMuteEvent(getSubPresetChanSelectedDSP1);
			_dsp[1].getChannelSubPresetSelectedFunc = new delegateGetChanMuteEvent(getSubPresetChanSelectedDSP2);
			_dsp[0].setChannelSubPresetSelectedFunc = new delegateChanMuteEvent(setSubPresetChanSelectedDSP1);
			_dsp[1].setChannelSubPresetSelectedFunc = new delegateChanMuteEvent(setSubPresetChanSelectedDSP2);

			for (i = 0; i < AES3RECEIVERS; i++)
			{
				// Every AES3 receiver is created enabled and numbered by its index.
				_AESInputs[i] = new AESInput((byte)i);
				_AESInputs[i].AES_Enabled = true;
			}

			base.initDevice();
			MasterClock.onSamplingFreqChange += new delegateUIEvent(MasterClock_onSamplingFreqChange);
			MasterClock.Access = _deviceAccess;
			MasterClock.SendUpdate = this._sendUpdate;
			// One link group per channel: INCHANNELS + OUTCHANNELS = 16.
			_linkManager.NumberLinkGroups = TOTALCHANNELS;
			for (i = 0; i < MAXDSPS; i++)
			{
				_linkManager.addDSP(_dsp[i]);
			}
			_linkManager.addVCA(_vcas);
			//initialize master clock sources supported
			MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.WORDCLOCK_MCLK, false);
			MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AES3_MCLK, false);
			MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.NETWORK_MCLK, false);
			MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.INTERNAL_MCLK, false);
			MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK, true);
			
			_vcas.SendUpdate = this._sendUpdate;
			_cobraNet.updateDevice += new deviceUpdate(_sendUpdate);
			// CobraNet starts at the current device sampling rate; SetSamplingFreqChange updates
			// it later.
			_cobraNet.fixedCobraNetSamplingFreq = _samplingFreq;
			_rtcEvents.SendUpdate = this._sendUpdate;
            _faultLog.SendUpdate = this._sendUpdate;
		}

		//*************************************************
		// Properties
		//*************************************************
		public override bool supportsRD16M
        {
			get
			{
				return true;
			}
        }

        private void MasterClock_onSamplingFreqChange()
        {
            // Passes true as fromNetwork, so a rate change reported by the clock skips the
            // confirmation dialog in SetSamplingFreqChange.
            SetSamplingFreqChange(MasterClock.currentSampleFreq, true);
        }

		// the name to be used in product image names
		private string productImageName()
		{
			// Builds the image-name prefix from the device type and channel count. A ZONEMIXER8250
			// (NE_ZONEMIXER, 8 amp channels) gives pema-8chan, and an NX_75_2 gives nxA-2chan.
			// Unlisted types give unknown.
			switch((GalraZo.DalvitraConstants.DEVICE_TYPE)DeviceType)
			{
				case GalraZo.DalvitraConstants.DEVICE_TYPE.AMPZONEMIXER6:
				case GalraZo.DalvitraConstants.DEVICE_TYPE.AMPZONEMIXER7:
					return "pe";
				case GalraZo.DalvitraConstants.DEVICE_TYPE.AMP:
					return "ne-" + (ampChannels > 4 ? "8chan" : "4chan");
				case GalraZo.DalvitraConstants.DEVICE_TYPE.NE_2CHAN_AMP:
					return "ne-2chan";
				case GalraZo.DalvitraConstants.DEVICE_TYPE.NE_ZONEMIXER:
					return "pema-" + (ampChannels > 4 ? "8chan" : "4chan");
				case GalraZo.DalvitraConstants.DEVICE_TYPE.NX_PLATFORM_A:   
				case GalraZo.DalvitraConstants.DEVICE_TYPE.NX_PLATFORM_BC:
					return ((isNx_PlatformA) ? "nxA-" : "nx-") + (ampChannels > 2 ? "4chan" : "2chan");
				case GalraZo.DalvitraConstants.DEVICE_TYPE.VT:
				case GalraZo.DalvitraConstants.DEVICE_TYPE.VT_D:
				default:
					return "unknown";
			}
		}

		public override Bitmap deviceFrontImage
		{
			get
			{
				// The image name is the prefix plus -front or -rear, for example pema-8chan-front.
				return ImageLibrary.Images.ProductImage(productImageName() + "-front");
			}
		}
		public override Bitmap deviceRearImage
		{
			get
			{
				return ImageLibrary.Images.ProductImage(productImageName() + "-rear");
			}
		}


		/// <summary>
		/// Device control window Properties
		/// </summary>
		public Form dspEnableControlWindow { get; set; }

		/// <summary>
		/// Returns number of DSP inputs installed
		/// </summary>
		public int installedDSPInputs
		{
			// Only dsp1Installed is checked; when it is set, every input channel of the model
			// counts as a DSP input.
			get { return dsp1Installed ? numberInputChannels() : 0; }
		}
		/// <summary>
		/// Returns number of DSP outputs installed
		/// </summary>
		public int installedDSPOutputs
		{
			get { return dsp1Installed ? numberOutputChannels() : 0; }
		}
		/// <summary>
		/// returns flag for bridged mode
		/// </summary>
		public override bool Bridged(int chan)
		{
			// Channels pair up as 0-1, 2-3 and so on, and _mode holds one bit per pair. Channel 5
			// is in pair 2, so bit 1 << 2 = 4 is tested.
			int pair = chan / 2;
			return ((_mode & (1 << pair)) != 0);
		}

		public void BridgedSet(int chan, bool bridge)
		{
			// this is only assigned for the Zone Mixer and Nx products
			if (!isZoneMixer && !isNx)
				return;

			// Nothing happens when the pair is already in the requested state. The new mask goes
			// through the Mode property. The option then carries two data bytes, the model and the
			// whole mode mask, so every pair's state is sent, not only the changed one.
			if (Bridged(chan) != bridge)
			{
				int pair = chan / 2;
				int tempMode = _mode;
				if(bridge == true)
				{
						tempMode |= 1 << pair;
					}
					else
					{
						tempMode &= ~(1 << pair);
				}
				this.Mode = tempMode;
				if (!no_device_update)
				{
					byte[] opt = new byte[4];
					opt[0] = (byte)CalmeVanConstants.OPT_AMP_MODE;
					opt[1] = (byte)2;
					opt[2] = (byte)this._model;
					opt[3] = (byte)this._mode;
					_sendUpdate(opt, UpdatePriority.Normal);
				}
			}
		}

		public override CalmeVanConstants.AMP_MODEL Model
		{
			get
			{
				return _model;
			}
			// Setting the model re-derives everything that depends on it: MAXCHANNELS, the DSP
			// family and per-channel scale values, zone-mixer and Nx defaults, overheads and
			// default cycles for installed DSPs, missing load-sweep buffers, and finally a cycle
			// count. Only the assignment itself is inside the lock.
			internal set
			{
				lock (this)
				{
					_model = value;
				}

				initMaxChannel();

				// Models missing from this switch, the PE models among them, keep DspFamily.Other
				// and get no channel setup.
				dspCycles.DspFamily dspFamily = dspCycles.DspFamily.Other;

				switch (_model)
				{
					case CalmeVanConstants.AMP_MODEL.MULTIAMP4250:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP8250:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_70:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_25:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_25:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_100:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_100:
						dspFamily = dspCycles.DspFamily.AmpMulti;
						for (int i = 0; i < (this.numberOutputChannels()); i++)
							this.Channel(i).setCurrentScaleValue(682);
						break;
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_70:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_70:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_100:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_100:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_25:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_25:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_70:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_100:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_100:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_25:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_25:
						dspFamily = dspCycles.DspFamily.AmpMultiZone;
						// Zone mixers always carry both DSPs and mic preamps. Setting
						// micPreInstalled true also clears the AES3 flag.
						this.dsp1Installed = true;
						this.dsp2Installed = true;
						this.micPreInstalled = true;
                        _dsp[0].isPemaFlavorDSP = true;
                        _dsp[1].isPemaFlavorDSP = true;
                        for (int i = 0; i < (this.numberOutputChannels()); i++)
						{
							this.Channel(i).setCurrentScaleValue(1023);
							this.Channel(i).maxTotalAtten = 100;	// different maximum than MultiAmp firmware 5.
						}
						break;
					case CalmeVanConstants.AMP_MODEL.NX_75_2:
					case CalmeVanConstants.AMP_MODEL.NX_150_2:
					case CalmeVanConstants.AMP_MODEL.NX_75_4:
					case CalmeVanConstants.AMP_MODEL.NX_150_4:
						dspFamily = dspCycles.DspFamily.AmpNxEth_A;
						this.nxSeriesCommonSetup();
						break;
					case CalmeVanConstants.AMP_MODEL.NX_400_2:
					case CalmeVanConstants.AMP_MODEL.NX_800_2:
					case CalmeVanConstants.AMP_MODEL.NX_1500_2:
					case CalmeVanConstants.AMP_MODEL.NX_3000_2:
					case CalmeVanConstants.AMP_MODEL.NX_400_4:
					case CalmeVanConstants.AMP_MODEL.NX_800_4:
					case CalmeVanConstants.AMP_MODEL.NX_1500_4:
					case CalmeVanConstants.AMP_MODEL.NX_3000_4:
						dspFamily = dspCycles.DspFamily.AmpNxEth_BC;
						this.nxSeriesCommonSetup();
						break;
					case CalmeVanConstants.AMP_MODEL.AMP800D:
					case CalmeVanConstants.AMP_MODEL.AMP1600D:
					case CalmeVanConstants.AMP_MODEL.AMP2400D:
					case CalmeVanConstants.AMP_MODEL.AMP800D70:
					case CalmeVanConstants.AMP_MODEL.AMP1600D70:
					case CalmeVanConstants.AMP_MODEL.AMP2400D70:
					case CalmeVanConstants.AMP_MODEL.AMP800D25:
					case CalmeVanConstants.AMP_MODEL.AMP800D100:
					case CalmeVanConstants.AMP_MODEL.AMP1600D100:
					case CalmeVanConstants.AMP_MODEL.AMP2400D100:
						dspFamily = dspCycles.DspFamily.Ne2Chan;
						for (int i = 0; i < (this.numberOutputChannels()); i++)
							this.Channel(i).setCurrentScaleValue(1023);
						break;
				}

				// Overheads are reloaded only for DSPs flagged installed, so this step must follow
				// the install flags set in the switch above.
				if (dsp1Installed)
				{
					reloadOverheads(_dsp[0], dspFamily);
				}
				if (dsp2Installed)
				{
					reloadOverheads(_dsp[1], dspFamily);
				}

				ReloadAllDefaultCycles();

				// Buffers are created only for empty slots, so a later model change keeps existing
				// sweep data. The constructor flag is true only for 2-input models.
				for (int i = 0; i < numberInputChannels(); i++)
					if (_loadSweepData[i] == null)
						_loadSweepData[i] = new neLoadSweepData(numberInputChannels() == 2);
				var modelStr = string.Format("Model={0}", _model);
				if (dsp1Installed)
				{
					// Cycle counts are recalculated only for installed DSPs, labelled with the DSP
					// index and model for the DSP's own use.
					_dsp[0].calcCycles("dsp[0] " + modelStr);
				}
				if (dsp2Installed)
				{
					_dsp[1].calcCycles("dsp[1] " + modelStr);
				}
			}
		}

		// settings that are common to all new Nx ethernet-only series amps
		private void nxSeriesCommonSetup()
		{
			// Nx models have no mic preamps and lose the AUTO clock source. Their amp channels are
			// switched to report temperature in Celsius.
			this.micPreInstalled = false;
			if(_dsp.Length > 1)
				_dsp[0].isNxFlavorDSP = true;	// Nx series amps installed with two DSPs treat it as one contiguous device rather than two.
			MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK, false);		// removes "AUTO" in master clock source selection

			for (int i = 0; i < (this.numberOutputChannels()); i++)
			{
				this.Channel(i).setCurrentScaleValue(1023);
				this.Channel(i).maxTotalAtten = 100;	// different maximum than MultiAmp firmware 5.
				(this.Channel(i) as PEMultiAmpChannel).amplifierReportCelsius = true;
			}
		}

		/// <summary>
		/// Stores the family on the DSP and looks up its system overhead and bypassed-channel cost.
		/// The engaged-channel cost also depends on the DSP's MAXSLOT.
		/// </summary>
		private void reloadOverheads(PEMultiAmpDSP dsp, dspCycles.DspFamily dspFamily)
		{
			dsp.dspFamily = dspFamily;
			dsp.DSPOverhead = dspCycles.Lookup(dspFamily, "CYCLES_SYSTEM_OVERHEAD");
			dsp._channelOverheadBypassed = dspCycles.Lookup(dspFamily, "CYCLES_CHAN_BYPASSED");
			dsp._channelOverhead = dspCycles.CYCLES_CHAN_ENGAGED(dspFamily, dsp.MAXSLOT);
		}
		public void ReloadAllDefaultCycles()
		{
			// Only DSPs flagged installed reload their default cycles.
			if (dsp1Installed)
			{
				_dsp[0].ReloadDefaultCycles();
			}
			if (dsp2Installed)
			{
				_dsp[1].ReloadDefaultCycles();
			}
		}

		public bool isZoneMixer
		{
			get
			{
				// True for all sixteen zone mixer models: 4125, 4250, 8125 and 8250, each in
				// plain, _70, _100 and _25 form.
				return (_model == CalmeVanConstants.AMP_MODEL.ZONEMIXER4250 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_70 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER8250 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_70 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_25 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_100 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_100 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_25 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER4125 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER8125 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_70 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_25 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_100 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_100 ||
				        _model == CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_25);
			}
		}

		public bool isNx_PlatformA
		{
			get
			{
				// Platform A is the 75 and 150 models, B the 400 and 800, C the 1500 and 3000,
				// each in 2- and 4-channel form.
				return _model == CalmeVanConstants.AMP_MODEL.NX_75_2 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_150_2 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_75_4 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_150_4;
			}
		}

		public bool isNx_PlatformB
		{
			get
			{
				return _model == CalmeVanConstants.AMP_MODEL.NX_400_2 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_800_2 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_400_4 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_800_4;
			}
		}

		public bool isNx_PlatformC
		{
			get
			{
				return _model == CalmeVanConstants.AMP_MODEL.NX_1500_2 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_3000_2 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_1500_4 ||
				       _model == CalmeVanConstants.AMP_MODEL.NX_3000_4;
			}
		}

		public bool isNEMulti
		{
			get
			{
				return _model == CalmeVanConstants.AMP_MODEL.MULTIAMP4250 ||
				       _model == CalmeVanConstants.AMP_MODEL.MULTIAMP4250_100 ||
				       _model == CalmeVanConstants.AMP_MODEL.MULTIAMP4250_25 ||
				       _model == CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70 ||
				       _model == CalmeVanConstants.AMP_MODEL.MULTIAMP8250 ||
				       _model == CalmeVanConstants.AMP_MODEL.MULTIAMP8250_100 ||
				       _model == CalmeVanConstants.AMP_MODEL.MULTIAMP8250_25 ||
				       _model == CalmeVanConstants.AMP_MODEL.MULTIAMP8250_70;
			}
		}

		public bool isNx
		{
			get
			{
                // True for any of the three platforms. It gates sleep time, fault pins, DIP
                // switches, temperature readings and RTC handling throughout this class.
                return isNx_PlatformA || isNx_PlatformB || isNx_PlatformC;
			}
		}

		public bool is2Chan
		{
			get
			{
				// True for the ten AMP800D, AMP1600D and AMP2400D variants listed.
				return (_model == CalmeVanConstants.AMP_MODEL.AMP800D ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP800D100 ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP800D70 ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP800D25 ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP1600D ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP1600D100 ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP1600D70 ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP2400D ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP2400D100 ||
				        _model == CalmeVanConstants.AMP_MODEL.AMP2400D70);
				
			}
		}

		/// <summary>
		/// Keeps MAXCHANNELS equal to ampChannels. When EtherSound is present, it sizes EtherSound
		/// to all eight inputs and no outputs. LoadConfigFromXml calls it after every node, so a
		/// model read from XML is picked up.
		/// </summary>
		protected virtual void initMaxChannel()
		{
			this.MAXCHANNELS = ampChannels;
			if (this.ESControl != null)
			{
				ESControl.ESInputsLen = INCHANNELS;
				ESControl.ESOutputLen = 0;
			}
		}

		public override string ModelName
		{
			get
			{
				// Appends installed options to the base name, for example base name w/ CN, AES/EBU
				// when CobraNet and AES3 are fitted. DSP is not listed for zone mixers and Nx
				// models.
				var temp = base.ModelName;
                var options_list = new List<string>();
                if (this.dsp1Installed || this.dsp2Installed)
				{
					if (this.isZoneMixer == false && this.isNx == false)
					{
						options_list.Add("DSP");
					}
				}
				if (this.cobranetInstalled)
				{
					options_list.Add("CN");
				}
				if (this.EthersoundInstalled)
				{
					options_list.Add("ES");
				}
				if (this.DanteInstalled)
				{
					options_list.Add("Dante");
				}
				if (this.aes3InputsInstalled)
				{
					options_list.Add("AES/EBU");
				}
                if (options_list.Count > 0)
				{
					temp += " w/ " + string.Join(", ", options_list.ToArray());
				}
				return temp;
			}
		}

		public override int ampChannels
		{
			get
			{
				// Counts amplified channels. The 2-channel and Nx _2 models give 2. The 4xxx
				// MultiAmps, 4xxx zone mixers and Nx _4 models give 4. Everything else, including
				// the 8xxx models and the PE models, gives 8.
				int returnVal = AMPCHANS;

				switch (_model)
				{
					case CalmeVanConstants.AMP_MODEL.AMP800D:
					case CalmeVanConstants.AMP_MODEL.AMP1600D:
					case CalmeVanConstants.AMP_MODEL.AMP2400D:
					case CalmeVanConstants.AMP_MODEL.AMP800D70:
					case CalmeVanConstants.AMP_MODEL.AMP1600D70:
					case CalmeVanConstants.AMP_MODEL.AMP2400D70:
					case CalmeVanConstants.AMP_MODEL.AMP800D25:
					case CalmeVanConstants.AMP_MODEL.AMP800D100:
					case CalmeVanConstants.AMP_MODEL.AMP1600D100:
					case CalmeVanConstants.AMP_MODEL.AMP2400D100:
						returnVal = 2;
						break;
					// additional cases for output chans 4-7
					case CalmeVanConstants.AMP_MODEL.MULTIAMP4250:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_25:
					case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_100:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_70:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_100:
					case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_25:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_100:
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_25:
						returnVal = 4;
						break;
					case CalmeVanConstants.AMP_MODEL.NX_75_2:
					case CalmeVanConstants.AMP_MODEL.NX_150_2:
					case CalmeVanConstants.AMP_MODEL.NX_400_2:
					case CalmeVanConstants.AMP_MODEL.NX_800_2:
					case CalmeVanConstants.AMP_MODEL.NX_1500_2:
					case CalmeVanConstants.AMP_MODEL.NX_3000_2:
						returnVal = 2;
						break;
					case CalmeVanConstants.AMP_MODEL.NX_75_4:
					case CalmeVanConstants.AMP_MODEL.NX_150_4:
					case CalmeVanConstants.AMP_MODEL.NX_400_4:
					case CalmeVanConstants.AMP_MODEL.NX_800_4:
					case CalmeVanConstants.AMP_MODEL.NX_1500_4:
					case CalmeVanConstants.AMP_MODEL.NX_3000_4:
						returnVal = 4;
						break;
					default:
						returnVal = 8;
						break;
				}

				return returnVal;
			}
		}

		public override int numberInputChannels()
		{
			// Every zone mixer reports eight inputs, even in 4-channel form. The 4xxx MultiAmps
			// report four, and Nx models follow their 2 or 4 suffix. Every other model, including
			// 2-channel and PE models, reports two.
			switch(_model)
			{
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_70:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_25:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_70:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_70:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_25:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_25:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_70:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_100:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_100:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_25:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_25:
					return 8;
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_25:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_100:
					return 4;
				case CalmeVanConstants.AMP_MODEL.NX_75_2:
				case CalmeVanConstants.AMP_MODEL.NX_150_2:
				case CalmeVanConstants.AMP_MODEL.NX_400_2:
				case CalmeVanConstants.AMP_MODEL.NX_800_2:
				case CalmeVanConstants.AMP_MODEL.NX_1500_2:
				case CalmeVanConstants.AMP_MODEL.NX_3000_2:
					return 2;
				case CalmeVanConstants.AMP_MODEL.NX_75_4:
				case CalmeVanConstants.AMP_MODEL.NX_150_4:
				case CalmeVanConstants.AMP_MODEL.NX_400_4:
				case CalmeVanConstants.AMP_MODEL.NX_800_4:
				case CalmeVanConstants.AMP_MODEL.NX_1500_4:
				case CalmeVanConstants.AMP_MODEL.NX_3000_4:
					return 4;
				default:
					return 2;
			}
		}

		
		public override int numberOutputChannels()
		{
			// Eight outputs for the 8xxx MultiAmps and every zone mixer, four for all other
			// models. A 2-channel Nx therefore has two amp channels plus the two aux outputs named
			// in overwriteOutputChannelNames.
			switch(_model)
			{
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_70:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_25:
				case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_70:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_70:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_100:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_25:
				case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_25:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_70:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_100:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_100:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_25:
                case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_25:
					return 8;
				case CalmeVanConstants.AMP_MODEL.NX_75_2:
				case CalmeVanConstants.AMP_MODEL.NX_150_2:
				case CalmeVanConstants.AMP_MODEL.NX_400_2:
				case CalmeVanConstants.AMP_MODEL.NX_800_2:
				case CalmeVanConstants.AMP_MODEL.NX_1500_2:
				case CalmeVanConstants.AMP_MODEL.NX_3000_2:
					return 4;
				case CalmeVanConstants.AMP_MODEL.NX_75_4:
				case CalmeVanConstants.AMP_MODEL.NX_150_4:
				case CalmeVanConstants.AMP_MODEL.NX_400_4:
				case CalmeVanConstants.AMP_MODEL.NX_800_4:
				case CalmeVanConstants.AMP_MODEL.NX_1500_4:
				case CalmeVanConstants.AMP_MODEL.NX_3000_4:
					return 4;
				default:
					return 4;
			}

		}

		public override int outputChannelNumberOffset()
		{
			// Output channels follow the eight inputs in device-wide numbering, as getChannelName
			// also assumes.
			return 8;
		}

		public override SortedList RD16MFadersAvailable(bool getInputs, bool getOutputs, string suffix)
		{
			// Adds one RD16M fader reference per input and/or output channel of this model; the
			// input and output calls differ only in their fourth argument.
			SortedList temp = new SortedList();
			if (getInputs)
				AddRD16MFaderRef(temp, numberInputChannels(), (byte)0, 1, suffix);
			if (getOutputs)
				AddRD16MFaderRef(temp, numberOutputChannels(), (byte)0, (byte)0, suffix);
			return temp;
		}

		#endregion

		#region Device Control
		public override void CalculateDSPCycles()
		{
			// Recounts cycles on both DSPs, installed or not. It throws EDSPCycleCount with the
			// count as soon as a DSP has one cycle or fewer left, so DSP 1 is not checked if DSP 0
			// throws.
			foreach (var dspItem in _dsp)
			{
				dspItem.calcCycles("CalculateDSPCycles()");
				int tempCycles = dspItem.getCyclesAvailable();
				if (tempCycles <= 1)
				{
					throw new EDSPCycleCount("DSP Cycle Count Exceeded!", tempCycles);
				}
			}
		}

		public override void ClearAllDSPBlocks()
		{
			// Runs bulkUpdateAndClear for both DSP objects, installed or not.
			foreach (DalvitraDSP dspItem in _dsp)
			{
				this.bulkUpdateAndClear(dspItem);				
			}
		}

		public int IdleSleepTime
		{
			get	{ return _idleSleepTime; }
			set
			{
				// Only a real change is stored and sent. The option carries the value as one byte.
				// The device-reply path uses setSleepTime instead, which stores and notifies
				// without sending.
				if (_idleSleepTime != value)
				{
					setSleepTime(value);

                    if (!no_device_update)
						_sendUpdate(new byte[] {(byte)CalmeVanConstants.OPT_IDLE_SLEEP_TIME,
												0x01,
                                                (byte)_idleSleepTime }, UpdatePriority.Normal);
				}
			}
		}

		private void setSleepTime(int value)
		{
			// The event fires only on a real change, both for local sets and for device replies.
			if (_idleSleepTime != value)
			{
				_idleSleepTime = value;
				this.onSleepTimeChange?.Invoke();
			}
		}

		protected void setDIPSwitch(int[] switches)
		{
			// Replaces the whole array and notifies, with no comparison against the previous
			// switches.
			nxDIPSwitch = switches;
			this.onDIPSwitchChange?.Invoke();
		}

		protected void setBaseIOFirmwareRev(int[] revs)
		{
			baseIOFirmware = revs;
		}

		protected void setAmbientTemperature(float celsius)
		{
			// Stored as a nullable float, so readers can tell "never read" from a real reading.
			ambientTemperature = celsius;
			this.onAmbientTemperatureChange?.Invoke();
		}

		protected void setFaultPinSource(NxFault[] sources)
		{
			// Replaces all four pin masks and reports the change through onProtectChange rather
			// than a separate event.
			faultPinConfiguration = sources;
			this.onProtectChange?.Invoke();
		}

		public rtcEvents rtcEvents
		{
			get { return _rtcEvents; }
		}

        public faultLog faultLogGet
        {
            get { return _faultLog; }
        }

        [Obsolete]
        public override void SetSamplingFreqChange(SAMPLING_FREQ freq, bool fromNetwork)
		{
			// A real change prompts the user only when the warning is enabled, device updates are
			// on and the change did not come from the network. Any answer but OK leaves the rate
			// unchanged. An accepted change goes to the base first; CobraNet then takes the
			// resulting base rate, and both DSPs get the new rate.
			if (this._samplingFreq != freq)
			{
				DialogResult designedToFail = DialogResult.OK;

				if (DalvitraWarnings.WarningEnabled(WARNING_TYPES.SAMPLING_FREQUENCY) &&
					this.no_device_update == false && fromNetwork == false)
				{
					designedToFail = MessageBox.Show("Warning: Changing the Sampling Rate will momentarily mute all signals and may change DSP usage.\n  Do you wish to continue?",
							"Sampling Rate Change", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
				}

				if (designedToFail == DialogResult.OK)
				{
					base.SetSamplingFreqChange(freq, fromNetwork);
					this.HBcobranet.fixedCobraNetSamplingFreq = this._samplingFreq;

					for (int i = 0; i < MAXDSPS; i++)
						_dsp[i].SamplingFreq = (int)freq;
				}
			}
		}

		/// <summary>
		/// returns the specified load analysis sweep data object, null if not found
		/// </summary>
		/// <param name="channel"></param>
		/// <returns></returns>
		public neLoadSweepData ChannelRefSweepData(int channel)
		{
			// Returns null from MAXCHANNELS up, and also for slots the Model setter has not
			// filled.
			if (channel >= this.MAXCHANNELS)
				return null;

			return this._loadSweepData[channel];
		}

		public override void SaveToXml(XmlTextWriter xmlOut, int level)
		{
			// Writes one MultiAmpDevice element whose content depends on level. Level 0 adds
			// install flags and load analysis data, and levels 0-1 add network module blocks.
			// Below 2 it adds power, Nx sleep and fault pins, mixer and clock; below 3, RTC events
			// for zone mixers and Nx. Level 4 marks DSP blocks as sub-presets.
			xmlOut.WriteStartElement("MultiAmpDevice");
			if (level == 0)
			{
				xmlOut.WriteAttributeString("DSP1Installed", _dsp1Installed.ToString());
				xmlOut.WriteAttributeString("DSP2Installed", _dsp2Installed.ToString());
				xmlOut.WriteAttributeString("AES3InputInstalled", _aesInputsInstalled.ToString());
				xmlOut.WriteAttributeString("CNInstalled", _cobranetInstalled.ToString());
				xmlOut.WriteAttributeString("DanteInstalled", _danteInstalled.ToString());
				xmlOut.WriteAttributeString("MicPre", _micPreInstalled.ToString());
				xmlOut.WriteAttributeString("ESInstalled", EthersoundInstalled.ToString());
			}

			xmlOut.WriteStartElement("Base");
			base.SaveToXml(xmlOut, level);
			xmlOut.WriteEndElement();

			//VCA
			xmlOut.WriteStartElement("VCA");
			this._vcas.SaveToXml(xmlOut, level);
			xmlOut.WriteEndElement();

			//DSP1
			if (_dsp1Installed)
			{
				xmlOut.WriteStartElement("MultiAmpDSP");
				xmlOut.WriteAttributeString("Num", "0");
				// True only at level 4; LoadConfigFromXml hands the DSP the inverse of this flag.
				xmlOut.WriteAttributeString("IsSubPreset", (level == 4).ToString());
				_dsp[0].SaveConfigToXml(xmlOut, level);
				xmlOut.WriteEndElement();
			}
			//DSP2
			if (_dsp2Installed)
			{
				xmlOut.WriteStartElement("MultiAmpDSP");
				xmlOut.WriteAttributeString("Num", "1");
				xmlOut.WriteAttributeString("IsSubPreset", (level == 4).ToString());
				_dsp[1].SaveConfigToXml(xmlOut, level);
				xmlOut.WriteEndElement();
			}
			//cobranet
			if (_cobranetInstalled && level <= 1)
			{
				xmlOut.WriteStartElement("CobraNet");
				_cobraNet.SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			//ethersound
			if (EthersoundInstalled && level <= 1)
			{
				xmlOut.WriteStartElement("Ethersound");
				ESControl.SaveToXml(xmlOut, level);
				xmlOut.WriteEndElement();
			}
			//Dante
			if (_danteInstalled && level <= 1)
			{
				xmlOut.WriteStartElement("Dante");
				// Dante writes an empty element, so only its presence inside the Dante tag is
				// stored.
				xmlOut.WriteEndElement();
			}
			//inputs
			int maxInputs = numberInputChannels();
			// Without DSP 1, the amp channel count decides how many inputs are written. A PE
			// model, with two inputs but eight amp channels, writes eight.
			if (!(dsp1Installed))
				maxInputs = ampChannels;
			for (int i = 0; i < maxInputs; i++)
			{
				xmlOut.WriteStartElement("Input");
				xmlOut.WriteAttributeString("Chan", i.ToString());
				_inputs[i].SaveConfigToXml(xmlOut, level);
				xmlOut.WriteEndElement();

			}
			//outputs
			for (int i = 0; i < numberOutputChannels(); i++)
			{
				xmlOut.WriteStartElement("Output");
				xmlOut.WriteAttributeString("Chan", i.ToString());
				_outputs[i].SaveConfigToXml(xmlOut, level);
				xmlOut.WriteEndElement();

			}
			//load analysis data
			for (int i = 0; i < numberOutputChannels(); i++)
			{
				// Sweep data is written only at level 0 and only for slots that exist.
				if ((_loadSweepData[i] != null) && (level == 0))
				{
					xmlOut.WriteStartElement("LoadAnalysisData");
					xmlOut.WriteAttributeString("Chan", i.ToString());
					_loadSweepData[i].saveToXml(xmlOut);
					xmlOut.WriteEndElement();
				}
			}

			if (level < 2)
			{
				//PowerSwitchEnabled
				xmlOut.WriteStartElement("PowerSwitchEnabled");
				xmlOut.WriteAttributeString("Value", this.PowerSwitchDisabled.ToString());
				xmlOut.WriteEndElement();
			}

			if(level < 2)
			{
				if(isNx)
				{
					//IdleSleepTime
					xmlOut.WriteStartElement("IdleSleepTime");
					xmlOut.WriteAttributeString("Value", this.IdleSleepTime.ToString());
					xmlOut.WriteEndElement();

					xmlOut.WriteStartElement("FaultPinConfiguration");
					// Each pin is written as its NxFault name, for example OverTemperature,
					// AveragePower for mask 5, which LoadConfigFromXml parses back with
					// Enum.TryParse.
					for (int i = 0; i < 4; i++)
						xmlOut.WriteAttributeString($"Pin{i+1}", faultPinConfiguration[i].ToString());
					xmlOut.WriteEndElement();
				}

				//Mixer Enable
				xmlOut.WriteStartElement("MixerEnabled");
				xmlOut.WriteAttributeString("Value", _mixerEnabled.ToString());
				xmlOut.WriteEndElement();

				//mclk
				xmlOut.WriteStartElement("MCLK");
				MasterClock.SaveToXml(xmlOut, level);
				xmlOut.WriteEndElement();
			}

			if(level < 3)
			{
				if (isZoneMixer || isNx)
				{
					xmlOut.WriteStartElement("RTC");
					_rtcEvents.SaveToXml(xmlOut, level);
					xmlOut.WriteEndElement();
				}
			}

			// RD8C settings are written only when supported and an RD8C object exists.
			if(this.RD8CRemotesSupported)
				this.RD8C?.SaveToXml(xmlOut, level);


			xmlOut.WriteEndElement();
		}

		public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
		{
			// Reads a MultiAmpDevice element written by SaveToXml and returns whether one was
			// found. no_device_update is derived from SaveToDevice, so setters send only when
			// loading to the device, and in that case a bulk update wraps the whole load. It is
			// reset to false at the end whatever it was before.
			bool found = false;
			xmlIn.Read();
			no_device_update = !SaveToDevice;
			if (SaveToDevice == true)
				dsp_beginBulkUpdate(null, null, UpdatePriority.High);
			if (xmlIn.Name == "MultiAmpDevice")
			{
			    found = true;
				string att = xmlIn.GetAttribute("DSP1Installed");
				// Installed-option attributes apply only while the device is offline or failed;
				// with a live device the current flags are kept.
				if (att != null)
					if (_deviceAccess.Offline || _deviceAccess.Failed)
						dsp1Installed = bool.Parse(att);
				att = xmlIn.GetAttribute("DSP2Installed");
				if (att != null)
					if (_deviceAccess.Offline || _deviceAccess.Failed)
						dsp2Installed = bool.Parse(att);
				att = xmlIn.GetAttribute("AES3InputInstalled");
				if (att != null)
					if (_deviceAccess.Offline || _deviceAccess.Failed)
						aes3InputsInstalled = bool.Parse(att);
				att = xmlIn.GetAttribute("CNInstalled");
				if (att != null)
					if (_deviceAccess.Offline || _deviceAccess.Failed)
						cobranetInstalled = bool.Parse(att);
				att = xmlIn.GetAttribute("DanteInstalled");
				if (att != null)
					if (_deviceAccess.Offline || _deviceAccess.Failed)
						DanteInstalled = bool.Parse(att);
				att = xmlIn.GetAttribute("MicPre");
				if (att != null)
					if (_deviceAccess.Offline || _deviceAccess.Failed)
						micPreInstalled = bool.Parse(att);
				att = xmlIn.GetAttribute("ESInstalled");
				if (att != null)
					if (_deviceAccess.Offline || _deviceAccess.Failed)
						EthersoundInstalled = bool.Parse(att);
				// Reads node by node until the closing MultiAmpDevice tag or the end of input.
				// Each case hands the reader to the object that owns that element.
				do
				{
					xmlIn.Read();
					if (xmlIn.NodeType == XmlNodeType.Element)
					{
						switch (xmlIn.Name)
						{
							case "Base":
								base.LoadConfigFromXml(xmlIn, SaveToDevice);
								// no_device_update is set again after each nested base load, so
								// the rest of the load keeps the mode chosen at the start.
								no_device_update = !SaveToDevice;
								break;
							case "Amp":
							case "Channel":
								if(xmlIn.IsEmptyElement == false)
									base.LoadConfigFromXml(xmlIn, SaveToDevice, true);
								no_device_update = !SaveToDevice;
								break;
							case "MultiAmpDSP":
								att = xmlIn.GetAttribute("Num");
								if ((att != null) && (xmlIn.IsEmptyElement == false))
								{
									DalvitraDSP dspNum = this.getDSP(int.Parse(att));
									if (dspNum == null)
										break;
									// A DSP block without IsSubPreset counts as a sub-preset, so
									// the DSP receives false as its last argument.
									bool isSubPreset = true;
									if ((att = xmlIn.GetAttribute("IsSubPreset")) != null)
										isSubPreset = bool.Parse(att);
									dspNum.LoadConfigFromXml( xmlIn, SaveToDevice, true, !isSubPreset);
								}
								break;
							case "PowerSwitchEnabled":
								att = xmlIn.GetAttribute("Value");
								if (att != null)
									this.PowerSwitchDisabled = bool.Parse(att);
								break;
							case "IdleSleepTime":
								if(isNx)
								{
									att = xmlIn.GetAttribute("Value");
									if (att != null)
										this.IdleSleepTime = int.Parse(att);
								}
								break;
							case "FaultPinConfiguration":
								if(isNx)
								{
									// Pins are OR-ed into the current configuration through
									// EnableFaultPinSource, so bits already set stay set. Each
									// call also sends the whole four-pin option when updates are
									// on.
									for (int i = 0; i < 4; i++)
									{
										att = xmlIn.GetAttribute($"Pin{i+1}");
										if(att != null && Enum.TryParse<NxFault>(att, out var fault))
											EnableFaultPinSource(i, fault, true);
									}
								}
								break;
							case "MixerEnabled":
								att = xmlIn.GetAttribute("Value");
								if (att != null)
									this.mixerEnable = bool.Parse(att);
								break;
							case "MCLK":
								MasterClock.LoadConfigFromXml(xmlIn, SaveToDevice);
								break;
							case "VCA":
                                if (xmlIn.IsEmptyElement == false)
                                    _vcas.LoadConfigFromXml(xmlIn, SaveToDevice);
								break;
							case "Input":
								att = xmlIn.GetAttribute("Chan");
                                if ((att != null) && (xmlIn.IsEmptyElement == false))
                                {
                                    // Channel numbers from 8 up yield null from Inputs and Outputs
                                    // and are skipped.
                                    var chan = Inputs(int.Parse(att)) as NERackmountInput;
                                    if (chan != null)
                                        chan.LoadConfigFromXml(xmlIn, SaveToDevice);
                                }
								break;
							case "Output":
								att = xmlIn.GetAttribute("Chan");
                                if ((att != null) && (xmlIn.IsEmptyElement == false))
                                {
                                    var chan = Outputs(int.Parse(att)) as AmpDSPInOut_AmpChannel;
                                    if (chan != null)
									    chan.LoadConfigFromXml(xmlIn, SaveToDevice);
								}
								break;
							case "LoadAnalysisData":
								att = xmlIn.GetAttribute("Chan");
								if ((att != null) && (xmlIn.IsEmptyElement == false))
								{
									int chan = int.Parse(att);
									// Slots the Model setter has not created are skipped.
									if (_loadSweepData[chan] == null)
										break;
									_loadSweepData[chan].LoadConfigFromXml(xmlIn);
								}
								break;
							case "CobraNet":
								_cobraNet.LoadConfigFromXml(xmlIn, SaveToDevice);
								break;
							case "Ethersound":
								ESControl.LoadConfigFromXml(xmlIn, SaveToDevice);
								break;
							case "RTC":
								_rtcEvents.LoadConfigFromXml(xmlIn, SaveToDevice);
								break;
							case "RD8C":
								if (this.RD8CRemotesSupported)
									this.RD8C?.LoadFromXml(xmlIn, SaveToDevice);
								break;
						}
                    }
				    // Runs after every node, not only after elements, so MAXCHANNELS and the
				    // EtherSound sizes follow any model change read during the load.
				    initMaxChannel();
				} while (!xmlIn.EOF && !(xmlIn.Name == "MultiAmpDevice" && xmlIn.NodeType == XmlNodeType.EndElement));
			}
			// Consumes the closing tag so the caller's reader continues after this element.
			if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "MultiAmpDevice")
				xmlIn.ReadEndElement();
			if (SaveToDevice == true)
				dsp_endBulkUpdate(UpdatePriority.Low);
			no_device_update = false;
			return found;
		}

		public void DSPLoadAnalysisCmdSend(int ampChan, int freq, float level)
		{
			if (!no_device_update)
			{
				// create the option code to send Load Analysis Rq
				byte[] opt = new byte[10];
				opt[0] = (byte)CalmeVanConstants.OPT_LOAD_MON_CHECKFEQ;
				opt[1] = (byte)8;
				opt[2] = 0x00;
				opt[3] = (byte)ampChan;
				opt[4] = (byte)(freq >> 8);
				opt[5] = (byte)(freq);
				byte[] temp = floatExtended.toByteArray(level);
				if (temp.Length == 4)
				{
					opt[6] = temp[0];
					opt[7] = temp[1];
					opt[8] = temp[2];
					opt[9] = temp[3];
				}
				_sendUpdate(opt, UpdatePriority.Normal);
			}
		}

		public bool DSPLoadAnalysisMode
		{
			get
			{
				return _dspLoadAnalysisMode;
			}
			set
			{
				// The field is stored before anything is sent, and it is sent as 0x01 or 0x00.
				// Device replies set the field directly in processOptions without sending.
				_dspLoadAnalysisMode = value;
				if (!no_device_update)
				{
					byte[] opt = new byte[3];
					opt[0] = (byte)CalmeVanConstants.OPT_LOAD_MON_ENABLE;	// DSP	Load Analysis mode
					opt[1] = 0x01;
					if (_dspLoadAnalysisMode)
						opt[2] = 0x01;
					else
						opt[2] = 0x00;
					_sendUpdate(opt, UpdatePriority.Normal);
				}
			}

		}


		/// <summary>
		/// Set from OPT_AMP_METER_PROTECT through _updateProtect and by SimulateNxFault, and reset
		/// to false by deviceClearMeters.
		/// </summary>
		public bool ProtectFuse { get; set; } = false;
		public bool ProtectSupply { get; set; } = false;
		public bool ProtectChanTherm { get; set; } = false;
		public bool ProtectChan { get; set; } = false;
		public bool ProtectRail { get; set; } = false;


		/// <summary>
		/// returns status of the mixer enable flag
		/// </summary>
		public bool mixerEnable
		{
			get
			{
				return _mixerEnabled;
			}
			set
			{
				// Disabling with updates on needs a Yes from MixerDisabledMessage. Enabling is
				// refused with a DSP-full warning when any DSP would go negative after swapping
				// the mixer's bypassed cost for its engaged cost, for example 10 available + 5
				// bypassed - 20 engaged = -5.
				if (value != _mixerEnabled)
				{
					bool designedToFail = false;

					if (this.no_device_update == false && value == false)
					{
						if (DalvitraMessageBoxes.MixerDisabledMessage() != DialogResult.Yes)
						{
							designedToFail = true;
						}
					}

					bool runOutOfDspCycles = false;

					// Checked only when enabling; the loop stops at the first DSP that runs short.
					for (int i = 0; (i < _dsp.Length) && (value) && (!runOutOfDspCycles); i++)
					{
						mixerFunc tempFunc = (mixerFunc)this._dsp[i].getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
						int checkAvail = _dsp[i].getCyclesAvailable() + tempFunc.cyclesBypased() - tempFunc.cyclesEngaged();
						if (checkAvail < 0)
						{
							runOutOfDspCycles = true;
						}
					}

					if ((!value) || (!runOutOfDspCycles))
					{
						if (!designedToFail)
						{
							// On success setMixerEnable applies the value to both DSPs and fires
							// the change event itself, so the method returns before the event
							// below.
							this.setMixerEnable(value);

							if (!no_device_update)
							{
								byte[] opt = new byte[3];
								opt[0] = (byte)CalmeVanConstants.OPT_DSP_MIXER_ENABLE; // DSP mixer enable setting
								opt[1] = 0x01;
								opt[2] = (byte)(_mixerEnabled ? 0x01 : 0x00);
								_sendUpdate(opt, UpdatePriority.Normal);
							}
							return;
						}
					}
					else
					{
						DalvitraWarnings.DSPFullMessage(this.DeviceName);
					}

                    // Reached only when the change is cancelled or refused, so listeners can show
                    // the unchanged value.
                    onMixerEnableChange?.Invoke();
				}
			}
		}

		private void setMixerEnable(bool value)
		{
			// Also called from processOptions for device replies; it never sends an option.
			_mixerEnabled = value;
			for (int i = 0; i < this._dsp.Length; i++)
			{
				this._dsp[i].mixerEnabled = value;
			}

            onMixerEnableChange?.Invoke();
		}

		public AESInput getAES_Input(int receiverNumber)
		{
			if (receiverNumber >= _AESInputs.Length)
				return null;
			return _AESInputs[receiverNumber];
		}

		public vcaLevels VCAS
		{
			get { return _vcas; }
		}

		internal override Cobranet.Cobranet HBcobranet
		{
			get { return _cobraNet; }
		}
		public Cobranet.Cobranet cobranet
		{
			get { return _cobraNet; }
		}

		public override DalvitraChannel Inputs(int channel)
		{
			if (channel >= INCHANNELS)
				return null;
			return _inputs[channel];
		}

		public override DalvitraChannel Outputs(int channel)
		{
			if (channel >= OUTCHANNELS)
				return null;
			return _outputs[channel];
		}

		/// <summary>
		/// function to return a handle to the specified dspFunction.  returns null if dsp not installed or invalid dspnum
		/// </summary>
		/// <param name="dspNum"></param>
		/// <returns></returns>
		public DalvitraDSP getDSP(int dspNum)
		{
			// Returns the DSP object for index 0 or 1 whether or not it is flagged installed; null
			// from 2 up.
			if (dspNum >= MAXDSPS)
				return null;
			return _dsp[dspNum];
		}

		public override bool hasDSP()
		{
			// True when either DSP flag is set.
			return ((dsp1Installed || dsp2Installed) ? true : false);
		}

		public override DalvitraDSP getDSPFromInChan(int chan)
		{
			if (chan >= INCHANNELS)
				return null;
			// Channels 0-3 map to DSP 0 and 4-7 to DSP 1, for example 6 / 4 = 1.
			return _dsp[chan / VCACHANNELS];
		}
		public override DalvitraDSP getDSPFromOutChan(int chan)
		{
			if (chan >= OUTCHANNELS)
				return null;
			return _dsp[chan / VCACHANNELS];
		}
		internal bool getSubPresetChanSelectedDSP1(int channel)
		{
			// DSP-local numbering for DSP 0: 0-3 are inputs 0-3 and 4-7 are outputs 0-3, so
			// channel 5 is output 1. Higher numbers give false.
			if (channel < VCACHANNELS)
				return _inputs[channel].SubPresetSelected;
			if (channel < OUTCHANNELS)
				return _outputs[channel - VCACHANNELS].SubPresetSelected;
			return false;
		}
		internal bool getSubPresetChanSelectedDSP2(int channel)
		{
			// DSP-local numbering for DSP 1: 0-3 are inputs 4-7 and 4-7 are outputs 4-7, so
			// channel 5 is output 5.
			if (channel < VCACHANNELS)
				return _inputs[channel + VCACHANNELS].SubPresetSelected;
			if (channel < OUTCHANNELS)
				return _outputs[channel].SubPresetSelected;
			return false;
		}
		internal void setSubPresetChanSelectedDSP1(int channel, bool selected)
		{
			// Same mapping as getSubPresetChanSelectedDSP1; numbers from 8 up are ignored.
			if (channel < VCACHANNELS)
				_inputs[channel].SubPresetSelected = selected;
			else if (channel < OUTCHANNELS)
				_outputs[channel - VCACHANNELS].SubPresetSelected = selected;
		}
		internal void setSubPresetChanSelectedDSP2(int channel, bool selected)
		{
			// Same mapping as getSubPresetChanSelectedDSP2; numbers from 8 up are ignored.
			if (channel < VCACHANNELS)
				_inputs[channel + VCACHANNELS].SubPresetSelected = selected;
			else if (channel < OUTCHANNELS)
				_outputs[channel].SubPresetSelected = selected;
		}
		internal string getChannelNameDSP1(int channel)
		{
			// DSP 0 mapping as above; numbers from 8 up give an empty name.
			if (channel < VCACHANNELS)
				return _inputs[channel].Name;
			if (channel < OUTCHANNELS)
				return _outputs[channel - VCACHANNELS].Name;
			return "";
		}
		internal string getChannelNameDSP2(int channel)
		{
			// DSP 1 mapping as above; numbers from 8 up give an empty name.
			if (channel < VCACHANNELS)
				return _inputs[channel + VCACHANNELS].Name;
			if (channel < OUTCHANNELS)
				return _outputs[channel].Name;
			return "";
		}
		public string getChannelName(int channel)
		{
			// Device-wide numbering: 0-7 are inputs and 8-15 outputs, so 10 names output 2.
			// Numbers from 16 up give an empty string.
			if (channel < INCHANNELS)
				return _inputs[channel].Name;
			if (channel < TOTALCHANNELS)
				return _outputs[channel - INCHANNELS].Name;
			return "";
		}
		public void setChannelName(int channel, string name)
		{
			// Same device-wide numbering; numbers from 16 up are ignored.
			if (channel < INCHANNELS)
				_inputs[channel].Name = name;
			else if (channel < TOTALCHANNELS)
				_outputs[channel - INCHANNELS].Name = name;
		}
		public bool getChannelMute(int channel)
		{
			// Same device-wide numbering; numbers from 16 up report unmuted.
			if (channel < INCHANNELS)
				return _inputs[channel].Mute;
			if (channel < TOTALCHANNELS)
				return _outputs[channel - INCHANNELS].Mute;
			return false;
		}
		public void setChannelMute(int channel, bool mute)
		{
			// Same device-wide numbering; numbers from 16 up are ignored.
			if (channel < INCHANNELS)
				_inputs[channel].Mute = mute;
			else if (channel < TOTALCHANNELS)
				_outputs[channel - INCHANNELS].Mute = mute;
		}

		public AMPGAINSETTINGS AmplifierGain
		{
			get { return _gainSettings; }
			protected set
			{
				// Only the device-reply path sets this; the event fires only on a real change.
				if (_gainSettings != value)
				{
					_gainSettings = value;
                    onGainSettingsChange?.Invoke();
				}
			}
		}

		public hpfOption HighPassFilterOptionGet(int channel)
		{
			// Returns null from 8 up.
			if (channel >= INCHANNELS)
				return null;
			return _hpfOptions[channel];
		}

		public override void clearSubPresetSelected()
		{
			// Clears the selection on all eight inputs and outputs and on both DSPs, whatever the
			// model.
			for (int i = 0; i < INCHANNELS; i++)
			{
				_inputs[i].SubPresetSelected = false;
			}
			for (int i = 0; i < OUTCHANNELS; i++)
			{
				_outputs[i].SubPresetSelected = false;
			}
			for (int i = 0; i < MAXDSPS; i++)
			{
				_dsp[i].clearSubPresetSelected();
			}
		}

		public bool micPreInstalled
		{
			get { return _micPreInstalled; }
			set
			{
				// Mic preamps and AES3 inputs exclude each other. Turning mic preamps on clears
				// the AES3 flag field directly, without the clock-source changes that the
				// aes3InputsInstalled setter makes.
				if (_micPreInstalled != value)
				{
					_micPreInstalled = value;
					if (_micPreInstalled)
						_aesInputsInstalled = false;
                    onInstalledOptionsChange?.Invoke();
				}
			}
		}

		public bool hpfInstalled
		{
			get { return _highPassInstalled; }
			set
			{
				if (_highPassInstalled != value)
				{
					_highPassInstalled = value;
					if (_highPassInstalled)
					{
						// On models with more than two inputs, installing the high-pass option
						// clears both DSP flag fields directly. This bypasses the DSP setters, so
						// their clock-source update and onInstalledDSPChange do not run.
						if (this.numberInputChannels() > 2)
						{
							_dsp1Installed = false;
							_dsp2Installed = false;
						}
                    }
                    onInstalledOptionsChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// flag for dsp#1 installed
		/// </summary>
		public bool dsp1Installed
		{
			get { return _dsp1Installed; }
			set
			{
                // On models with more than two inputs, DSP 1 clears the high-pass flag. On models
                // with more than four inputs, DSP 2 follows DSP 1 in both directions. The internal
                // clock is supported while either DSP is present, and load analysis only on
                // 2-input models with DSP 1.
                if (_dsp1Installed != value)
                {
					_dsp1Installed = value;
					if (_dsp1Installed)
						if (numberInputChannels() > 2)
							_highPassInstalled = false;
					if (numberInputChannels() > 4)	// for devices with more than four input channels
					{
						_dsp2Installed = value;// this way is necessary to apply hasDSP() to the channels on all four banks,  dsp1Installed is used elsewhere.
					}
					this.MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.INTERNAL_MCLK, (_dsp1Installed | _dsp2Installed));
					if (numberInputChannels() == 2 && _dsp1Installed == true)
						_dspLoadAnalysisSupported = true;
					else
						_dspLoadAnalysisSupported = false;
                    onInstalledOptionsChange?.Invoke();
                    onInstalledDSPChange?.Invoke();
				}
			}
		}

		/// <summary>
		/// flag for dsp#2 installed
		/// </summary>
		public bool dsp2Installed
		{
			get { return _dsp2Installed; }
			set
			{
				// Same high-pass exclusion and internal-clock rule as dsp1Installed; setting DSP 2
				// never changes DSP 1.
				if (_dsp2Installed != value)
				{
					_dsp2Installed = value;
					if (_dsp2Installed)
						if (numberInputChannels() > 2)
							_highPassInstalled = false;
					this.MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.INTERNAL_MCLK, (_dsp1Installed | _dsp2Installed));

                    onInstalledOptionsChange?.Invoke();
                    onInstalledDSPChange?.Invoke();
				}
			}
		}

		private bool _dspLoadAnalysisSupported = false;
		public bool dspLoadAnalysisSupported
		{
			get
			{
				// Computed from the input count and DSP 1 on each read, independently of the
				// stored field.
				return ((numberInputChannels() == 2) && (this._dsp1Installed));
			}
			set
			{
				_dspLoadAnalysisSupported = value;
			}
		}
		private bool _dspLoadAnalysisMode = false;

		public bool aes3InputsInstalled
		{
			get { return _aesInputsInstalled; }
			set
			{
				// Installing AES3 clears mic preamps and enables the AES3 and AUTO clock sources;
				// removing it disables both.
				if (_aesInputsInstalled != value)
				{
					_aesInputsInstalled = value;
					if (_aesInputsInstalled)
						_micPreInstalled = false;
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AES3_MCLK, _aesInputsInstalled);
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK, _aesInputsInstalled);
                    onInstalledOptionsChange?.Invoke();
				}
			}
		}
		public bool EthersoundInstalled
		{
			// Installation is represented by the ESControl object itself. Installing creates it
			// for ampChannels inputs, hooks its updates to _sendUpdate, sets deviceGetRequired and
			// removes CobraNet and Dante. Removing drops the object. NETWORK_MCLK support is
			// recomputed after ESControl changes, so it reflects the new state.
			get { return (ESControl != null); }
			set
			{
				if (value && (ESControl == null))
				{
					ESControl = new Ethersound.Ethersound(this.ampChannels, 0);
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.NETWORK_MCLK, this.NetworkAudioInstalled);
					// AUTO_MCLK support follows the value just written here and in the CobraNet
					// and Dante setters, so the last network setter to run decides it.
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK, value);
					ESControl.updateDevice += this._sendUpdate;
					onInstalledOptionsChange?.Invoke();
					deviceGetRequired = true;
					cobranetInstalled = false;
					DanteInstalled = false;
					onESInstallChange?.Invoke();
				}
				else if (value == false && ESControl != null)
				{
					ESControl = null;
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.NETWORK_MCLK, this.NetworkAudioInstalled);
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK, value);
					onInstalledOptionsChange?.Invoke();
					onESInstallChange?.Invoke();
				}
			}
		}

		public bool cobranetInstalled
		{
			get { return _cobranetInstalled; }
			set
			{
				if (value != _cobranetInstalled)
				{
					// Installing CobraNet removes EtherSound and Dante after the clock sources and
					// event have been updated.
					_cobranetInstalled = value;
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.NETWORK_MCLK, this.NetworkAudioInstalled);
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK, value);
					onInstalledOptionsChange?.Invoke();
					if (_cobranetInstalled == true)
					{
						EthersoundInstalled = false;
						DanteInstalled = false;
					}
				}
			}
		}
		public bool DanteInstalled
		{
			get { return _danteInstalled; }
			set
			{
				if (value != _danteInstalled)
				{
					// Installing Dante removes EtherSound and CobraNet after the clock sources and
					// event have been updated.
					_danteInstalled = value;
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.NETWORK_MCLK, this.NetworkAudioInstalled);
					MasterClock.setMasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK, value);
					onInstalledOptionsChange?.Invoke();
					if (_danteInstalled == true)
					{
						EthersoundInstalled = false;
						cobranetInstalled = false;
					}
				}
			}
		}

		/// <summary>
		/// flag for network installed
		/// </summary>
		public bool NetworkAudioInstalled
		{
			// True when any of CobraNet, EtherSound or Dante is installed; it drives NETWORK_MCLK
			// support.
			get { return (cobranetInstalled || EthersoundInstalled || DanteInstalled); }
		}
		public override SortedList MetersAvailable()
		{
			// A null list from the base becomes an empty list, so callers can always add to the
			// result.
			return base.MetersAvailable() ?? new SortedList();
		}
		public override SortedList FadersAvailable()
		{
			SortedList temp = base.FadersAvailable() ?? new SortedList();
			for (Byte i = 0; i < VCACHANNELS; i++)
			{
				// One VCA fader per VCA level, labelled with the VCA's name followed by ": VCA
				// Level".
				temp.Add(new canvasFaderControl(this, (Byte)i, canvasFaderControl.canvasFaderType.VCA_ATTEN), new TreeNode(_vcas.getName(i) + ": VCA Level"));
			}
			return temp;
		}
		public override void processOptions(List<byte[]> options, bool meter)
		{
			// lock each time because otherwise thread collision between lingering
			// meterUpdate and controller on master device
			if (meter == true)
			{
				// don't need to necessarily process meters
				if (networkLock.WaitOne(2, false) == false)
					return;
			}
			else
				networkLock.WaitOne();
            // Meter batches wait at most 2 ms for networkLock and are dropped if it is busy,
            // returning before base.processOptions; other batches wait indefinitely. Global
            // linking stays blocked while options are applied.
            linkManager.blockGlobalLinking(true);
			try
			{
				// Both DSPs, and CobraNet and EtherSound when installed, each see the whole list
				// before the per-option switch below.
				for (int i = 0; i < MAXDSPS; i++)
					this._dsp[i].processOptions(options);
				if (this.cobranetInstalled)
					_cobraNet.processOptions(options);
				if (this.EthersoundInstalled)
					ESControl.processOptions(options);

				// Each option is code, data length, data. For channel options, byte 2 selects
				// input (0x01) or output (0x00) and byte 3 the channel. Short options and
				// out-of-range channels are skipped.
				foreach (byte[] option in options)
				{
					switch (option[0])
					{
						case (byte)CalmeVanConstants.OPT_LINK_GROUP:
						case (byte)CalmeVanConstants.OPT_MUTE:
							if (option.Length < 4) continue;
							if (option[2] == 0x01)
							{
								if (option[3] < INCHANNELS)
								{
									_inputs[option[3]].processOption(option);
								}
							}
							else if (option[2] == 0x00)
							{
								if (option[3] < OUTCHANNELS)
								{
									_outputs[option[3]].processOption(option);
								}
							}
							break;
						case (byte)CalmeVanConstants.OPT_INPUT_SOURCE:
						case (byte)CalmeVanConstants.OPT_CHANNEL_NAME:
							if (option.Length < 4) continue;
                            if (option[2] == 0x01)
                            {
                                if (option[3] < INCHANNELS)
                                {
                                    _inputs[option[3]].processOption(option);
                                }
							}
							else if (option[2] == 0x00)
							{
								if (option[3] < OUTCHANNELS)
								{
									_outputs[option[3]].processOption(option);
								}
							}
							break;
						case (byte)CalmeVanConstants.OPT_DSP_CHANNEL_METER:
							// The meter-clear counter is reset to 20 for every channel meter
							// option, even one too short to use.
							_cntToClearMeters = 20;
							if (option.Length < 4) continue;
							if (option[2] == 0x01)
							{
								if (option[3] < INCHANNELS)
								{
									_inputs[option[3]].processOption(option);
								}
							}
							else if (option[2] == 0x00)
							{
								if (option[3] < OUTCHANNELS)
								{
									_outputs[option[3]].processOption(option);
								}
							}
							break;
						case (byte)CalmeVanConstants.OPT_COBRANET_RX_MAP:
							if (option.Length < 5) continue;
							// Byte 2 is the input channel here, and the option must have at least
							// five bytes.
							if (option[2] < INCHANNELS)
							{
						        _inputs[option[2]].processOptionCNMap(option);
						    }
							break;
						case (byte)CalmeVanConstants.OPT_ATTENUATION:
							// Only output channels carry attenuation; anything else is skipped
							// before the amp channel is touched.
							if (option.Length < 4 || option[2] != 0x00 || option[3] >= OUTCHANNELS) continue;
							{
								var ampChannel = _outputs[option[3]].AmpChannel as PEMultiAmpChannel;
								if (ampChannel != null)
									ampChannel.processOption(option);
							}
							break;
						case (byte)CalmeVanConstants.OPT_AMP_METER_PROTECT:
							if (option.Length < 7) continue;
                            // Data bytes 2-6 are the channel, thermal, fuse, rail and supply
                            // protect states, each true when nonzero.
                            this._updateProtect(option[2] != 0, option[3] != 0, option[4] != 0, option[5] != 0, option[6] != 0);
							break;
						case (byte)CalmeVanConstants.OPT_AMP_GAIN_SETTING:
							if (option.Length < 3) continue;
							this.AmplifierGain = (AMPGAINSETTINGS)option[2];
							break;
						case (byte)CalmeVanConstants.OPT_DVCA_LEVEL:
						case (byte)CalmeVanConstants.OPT_DVCA_LINK_GROUP:
						case (byte)CalmeVanConstants.OPT_DVCA_NAME:
							_vcas.processOption(option);
							break;
						case (byte)CalmeVanConstants.OPT_DSP_MIXER_ENABLE:
							if (option.Length < 3) continue;
							// Any nonzero byte enables the mixer; setMixerEnable applies it
							// without sending it back.
							this.setMixerEnable(option[2] > 0x00);
							break;
						case (byte)CalmeVanConstants.OPT_MCLK:
						case (byte)CalmeVanConstants.OPT_MCLK_STATUS:
							MasterClock.processOption(option);
							break;
						case (byte)CalmeVanConstants.OPT_HPF_OPTION:
							// Needs more than three bytes; byte 2 must name one of the eight
							// high-pass slots.
							if (option.Length <= 3) continue;
							if (option[2] < 8)	// hpf channel
							_hpfOptions[option[2]].processOption(option);
							break;
						case (byte)CalmeVanConstants.OPT_AES_RECEIVER:
							if (option.Length < 4) continue;
							if (option[2] < AES3RECEIVERS)
								_AESInputs[option[2]].processOption(option);
							break;
						case (byte)CalmeVanConstants.OPT_DEVICE_INFO:
							// Byte 4 is a mask of fitted options: 0x02 DSP 1, 0x04 DSP 2, 0x10
							// AES3, 0x08 CobraNet, 0x80 Dante, 0x40 high-pass, 0x20 mic preamps,
							// and bit 0x01 of byte 5 EtherSound. For example, 0x26 sets DSP 1, DSP
							// 2 and mic preamps and clears the rest.
							if (option.Length < 5) continue;
							// first byte of options is protocol version, if necessary get transform here
							this.dsp1Installed = ((option[4] & 0x02) > 0x00);
							this.dsp2Installed = ((option[4] & 0x04) > 0x00);
							this.aes3InputsInstalled = ((option[4] & 0x10) > 0x00);
							// EtherSound and CobraNet exclude each other (each setter clears the other):
							// with the EtherSound bit, 0x08 is not read as CobraNet, or every read would
							// remove and recreate the EtherSound module and ask for another read.
							this.cobranetInstalled = ((option[4] & 0x08) > 0x00) && !(option.Length > 5 && (option[5] & 0x01) > 0x00);
							this.DanteInstalled = ((option[4] & 0x80) > 0x00);
							// Order matters here. High-pass comes after the DSP flags and can
							// clear them on models with more than two inputs. Mic preamps come
							// after AES3, so when both bits are set the mic preamps remain.
							this.hpfInstalled = ((option[4] & 0x40) > 0x00);
							this.micPreInstalled = ((option[4] & 0x20) > 0x00);
							if(option.Length > 5)
								this.EthersoundInstalled = ((option[5] & 0x01) > 0x00);
							break;
						case (byte)CalmeVanConstants.OPT_LOAD_MON_CHECKFEQ:
							if (option.Length < 15) continue;
							if (onLoadMonDataRx != null)
							{
								// The frequency is big-endian, so bytes 0x03, 0xE8 give 1000. Peak
								// and average are four-byte floats, byte 3 is the channel and byte
								// 14 a flag.
								int freq = option[4] * 256 + option[5];
								float peak = floatExtended.fromByteArray(new byte[] { option[6], option[7], option[8], option[9] });
								float avg = floatExtended.fromByteArray(new byte[] { option[10], option[11], option[12], option[13] });
								onLoadMonDataRx(option[3], freq, peak, avg, (option[14] != 0));
							}
							break;
						case (byte)CalmeVanConstants.OPT_LOAD_MON_ENABLE:
							if (option.Length < 3) continue;
							// Stored directly, without sending the mode back through
							// DSPLoadAnalysisMode.
							_dspLoadAnalysisMode = (option[2] > 0x00);
							break;
						case (byte)CalmeVanConstants.OPT_IDLE_SLEEP_TIME:
							if (option.Length < 3)
								continue;

							{
								int timeSeconds = option[2];

								// Only Nx models take the value, and a byte of 0xFF is ignored.
								if (!isNx == false && timeSeconds != 0xFF)
									setSleepTime(timeSeconds);
							}
							break;
						case (byte)CalmeVanConstants.OPT_DIP_SWITCHES:
							{
								// Every byte after the two header bytes becomes one array entry;
								// an option with no data bytes leaves the previous array in place.
								var numberDataBytes = option.Length - 2;

								if (numberDataBytes > 0)
								{
									var switches = new int[numberDataBytes];
									for (var i = 0; i < numberDataBytes; i++)
										switches[i] = option[2 + i];

									setDIPSwitch(switches);
								}
							}
							break;
						case (byte)CalmeVanConstants.OPT_BASEIO_FIRMWARE_REV:
							{
								// Same layout as the DIP switch option, one entry per data byte.
								var numberDataBytes = option.Length - 2;

								if (numberDataBytes > 0)
								{
									var revs = new int[numberDataBytes];
									for (var i = 0; i < numberDataBytes; i++)
										revs[i] = option[2 + i];

									setBaseIOFirmwareRev(revs);
								}
							}
							break;
                        case (byte)CalmeVanConstants.OPT_RTC_TEMPERATURE:
							if(option.Length >= 6)
							{
								// Needs all four data bytes of the float, otherwise the reading is
								// skipped.
								setAmbientTemperature(floatExtended.fromByteArray(new byte[] { option[2], option[3], option[4], option[5] }));
							}
							break;
						case (byte)CalmeVanConstants.OPT_RTC_EVENT_OPTION:
						case (byte)CalmeVanConstants.OPT_RTC_OPTION:
							_rtcEvents.processOption(option);
							break;
						case (byte)CalmeVanConstants.OPT_LOG_EVENT_OPTION:
							_faultLog.processOption(option);
							break;
					}
				}
			} catch (ObjectDisposedException) {	// ignore fault
			} catch (Exception) {
			} finally {
				// Runs whether or not an option threw, so linking is unblocked and the mutex
				// released before the base class processes the same list.
				linkManager.blockGlobalLinking(false);
				networkLock.ReleaseMutex();
			}
			base.processOptions(options, meter);
		}

		private void _updateProtect(bool chanProt, bool thremProt, bool fuseProt, bool railProt, bool supplyProt)
		{
			// Stores the five flags and notifies only when at least one differs from its current
			// value.
			if (ProtectChan != chanProt ||
				ProtectChanTherm != thremProt ||
				ProtectFuse != fuseProt ||
				ProtectRail != railProt ||
				ProtectSupply != supplyProt)
			{
				ProtectChan = chanProt;
				ProtectChanTherm = thremProt;
				ProtectFuse = fuseProt;
				ProtectRail = railProt;
				ProtectSupply = supplyProt;

                onProtectChange?.Invoke();
            }
		}

		internal override void deviceGetAllOptions(List<byte[]> options)
		{
			// Only DSP 0 is asked for available functions and cycle options. RTC and fault log
			// requests are added only for zone mixers and Nx models.
			base.deviceGetAllOptions(options);
			this._dsp[0].getAvailFuncOptions(options);
			this._dsp[0].getCyclesOptions(options);
			for (int i = 0; i < AES3RECEIVERS; i++)
				this._AESInputs[i].deviceGetALLOptions(options);

			this._cobraNet.deviceGetAllOptions(options);
			ESControl?.deviceGetAllOptions(options);
			if(isZoneMixer || isNx)
			{
				_rtcEvents.deviceGetALLOptions(options);
                _faultLog.deviceGetALLOptions(options);
			}
		}
		internal override void deviceGetUserParamOptions(List<byte[]> options)
		{
			// Each request is an option code with data length 0x00. The VCAs go first, and Nx
			// models add sleep time, DIP switch and base IO firmware requests.
			_vcas.deviceGetALLOptions(options);
			base.deviceGetUserParamOptions(options);
			options.Add(new byte[] { (byte)CalmeVanConstants.OPT_DSP_MIXER_ENABLE, 0x00 });
			options.Add(new byte[] { (byte)CalmeVanConstants.OPT_AMP_GAIN_SETTING, 0x00 });
			options.Add(new byte[] { (byte)CalmeVanConstants.OPT_LOAD_MON_ENABLE, 0x00 });
			
			if(isNx)
			{
				options.Add(new byte[] { (byte)CalmeVanConstants.OPT_IDLE_SLEEP_TIME, 0x00 });
				options.Add(new byte[] { (byte)CalmeVanConstants.OPT_DIP_SWITCHES, 0x00 });
				options.Add(new byte[] { (byte)CalmeVanConstants.OPT_BASEIO_FIRMWARE_REV, 0x00 });
			}
		}
		internal override void deviceGetPresetOptions(List<byte[]> options)
		{
			// Collects preset state from all eight inputs and outputs, the clock, both DSPs and
			// all eight high-pass slots before the base class adds its own.
			for (int i = 0; i < INCHANNELS; i++)
				this._inputs[i].deviceGetALLOptions(options);
			for (int i = 0; i < OUTCHANNELS; i++)
				this._outputs[i].deviceGetALLOptions(options);
			MasterClock.deviceGetALLOptions(options);
			for (int i = 0; i < MAXDSPS; i++)
				this._dsp[i].getPresetOptions(options);
			for (int i = 0; i < OUTCHANNELS; i++)
				this._hpfOptions[i].deviceGetALLOptions(options);
			base.deviceGetPresetOptions(options);
		}
		internal override void deviceGetAllSubPresetOptions(List<byte[]> options)
		{
			// Sub-preset state comes from every input, output and DSP before the base class adds
			// its own.
			for (int i = 0; i < INCHANNELS; i++)
				this._inputs[i].deviceGetALLSubPresetOptions(options);
			for (int i = 0; i < OUTCHANNELS; i++)
				this._outputs[i].deviceGetALLSubPresetOptions(options);
			for (int i = 0; i < MAXDSPS; i++)
				this._dsp[i].getSubPresetOptions(options);
			base.deviceGetAllSubPresetOptions(options);
		}
		internal override void deviceGetMeters(List<byte[]> options)
		{
			// Channel meters are polled only up to the model's channel counts. Protect status is
			// requested only while onProtectChange has a subscriber, and an Nx temperature at most
			// once every 65 seconds, with the next time set when the request is queued.
			for (int i = 0; i < numberInputChannels(); i++) this._inputs[i].channelGetMeters(options);
			for (int i = 0; i < numberOutputChannels(); i++) this._outputs[i].channelGetMeters(options);
			for (int i = 0; i < MAXDSPS; i++)
				this._dsp[i].getMeters(options);
			if (onProtectChange != null)
				options.Add(new byte[] { (byte)CalmeVanConstants.OPT_AMP_METER_PROTECT, (byte)0x00 });
            var currentTime = DateTime.Now;
            if (isNx && currentTime >= nextRTCTemperatureReading)
            {
				options.Add(new byte[] { (byte)CalmeVanConstants.OPT_RTC_TEMPERATURE, (byte)0x00 });
				nextRTCTemperatureReading = currentTime.AddSeconds(65.0);
            }
		}
		internal override bool deviceHasMetersToGet()
		{
			// Uses the same conditions as deviceGetMeters; each loop stops at the first channel or
			// DSP with meters to get.
			bool temp = false;
			for (int i = 0; (!temp) && (i < numberInputChannels()); i++)
				temp |= this._inputs[i].hasMetersToGet();
			for (int i = 0; (!temp) && (i < numberOutputChannels()); i++)
				temp |= this._outputs[i].hasMetersToGet();
			for (int i = 0; (!temp) && (i < MAXDSPS); i++)
				temp |= this._dsp[i].hasMetersToGet();
            var currentTime = DateTime.Now;
            // The result is true when a channel or DSP has meters, a protect handler is attached,
            // or a temperature reading is due.
            return temp || ((this.onProtectChange != null) || ((isNx && currentTime >= nextRTCTemperatureReading)));
		}
		internal override void deviceClearMeters()
		{
			// Clears all eight inputs and outputs and both DSPs whatever the model, then resets
			// the protect flags and notifies any subscriber.
			for (int i = 0; i < INCHANNELS; i++)
				this._inputs[i].clearMeters();
			for (int i = 0; i < OUTCHANNELS; i++)
				this._outputs[i].clearMeters();
			for (int i = 0; i < MAXDSPS; i++)
				this._dsp[i].clearMeters();
			ProtectChan = false;
			ProtectChanTherm = false;
			ProtectFuse = false;
			ProtectRail = false;
			ProtectSupply = false;
			if (this.onProtectChange != null)
				this.onProtectChange();
		}

		internal override void dsp_beginBulkUpdate(int[] inputChans, int[] outputChans, UpdatePriority priority = UpdatePriority.High)
		{
			// With both lists null, all eight inputs and outputs (0-7) are named; if only one is
			// null, the lists are passed on as given.
			if ((inputChans == null) && (outputChans == null))
			{
				inputChans = new int[8];
				for (int i = 0; i < inputChans.Length; i++)
					inputChans[i] = i;
				outputChans = new int[8];
				for (int i = 0; i < outputChans.Length; i++)
					outputChans[i] = i;
			}
			_sendUpdate(DalvitraDevice.getBulkUpdateOpt(true, inputChans, outputChans), priority);
		}

		internal override void dsp_endBulkUpdate(UpdatePriority priority = UpdatePriority.Low)
		{
			// The closing bulk-update option names no channels.
			_sendUpdate(DalvitraDevice.getBulkUpdateOpt(false, null, null), priority);
		}

		//*************************************************
		// Printing Functions
		//*************************************************
		public override void PrintPage(object sender, PrintPageEventArgs ev)
		{
			// numPages counts pages after the first: 8 per installed DSP, 1 for CobraNet and 2 for
			// zone mixers and Nx models. Printing continues while PrintPageNum is below it, so
			// with both DSPs and nothing else numPages is 17 and pages 0-17 print.
			int numPages = 1;
			if (_dsp1Installed) numPages += 8;
			if (_dsp2Installed) numPages += 8;
			if (_cobranetInstalled) numPages += 1;
			if (isZoneMixer || isNx) numPages += 2;

			// Page 0 holds the amp settings and channels, and page 1 security, network and VCAs.
			// Pages 2-9 belong to DSP 0 and 10-17 to DSP 1. Page 18 is CobraNet when it is
			// installed; RTC events fill any later page, or page 18 without CobraNet.
			if (PrintPageNum == 0)
			//Device Data
			{
				PrintHeader(sender, ev, PrintPageNum);

				Graphics e = ev.Graphics;		
				Brush bsh = new SolidBrush(Color.Black);
				Font font = new System.Drawing.Font("Times New Roman", 10);

				//Properties
				e.DrawString("AMP SETTINGS", font, bsh, 6, 170);
				
				e.DrawString("Name:", font, bsh, 16, 190);
				e.DrawString("Model:", font, bsh, 16, 210);

				e.DrawString("Remote Atten Enabled:", font, bsh, 410, 190);
				e.DrawString("Front Panel Atten Enabled", font, bsh, 410, 210);
				e.DrawString("Power/ Standby", font, bsh, 410, 230);

				e.DrawString(this.DeviceName, font, bsh, 70, 190);
				e.DrawString(this.Model.ToString(), font, bsh, 70, 210);
				e.DrawString(_rearPanlCtrl ? "Yes" : "No", font, bsh, 570, 190);
				e.DrawString(_frontPanlCtrl ? "Yes" : "No", font, bsh, 570, 210);
				e.DrawString((_standby) ? "Standby" : "Power On", font, bsh, 570, 230);

				// Channels print in pairs sharing the first coordinate (270, 430, 590, 750), with
				// the second coordinate 6 or 400. The second channel of a bridged pair is left
				// out.
				_channels[0].Print(ev, 270, 6, this.linkManager, this.Bridged(0));
				if (!(this.Bridged(1)))
					this._channels[1].Print(ev, 270, 400, this.linkManager, false);
				if (this.ampChannels >= 3)
				{
					this._channels[2].Print(ev, 430, 6, this.linkManager, this.Bridged(2));
					if (!(this.Bridged(3)))
						if (this.ampChannels >= 4)
							this._channels[3].Print(ev, 430, 400, this.linkManager, false);
					if (this.ampChannels >= 5)
						this._channels[4].Print(ev, 590, 6, this.linkManager, this.Bridged(4));
					if (!(this.Bridged(5)))
						if (this.ampChannels >= 6)
							this._channels[5].Print(ev, 590, 400, this.linkManager, false);

					if (this.ampChannels >= 7)
						this._channels[6].Print(ev, 750, 6, this.linkManager, this.Bridged(6));
					if (!(this.Bridged(7)))
						if (this.ampChannels >= 8)
							this._channels[7].Print(ev, 750, 400, this.linkManager, false);
				}

				bsh.Dispose();
				font.Dispose();
			}

			if (PrintPageNum == 1)
			{
				PrintHeader(sender, ev, PrintPageNum);
				PrintSecurity(ev, 6, 170);
				PrintNetwork(ev, 400, 170);
				if (_dsp1Installed || _dsp2Installed)
					_vcas.PrintPage(sender, ev, 400);
				
			}
			if (PrintPageNum > 1 && PrintPageNum < 10)
			{
				PrintHeader(sender, ev, PrintPageNum);
				_dsp[0].PrintPage(sender, ev, PrintPageNum - 2);
			}
			if (PrintPageNum > 9 && PrintPageNum < 18)
			{
				PrintHeader(sender, ev, PrintPageNum);
				_dsp[1].PrintPage(sender, ev, PrintPageNum - 10);
			}
			if (PrintPageNum == 18 && _cobranetInstalled)
			{
				PrintHeader(sender, ev, PrintPageNum);
				HBcobranet.Print(ev, 6, 170);
			}
			else if (PrintPageNum >= 18)
			{
				PrintHeader(sender, ev, PrintPageNum);
				// The last argument is 0 until the final page and 1 on it.
				this.rtcEvents.Print(ev, 6, 170, PrintPageNum < numPages ? 0 : 1);
			}
			if (PrintPageNum < numPages)
			{
				ev.HasMorePages = true;
				// PrintPageNum advances here only; it is never reset in this method.
				PrintPageNum++;
			}
		}
		#endregion

		#region Overrides
		public override string ToString()
		{
			// Returns a fixed string whatever the model.
			return "AmpMultiChanDevice";
		}

		public override int StatusNetworkTreeNodeIconIndex()
		{
			// Chooses an icon index from the connection status. A connected device with any
			// channel below MAXCHANNELS in protect returns the same index as a misconfigured or
			// unconfigured device whose PowerStatus is 2.
			switch (this.deviceAccess.status)
			{
				case CalmeVanConstants.STATUSTYPES.CONNECTED:
				case CalmeVanConstants.STATUSTYPES.CONNECTED_COBRANET:
				{
					for (var i = 0; i < MAXCHANNELS; i++)
						if (Channel(i).Protect)
							return 9;

					return 12;
				}
				case CalmeVanConstants.STATUSTYPES.FAILED:
					return 16;
				case CalmeVanConstants.STATUSTYPES.MISCONFIGURED:
					return PowerStatus != 2 ? 13 : 9;
				case CalmeVanConstants.STATUSTYPES.UNCONFIGURED:
					return PowerStatus != 2 ? 14 : 9;
				default:
					return 15;
			}
		}
		#endregion

		/// <summary>
		/// Null means EtherSound is not installed; only EthersoundInstalled sets or clears it.
		/// </summary>
		public Ethersound.Ethersound ESControl { get; private set; }

		public void EnableFaultPinSource(int pin, NxFault fault, bool enabled)
		{
			// Sets or clears fault bits on one pin (0-3), then sends all four pins as one-byte
			// masks. Enabling OverTemperature and AveragePower on a pin gives mask 0x5.
			if(enabled == true)
				faultPinConfiguration[pin] |= fault;
			else
				faultPinConfiguration[pin] &= ~fault;

			if (!no_device_update)
			{
				var opt = new byte[] {(byte) CalmeVanConstants.OPT_FAULT_PIN_CONFIG, (byte) 4,
					(byte)faultPinConfiguration[0], (byte)faultPinConfiguration[1],
					(byte)faultPinConfiguration[2], (byte)faultPinConfiguration[3]};

				_sendUpdate(opt, UpdatePriority.Normal);
			}
		}

		/// <summary>
		/// True when any bit of fault is set on that pin.
		/// </summary>
		public bool FaultPinSourceIsEnabled(int pin, NxFault fault) => (faultPinConfiguration[pin] & fault) != 0;

		public void SimulateNxFault(bool overTemperature, bool railVoltage, bool averagePower)
		{
			// Average power maps to ProtectChan, and the fuse and supply flags are left as they
			// are. Listeners are notified before the combined mask is sent.
			this.ProtectChanTherm = overTemperature;
			this.ProtectRail = railVoltage;
			this.ProtectChan = averagePower;

			this.onProtectChange?.Invoke();

			// The mask sums the chosen faults, for example temperature and average power give 0x5.
			var faultMask = NxFault.None;

			if (overTemperature)
				faultMask |= NxFault.OverTemperature;
			if (railVoltage)
				faultMask |= NxFault.RailVoltage;
			if (averagePower)
				faultMask |= NxFault.AveragePower;

			if (!no_device_update)
			{
				var opt = new byte[] {(byte) CalmeVanConstants.OPT_FAULT_PIN_SIMULATE, (byte) 1,
					(byte) faultMask};

				_sendUpdate(opt, UpdatePriority.Normal);
			}

		}

		public void ClearAllPresets()
		{
			// Sends the clear command with four fixed data bytes; this method does not check
			// no_device_update.
			var opt = new byte[] { (byte) CalmeVanConstants.OPT_CLEAR_ALL_PRESETS, (byte) 4, 0x7A, 0x45, 0x72, 0x4F };
			
			_sendUpdate(opt, UpdatePriority.Normal);
		}

		#region Constants
		public const int AMPCHANS = 8;			// maximum number of output amp channels possible
		public const int INCHANNELS = 8;		// number of input channels
		public const int OUTCHANNELS = 8;		// number of output channels.
		public const int VCACHANNELS = 4;
		public const int PRESETS = 31;
		public const int AES3RECEIVERS = 4;		// for future product compatibility
		/// <summary>
		/// 8 + 8 = 16, one link group per channel.
		/// </summary>
		public const int TOTALCHANNELS = INCHANNELS + OUTCHANNELS;	// total input/output channels
		/// <summary>
		/// 8 / 4 = 2 DSPs, one for each bank of four channels.
		/// </summary>
		public const int MAXDSPS = OUTCHANNELS / VCACHANNELS; // total number of DSP
		public const int COBRANETRECEIVERS = 4;    // for future product compatibility
		#endregion
	}
}
