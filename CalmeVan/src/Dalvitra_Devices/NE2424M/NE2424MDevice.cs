/*
 * Models one networked DSP unit that has four fixed input and four fixed output channels, plus
 * optional four-channel expansion banks. It holds twenty input and twenty output channel objects,
 * five input and five output DSP blocks, and two logic blocks. initDevice builds all of these and
 * wires their callbacks to the device's send path, so an edit anywhere goes out as a byte-array
 * message. Incoming messages arrive in processOptions under the network mutex: every DSP sees the
 * batch first, then each message is dispatched by its first byte to channels, logic blocks or
 * device settings. The installed-bank flags decide which channels are metered, printed, saved to
 * XML and requested with presets, and their setters never let an input bank and its paired output
 * bank both be installed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using GalraZo;
using ImageLibrary;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.Remotes;
using CalmeVan.Dalvitra_Devices.EthRemotes.WR5Eth;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Xml;
using System.Drawing.Printing;
using CalmeVan.CanvasControls;

namespace CalmeVan.Dalvitra_Devices.NE2424M
{
    /// <summary>
    /// Two numbering schemes run through the class. Combined channel numbers put inputs at 0-19 and
    /// outputs at 20-39, so combined channel n of 20 or more is _outputs[n - 20]. getDSP numbers
    /// input DSPs 0-4 and output DSPs 5-9, and each DSP covers four consecutive channels of its
    /// direction.
    /// </summary>
    public class NE2424MDevice : DalvitraEthDevice, ILogicIO, ILinking, ISubPresets, IneWR5target
    {
        /// <summary>
        /// Preset count handed to the base in initDevice. The same value, 34, is also the first
        /// byte of the front-panel preset switch message that the switch properties build and that
        /// case 34 of processOptions matches.
        /// </summary>
        public const int PRESETS = 34;
        public const int DSPS = 6;
        /// <summary>
        /// Each DSP serves four channels, so five DSPs cover the twenty channels of each direction,
        /// and the getDSPFromInChan and getDSPFromOutChan lookups pick one with chan / 4.
        /// </summary>
        public const int INPUT_DSPS = 5;
        public const int OUTPUT_DSPS = 5;
        public const int INCHANNELS = 20;
        public const int OUTCHANNELS = 20;
        /// <summary>
        /// Inputs plus outputs. Combined channel numbers at or above this are rejected by
        /// getChannelName, setChannelName, getChannelMute and setChannelMute.
        /// </summary>
        public const int TOTALCHANNELS = 40;
        /// <summary>
        /// Upper bound for getDSP: indices 0-4 are input DSPs, 5-9 are output DSPs, and anything
        /// from 10 up returns null.
        /// </summary>
        public const int MAXDSPS = 10;
        /// <summary>
        /// Size handed to the remoteLevel object created below.
        /// </summary>
        public const int REMOTELEVELS = 8;

        /// <summary>
        /// Two logic blocks with four outputs each; the LogicBlocksAvailable and
        /// LogicPinsPerBlockAvailable properties report these same values.
        /// </summary>
        public const int LOGICBLOCKS = 2;
        public const int LOGICBLOCK_OUTPUTS = 4;

        /// <summary>
        /// The blocks are always created in initDevice and always metered and requested with
        /// presets; LogicOutInstalled only decides whether they are saved to XML and printed.
        /// </summary>
        private LogicIO[] _logicBlocks = new LogicIO[LOGICBLOCKS];

        /* DSPs for Inputs */
        private NE2424MInDSP[] _inDsps = new NE2424MInDSP[INPUT_DSPS];

        /* DSPs for Outputs */
        private NE2424MOutDSP[] _outDsps = new NE2424MOutDSP[OUTPUT_DSPS];

        /* Bundle DSPs into SetupGroups */
        private NE2424MInput[] _inputs = new NE2424MInput[INCHANNELS];
        /// <summary>
        /// Indexed by local channel 0-19. The combined-number methods subtract INCHANNELS before
        /// indexing here.
        /// </summary>
        private NE2424MOutput[] _outputs = new NE2424MOutput[OUTCHANNELS];

        /* Remote Levels */
        private remoteLevel _remoteLevels = new remoteLevel(REMOTELEVELS);

        /// <summary>
        /// Each flag marks one four-channel expansion bank, and bank n covers local indices 4n to
        /// 4n+3; for example _in9_12installed covers indices 8-11. Channels 0-3 of each direction
        /// have no flag and are always treated as fitted.
        /// </summary>
        private bool _in5_8installed,       _in9_12installed,       _in13_16installed,      _in17_20installed; // Expansion port options
        /// <summary>
        /// The setters pair these with the input flags in reverse order: out5_8 with in17_20,
        /// out9_12 with in13_16, out13_16 with in9_12, and out17_20 with in5_8. At most one flag of
        /// each pair is true, so at most four expansion banks exist across both directions.
        /// </summary>
        private bool _out5_8installed,      _out9_12installed,      _out13_16installed,     _out17_20installed; // Expansion port options
        private bool _logicOutInstalled;                                                                             // Logic Output
        /// <summary>
        /// Front-panel preset switch disable state; it shares one message with the scroll limit
        /// below.
        /// </summary>
        private bool _frontPanelSwithDisabled;
        /// <summary>
        /// Scroll limit for the front-panel preset switch, starting at 31. It is sent as a single
        /// byte, so values above 255 wrap: 300 goes out as 44.
        /// </summary>
        private int _presetScrollLimit = 31;
        /// <summary>
        /// Power-on unmute delay, sent as one byte in message 35 and updated from the same code in
        /// processOptions.
        /// </summary>
        private int _unmuteDelay;

        /// <summary>
        /// Raised by an installed-bank setter when its flag actually changes, by LogicOutInstalled
        /// on every set, and so also by message 0x71 and by XML loading, both of which go through
        /// those setters.
        /// </summary>
        public event CalmeVan.Delegates.delegateUIEvent  onInstalledOptionsChange;
        /// <summary>
        /// Raised from setPresetSwitchSettings, whether the change came from the properties or from
        /// an incoming message 34.
        /// </summary>
        public event CalmeVan.Delegates.delegateUIEvent  onPresetSwitchChange;
        /// <summary>
        /// Raised from setPowerOnUnMuteDelay, for both local edits and incoming message 35.
        /// </summary>
        public event CalmeVan.Delegates.delegateUIEvent  onUnMuteDelayChange;

        /// <summary>
        /// All three constructors set the same model name and device type number. They differ only
        /// in which base constructor runs.
        /// </summary>
        public NE2424MDevice() 
        {
            _deviceName = "ne24.24M";
            _deviceType = 6;
        }

        public NE2424MDevice(string deviceGroup) : base(deviceGroup)
        {
            _deviceName = "ne24.24M";
            _deviceType = 6;
        }

        public NE2424MDevice(byte[] macAddress) : base(macAddress)
        {
            _deviceName = "ne24.24M";
            _deviceType = 6;
        }

        /// <summary>
        /// Builds the device's object graph. The capability flags and the preset count are assigned
        /// before base.initDevice, so they are already in place when the base initialisation runs.
        /// Afterwards each DSP, channel and logic block gets its sampling frequency, sub-preset
        /// support and send delegates, so any later parameter change reaches the device through
        /// _sendUpdate or _sendUpdates. Begin and end bulk events from every DSP route to
        /// dsp_beginBulkUpdate and dsp_endBulkUpdate.
        /// </summary>
        protected override void initDevice()
        {
            _enableIPOnly = true;
            _enableAudioOnly = true;
            _enableAudioParamChange = true;
            _enableLevelChange = false;
            _enablePresetRecallChange = true;
            _enableInputDSPOnly = true;
            _enableOutputDSPOnly = true;
            _supportsSubPresets = true;
            _rd8cSupported = true;
            _WR5Supported = true;
            _presetSupported = true;

            _presets = PRESETS;
            base.initDevice();

            // Set only after the base initialisation has run; the DSPs are added to the same link
            // manager in the loops below.
            linkManager.NumberLinkGroups = 16;

            /* Input DSPS */
            for (int i = 0; i < 5; i++)
            {
                // The third argument steps by four (0, 4, 8, 12, 16), lining up with the first
                // input channel each DSP covers.
                _inDsps[i] = new NE2424MInDSP(this, 0, i * 4);
                // Each DSP takes the device's sampling frequency as it stands during initDevice,
                // converted to an int.
                _inDsps[i].SamplingFreq = (int)_samplingFreq;
                _inDsps[i].SubPresetsSupported = _supportsSubPresets;
                _inDsps[i].deviceUpdate = new deviceUpdate(_sendUpdate);
                _inDsps[i].deviceUpdates = new deviceUpdates(_sendUpdates);
                // Subscribing to the bulk events lets a DSP bracket a group of its messages with
                // the device-wide begin and end bulk update messages built in dsp_beginBulkUpdate
                // and dsp_endBulkUpdate.
                _inDsps[i].beginBulkUpdate += new delegateBulkUpdate(dsp_beginBulkUpdate);
                _inDsps[i].endBulkUpdate += new delegateEndBulkUpdate(dsp_endBulkUpdate);
                linkManager.addDSP(_inDsps[i]);
                _inDsps[i].deviceAccess = base.deviceAccess;
                // Only input DSPs are subscribed to requestParams. The handler just sets
                // deviceGetRequired; output DSPs are not wired to it.
                _inDsps[i].requestParams += new delegateUIEvent(NE2424MDevice_requestParams);
            }
            // Every DSP asks about its channels by local index 0-3, so each gets its own accessor
            // that adds its bank offset. DSP1 reads _inputs[0-3] and DSP5 reads _inputs[16-19].
            // Pairing a DSP with the wrong accessor would make it read another bank's selection.
            _inDsps[0].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP1;
            _inDsps[1].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP2;
            _inDsps[2].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP3;
            _inDsps[3].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP4;
            _inDsps[4].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP5;

            // Setters are paired the same way, so a DSP writing local channel 2 through DSP3's
            // setter changes _inputs[10].
            _inDsps[0].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP1;
            _inDsps[1].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP2;
            _inDsps[2].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP3;
            _inDsps[3].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP4;
            _inDsps[4].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP5;

            // Name lookups use the same per-bank offsets as the sub-preset accessors.
            _inDsps[0].getChannelNameFunc = getChannelNameDSP1;
            _inDsps[1].getChannelNameFunc = getChannelNameDSP2;
            _inDsps[2].getChannelNameFunc = getChannelNameDSP3;
            _inDsps[3].getChannelNameFunc = getChannelNameDSP4;
            _inDsps[4].getChannelNameFunc = getChannelNameDSP5;

            /* Output DSPS */
            for (int i = 0; i < 5; i++)
            {
                // Output DSPs start at 20 (20, 24, ..., 36), which matches the combined numbering
                // where outputs follow the twenty inputs.
                _outDsps[i] = new NE2424MOutDSP(this, 0, i * 4 + 20);
                _outDsps[i].SamplingFreq = (int)_samplingFreq;
                _outDsps[i].SubPresetsSupported = _supportsSubPresets;
                _outDsps[i].deviceUpdate = new deviceUpdate(_sendUpdate);
                _outDsps[i].deviceUpdates = new deviceUpdates(_sendUpdates);
                // Only output DSPs take this flag. It is copied from whether device access is
                // offline at the moment initDevice runs and is not refreshed anywhere in this
                // class.
                _outDsps[i].RD8COffsetAtMixerSupported = _deviceAccess.Offline;
                _outDsps[i].beginBulkUpdate += new delegateBulkUpdate(dsp_beginBulkUpdate);
                _outDsps[i].endBulkUpdate += new delegateEndBulkUpdate(dsp_endBulkUpdate);
                linkManager.addDSP(_outDsps[i]);
                _outDsps[i].deviceAccess = base.deviceAccess;
            }
            // Output DSP k uses the DSP(k+6) accessors, which index _outputs with the same offsets
            // 0, 4, 8, 12 and 16 as the input side.
            _outDsps[0].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP6;
            _outDsps[1].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP7;
            _outDsps[2].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP8;
            _outDsps[3].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP9;
            _outDsps[4].getChannelSubPresetSelectedFunc = getSubPresetChanSelectedDSP10;

            _outDsps[0].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP6;
            _outDsps[1].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP7;
            _outDsps[2].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP8;
            _outDsps[3].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP9;
            _outDsps[4].setChannelSubPresetSelectedFunc = setSubPresetChanSelectedDSP10;

            _outDsps[0].getChannelNameFunc = getChannelNameDSP6;
            _outDsps[1].getChannelNameFunc = getChannelNameDSP7;
            _outDsps[2].getChannelNameFunc = getChannelNameDSP8;
            _outDsps[3].getChannelNameFunc = getChannelNameDSP9;
            _outDsps[4].getChannelNameFunc = getChannelNameDSP10;


            /* Inputs 1 to 20 */
            for (int i = 0; i < 20; i++)
            {
                // Inputs get the local index for both constructor arguments, while outputs below
                // get i and i + 20, so the second argument follows the combined numbering.
                _inputs[i] = new NE2424MInput(i, i);
                _inputs[i].DeviceAccess = base._deviceAccess;
                // Channel-level changes (name, mute, gain and so on) go out through the same
                // _sendUpdate path as DSP changes.
                _inputs[i].updateDevice += new deviceUpdate(_sendUpdate);
            }

            /* Outputs 1 to 20 */
            for (int i = 0; i < 20; i++)
            {
                _outputs[i] = new NE2424MOutput(i, i + 20);
                _outputs[i].DeviceAccess = base._deviceAccess;
                _outputs[i].updateDevice += new deviceUpdate(_sendUpdate);
            }

            // Copied to the link manager after all ten DSPs have been added to it.
            _linkManager.subPresetsSupported = _supportsSubPresets;

            /* Logic Blocks */
            for (int i = 0; i < LOGICBLOCKS; i++)
            {
                // Each logic block gets its index and four outputs, and sends its own changes
                // straight through _sendUpdate.
                _logicBlocks[i] = new LogicIO(i,LOGICBLOCK_OUTPUTS);
                _logicBlocks[i].SendUpdate = new deviceUpdate(_sendUpdate);
            }
        }

        /// <summary>
        /// Raised by input DSPs. It only sets deviceGetRequired, the same flag the installed-bank
        /// setters raise, and sends nothing itself.
        /// </summary>
        private void NE2424MDevice_requestParams()
        {
            deviceGetRequired = true;
        }

        /// <summary>
        /// The front and rear images are fetched by key from the image library on every get.
        /// </summary>
        public override Bitmap deviceFrontImage
        {
            get
            {
                return Images.ProductImage("ne2424m-front");
            }
        }

        public override Bitmap deviceRearImage
        {
            get
            {
                return Images.ProductImage("ne2424m-rear");
            }
        }
        /// <summary>
        /// Always true for this model, which is why RD16MFadersAvailable is implemented below.
        /// </summary>
        public override bool supportsRD16M
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Counts fitted channels: four base inputs plus four per installed bank, so with banks 5-8
        /// and 13-16 installed it returns 12. The result is a count, not the highest fitted index,
        /// because installed banks need not be contiguous.
        /// </summary>
        public override int numberInputChannels()
        {
            int val = 4;
            if (_in5_8installed) val += 4;
            if (_in9_12installed) val += 4;
            if (_in13_16installed) val += 4;
            if (_in17_20installed) val += 4;

            return val;
        }

        /// <summary>
        /// Same count for outputs, ranging from 4 with no banks to 20 with all four.
        /// </summary>
        public override int numberOutputChannels()
        {
            int val = 4;
            if (_out5_8installed) val += 4;
            if (_out9_12installed) val += 4;
            if (_out13_16installed) val += 4;
            if (_out17_20installed) val += 4;


            return val;
        }

        /// <summary>
        /// Outputs start after all twenty possible inputs, whatever the number of installed banks.
        /// </summary>
        public override int outputChannelNumberOffset()
        {
            return INCHANNELS;
        }

        /// <summary>
        /// Adds one meter per fitted channel to whatever the base returns. Each entry is keyed by a
        /// canvas LED control and labelled with the channel name. Input and output meters both use
        /// the local index 0-19 and are told apart by the meter type, and unfitted banks are
        /// skipped through inputFitted and outputFitted.
        /// </summary>
        public override SortedList MetersAvailable()
        {
            SortedList retVal = base.MetersAvailable();
            // Guards against a null result from the base so the additions below always have a list
            // to fill.
            if (retVal == null) retVal = new SortedList();

            TreeNode[] childNodes;
            for (int i = 0; i < INCHANNELS; i++)
            {
                if (!inputFitted(i)) continue;
                childNodes = new TreeNode[]{};
                // Labels read each channel's current name, so a rename after this call leaves the
                // tree text unchanged.
                retVal.Add(new canvasLedControl(this, i, canvasLedControl.canvasLedType.INPUT_METER), new TreeNode(Inputs(i).Name + ": Input Meter", childNodes));
            }

            for(int i = 0; i < OUTCHANNELS; i++)
            {
                if (!outputFitted(i)) continue;
                childNodes = new TreeNode[]{};
                retVal.Add(new canvasLedControl(this, i, canvasLedControl.canvasLedType.OUTPUT_METER), new TreeNode(Outputs(i).Name + ": Output Meter", childNodes));
            }

            return retVal;
        }

        /// <summary>
        /// Builds RD16M fader references bank by bank. The base bank at offset 0 is always added,
        /// then each installed bank at offsets 4, 8, 12 and 16, each block four channels wide. The
        /// fourth argument is 1 for inputs and 0 for outputs, and both directions use the same
        /// local offsets.
        /// </summary>
        public override SortedList RD16MFadersAvailable(bool getInputs, bool getOutputs, string suffix)
        {
            SortedList retVal = new SortedList();

            if (getInputs)
            {
                int chanOffset = 4;

                AddRD16MFaderRef(retVal, chanOffset, 0, 1, suffix);
                if (inputs5_8installed)
                    AddRD16MFaderRef(retVal, chanOffset, chanOffset * 1, 1, suffix);
                if (inputs9_12installed)
                    AddRD16MFaderRef(retVal, chanOffset, chanOffset * 2, 1, suffix);
                if (inputs13_16installed)
                    AddRD16MFaderRef(retVal, chanOffset, chanOffset * 3, 1, suffix);
                if (inputs17_20installed)
                    AddRD16MFaderRef(retVal, chanOffset, chanOffset * 4, 1, suffix);
            }

            if (getOutputs)
            {
                int chanOffset = 4;

                AddRD16MFaderRef(retVal, chanOffset, 0, 0, suffix);
                if (outputs5_8installed)
                    AddRD16MFaderRef(retVal, chanOffset, chanOffset * 1, 0, suffix);
                if (outputs9_12installed)
                    AddRD16MFaderRef(retVal, chanOffset, chanOffset * 2, 0, suffix);
                if (outputs13_16installed)
                    AddRD16MFaderRef(retVal, chanOffset, chanOffset * 3, 0, suffix);
                if (outputs17_20installed)
                    AddRD16MFaderRef(retVal, chanOffset, chanOffset * 4, 0, suffix);
            }
            return retVal;
        }

        /// <summary>
        /// Maps connection status to an icon index. Both connected states share one icon,
        /// misconfigured and unconfigured share another, and any status not listed falls to the
        /// default.
        /// </summary>
        public override int StatusNetworkTreeNodeIconIndex()
        {
            switch (deviceAccess.status)
            {
                case CalmeVanConstants.STATUSTYPES.CONNECTED:
                case CalmeVanConstants.STATUSTYPES.CONNECTED_COBRANET:
                    return 28;

                case CalmeVanConstants.STATUSTYPES.FAILED:
                    return 32;

                case CalmeVanConstants.STATUSTYPES.MISCONFIGURED:
                case CalmeVanConstants.STATUSTYPES.UNCONFIGURED:
                    return 29;

                default:
                    return 31;

            }
        }
        /// <summary>
        /// Lists one DSP gain fader per fitted channel after the base's faders. Fader ids use the
        /// combined numbering: input j keeps id j and output j gets id j + 20, so output bank 5-8
        /// produces ids 24-27 labelled from Outputs(4..7). The four base channels of each direction
        /// are always listed.
        /// </summary>
        public override SortedList FadersAvailable()
        {
            SortedList retVal = base.FadersAvailable();
            if (retVal == null) retVal = new SortedList();

            TreeNode[] childNodes;
            for (int j = 0; j < 4; j++)
            {
                childNodes = new TreeNode[]{};
                retVal.Add(new canvasFaderControl(this, j, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Inputs(j).Name + ": DSP Gain", childNodes));
            }

            if (inputs5_8installed)
                for (int j = 0; j < 4; j++)
                {
                    childNodes = new TreeNode[] { };
                    retVal.Add(new canvasFaderControl(this, j + 4, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Inputs(j + 4).Name + ": DSP Gain", childNodes));
                }
            if (inputs9_12installed)
                for (int j = 0; j < 4; j++)
                {
                    childNodes = new TreeNode[] { };
                    retVal.Add(new canvasFaderControl(this, j + 8, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Inputs(j + 8).Name + ": DSP Gain", childNodes));
                }
            if (inputs13_16installed)
                for (int j = 0; j < 4; j++)
                {
                    childNodes = new TreeNode[] { };
                    retVal.Add(new canvasFaderControl(this, j + 12, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Inputs(j + 12).Name + ": DSP Gain", childNodes));
                }
            if (inputs17_20installed)
                for (int j = 0; j < 4; j++)
                {
                    childNodes = new TreeNode[] { };
                    retVal.Add(new canvasFaderControl(this, j + 16, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Inputs(j + 16).Name + ": DSP Gain", childNodes));
                }

            // Output faders start at id 20 and take their labels from Outputs(0-3).
            for (int j = 0; j < 4; j++)
            {
                childNodes = new TreeNode[] { };
                retVal.Add(new canvasFaderControl(this, j + 20, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Outputs(j).Name + ": DSP Gain", childNodes));
            }

            if (outputs5_8installed)
                for (int j = 0; j < 4; j++)
                {
                    childNodes = new TreeNode[] { };
                    retVal.Add(new canvasFaderControl(this, j + 24, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Outputs(j + 4).Name + ": DSP Gain", childNodes));
                }
            if (outputs9_12installed)
                for (int j = 0; j < 4; j++)
                {
                    childNodes = new TreeNode[] { };
                    retVal.Add(new canvasFaderControl(this, j + 28, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Outputs(j + 8).Name + ": DSP Gain", childNodes));
                }
            if (outputs13_16installed)
                for (int j = 0; j < 4; j++)
                {
                    childNodes = new TreeNode[] { };
                    retVal.Add(new canvasFaderControl(this, j + 32, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Outputs(j + 12).Name + ": DSP Gain", childNodes));
                }
            if (outputs17_20installed)
                for (int j = 0; j < 4; j++)
                {
                    childNodes = new TreeNode[] { };
                    retVal.Add(new canvasFaderControl(this, j + 36, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Outputs(j + 16).Name + ": DSP Gain", childNodes));
                }

            return retVal;
        }

        /// <summary>
        /// Prints one page per call. Page 0 carries the device settings; pages 1 to
        /// numberInputChannels() each print one input channel through its DSP, and later pages
        /// print output channels. The slot on the page is (PrintPageNum - 1) % 4. With 8 inputs and
        /// 4 outputs, pages run from 0 to 12, and page 10 picks output channel 10 - 8 - 1 = 1 in
        /// slot 9 % 4 = 1.
        /// </summary>
        public override void PrintPage(object sender, PrintPageEventArgs ev)
        {
            /* Header */
            PrintHeader(sender, ev, 0);


            if (PrintPageNum == 0)
            {
                PrintDevSettings(sender, ev, 170);
            }

            if (PrintPageNum > 0)
            {
                if (PrintPageNum <= numberInputChannels())
                     getDSPFromInChan(PrintPageNum - 1).PrintPage(sender, ev, (PrintPageNum - 1) % 4);
                else getDSPFromOutChan(PrintPageNum - numberInputChannels() - 1).PrintPage(sender, ev, (PrintPageNum - 1) % 4);
            }

            /* setup next page */
            if (PrintPageNum < numberInputChannels() + numberOutputChannels())
            {
                // The counter keeps advancing while channel pages remain. Once it reaches the
                // total of fitted channels, HasMorePages stays false and printing ends with the
                // counter at that total.
                ev.HasMorePages = true;
                PrintPageNum++;
            }

        }

        /// <summary>
        /// Draws the settings block at a vertical offset, with labels at fixed x positions. One
        /// line per installed option follows, 16 units apart starting 54 below the offset, or
        /// "None" when there are none. Security and network details, the DSP header page and, when
        /// logic output is installed, both logic blocks follow at fixed offsets. The brush and font
        /// are created here and disposed at the end.
        /// </summary>
        private void PrintDevSettings(object sender, PrintPageEventArgs ev, int verticalOffset)
        {
            Graphics graphics = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10);

            graphics.DrawString("SETTINGS", font, brush, 6, verticalOffset);
            graphics.DrawString("Name:", font, brush, 16, verticalOffset + 20);
            graphics.DrawString("Options", font, brush, 16, verticalOffset + 40);
            graphics.DrawString("Installed:", font, brush, 16, verticalOffset + 54);

            graphics.DrawString(DeviceName, font, brush, 70, verticalOffset + 20);

            // topEdge starts level with the "Installed:" label, so the first option shares that
            // line.
            int topEdge = 54;
            int lineInc = 16;
            if(inputs5_8installed)
            {
                graphics.DrawString("Inputs 5-8", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }
            if (inputs9_12installed)
            {
                graphics.DrawString("Inputs 9-12", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }
            if (inputs13_16installed)
            {
                graphics.DrawString("Inputs 13-16", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }
            if (inputs17_20installed)
            {
                graphics.DrawString("Inputs 17-20", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }
            if (outputs5_8installed)
            {
                graphics.DrawString("Outputs 5-8", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }
            if (outputs9_12installed)
            {
                graphics.DrawString("Outputs 9-12", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }
            if (outputs13_16installed)
            {
                graphics.DrawString("Outputs 13-16", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }
            if (outputs17_20installed)
            {
                graphics.DrawString("Outputs 17-20", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }
            if(LogicOutInstalled)
            {
                graphics.DrawString("Logic Output", font, brush, 70, verticalOffset + topEdge);
                topEdge += lineInc;
            }


            // topEdge stays at 54 only when no option line was drawn.
            if(topEdge == 54)
                graphics.DrawString("None", font, brush, 70, verticalOffset + topEdge);

            // Security and network columns sit at fixed offsets, so a long option list (up to nine
            // lines, reaching 54 + 9 * 16 = 198) draws into this area.
            PrintSecurity(ev, 6, verticalOffset + 120);
            PrintNetwork(ev, 400, verticalOffset + 120);

            // Header page printing goes through the first input DSP only.
            getDSP(0).PrintHeaderPage(sender, ev, verticalOffset + 350);

            if (LogicOutInstalled)
            {
                // The two logic blocks print side by side, at x 6 and x 400.
                getLogicIOBlock(0).Print(ev, 6, verticalOffset + 500);
                getLogicIOBlock(1).Print(ev, 400, verticalOffset + 500);
            }

            brush.Dispose();
            font.Dispose();
        }

        public override void SetSamplingFreqChange(SAMPLING_FREQ freq, bool fromNetwork)
        {
        }
  
        /// <summary>
        /// Recalculates cycles on all ten DSPs, installed or not. It throws EDSPCycleCount on the
        /// first DSP left with one cycle or fewer, so DSPs after a failing one are not
        /// recalculated.
        /// </summary>
        public override void CalculateDSPCycles()
        {
            foreach (NE2424MInDSP _inDsp in _inDsps)
            {
                _inDsp.calcCycles("CalculateDSPCycles()");
                int cycles = _inDsp.getCyclesAvailable();

                if (cycles <= 1)
                {
                    throw new EDSPCycleCount("DSP Cycle Count Exceeded!", cycles);
                }
            }

            foreach (NE2424MOutDSP _outDsp in _outDsps)
            {
                _outDsp.calcCycles("CalculateDSPCycles()");
                int cycles = _outDsp.getCyclesAvailable();

                if (cycles <= 1)
                {
                    throw new EDSPCycleCount("DSP Cycle Count Exceeded!", cycles);
                }
            }
        }
        /// <summary>
        /// Runs bulkUpdateAndClear on every input DSP, then every output DSP, whether their banks
        /// are installed or not.
        /// </summary>
        public override void ClearAllDSPBlocks()
        {
            foreach (DalvitraDSP _inDsp in _inDsps)
                bulkUpdateAndClear(_inDsp);
            foreach (DalvitraDSP _outDsp in _outDsps)
                bulkUpdateAndClear(_outDsp);
        }

        /// <summary>
        /// Writes one element named from ToString with spaces replaced, giving "ne24.24MDevice".
        /// Installed-option attributes are written only when level is 0. Inside it come the base
        /// data, input DSP 0, the logic blocks if logic output is installed, input channels 0-3,
        /// each installed input bank's DSP and channels, the output side in the same pattern, and
        /// RD8C data when supported and present. Uninstalled banks are left out entirely.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement(ToString().Replace(" ", "_") + "Device");
            if(level == 0)
            {
                xmlOut.WriteAttributeString("Inputs5_8Installed",   inputs5_8installed.ToString());
                xmlOut.WriteAttributeString("Inputs9_12Installed",  inputs9_12installed.ToString());
                xmlOut.WriteAttributeString("Inputs13_16Installed", inputs13_16installed.ToString());
                xmlOut.WriteAttributeString("Inputs17_20Installed", inputs17_20installed.ToString());

                xmlOut.WriteAttributeString("Outputs5_8Installed",  outputs5_8installed.ToString());
                xmlOut.WriteAttributeString("Outputs9_12Installed", outputs9_12installed.ToString());
                xmlOut.WriteAttributeString("Outputs13_16Installed",outputs13_16installed.ToString());
                xmlOut.WriteAttributeString("Outputs17_20Installed",outputs17_20installed.ToString());

                // The logic output flag is stored under the attribute name LogicOuts1_8Installed,
                // which LoadConfigFromXml reads back.
                xmlOut.WriteAttributeString("LogicOuts1_8Installed", LogicOutInstalled.ToString());
            }

            /* Write Base class data */
            xmlOut.WriteStartElement("Base");
            // Base data is wrapped in its own Base element so the loader can hand it to
            // base.LoadConfigFromXml.
            base.SaveToXml(xmlOut, level);
            xmlOut.WriteEndElement();

            /* Input Channels 1-4 */
            xmlOut.WriteStartElement("INDSP");
            // DSPNumber is the index within its own direction, 0-4. LoadConfigFromXml adds 5 for
            // OUTDSP elements to reach getDSP's numbering.
            xmlOut.WriteAttributeString("DSPNumber", "0");
            _inDsps[0].SaveConfigToXml(xmlOut, level);
            xmlOut.WriteEndElement();

            // Written between the first input DSP and its channels. The loader matches elements by
            // name, so their position does not matter when reading.
            if (LogicOutInstalled)
            {
                for (int i = 0; i < LOGICBLOCKS; i++)
                {
                    xmlOut.WriteStartElement("LOGICOUT");
                    xmlOut.WriteAttributeString("BlockNum", i.ToString());
                    _logicBlocks[i].SaveConfigToXml(xmlOut);
                    xmlOut.WriteEndElement();
                }
            }

            for(int i = 0; i < 4; i++)
            {
                xmlOut.WriteStartElement("Input");
                xmlOut.WriteAttributeString("Chan", i.ToString());
                _inputs[i].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();
            }

            /* Input Channels 5-8 (optional) */
            if (_in5_8installed)
            {
                xmlOut.WriteStartElement("INDSP");
                xmlOut.WriteAttributeString("DSPNumber", "1");
                _inDsps[1].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();

                for (int i = 4; i < 8; i++)
                {
                    xmlOut.WriteStartElement("Input");
                    xmlOut.WriteAttributeString("Chan", i.ToString());
                    _inputs[i].SaveConfigToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }

            /* Input Channels 9-12 (optional) */
            if (_in9_12installed)
            {
                xmlOut.WriteStartElement("INDSP");
                xmlOut.WriteAttributeString("DSPNumber", "2");
                _inDsps[2].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();

                for (int i = 8; i < 12; i++)
                {
                    xmlOut.WriteStartElement("Input");
                    xmlOut.WriteAttributeString("Chan", i.ToString());
                    _inputs[i].SaveConfigToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }

            /* Input Channels 13-16 (optional) */
            if (_in13_16installed)
            {
                xmlOut.WriteStartElement("INDSP");
                xmlOut.WriteAttributeString("DSPNumber", "3");
                _inDsps[3].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();

                for (int i = 12; i < 16; i++)
                {
                    xmlOut.WriteStartElement("Input");
                    xmlOut.WriteAttributeString("Chan", i.ToString());
                    _inputs[i].SaveConfigToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }

            /* Input Channels 17-20 (optional) */
            if (_in17_20installed)
            {
                xmlOut.WriteStartElement("INDSP");
                xmlOut.WriteAttributeString("DSPNumber", "4");
                _inDsps[4].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();

                for (int i = 16; i < 20; i++)
                {
                    xmlOut.WriteStartElement("Input");
                    xmlOut.WriteAttributeString("Chan", i.ToString());
                    _inputs[i].SaveConfigToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }

            /* Output Channels 1-4 */
            xmlOut.WriteStartElement("OUTDSP");
            xmlOut.WriteAttributeString("DSPNumber", "0");
            _outDsps[0].SaveConfigToXml(xmlOut, level);
            xmlOut.WriteEndElement();

            for (int i = 0; i < 4; i++)
            {
                xmlOut.WriteStartElement("Output");
                xmlOut.WriteAttributeString("Chan", i.ToString());
                _outputs[i].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();
            }

            /* Output Channels 5-8 (optional) */
            if (_out5_8installed)
            {
                xmlOut.WriteStartElement("OUTDSP");
                xmlOut.WriteAttributeString("DSPNumber", "1");
                _outDsps[1].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();

                for (int i = 4; i < 8; i++)
                {
                    xmlOut.WriteStartElement("Output");
                    xmlOut.WriteAttributeString("Chan", i.ToString());
                    _outputs[i].SaveConfigToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }


            /* Output Channels 9-12 (optional) */
            if (_out9_12installed)
            {
                xmlOut.WriteStartElement("OUTDSP");
                xmlOut.WriteAttributeString("DSPNumber", "2");
                _outDsps[2].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();

                for (int i = 8; i < 12; i++)
                {
                    xmlOut.WriteStartElement("Output");
                    xmlOut.WriteAttributeString("Chan", i.ToString());
                    _outputs[i].SaveConfigToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }

            /* Output Channels 13-16 (optional) */
            if (_out13_16installed)
            {
                xmlOut.WriteStartElement("OUTDSP");
                xmlOut.WriteAttributeString("DSPNumber", "3");
                _outDsps[3].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();

                for (int i = 12; i < 16; i++)
                {
                    xmlOut.WriteStartElement("Output");
                    xmlOut.WriteAttributeString("Chan", i.ToString());
                    _outputs[i].SaveConfigToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }

            /* Output Channels 17-20 (optional) */
            if (_out17_20installed)
            {
                xmlOut.WriteStartElement("OUTDSP");
                xmlOut.WriteAttributeString("DSPNumber", "4");
                _outDsps[4].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement();

                for (int i = 16; i < 20; i++)
                {
                    xmlOut.WriteStartElement("Output");
                    xmlOut.WriteAttributeString("Chan", i.ToString());
                    _outputs[i].SaveConfigToXml(xmlOut, level);
                    xmlOut.WriteEndElement();
                }
            }

            // Skipped when RD8C remotes are unsupported or no RD8C object exists.
            if (RD8CRemotesSupported && RD8C != null)
                RD8C.SaveToXml(xmlOut, level);

            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Reads back what SaveToXml writes. The first Read moves onto the device element, which
        /// may be named from ToString or be the literal NE_2424MDevice. Attributes go through the
        /// public setters, so pairing rules and change events run, and a missing attribute leaves
        /// its flag unchanged. Child elements are then read until end of file or this device's end
        /// element, each dispatched by name. The return value is true only when the device element
        /// was found.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool validXml = false;
            xmlIn.Read(); //DSPDevice
            // Suppresses sends to the device while loading unless SaveToDevice asks for them; it
            // is reset to false before returning.
            no_device_update = !SaveToDevice;

            if (xmlIn.Name == ToString().Replace(" ", "_") + "Device" || xmlIn.Name == "NE_2424MDevice")
            {
                // Attributes are applied in order, and the setters clear the paired bank. A file
                // with both Inputs5_8Installed and Outputs17_20Installed true therefore ends with
                // only outputs 17-20 installed, because the later attribute wins. A value
                // Boolean.Parse cannot read throws out of this method.
                string attribStr = xmlIn.GetAttribute("Inputs5_8Installed");
                if (attribStr != null)
                    inputs5_8installed = Boolean.Parse(attribStr);

                attribStr = xmlIn.GetAttribute("Inputs9_12Installed");
                if (attribStr != null)
                    inputs9_12installed = Boolean.Parse(attribStr);

                attribStr = xmlIn.GetAttribute("Inputs13_16Installed");
                if (attribStr != null)
                    inputs13_16installed = Boolean.Parse(attribStr);

                attribStr = xmlIn.GetAttribute("Inputs17_20Installed");
                if (attribStr != null)
                    inputs17_20installed = Boolean.Parse(attribStr);

                attribStr = xmlIn.GetAttribute("Outputs5_8Installed");
                if (attribStr != null)
                    outputs5_8installed = Boolean.Parse(attribStr);

                attribStr = xmlIn.GetAttribute("Outputs9_12Installed");
                if (attribStr != null)
                    outputs9_12installed = Boolean.Parse(attribStr);

                attribStr = xmlIn.GetAttribute("Outputs13_16Installed");
                if (attribStr != null)
                    outputs13_16installed = Boolean.Parse(attribStr);

                attribStr = xmlIn.GetAttribute("Outputs17_20Installed");
                if (attribStr != null)
                    outputs17_20installed = Boolean.Parse(attribStr);

                attribStr = xmlIn.GetAttribute("LogicOuts1_8Installed");
                if (attribStr != null)
                    LogicOutInstalled = Boolean.Parse(attribStr);

                // Set once the element name matches, before any child is read, so a device element
                // with no children still counts as valid.
                validXml = true;

                bool readMore = true;
                do 
                {
                    if (readMore) xmlIn.Read();
                    else readMore = true;

                    if (xmlIn.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlIn.Name)
                        {
                            case "Base":
                                base.LoadConfigFromXml(xmlIn, SaveToDevice);
                                // Reasserted after the base load so the rest of this load keeps
                                // the same send setting.
                                no_device_update = !SaveToDevice;

                                break;

                            case "LOGICOUT":
                                attribStr = xmlIn.GetAttribute("BlockNum");
                                if (attribStr == null)
                                    break;
                                // Int32.Parse throws on a non-numeric value, and this method does
                                // not catch it. Indexes at or above LOGICBLOCKS are skipped.
                                int logicIndex = Int32.Parse(attribStr);
                                if (logicIndex >= LOGICBLOCKS)
                                    break;
                                _logicBlocks[logicIndex].LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;

                            case "INDSP":
                                attribStr = xmlIn.GetAttribute("DSPNumber");
                                if (attribStr == null)
                                    break;
                                int dspNumber = Int32.Parse(attribStr);
                                // getDSP returns null for 10 and above, so such elements are
                                // skipped; input DSP numbers 5-9 would reach output DSPs through
                                // this path.
                                DalvitraDSP _dsp = getDSP(dspNumber);
                                if (_dsp == null)
                                    break;
                                _dsp.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;
                            case "OUTDSP":
                                attribStr = xmlIn.GetAttribute("DSPNumber");
                                if (attribStr == null)
                                    break;
                                // Output DSP numbers are stored as 0-4. Adding 5 maps them to
                                // getDSP's 5-9, so DSPNumber 2 loads _outDsps[2].
                                int dspNumber2 = Int32.Parse(attribStr) + 5;
                                DalvitraDSP _dsp2 = getDSP(dspNumber2);
                                if (_dsp2 == null)
                                    break;
                                _dsp2.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;
                            case "Input":
                                attribStr = xmlIn.GetAttribute("Chan");
                                if(attribStr == null) break;
                                // Inputs returns null for channel 20 and above, and such elements
                                // are skipped.
                                NE2424MInput _input = (NE2424MInput)Inputs(Int32.Parse(attribStr));
                                if (_input == null) break;
                                _input.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;
                            case "Output":
                                attribStr = xmlIn.GetAttribute("Chan");
                                if (attribStr == null) break;
                                // Same bounds as inputs: channels 20 and up give null and are
                                // skipped.
                                NE2424MOutput _output = (NE2424MOutput)Outputs(Int32.Parse(attribStr));
                                if (_output == null) break;
                                _output.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;

                            case "RD8C":
                                // Null-conditional call, so nothing is loaded when no RD8C object
                                // exists.
                                if (RD8CRemotesSupported)
                                    RD8C?.LoadFromXml(xmlIn, SaveToDevice);
                                break;
                        }
                    }
                } while (!xmlIn.EOF && !(xmlIn.Name == ToString().Replace(" ", "_") + "Device" && xmlIn.NodeType == XmlNodeType.EndElement));
            }

            // Consumes this device's end element so the caller's reader sits after it.
            if(xmlIn.NodeType == XmlNodeType.EndElement &&(xmlIn.Name == ToString().Replace(" ", "_") + "Device"))
                xmlIn.ReadEndElement(); //skip over the end of this element

            // Cleared whatever SaveToDevice was, so later edits send normally.
            no_device_update = false;
            return validXml;
        }

        /// <summary>
        /// Acts only on a real change. The setter stores the state and raises onPresetSwitchChange
        /// first; then, unless no_device_update is set, it sends [34, 2, disabled as 1 or 0, scroll
        /// limit]. Because the message is built after setPresetSwitchSettings, it carries the new
        /// value.
        /// </summary>
        public bool FrontPanelSwicthDisable
        {
            get {
                return _frontPanelSwithDisabled;
            }
            set {
                if (_frontPanelSwithDisabled != value)
                {
                    setPresetSwitchSettings(value, _presetScrollLimit);

                    if (!no_device_update)
                    {
                        byte[] _cmd = new byte[4];
                        _cmd[0] = PRESETS;
                        _cmd[1] = 0x2;
                        if (_frontPanelSwithDisabled)
                            _cmd[2] = 0x1;
                        else
                            _cmd[2] = 0;
                        _cmd[3] = (byte)_presetScrollLimit;
                        _sendUpdate(_cmd, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Shares the message layout with FrontPanelSwicthDisable. The limit is cast to a byte, so
        /// a value of 300 goes out as 44 while the property still reads 300.
        /// </summary>
        public int FrontPanelScrollLimit
        {
            get
            {
                return _presetScrollLimit;
            }
            set
            {
                if (_presetScrollLimit != value)
                {
                    setPresetSwitchSettings(_frontPanelSwithDisabled, value);

                    if (!no_device_update)
                    {
                        byte[] _cmd = new byte[4];
                        _cmd[0] = PRESETS;
                        _cmd[1] = 0x2;
                        if (_frontPanelSwithDisabled)
                            _cmd[2] = 0x1;
                        else
                            _cmd[2] = 0;
                        _cmd[3] = (byte)_presetScrollLimit;
                        _sendUpdate(_cmd, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Common store for both switch properties and for incoming message 34, so a report from
        /// the device updates the fields and the UI without sending anything back.
        /// </summary>
        private void setPresetSwitchSettings(bool disabled, int scrollLimit)
        {
            _frontPanelSwithDisabled = disabled;
            _presetScrollLimit = scrollLimit;
            if(onPresetSwitchChange != null)
                onPresetSwitchChange();
        }

        /// <summary>
        /// Acts only on a real change. It stores the delay, raises onUnMuteDelayChange, then sends
        /// [35, 2, delay] unless no_device_update is set. The delay goes out as one byte, so values
        /// above 255 wrap.
        /// </summary>
        public int PowerOnUnMuteDelay
        {
            get
            {
                return _unmuteDelay;
            }
            set
            {
                if (_unmuteDelay != value)
                {
                    setPowerOnUnMuteDelay(value);

                    if (!no_device_update)
                    {
                        byte[] _cmd = new byte[3];
                        _cmd[0] = 35;       //powerOnUnmuteDelay;
                        _cmd[1] = 0x2;
                        _cmd[2] = (byte)_unmuteDelay;
                        _sendUpdate(_cmd, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Also called from processOptions for message 35, where it updates state without sending.
        /// </summary>
        private void setPowerOnUnMuteDelay(int delay)
        {
            _unmuteDelay = delay;
            if (onUnMuteDelayChange != null)
                onUnMuteDelayChange();
        }

        /// <summary>
        /// Uses combined numbering: 0-19 name inputs and 20-39 name outputs, so 25 gives
        /// _outputs[5].Name, while 40 and above give an empty string. Negative values are not
        /// checked and index the array directly.
        /// </summary>
        public string getChannelName(int channel)
        {
            if (channel < INCHANNELS)
                return _inputs[channel].Name;
            else if (channel < TOTALCHANNELS)
                return _outputs[channel - INCHANNELS].Name;
            else return "";
        }

        #region DSP side accessors

        /// <summary>
        /// Each DSPn accessor takes the DSP's local channel 0-3 and adds its bank offset: 0, 4, 8,
        /// 12 or 16 into _inputs for DSP1-5, and the same offsets into _outputs for DSP6-10.
        /// Getters return false for local channels 4 and up.
        /// </summary>
        internal bool getSubPresetChanSelectedDSP1(int channel)
        {
            if (channel < 4)
                return _inputs[channel].SubPresetSelected;
            return false;
        }
        internal bool getSubPresetChanSelectedDSP2(int channel)
        {
            if (channel < 4)
                return _inputs[channel + 4].SubPresetSelected;
            return false;
        }
        internal bool getSubPresetChanSelectedDSP3(int channel)
        {
            if (channel < 4)
                return _inputs[channel + 8].SubPresetSelected;
            return false;
        }
        internal bool getSubPresetChanSelectedDSP4(int channel)
        {
            if (channel < 4)
                return _inputs[channel + 12].SubPresetSelected;
            return false;
        }
        internal bool getSubPresetChanSelectedDSP5(int channel)
        {
            if (channel < 4)
                return _inputs[channel + 16].SubPresetSelected;
            return false;
        }

        internal bool getSubPresetChanSelectedDSP6(int channel)
        {
            if (channel < 4)
                return _outputs[channel].SubPresetSelected;
            return false;
        }
        internal bool getSubPresetChanSelectedDSP7(int channel)
        {
            if (channel < 4)
                return _outputs[channel + 4].SubPresetSelected;
            return false;
        }
        internal bool getSubPresetChanSelectedDSP8(int channel)
        {
            if (channel < 4)
                return _outputs[channel + 8].SubPresetSelected;
            return false;
        }
        internal bool getSubPresetChanSelectedDSP9(int channel)
        {
            if (channel < 4)
                return _outputs[channel + 12].SubPresetSelected;
            return false;
        }
        internal bool getSubPresetChanSelectedDSP10(int channel)
        {
            if (channel < 4)
                return _outputs[channel + 16].SubPresetSelected;
            return false;
        }
        /// <summary>
        /// Setters do no bounds check. A local channel of 4 or more writes into the next bank's
        /// channel, and past index 19 it throws, so callers must stay within 0-3.
        /// </summary>
        internal void setSubPresetChanSelectedDSP1(int channel, bool selected)
        {
            _inputs[channel + 0].SubPresetSelected = selected;
        }
        internal void setSubPresetChanSelectedDSP2(int channel, bool selected)
        {
            _inputs[channel + 4].SubPresetSelected = selected;
        }
        internal void setSubPresetChanSelectedDSP3(int channel, bool selected)
        {
            _inputs[channel + 8].SubPresetSelected = selected;
        }
        internal void setSubPresetChanSelectedDSP4(int channel, bool selected)
        {
            _inputs[channel + 12].SubPresetSelected = selected;
        }
        internal void setSubPresetChanSelectedDSP5(int channel, bool selected)
        {
            _inputs[channel + 16].SubPresetSelected = selected;
        }

        internal void setSubPresetChanSelectedDSP6(int channel, bool selected)
        {
            _outputs[channel + 0].SubPresetSelected = selected;
        }
        internal void setSubPresetChanSelectedDSP7(int channel, bool selected)
        {
            _outputs[channel + 4].SubPresetSelected = selected;
        }
        internal void setSubPresetChanSelectedDSP8(int channel, bool selected)
        {
            _outputs[channel + 8].SubPresetSelected = selected;
        }
        internal void setSubPresetChanSelectedDSP9(int channel, bool selected)
        {
            _outputs[channel + 12].SubPresetSelected = selected;
        }
        internal void setSubPresetChanSelectedDSP10(int channel, bool selected)
        {
            _outputs[channel + 16].SubPresetSelected = selected;
        }

        /// <summary>
        /// Name accessors use the same offsets; local channels 4 and up give an empty string.
        /// </summary>
        public string getChannelNameDSP1(int channel)
        {
            if (channel < 4)
                return _inputs[channel].Name;
            else return "";
        }
        public string getChannelNameDSP2(int channel)
        {
            if (channel < 4)
                return _inputs[channel + 4].Name;
            else return "";
        }
        public string getChannelNameDSP3(int channel)
        {
            if (channel < 4)
                return _inputs[channel + 8].Name;
            else return "";
        }
        public string getChannelNameDSP4(int channel)
        {
            if (channel < 4)
                return _inputs[channel + 12].Name;
            else return "";
        }
        public string getChannelNameDSP5(int channel)
        {
            if (channel < 4)
                return _inputs[channel + 16].Name;
            else return "";
        }
        public string getChannelNameDSP6(int channel)
        {
            if (channel < 4)
                return _outputs[channel].Name;
            else return "";
        }
        public string getChannelNameDSP7(int channel)
        {
            if (channel < 4)
                return _outputs[channel + 4].Name;
            else return "";
        }
        public string getChannelNameDSP8(int channel)
        {
            if (channel < 4)
                return _outputs[channel + 8].Name;
            else return "";
        }
        public string getChannelNameDSP9(int channel)
        {
            if (channel < 4)
                return _outputs[channel + 12].Name;
            else return "";
        }
        public string getChannelNameDSP10(int channel)
        {
            if (channel < 4)
                return _outputs[channel + 16].Name;
            else return "";
        }
        #endregion

        /// <summary>
        /// Uses combined numbering; channels 40 and up are ignored.
        /// </summary>
        public void setChannelName(int channel, string name)
        {
            if (channel < INCHANNELS)
                _inputs[channel].Name = name;
            else if (channel < TOTALCHANNELS)
                _outputs[channel - INCHANNELS].Name = name;
        }

        /// <summary>
        /// Returns false for channels 40 and up. Inputs are 0-19 and outputs 20-39.
        /// </summary>
        public bool getChannelMute(int channel)
        {
            if (channel < INCHANNELS)
                return _inputs[channel].Mute;
            else if (channel < TOTALCHANNELS)
                return _outputs[channel - INCHANNELS].Mute;
            else return false;
        }

        /// <summary>
        /// Same combined numbering as getChannelMute; out-of-range channels are ignored.
        /// </summary>
        public void setChannelMute(int channel, bool mute)
        {
            if (channel < INCHANNELS)
                _inputs[channel].Mute = mute;
            else if (channel < TOTALCHANNELS)
                _outputs[channel - INCHANNELS].Mute = mute;
        }

        /// <summary>
        /// Also the value ToString returns, and so the base of the XML element name used by save
        /// and load.
        /// </summary>
        public override string ModelName
        {
            get { return "ne24.24M"; }
        }

        public int LogicBlocksAvailable
        {
            get { return LOGICBLOCKS; }
        }

        public int LogicPinsPerBlockAvailable
        {
            get { return LOGICBLOCK_OUTPUTS; }
        }

        /// <summary>
        /// Clears the selection on all forty channels and every DSP, installed or not.
        /// </summary>
        public override void clearSubPresetSelected()
        {
            for (int i = 0; i < 20; i++)
            {
                _inputs[i].SubPresetSelected = false;
            }
            for (int i = 0; i < 20; i++)
            {
                _outputs[i].SubPresetSelected = false;
            }
            for (int i = 0; i < 5; i++)
            {
                _inDsps[i].clearSubPresetSelected();
            }
            for (int i = 0; i < 5; i++)
            {
                _outDsps[i].clearSubPresetSelected();
            }
        }

        /// <summary>
        /// The same remoteLevel instance for the device's lifetime; processOptions case 83 and
        /// deviceGetAllOptions work on it directly.
        /// </summary>
        public remoteLevel RemoteLevels
        {
            get
            {
                return _remoteLevels;
            }
        }

        #region Installed Options

        /// <summary>
        /// Each bank setter acts only on a real change. Turning a bank on clears the paired bank's
        /// field directly, bypassing that bank's own setter, then raises onInstalledOptionsChange
        /// once and sets deviceGetRequired. Turning a bank off raises the event but requests no
        /// get.
        /// </summary>
        public bool inputs5_8installed
        {
            get 
            {
                return _in5_8installed;
            }
            set
            {
                if (_in5_8installed != value)
                {
                    _in5_8installed = value;
                    if(_in5_8installed)
                    {
                        // Input bank 5-8 and output bank 17-20 are a pair and cannot both be
                        // installed.
                        _out17_20installed = false;
                    }
                   
                    if (onInstalledOptionsChange != null) onInstalledOptionsChange();

                    // send a get request to update
                    if (_in5_8installed) deviceGetRequired = true;
                }
            }
        }
        public bool inputs9_12installed
        {
            get 
            {
                return _in9_12installed;
            }
            set
            {
                if (_in9_12installed != value)
                {
                    _in9_12installed = value;
                    if (_in9_12installed)
                    {
                        // Input bank 9-12 pairs with output bank 13-16.
                        _out13_16installed = false;
                    }

                    if (onInstalledOptionsChange != null) onInstalledOptionsChange();

                    // send a get request to update
                    if (_in9_12installed) deviceGetRequired = true;
                }
            }
        }
        public bool inputs13_16installed
        {
            get 
            {
                return _in13_16installed;
            }
            set
            {
                if (_in13_16installed != value)
                {
                    _in13_16installed = value;
                    if(_in13_16installed)
                    {
                        // Input bank 13-16 pairs with output bank 9-12.
                        _out9_12installed = false;
                    }
                    
                    if (onInstalledOptionsChange != null) onInstalledOptionsChange();

                    // send a get request to update
                    if (_in13_16installed) deviceGetRequired = true;
                }
            }
        }
        public bool inputs17_20installed
        {
            get 
            {
                return _in17_20installed;
            }
            set
            {
                if (_in17_20installed != value)
                {
                    _in17_20installed = value;
                    if(_in17_20installed)
                    {
                        // Input bank 17-20 pairs with output bank 5-8.
                        _out5_8installed = false;
                    }

                    if (onInstalledOptionsChange != null) onInstalledOptionsChange();

                    // send a get request to update
                    if (_in17_20installed) deviceGetRequired = true;
                }
            }
        }
        public bool outputs5_8installed
        {
            get 
            {
                return _out5_8installed;
            }
            set
            {
                if (_out5_8installed != value)
                {
                    _out5_8installed = value;
                    // Mirror of inputs17_20installed: installing output bank 5-8 removes input
                    // bank 17-20.
                    if (_out5_8installed)
                        _in17_20installed = false;

                    if (onInstalledOptionsChange != null) onInstalledOptionsChange();

                    // send a get request to update
                    if (_out5_8installed) deviceGetRequired = true;
                }
            }
        }
        public bool outputs9_12installed
        {
            get 
            {
                return _out9_12installed;
            }
            set
            {
                if (_out9_12installed != value)
                {
                    _out9_12installed = value;
                    // Installing output bank 9-12 removes input bank 13-16.
                    if (_out9_12installed)
                        _in13_16installed = false;

                    if (onInstalledOptionsChange != null) onInstalledOptionsChange();

                    // send a get request to update
                    if (_out9_12installed) deviceGetRequired = true;
                }
            }
        }
        public bool outputs13_16installed
        {
            get 
            {
                return _out13_16installed;
            }
            set
            {
                if (_out13_16installed != value)
                {
                    _out13_16installed = value;
                    // Installing output bank 13-16 removes input bank 9-12.
                    if (_out13_16installed)
                        _in9_12installed = false;

                    if (onInstalledOptionsChange != null) onInstalledOptionsChange();

                    // send a get request to update
                    if (_out13_16installed) deviceGetRequired = true;
                }
            }
        }
        public bool outputs17_20installed
        {
            get 
            {
                return _out17_20installed;
            }
            set
            {
                if (_out17_20installed != value)
                {
                    _out17_20installed = value;
                    // Installing output bank 17-20 removes input bank 5-8.
                    if(_out17_20installed)
                        _in5_8installed = false;

                    if (onInstalledOptionsChange != null) onInstalledOptionsChange();

                    // send a get request to update
                    if (_out17_20installed) deviceGetRequired = true;
                }
            }
        }
        /// <summary>
        /// Unlike the bank setters, this has no change check and no pairing. It raises
        /// onInstalledOptionsChange on every set, even with the same value, and never requests a
        /// get.
        /// </summary>
        public bool LogicOutInstalled
        {
            get
            {
                return _logicOutInstalled;
            }
            set
            {
                _logicOutInstalled = value;
                if (onInstalledOptionsChange != null) onInstalledOptionsChange();
            }
        }
        #endregion

        /// <summary>
        /// Takes a local index 0-19; 20 and above return null, and negative values are not checked.
        /// </summary>
        public override DalvitraChannel Inputs(int channel)
        {
            if (channel < INCHANNELS)
                return _inputs[channel];
            else return null;
        }
        /// <summary>
        /// Takes a local output index 0-19, not the combined number; 20 and above return null.
        /// </summary>
        public override DalvitraChannel Outputs(int channel)
        {
            if (channel < OUTCHANNELS)
                return _outputs[channel];
            else return null;
        }

        /// <summary>
        /// Indices 0-4 give input DSPs and 5-9 give output DSPs, so 7 gives _outDsps[2]; 10 and
        /// above return null.
        /// </summary>
        public DalvitraDSP getDSP(int i)
        {
            if (i < 5)
                return _inDsps[i];
            else if(i < MAXDSPS)
                return _outDsps[i-5];
            return null;
        }

        /// <summary>
        /// Always true; this model always carries its ten DSP objects.
        /// </summary>
        public override bool hasDSP()
        {
            return true;
        }

        /// <summary>
        /// Four channels per DSP, so channel 13 maps to _inDsps[3]; channels 20 and above return
        /// null.
        /// </summary>
        public override DalvitraDSP getDSPFromInChan(int chan)
        {
            if (chan >= INCHANNELS)
                return null;
            else return _inDsps[chan/4];
        }
        /// <summary>
        /// Takes a local output channel 0-19, so channel 9 maps to _outDsps[2]. The bound used is
        /// INCHANNELS, which equals OUTCHANNELS here.
        /// </summary>
        public override DalvitraDSP getDSPFromOutChan(int chan)
        {
            if (chan >= INCHANNELS)
                return null;
            else return _outDsps[chan/4];
        }

        /// <summary>
        /// Applies one batch of incoming messages under networkLock. Meter batches wait at most 2
        /// ms for the mutex and are dropped if it is busy; other batches wait indefinitely and
        /// block global linking while applied. Every DSP sees the whole list, then each message is
        /// dispatched by its first byte, then the base handles the list. Any exception is swallowed
        /// by the empty catch, earlier changes stay, and the finally unblocks linking and releases
        /// the mutex.
        /// </summary>
        public override void processOptions(System.Collections.Generic.List<byte[]> options, bool meter)
        {
            if (meter)
            {
                if (!networkLock.WaitOne(2, false))
                {
                    return;
                }
            }
            else
            {
                networkLock.WaitOne();
                // Blocking global linking while a non-meter batch is applied keeps incoming values
                // from being propagated to linked DSPs mid-batch; the finally lifts it again.
                linkManager.blockGlobalLinking(true);
            }

            try
            {
                /* Input/Output DSPs */
                for (int i = 0; i < INPUT_DSPS; i++)
                    _inDsps[i].processOptions(options);
                // Both DSP loops run over all five DSPs of each direction, installed or not, each
                // getting the full list.
                for (int i = 0; i < OUTPUT_DSPS; i++)
                    _outDsps[i].processOptions(options);

                // Messages are read by position: msg[0] is the code, and for channel messages
                // msg[2] and msg[3] pick the direction and channel. Each case checks the length it
                // needs before reading those bytes.
                foreach(byte[] msg in options)
                {
                    switch (msg[0])
                    {                       
                        case 0x19: //25
                        case 0x48: //72

                            // msg[2] is the logic block index. Messages shorter than 3 bytes or
                            // naming a block past the second are ignored.
                            if (msg.Length >= 3 && msg[2] < LOGICBLOCKS)
                                _logicBlocks[msg[2]].processOption(msg);
                            break;

                        case 35: // powerOnUnmuteDelay
                            if(msg.Length >= 3)
                                setPowerOnUnMuteDelay(msg[2]);
                            break;
                        // Routed to setPresetSwitchSettings so the report updates state and raises
                        // the event without sending a reply; any nonzero msg[2] counts as
                        // disabled.
                        case 34: // frontPanelPresetSwitch
                            if (msg.Length >= 4)
                                setPresetSwitchSettings((msg[2] != 0), msg[3]);
                            break;
                            
                        case 83: // remoteLevel
                            // Passed on without a length check; remoteLevel handles the message
                            // itself.
                            _remoteLevels.processOptions(msg);
                            break;

                        case 0x88: //136
                            // Reloaded on every 0x88 message, even one too short to use.
                            _cntToClearMeters = 20;
                            if (msg.Length >= 4)
                            {
                                // msg[2] picks the direction, 1 for inputs and 0 for outputs, and
                                // msg[3] is the local channel, which must be below 20; other
                                // values are ignored.
                                if(msg[2] == 1 && msg[3] < 20)
                                { /* NE Input Channel Meter */
                                    _inputs[msg[3]].processOption(msg);
                                }
                                else if (msg[2] == 0 && msg[3] < 20)
                                { /* NE Output Channel Meter */
                                    _outputs[msg[3]].processOption(msg);
                                }
                            }
                            break;
                        case 0x02: // Master Fader
                        case 0x04: // DSP Gain
                        case 0x18: // 24 Mute
                            // Same layout as the meter case; the whole message goes to the
                            // channel, which reads the parameter itself.
                            if (msg.Length >= 4)
                            {
                                if (msg[2] == 1 && msg[3] < 20)
                                { /* NE Input Channel Parameter */
                                    _inputs[msg[3]].processOption(msg);
                                }
                                else if (msg[2] == 0 && msg[3] < 20)
                                { /* NE Output Channel Parameter */
                                    _outputs[msg[3]].processOption(msg);
                                }
                            }
                            break;
                        // msg[4] is a bit mask: bits 0-3 are input banks 5-8 up to 17-20, and bits
                        // 4-7 are the output banks in the same order. Bit 0 of msg[5] is logic
                        // output. The setters run in this order, so pairing lets the output bits
                        // win: with msg[4] = 0x81, inputs5_8 is set true first, then outputs17_20
                        // is set true and clears it, leaving only outputs 17-20.
                        case 0x71: // 113 Installed Options
                            if(msg.Length >= 5)
                            {
                                inputs5_8installed = ((msg[4] & 0x01) != 0);
                                inputs9_12installed = ((msg[4] & 0x02) != 0);
                                inputs13_16installed = ((msg[4] & 0x04) != 0);
                                inputs17_20installed = ((msg[4] & 0x08) != 0);

                                outputs5_8installed = ((msg[4] & 0x10) != 0);
                                outputs9_12installed = ((msg[4] & 0x20) != 0);
                                outputs13_16installed = ((msg[4] & 0x40) != 0);
                                outputs17_20installed = ((msg[4] & 0x80) != 0);

                                if (msg.Length >= 6)
                                {
                                    // Updated only when a sixth byte is present; otherwise the
                                    // logic output flag keeps its value.
                                    LogicOutInstalled = ((msg[5] & 0x01) != 0);
                                }
                            }
                            break;
                    }
                }

                // The base sees the whole list after this class's handling, including messages
                // already handled here.
                base.processOptions(options, meter);
            }
            catch { }
            finally 
            {
                linkManager.blockGlobalLinking(false);
                // Released on both paths that took the lock; a meter batch that failed to get it
                // returned before the try.
                networkLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Only input DSP 0 is asked for available-function and cycle options, then the base
        /// options and the remote levels follow.
        /// </summary>
        internal override void deviceGetAllOptions(System.Collections.Generic.List<byte[]> options)
        {
            _inDsps[0].getAvailFuncOptions(options);
            _inDsps[0].getCyclesOptions(options);
            base.deviceGetAllOptions(options);
            _remoteLevels.deviceGetALLOptions(options);
        }
        /// <summary>
        /// Adds get requests for codes 34 and 35, each as [code, 0]; these are the codes
        /// processOptions handles for the preset switch and the unmute delay.
        /// </summary>
        internal override void deviceGetUserParamOptions(System.Collections.Generic.List<byte[]> options)
        {
            base.deviceGetUserParamOptions(options);
            options.Add(new byte[] {PRESETS, 0});
            options.Add(new byte[] {35, 0}); // powerOnUnmuteDelay
        }

        /// <summary>
        /// Requests sub-preset options for all forty channels and all ten DSPs, regardless of
        /// installed banks, before the base adds its own.
        /// </summary>
        internal override void deviceGetAllSubPresetOptions(System.Collections.Generic.List<byte[]> options)
        {
            for (int i = 0; i < 20; i++)
            {
                _inputs[i].deviceGetALLSubPresetOptions(options);
            }
            for (int i = 0; i < 20; i++)
            {
                _outputs[i].deviceGetALLSubPresetOptions(options);
            }
            for (int i = 0; i < 5; i++)
            {
                _inDsps[i].getSubPresetOptions(options);
            }
            for (int i = 0; i < 5; i++)
            {
                _outDsps[i].getSubPresetOptions(options);
            }
           
            base.deviceGetAllSubPresetOptions(options);
        }

        /// <summary>
        /// Builds the preset request list. The base channels and DSP 0 of each direction come
        /// first, then each installed bank, alternating input and output bank by bank. Both logic
        /// blocks, an installed-options request and the base's options close the list. Uninstalled
        /// banks add nothing.
        /// </summary>
        internal override void deviceGetPresetOptions(List<byte[]> options)
        {
            /* Add channel ALL Options for In 1-4 */
            for (int i = 0; i < 4; i++)
                _inputs[i].deviceGetALLOptions(options);
            /* Add channel ALL Options for Out 1-4 */
            for (int i = 0; i < 4; i++)
                _outputs[i].deviceGetALLOptions(options);
            /* Get Input DSP data */
            _inDsps[0].getPresetOptions(options);
            /* Get Output DSP data */
            _outDsps[0].getPresetOptions(options);

            /* Add channel ALL Options for In 5-8 */
            if (_in5_8installed)
            {
                for (int i = 4; i < 8; i++)
                    _inputs[i].deviceGetALLOptions(options);
                /* Get Input/Output DSP data */
                _inDsps[1].getPresetOptions(options);
            }

            /* Add channel ALL Options for Out 5-8 */
            if (_out5_8installed)
            {
                for (int i = 4; i < 8; i++)
                    _outputs[i].deviceGetALLOptions(options);
                /* Get Input/Output DSP data */
                _outDsps[1].getPresetOptions(options);
            }

            /* Add channel ALL Options for In 9-12 */
            if (_in9_12installed)
            {
                for (int i = 8; i < 12; i++)
                    _inputs[i].deviceGetALLOptions(options);
                /* Get Input/Output DSP data */
                _inDsps[2].getPresetOptions(options);
            }

            /* Add channel ALL Options for Out 9-12 */
            if (_out9_12installed)
            {
                for (int i = 8; i < 12; i++)
                    _outputs[i].deviceGetALLOptions(options);
                /* Get Input/Output DSP data */
                _outDsps[2].getPresetOptions(options);
            }

            /* Add channel ALL Options for In 13-16 */
            if (_in13_16installed)
            {
                for (int i = 12; i < 16; i++)
                    _inputs[i].deviceGetALLOptions(options);
                /* Get Input/Output DSP data */
                _inDsps[3].getPresetOptions(options);
            }

            /* Add channel ALL Options for Out 13-16 */
            if (_out13_16installed)
            {
                for (int i = 12; i < 16; i++)
                    _outputs[i].deviceGetALLOptions(options);
                /* Get Input/Output DSP data */
                _outDsps[3].getPresetOptions(options);
            }

            /* Add channel ALL Options for In 17-20 */
            if (_in17_20installed)
            {
                for (int i = 16; i < 20; i++)
                    _inputs[i].deviceGetALLOptions(options);
                /* Get Input/Output DSP data */
                _inDsps[4].getPresetOptions(options);
            }

            /* Add channel ALL Options for Out 17-20 */
            if (_out17_20installed)
            {
                for (int i = 16; i < 20; i++)
                    _outputs[i].deviceGetALLOptions(options);
                /* Get Input/Output DSP data */
                _outDsps[4].getPresetOptions(options);
            }

            /* LogicIO Options */
            for (int i = 0; i < LOGICBLOCKS; i++)
                _logicBlocks[i].deviceGetALLOptions(options);


            /* Get the installed options */
            options.Add(new byte[] { 137, 0 });


            // The base options are added last, after all channel, DSP and logic requests.
            base.deviceGetPresetOptions(options);
        }

        /// <summary>
        /// chan / 4 picks the bank: channels 0-3 are always fitted, and channel 9 reads
        /// _in9_12installed. Callers stay below 20, because channel 20 would index past the five
        /// entries and throw.
        /// </summary>
        private bool inputFitted(int chan)
        {
            bool[] fitted = { true, _in5_8installed, _in9_12installed, _in13_16installed, _in17_20installed };
            return fitted[chan / 4];
        }

        /// <summary>
        /// Same bank lookup for outputs, using local indices 0-19.
        /// </summary>
        private bool outputFitted(int chan)
        {
            bool[] fitted = { true, _out5_8installed, _out9_12installed, _out13_16installed, _out17_20installed };
            return fitted[chan / 4];
        }

        /// <summary>
        /// Requests meters only for fitted channels, but for every DSP and both logic blocks.
        /// </summary>
        internal override void deviceGetMeters(List<byte[]> options)
        {
            /* Input Channels */
            for (int i = 0; i < INCHANNELS; i++)
                if (inputFitted(i))
                    _inputs[i].channelGetMeters(options);
            /* Output Channels */
            for (int i = 0; i < OUTCHANNELS; i++)
                if (outputFitted(i))
                    _outputs[i].channelGetMeters(options);
            
            /* Input/Output DSPs */
            for (int i = 0; i < _inDsps.Length; i++)
                _inDsps[i].getMeters(options);
            for (int i = 0; i < _outDsps.Length; i++)
                _outDsps[i].getMeters(options);
            /* Get LogicIO Meters */
            for (int i = 0; i < LOGICBLOCKS; i++)
                _logicBlocks[i].getMeters(options);
        }

        /// <summary>
        /// Stops as soon as one source reports meters, because each loop tests !retVal before its
        /// next step. The two DSP loops do their work in the increment expression and have empty
        /// bodies. Only fitted channels are asked.
        /// </summary>
        internal override bool deviceHasMetersToGet()
        {
            bool retVal = false;
            for (int i = 0; !retVal && i < INCHANNELS; i++)
                if (inputFitted(i))
                    retVal |= _inputs[i].hasMetersToGet();
            for (int i = 0; !retVal && i < OUTCHANNELS; i++)
                if (outputFitted(i))
                    retVal |= _outputs[i].hasMetersToGet();

            for (int i = 0; !retVal && i < _inDsps.Length; retVal |= _inDsps[i++].hasMetersToGet())
            { }
            for (int i = 0; !retVal && i < _outDsps.Length; retVal |= _outDsps[i++].hasMetersToGet())
            { }

            for (int i = 0; !retVal && i < LOGICBLOCKS; i++)
                retVal |= _logicBlocks[i].hasMetersToGet();

            return retVal;
        }

        /// <summary>
        /// Zeroes every channel and DSP, fitted or not; logic blocks are not cleared here.
        /// </summary>
        internal override void deviceClearMeters()
        {
            /* set all meters to 0 */
            for (int i = 0; i < _inputs.Length; i++)
                _inputs[i].clearMeters();
            for (int i = 0; i < _outputs.Length; i++)
                _outputs[i].clearMeters();
            for (int i = 0; i < _inDsps.Length; i++)
                _inDsps[i].clearMeters();
            for (int i = 0; i < _outDsps.Length; i++)
                _outDsps[i].clearMeters();
        }

        /* Special override for NE2424M to set all channels update */
        internal override void dsp_beginBulkUpdate(int[] inputChans, int[] outputChans, UpdatePriority priority = UpdatePriority.High)
        {
            // When both lists are null, the bulk update is widened to all twenty inputs and twenty
            // outputs (0-19 each). If only one is null, both are passed through unchanged.
            if(inputChans == null && outputChans == null)
            {
                inputChans = new int[INCHANNELS];
                for (int i = 0; i < inputChans.Length; i++)
                    inputChans[i] = i;
                outputChans = new int[OUTCHANNELS];
                for (int i = 0; i < outputChans.Length; i++)
                    outputChans[i] = i;
            }

            // Sent at the given priority, High by default, so the begin message leads the DSP's
            // own updates.
            _sendUpdate(getBulkUpdateOpt(true, inputChans, outputChans), priority);
        }

        /// <summary>
        /// Ends a bulk update with no channel lists. Its default priority is Low, against High for
        /// the begin message.
        /// </summary>
        internal override void dsp_endBulkUpdate(UpdatePriority priority = UpdatePriority.Low)
        {
            _sendUpdate(getBulkUpdateOpt(false, null, null), priority);
        }

        /// <summary>
        /// Returns the model name, which the XML save and load use to name the device element.
        /// </summary>
        public override string ToString()
        {
            return ModelName;
        }

        /// <summary>
        /// Returns null for index 2 and above; negative indexes are not checked.
        /// </summary>
        public LogicIO getLogicIOBlock(int i)
        {
            if (i >= LOGICBLOCKS)
                return null;
            
            return _logicBlocks[i];
        }
    }

}
