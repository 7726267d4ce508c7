/*
 * Models a two-channel amplifier with a built-in DSP, two DSP inputs, four outputs (two amp
 * channels and two XLR line outputs) and four VCA levels, and keeps them in step with the hardware
 * and with saved XML configurations. initDevice must run first: it builds the channel objects,
 * connects their name and mute events to the AmpDSP, hands the DSP callbacks that read and write
 * channel names and mutes by flat DSP channel number, and registers the DSP and VCAs with the link
 * manager. The input source setting ties the sampling rate, the DSP input type and the AES
 * receiver's enable together, and is rolled back when the rate change is refused. Incoming option
 * packets pass first to the DSP and then, by their leading byte, to channels, VCAs, the AES
 * receiver or the input-source handler, all while the network lock is held.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

using CalmeVan.Delegates;
using CalmeVan.CanvasControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.Amp;

namespace CalmeVan.Dalvitra_Devices
{
    public class AmpDSPDevice : AmpDevice, VCAInterface
    {
        /// <summary>
        /// Input source choices; the numeric values 0 to 10 are the ones exchanged in 0x0F option
        /// packets and stored in the InputConfig XML attribute, and each value fixes both a
        /// sampling rate and whether the AES receiver is enabled.
        /// </summary>
        public enum INPUT_SOURCES
        {
            ANALOG_48K = 0,
            ANALOG_96K,
            ANALOG_192,

            AES_44_1K,
            AES_48K,
            AES_88_2K,
            AES_96K,
            AES_192K,

            AES_W_ANA_48K,
            AES_W_ANA_96K,
            AES_W_ANA_192K,
        }

        /// <summary>
        /// Raised only after setInputSource has accepted a new source; a refused change does not
        /// raise it.
        /// </summary>
        public event delegateUIEvent onInputSourceChange;

        /// <summary>
        /// Output indices 0 and 1 (LEFTAMP, RIGHTAMP) are the amplifier channels and 2 and 3
        /// (LEFTXLR, RIGHTXLR) the line outputs, matching the two creation loops in initDevice.
        /// </summary>
        public const int AMPCHANS = 2;
        public const int INCHANNELS  = 2;
        public const int OUTCHANNELS = 4;
        public const int LEFTAMP = 0;
        public const int RIGHTAMP = 1;
        public const int LEFTXLR = 2;
        public const int RIGHTXLR = 3;
        public const int VCACHANNELS = 4;
        public const int PRESETS = 8;

        /// <summary>
        /// Created in initDevice, so every member that touches it assumes initDevice has already
        /// run.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.Amp.AmpDSP _dsp = null;
        private readonly AESInput _AESInput = new AESInput();
        /// <summary>
        /// One VCA level for each of the four outputs; FadersAvailable offers one VCA fader per
        /// output index.
        /// </summary>
        private readonly vcaLevels _vcas = new vcaLevels(VCACHANNELS);

        private readonly AmpDSPInOut[] _inputs = new AmpDSPInOut[AMPCHANS];
        private readonly AmpDSPInOut[] _outputs = new AmpDSPInOut[OUTCHANNELS];

        /// <summary>
        /// Starts as AES_W_ANA_48K, which is also what sourceFromInt returns for an unknown number.
        /// </summary>
        private INPUT_SOURCES _inputSource = INPUT_SOURCES.AES_W_ANA_48K;

        /// <summary>
        /// Every constructor overrides the device type set by the base constructor with the DSP amp
        /// type; the group-based one also appends " DSP" to the name the base chose.
        /// </summary>
        public AmpDSPDevice() : base()
        {
            _deviceType = (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP;
        }

        public AmpDSPDevice(CalmeVanConstants.AMP_MODEL model) : base(model)
        {
            _deviceType = (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP;
        }

        public AmpDSPDevice(string deviceGroup, CalmeVanConstants.AMP_MODEL model) : base(deviceGroup, model)
        {
            _deviceName += " DSP";
            _deviceType = (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP;
        }

        public AmpDSPDevice(byte[] macAddress, CalmeVanConstants.AMP_MODEL model) : base(macAddress, model)
        {
            _deviceType = (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP;
        }

        /// <summary>
        /// Detaches DspInputChange from the AES receiver before disposing it, so a late AES event
        /// cannot reach the disposed DSP.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            for (int a = 0; a < _inputs.Length; ++a)
                _inputs[a].Dispose();
            for (int a = 0; a < _outputs.Length; ++a)
                _outputs[a].Dispose();
            _dsp.Dispose();
            _AESInput.onAESChange -= DspInputChange;
            _AESInput.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// initArrays runs first so that _channels exists before the amp output wrappers are stored
        /// in it further down.
        /// </summary>
        protected override void initDevice()
        {
            initArrays();
            _enableIPOnly = true;
            _enableAudioOnly = true;
            _enableAudioParamChange = true;
            _enableLevelChange = false;
            _enablePresetRecallChange = true;

            _enableInputDSPOnly = true;
            _enableOutputDSPOnly = true;

            _presetSupported = true;
            _presets = AmpDSPDevice.PRESETS;

            // The DSP must exist before any channel is created, because each channel's name and
            // mute events are wired straight to its handlers.
            _dsp = new AmpDSP(this, AmpDSPDevice.VCACHANNELS);
            
            // Input channels use DSP channel numbers 0 and 1; outputs are numbered after them by
            // adding NUMBER_OF_INPUT_CHANNELS, which is the flat numbering that getChannelName and
            // the other callbacks translate back.
            for (int chan = 0; chan < AMPCHANS; ++chan)
            {
                _inputs[chan] = new AmpDSPInOut(chan, DalvitraChannel.ChannelType.Input, chan);
                _inputs[chan].onNameChange += new delegateUIEvent(_dsp.NameChange);
                _inputs[chan].onMuteChange += new delegateUIEvent(_dsp.MuteChange);

                _inputs[chan].updateDevice = _sendUpdate;
            }

            // Outputs 0 and 1 wrap amplifier channels; their AmpChannel is also placed in
            // _channels so that the base class's Channel(n) returns the same object the DSP
            // tracks.
            for (int chan = 0; chan < 2; ++chan)
            {
                // create amp outputs
                _outputs[chan] = new AmpDSPInOut_AmpChannel(chan, DalvitraChannel.ChannelType.Output, chan + _dsp.NUMBER_OF_INPUT_CHANNELS);
                // Their events are not wired here; the hooks on Channel(0) and Channel(1) below
                // reach the same AmpChannel objects through _channels.
                _channels[chan] = ((AmpDSPInOut_AmpChannel)_outputs[chan]).AmpChannel;
            }


            // XLR outputs 2 and 3 are plain DSP channels and get the same name, mute and update
            // wiring as the inputs.
            for (int chan = 2; chan < 4; ++chan)
            {
                // create xlr outputs
                _outputs[chan] = new AmpDSPInOut(chan, DalvitraChannel.ChannelType.Output, chan + _dsp.NUMBER_OF_INPUT_CHANNELS);
                _outputs[chan].onNameChange += new delegateUIEvent(_dsp.NameChange);
                _outputs[chan].onMuteChange += new delegateUIEvent(_dsp.MuteChange);
                _outputs[chan].updateDevice = _sendUpdate;
            }

            Channel(0).onNameChange += new delegateUIEvent(_dsp.NameChange); ;
            Channel(0).onMuteChange += new delegateUIEvent(_dsp.MuteChange);

            Channel(1).onNameChange += new delegateUIEvent(_dsp.NameChange);
            Channel(1).onMuteChange += new delegateUIEvent(_dsp.MuteChange);

            // Lets the DSP read and change names and mutes by its flat channel number without
            // holding the channel arrays itself.
            _dsp.getChannelNameFunc = getChannelName;
            _dsp.getChannelMuteFunc = getChannelMute;
            _dsp.setChannelNameFunc = setChannelName;
            _dsp.setChannelMuteFunc = setChannelMute;

            // The DSP starts at the device's current rate; later changes go through
            // SetSamplingFreqChange.
            _dsp.SamplingFreq = (int)_samplingFreq;

            // Base initialisation runs only after the DSP and channels exist.
            base.initDevice();

            // Add Amp channels to link manager
            linkManager.addDSP(_dsp);

            // The DSP and VCAs are registered with the link manager only after base.initDevice has
            // run.
            _linkManager.addVCA(_vcas);

            // The VCAs take their send callback from _dsp.deviceUpdate, so that field has to be
            // assigned first, as it is here.
            _dsp.deviceUpdate  = this._sendUpdate;
            _dsp.deviceUpdates = this._sendUpdates;

            _vcas.SendUpdate   = _dsp.deviceUpdate;

            // setup AES -> ANA1/2 enable change
            _AESInput.onAESChange += new delegateUIEvent(DspInputChange);

            // Bulk begin and end requests from the DSP go out as bulk-update option packets
            // through dsp_beginBulkUpdate and dsp_endBulkUpdate.
            _dsp.beginBulkUpdate += new delegateBulkUpdate(dsp_beginBulkUpdate);
            _dsp.endBulkUpdate   += new delegateEndBulkUpdate(dsp_endBulkUpdate);

            _dsp.deviceAccess = this.deviceAccess;
            
        }

        public override string ModelName { get { return base.ModelName + " w/ DSP"; } }
        public override bool supportsRD16M { get { return true; } }

        public override int numberInputChannels()
        {
            return 2;
        }

        /// <summary>
        /// Returns 2 (OUTCHANNELS minus 2).
        /// </summary>
        public override int outputChannelNumberOffset()
        {
            return OUTCHANNELS - 2;
        }

        public override bool hasDSP()
        {
            return true;
        }

        public override DalvitraDSP getDSPFromInChan(int chan)
        {
            return DSP;
        }

        public override DalvitraDSP getDSPFromOutChan(int chan)
        {
            return DSP;
        }

        public override int numberOutputChannels()
        {
            return OUTCHANNELS;
        }

        /// <summary>
        /// Input faders are listed only when getInputs is set and output faders only when
        /// getOutputs is set; with both false the list is empty.
        /// </summary>
        public override SortedList RD16MFadersAvailable(bool getInputs, bool getOutputs, string suffix)
        {
            SortedList fl = new SortedList();

            if (getInputs)
            {
                AddRD16MFaderRef(fl, numberInputChannels(), 0, 1, suffix);
            }

            if (getOutputs)
            {
                AddRD16MFaderRef(fl, numberOutputChannels(), 0, 0, suffix);
            }

            return fl;
        }

        /// <summary>
        /// Page 0 holds the device summary, the DSP header and the VCA levels, and each later page
        /// n prints DSP channel n-1. HasMorePages stays set until PrintPageNum reaches
        /// DSP.MAX_CHANNELS; for example, with three channels, pages 0, 1, 2 and 3 are printed and
        /// printing stops after page 3.
        /// </summary>
        public override void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            if (PrintPageNum == 0)
            {
                base.PrintPage(sender, ev);
                _dsp.PrintHeaderPage(sender, ev, 640);
                _vcas.PrintPage(sender, ev, 780);
            }

            if (PrintPageNum > 0 && PrintPageNum <= DSP.MAX_CHANNELS)
            {
                PrintHeader(sender, ev, PrintPageNum);
                _dsp.PrintPage(sender, ev, PrintPageNum - 1);
            }

            if (PrintPageNum < DSP.MAX_CHANNELS)
            {
                ev.HasMorePages = true;
                PrintPageNum++;
            }
        }

        public override int ampChannels
        {
            get
            {
                return AmpDSPDevice.AMPCHANS;
            }
        }

        /// <summary>
        /// When the warning is enabled, not suppressed by no_device_update and the request is
        /// local, the user can cancel. The rate changes in the base and in the DSP only when the
        /// DSP's current cycle load still fits the per-sample budget at the new rate.
        /// </summary>
        public override void SetSamplingFreqChange(SAMPLING_FREQ freq, bool fromNetwork)
        {
            if (_samplingFreq != freq)
            {

                // Defaults to OK so that network requests, loads without device updates and
                // disabled warnings go straight to the DSP load check.
                DialogResult result = DialogResult.OK;

                if (DalvitraWarnings.WarningEnabled(WARNING_TYPES.SAMPLING_FREQUENCY) &&
                    no_device_update == false &&
                    fromNetwork == false)
                {
                    result = MessageBox.Show("Warning: Changing the Sampling Rate " +
                                      "will momentarily mute all signals and " +
                                      "may change DSP usage.\n  " +
                                      "Do you wish to continue?",
                                     "Sampling Rate Change",
                                      MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                }

                if (result == DialogResult.OK)
                {
                    // The per-sample budget is CyclesPerSecond divided by the integer value of
                    // freq. For example, with a budget of 1,000,000 and a value of 1,000, the
                    // quotient is 1,000, and a load of 1,200 cycles refuses the change and shows
                    // the DSP-full message, leaving the rate as it was.
                    if (_dsp.cyclesUsed > _dsp.CyclesPerSecond / (int)freq)
                    {
                        DalvitraWarnings.DSPFullMessage(DeviceName);
                    }
                    else
                    {
                        base.SetSamplingFreqChange(freq, fromNetwork);
                        _dsp.SamplingFreq = (int)freq;
                    }
                }
            }
        }

        /// <summary>
        /// Maps 0 to 10 directly onto the enum; any other number falls back to AES_W_ANA_48K. The
        /// new modifier hides a base-class member of the same name.
        /// </summary>
        public static new INPUT_SOURCES sourceFromInt(int source)
        {
            INPUT_SOURCES in_source = INPUT_SOURCES.AES_W_ANA_48K;

            switch (source)
            {
                case 0:
                    in_source = INPUT_SOURCES.ANALOG_48K; break;
                case 1:
                    in_source = INPUT_SOURCES.ANALOG_96K; break;
                case 2:
                    in_source = INPUT_SOURCES.ANALOG_192; break;

                case 3:
                    in_source = INPUT_SOURCES.AES_44_1K; break;
                case 4:
                    in_source = INPUT_SOURCES.AES_48K; break;
                case 5:
                    in_source = INPUT_SOURCES.AES_88_2K; break;
                case 6:
                    in_source = INPUT_SOURCES.AES_96K; break;
                case 7:
                    in_source = INPUT_SOURCES.AES_192K; break;

                case 8:
                    in_source = INPUT_SOURCES.AES_W_ANA_48K; break;
                case 9:
                    in_source = INPUT_SOURCES.AES_W_ANA_96K; break;
                case 10:
                    in_source = INPUT_SOURCES.AES_W_ANA_192K; break;
            }
            return in_source;
        }

        /// <summary>
        /// A local change. The option sent afterwards carries _inputSource as it is once
        /// setInputSource returns, so when the change is refused the device is sent the unchanged
        /// source.
        /// </summary>
        public INPUT_SOURCES InputSource
        {
            get
            {
                return _inputSource;
            }
            set
            {
                if (_inputSource != value)
                {


                    // fromNetwork is false, so the sampling-rate warning dialog can appear.
                    setInputSource(value, false);

                    if (!no_device_update)
                    {
                        byte[] opt = { 0x0F, 0x01, (byte)_inputSource };
                        _sendUpdate(opt, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a source by requesting its sampling rate and then checking whether the rate
        /// actually took effect. If the user cancelled or the DSP was too full, the rate is
        /// unchanged, no case sets change, and the previous source is restored without raising
        /// onInputSourceChange.
        /// </summary>
        protected void setInputSource(INPUT_SOURCES value, bool fromNetwork)
        {
            bool change = false;
            // Kept so that a refused change can be undone at the end.
            INPUT_SOURCES save_type = _inputSource;

            // Assigned before the switch so that DspInputChange, which reads InputSource, sees the
            // new source in the AES_W_ANA cases.
            _inputSource = value;
            switch (value)
            {
                case INPUT_SOURCES.ANALOG_48K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F48K, fromNetwork);
                    // If the rate was already 48 kHz, SetSamplingFreqChange does nothing and this
                    // check still passes, so switching sources at the same rate always succeeds.
                    if (SamplingFreq == SAMPLING_FREQ.F48K)
                    {
                        change = true;
                        _dsp.inputType = DSP_INPUT_TYPES.ANALOG;
                        _AESInput.AES_Enabled = false;
                    }
                    break;
                case INPUT_SOURCES.ANALOG_96K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F96K, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F96K)
                    {
                        change = true;
                        _dsp.inputType = DSP_INPUT_TYPES.ANALOG;
                        _AESInput.AES_Enabled = false;
                    }
                    break;
                case INPUT_SOURCES.ANALOG_192:
                    SetSamplingFreqChange(SAMPLING_FREQ.F192K, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F192K)
                    {
                        change = true;
                        _dsp.inputType = DSP_INPUT_TYPES.ANALOG;
                        _AESInput.AES_Enabled = false;
                    }
                    break;

                case INPUT_SOURCES.AES_44_1K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F44K1, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F44K1)
                    {
                        change = true;
                        _dsp.inputType = DSP_INPUT_TYPES.DIGITAL;
                        _AESInput.AES_Enabled = true;
                    }
                    break;
                case INPUT_SOURCES.AES_48K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F48K, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F48K)
                    {
                        change = true;
                        _dsp.inputType = DSP_INPUT_TYPES.DIGITAL;
                        _AESInput.AES_Enabled = true;
                    }
                    break;
                case INPUT_SOURCES.AES_88_2K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F88K2, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F88K2)
                    {
                        change = true;
                        _dsp.inputType = DSP_INPUT_TYPES.DIGITAL;
                        _AESInput.AES_Enabled = true;
                    }
                    break;
                case INPUT_SOURCES.AES_96K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F96K, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F96K)
                    {
                        change = true;
                        _dsp.inputType = DSP_INPUT_TYPES.DIGITAL;
                        _AESInput.AES_Enabled = true;
                    }
                    break;
                case INPUT_SOURCES.AES_192K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F192K, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F192K)
                    {
                        change = true;
                        _dsp.inputType = DSP_INPUT_TYPES.DIGITAL;
                        _AESInput.AES_Enabled = true;
                    }
                    break;

                // In the AES-with-analog modes the DSP input type is not fixed: DspInputChange
                // chooses digital or analog from the receiver's current lock and error state, and
                // it runs again on every AES change.
                case INPUT_SOURCES.AES_W_ANA_48K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F48K, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F48K)
                    {
                        change = true;
                        _AESInput.AES_Enabled = true;
                        DspInputChange();
                    }
                    break;
                case INPUT_SOURCES.AES_W_ANA_96K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F96K, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F96K)
                    {
                        change = true;
                        _AESInput.AES_Enabled = true;
                        DspInputChange();
                    }
                    break;
                case INPUT_SOURCES.AES_W_ANA_192K:
                    SetSamplingFreqChange(SAMPLING_FREQ.F192K, fromNetwork);
                    if (SamplingFreq == SAMPLING_FREQ.F192K) 
                    {
                        change = true;
                        _AESInput.AES_Enabled = true;
                        DspInputChange();
                    }
                    break;
            }

            // When the change succeeds, the onInputSourceChange event is raised.
            if (change)
            {
                onInputSourceChange?.Invoke();
            }
            else
            {
                // Puts back the source saved before the switch.
                _inputSource = save_type;
            }
            return;
        }

        /// <summary>
        /// Acts only in the three AES_W_ANA sources. Digital input is used while the AES receiver
        /// is locked with no error; otherwise the DSP falls back to analog, so losing lock switches
        /// the input automatically.
        /// </summary>
        private void DspInputChange()
        {
            if (InputSource == INPUT_SOURCES.AES_W_ANA_48K ||
                InputSource == INPUT_SOURCES.AES_W_ANA_96K ||
                InputSource == INPUT_SOURCES.AES_W_ANA_192K)
            {
                if (_AESInput.Lock && _AESInput.Error == false)
                    _dsp.inputType = DSP_INPUT_TYPES.DIGITAL;
                else
                    _dsp.inputType = DSP_INPUT_TYPES.ANALOG;
            }
        }

        // save settings to a Xml file
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            // The layout written here is what LoadConfigFromXml reads: InputConfig holds the
            // source as an integer, and Base, VCA and AmpDSP hold the sections of the base device,
            // the VCAs and the DSP.
            xmlOut.WriteStartElement("AmpDevice");
            xmlOut.WriteAttributeString("InputConfig", ((int)_inputSource).ToString());

            xmlOut.WriteStartElement("Base");
            base.SaveToXml(xmlOut, level);
            xmlOut.WriteEndElement();

            xmlOut.WriteStartElement("VCA");
            _vcas.SaveConfigToXml(xmlOut);
            xmlOut.WriteEndElement();

            xmlOut.WriteStartElement("AmpDSP");
            _dsp.SaveConfigToXml(xmlOut, level);
            xmlOut.WriteEndElement();

            // One Input element per input and one Output element per output, each tagged with a
            // Chan attribute that the loader uses to find the channel.
            for (int chan = 0; chan < AMPCHANS; ++ chan)
            {
                xmlOut.WriteStartElement("Input");
                xmlOut.WriteAttributeString("Chan", chan.ToString());
                _inputs[chan].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();
            }

            for (int chan = 0; chan < OUTCHANNELS; ++ chan)
            {
                xmlOut.WriteStartElement("Output");
                xmlOut.WriteAttributeString("Chan", chan.ToString());
                _outputs[chan].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();
            }
            
            xmlOut.WriteEndElement();
        }

        // load settings from a Xml file
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // no_device_update follows SaveToDevice for the whole load, so setters only push
            // values to the hardware when the caller asked for that; it is cleared again on exit.
            bool success = false;
            no_device_update = !SaveToDevice;
            xmlIn.Read();

            // If the first node read is not AmpDevice, nothing is loaded and false is returned.
            if (xmlIn.Name == "AmpDevice")
            {
                success = true;
                bool get_next = true;
                string name;
                // Applied through the InputSource setter, so it goes through the same rate change
                // and rollback as a user change; the warning dialog is skipped when SaveToDevice
                // is false.
                name = xmlIn.GetAttribute("InputConfig");
                if (name != null)
                {
                    InputSource = sourceFromInt(Int32.Parse(name));
                }

                // Reads nodes until the closing AmpDevice element or end of input, sending each
                // recognised element to the object that owns it.
                do
                {
                    if (get_next)
                        xmlIn.Read();
                    else
                        get_next = true;

                    if (xmlIn.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlIn.Name)
                        {
                            case "Base":
                                {
                                    // no_device_update is set from SaveToDevice again after the
                                    // base load, so the remaining sections keep the same push
                                    // behaviour.
                                    base.LoadConfigFromXml(xmlIn, SaveToDevice);
                                    no_device_update = !SaveToDevice;
                                }
                                break;

                            // Amp and Channel elements go to the base loader with an extra true
                            // argument, and are read only when the element has content.
                            case "Amp":
                            case "Channel":
                                {
                                    // for compatibility to old configs (not saved)
                                    if (!xmlIn.IsEmptyElement)
                                    {
                                        base.LoadConfigFromXml(xmlIn, SaveToDevice, true);
                                    }
                                    no_device_update = !SaveToDevice;
                                }
                                break;

                            case "AmpDSP":
                                {
                                    if (!xmlIn.IsEmptyElement)
                                    {
                                        _dsp.LoadConfigFromXml(xmlIn, SaveToDevice);
                                    }
                                }
                                break;

                            case "VCA":
                                {
                                    if (!xmlIn.IsEmptyElement)
                                    {
                                        // The -1 argument is passed through to the VCA loader
                                        // unchanged.
                                        _vcas.LoadConfigFromXml(xmlIn, SaveToDevice, -1);
                                    }
                                }
                                break;

                            case "Input":
                                {
                                    name = xmlIn.GetAttribute("Chan");
                                    if (name != null && !xmlIn.IsEmptyElement)
                                    {
                                        // Inputs and Outputs return null for an index past the
                                        // end, and that null is skipped here.
                                        AmpDSPInOut inp = (AmpDSPInOut)Inputs(Int32.Parse(name));
                                        if (inp != null)
                                            inp.LoadConfigFromXml(xmlIn, SaveToDevice);
                                    }
                                }
                                break;

                            case "Output":
                                {
                                    name = xmlIn.GetAttribute("Chan");
                                    if (name != null && !xmlIn.IsEmptyElement)
                                    {
                                        AmpDSPInOut outp = (AmpDSPInOut)Outputs(Int32.Parse(name));
                                        if (outp != null)
                                            outp.LoadConfigFromXml(xmlIn, SaveToDevice);
                                    }
                                }
                                break;
                        }
                    }
                }
                // Ends on the AmpDevice end element; the check below then consumes it so the
                // caller's reader is positioned after this device.
                while (!xmlIn.EOF &&
                        (xmlIn.Name != "AmpDevice" || xmlIn.NodeType != XmlNodeType.EndElement));
            }

            if (xmlIn.NodeType == XmlNodeType.EndElement)
            {
                if (xmlIn.Name == "AmpDevice")
                    xmlIn.ReadEndElement();
            }
            // Cleared on every exit path, including when the first node was not AmpDevice.
            no_device_update = false;
            return success;
        }
    
        public AESInput AES_Input { get { return _AESInput; } }

        public vcaLevels VCAS
        {
            get
            {
                return _vcas;
            }
        }

        /// <summary>
        /// Flat DSP numbering puts inputs first, then outputs. For example, with 2 inputs, channel
        /// 3 maps to _outputs[1]; numbers at or beyond _dsp.Channels give an empty name.
        /// </summary>
        public string getChannelName(int channel)
        {
            if (channel < _dsp.NUMBER_OF_INPUT_CHANNELS)
                return _inputs[channel].Name;
            else if (channel < _dsp.Channels)
                return _outputs[channel - _dsp.NUMBER_OF_INPUT_CHANNELS].Name;
            else
                return "";
        }

        /// <summary>
        /// Numbers at or beyond _dsp.Channels are ignored, as in setChannelMute.
        /// </summary>
        public void setChannelName(int channel, string name)
        {
            if (channel < _dsp.NUMBER_OF_INPUT_CHANNELS)
                _inputs[channel].Name = name;
            else if (channel < _dsp.Channels)
                _outputs[channel - _dsp.NUMBER_OF_INPUT_CHANNELS].Name = name;
        }

        /// <summary>
        /// Returns false (not muted) for numbers at or beyond _dsp.Channels.
        /// </summary>
        public bool getChannelMute(int channel)
        {
            if (channel < _dsp.NUMBER_OF_INPUT_CHANNELS)
                return _inputs[channel].Mute;
            else if (channel < _dsp.Channels)
                return _outputs[channel - _dsp.NUMBER_OF_INPUT_CHANNELS].Mute;
            else
                return false;
        }

        public void setChannelMute(int channel, bool mute)
        {
            if (channel < _dsp.NUMBER_OF_INPUT_CHANNELS)
                _inputs[channel].Mute = mute;
            else if (channel < _dsp.Channels)
                _outputs[channel - _dsp.NUMBER_OF_INPUT_CHANNELS].Mute = mute;
        }

        public CalmeVan.Dalvitra_Devices.Amp.AmpDSP DSP
        {
            get
            {
                return _dsp;
            }
        }

        /// <summary>
        /// Indices at or past the array length return null instead of a channel.
        /// </summary>
        public override DalvitraChannel Inputs(int channel)
        {
            if (channel < AMPCHANS)
                return _inputs[channel];
            else
                return null;
        }

        public override DalvitraChannel Outputs(int channel)
        {
            if (channel < OUTCHANNELS)
                return _outputs[channel];
            else
                return null;
        }

        public override SortedList MetersAvailable()
        {
            return base.MetersAvailable() ?? new SortedList();
        }

        /// <summary>
        /// Adds a VCA-attenuation fader for each of the four outputs, labelled with that VCA's
        /// name, to whatever faders the base class lists.
        /// </summary>
        public override SortedList FadersAvailable()
        {
            SortedList sl = base.FadersAvailable() ?? new SortedList();
            for (byte chan = 0; chan < OUTCHANNELS; ++chan)
                sl.Add(new canvasFaderControl(this, chan, canvasFaderControl.canvasFaderType.VCA_ATTEN),
                        new TreeNode(_vcas.getName(chan) + ": VCA Level"));

            return sl;
        }

        /// <summary>
        /// The whole list is handled under networkLock with global linking blocked, so incoming
        /// values are not propagated to linked devices. The finally block releases both even if
        /// processing throws; the base class then sees the same options after the lock is released.
        /// </summary>
        public override void processOptions(List<byte[]> options, bool meter)
        {
            networkLock.WaitOne();
            linkManager.blockGlobalLinking(true);
            try
            {
                // The DSP gets every option first and picks out its own; the switch below handles
                // the options meant for the device-level objects.
                _dsp.processOptions(options);

                foreach (byte[] x in options)
                {
                    // Byte 0 selects the handler. For channel options, byte 2 chooses inputs (1)
                    // or outputs (0) and byte 3 is the channel index; out-of-range indices are
                    // dropped.
                    switch (x[0])
                    {
                        case 0x02:
                        case 0x04:
                        case 0x40:
                            // Checks the length first because indices 2 and 3 are read.
                            if (x.Length > 3)
                            {
                                if (x[2] == 1 && x[3] < AMPCHANS)
                                    _inputs[x[3]].processOption(x);
                                else if (x[2] == 0 && x[3] < OUTCHANNELS)
                                    _outputs[x[3]].processOption(x);
                            }
                            break;

                        case 0x10:
                        case 0x11:
                        case 0x12:
                            _vcas.processOption(x);
                            break;

                        case 0x88: 
                            // Each 0x88 option sets the meter-clear countdown to 20.
                            _cntToClearMeters = 20;
                            if (x.Length >= 4)
                            {
                                if (x[2] == 1 && x[3] < AMPCHANS)
                                    _inputs[x[3]].processOption(x);
                                else if (x[2] == 0 && x[3] < OUTCHANNELS)
                                    _outputs[x[3]].processOption(x);
                            }
                            break;

                        case 0x47: 
                            _AESInput.processOption(x);
                            break;

                        // A source change from the network: fromNetwork suppresses the warning
                        // dialog, and setInputSource sends nothing back, so the value is not
                        // echoed to the device.
                        case 0x0F: 
                            if (x.Length >= 3)
                            {
                                switch (x[2])
                                {
                                    case 0: case 1: case 2: case 3: case 4:
                                    case 5: case 6: case 7: case 8: case 9: case 10:
                                        // Any value above 10 is ignored and the current source
                                        // stays as it is.
                                        setInputSource((AmpDSPDevice.INPUT_SOURCES)x[2], true);
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                linkManager.blockGlobalLinking(false);
                networkLock.ReleaseMutex();
            }
            base.processOptions(options, meter);
        }

        /// <summary>
        /// DSP function availability is gathered before the base options, and the AES and
        /// cycle-count options after them.
        /// </summary>
        internal override void deviceGetAllOptions(List<byte[]> options)
        {
            _dsp.getAvailFuncOptions(options);

            base.deviceGetAllOptions(options);
            _AESInput.deviceGetALLOptions(options);
            _dsp.getCyclesOptions(options);
        }

        internal override void deviceGetUserParamOptions(List<byte[]> options)
        {
            _vcas.deviceGetALLOptions(options);
            base.deviceGetUserParamOptions(options);
        }

        /// <summary>
        /// Gathers per-channel options, then the DSP preset options, then a two-byte option led by
        /// 0x0F (the same leading byte processOptions treats as an input-source option), then the
        /// base device's preset options.
        /// </summary>
        internal override void deviceGetPresetOptions(List<byte[]> options)
        {
            for (int chan = 0; chan < _inputs.Length; ++chan)
            {
                _inputs[chan].deviceGetALLOptions(options);
            }
            for (int chan = 0; chan < _outputs.Length; ++chan)
            {
                _outputs[chan].deviceGetALLOptions(options);
            }

            _dsp.getPresetOptions(options);
            byte[] confOpt = { 0x0F, 0 };
            options.Add(confOpt);
            base.deviceGetPresetOptions(options);
        }

        /// <summary>
        /// Visits only the first numberInputChannels() inputs and numberOutputChannels() outputs,
        /// which here equal the array lengths.
        /// </summary>
        internal override void deviceGetMeters(List<byte[]> options)
        {
            for (int a = 0; a < numberInputChannels(); ++a)
                _inputs[a].channelGetMeters(options);

            for (int a = 0; a < numberOutputChannels(); ++a)
                _outputs[a].channelGetMeters(options);

            _dsp.getMeters(options);
        }

        /// <summary>
        /// Each loop stops as soon as one channel reports pending meters, and the DSP is asked only
        /// if no channel has any.
        /// </summary>
        internal override bool deviceHasMetersToGet()
        {
            bool hasMeters = false;

            for (int a = 0; !hasMeters && a < numberInputChannels(); ++a)
                hasMeters |= _inputs[a].hasMetersToGet();

            for (int a = 0; !hasMeters && a < numberOutputChannels(); ++a)
                hasMeters |= _outputs[a].hasMetersToGet();

            return hasMeters || _dsp.hasMetersToGet();
        }

        internal override void deviceClearMeters()
        {
            for (int a = 0; a < _inputs.Length; ++ a)
                _inputs[a].clearMeters();

            for (int a = 0; a < _outputs.Length; ++a)
                _outputs[a].clearMeters();

            _dsp.clearMeters();
        }

        /// <summary>
        /// When both lists are null, the update covers every DSP channel. For example, with 2
        /// inputs and 6 DSP channels, inputs are {0,1} and outputs {0,1,2,3}, so outputs are
        /// numbered from zero rather than in flat DSP numbering. If only one list is null, both are
        /// passed on unchanged.
        /// </summary>
        internal override void dsp_beginBulkUpdate(int[] inputChans, int[] outputChans, UpdatePriority priority = UpdatePriority.High)
        {
            if (inputChans == null && outputChans == null)
            {
                inputChans = new int[_dsp.NUMBER_OF_INPUT_CHANNELS];

                for (int a = 0; a < inputChans.Length; ++a)
                    inputChans[a] = a;

                outputChans = new int[_dsp.Channels - _dsp.NUMBER_OF_INPUT_CHANNELS];
                for (int a = 0; a < outputChans.Length; ++a)
                    outputChans[a] = a;
            }

            _sendUpdate(DalvitraDevice.getBulkUpdateOpt(true, inputChans, outputChans), priority);
        }

        /// <summary>
        /// Ends the bulk update with no channel lists, using Low priority by default where the
        /// begin message uses High.
        /// </summary>
        internal override void dsp_endBulkUpdate(UpdatePriority priority = UpdatePriority.Low)
        {
            _sendUpdate(DalvitraDevice.getBulkUpdateOpt(false, null, null), priority);
        }

        public override string ToString()
        {
            return "AmpDSPDevice";
        }
    }
}
