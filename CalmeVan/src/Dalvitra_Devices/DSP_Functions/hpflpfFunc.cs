/*
 * Implements a combined high-pass and low-pass filter function for one DSP channel, wrapping an
 * hpflpfFilter that holds the types, cutoffs and Q. Public setters first compare against the
 * current value, and the type setters also check the DSP cycle budget. They then apply the value
 * through protected set* methods, which raise the change events and call onLinkedValueChange, and
 * finally call sendFuncParamUpdate. A crossover mode groups adjacent channels: _showChannels marks
 * the group members, PresetNumber places this channel in the group and loads matching cutoffs, and
 * the grouping is sent separately through getFuncXOverParamOption. Settings round-trip through
 * XML, where a second HPFLPF element for the same channel's LPF function can follow when
 * CombineHPFLPF is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// Subclasses supply getFuncXOverParamOption, the byte payload sent whenever the crossover type
    /// or grouping changes; the rest of the filter state lives here and in _filter.
    /// </summary>
    public abstract class hpflpfFunc : dspFunc
    {
        #region Constants

        /// <summary>
        /// A new or reset function starts outside any crossover group.
        /// </summary>
        public const HPFLPF_CROSSOVER_TYPES CROSSOVERTYPE_DEFAULT = HPFLPF_CROSSOVER_TYPES.NONE;
        public const Boolean SHOWCHANNELS_DEFAULT = false;

        /// <summary>
        /// Frequency limits in hertz. Each default sits on one end of its range, the high-pass at
        /// its minimum 19 and the low-pass at its maximum 20001, so a reset filter starts at the
        /// widest pass band these constants allow.
        /// </summary>
        public const HPFLPF_TYPE HPFLPF_TYPE_DEFAULT = HPFLPF_TYPE.LR24;
        public const int HPF_FREQ_MIN = 19;
        public const int HPF_FREQ_MAX = 20000;
        public const int HPF_FREQ_DEFAULT = 19;
        public const int LPF_FREQ_MIN = 20;
        public const int LPF_FREQ_MAX = 20001;
        public const int LPF_FREQ_DEFAULT = LPF_FREQ_MAX;
        #endregion

        /// <summary>
        /// Raised by the matching set* method after _filter holds the new value, so handlers read
        /// the updated state; onShowChannelChange instead follows changes to _showChannels or to
        /// the crossover type.
        /// </summary>
        public event delegateUIEvent hpfTypeChange;
        public event delegateUIEvent lpfTypeChange;
        public event delegateUIEvent hpfFreqChange;
        public event delegateUIEvent lpfFreqChange;
        public event delegateUIEvent QChange;
        public event delegateUIEvent onShowChannelChange;


        /// <summary>
        /// Holds the actual filter state. Most properties read and write through it, while
        /// resetValues writes to it directly without raising events.
        /// </summary>
        protected hpflpfFilter _filter = new hpflpfFilter();
        protected HPFLPF_CROSSOVER_TYPES _xType;
        /// <summary>
        /// One flag per channel index, with length _maxChannels, marking the channels in this
        /// function's crossover group; crossover code indexes it with DSP.translateDSPChannelNumber
        /// results.
        /// </summary>
        protected bool[] _showChannels;
        protected int _maxChannels;
        /// <summary>
        /// Set for functions that carry only one half of the filter. Such a function drops the
        /// other half from cycle counting, from the frequency setters and from XML output.
        /// </summary>
        private Boolean _highPassOnly;
        private Boolean _lowPassOnly;
        /// <summary>
        /// When true, frequencies are exposed as indexes on a log scale (see lpfFreqIndex) instead
        /// of as whole hertz.
        /// </summary>
        private Boolean _useCAlg;
        /// <summary>
        /// When true, copying and loading also carry the LPF function on the same channel after
        /// this one.
        /// </summary>
        protected Boolean _combineHPFLPF;
        /// <summary>
        /// Adds the two notch Linkwitz types to validTypes.
        /// </summary>
        protected Boolean _nlrSupported;

        /// <summary>
        /// Payload sent through _sendUpdate whenever the crossover type or the marked channels
        /// change.
        /// </summary>
        internal abstract byte[] getFuncXOverParamOption();
        /// <summary>
        /// Sizes the show-channel array once with every flag false; maxChannels fixes how many
        /// channel indexes the crossover code can mark.
        /// </summary>
        protected hpflpfFunc(int maxChannels, DalvitraDSP dsp) : base(dsp, "CYCLES_LPF_24DB", "CYCLES_LPF_48DB")
        {
            _maxChannels = maxChannels;
            _showChannels = new bool[maxChannels];
        }

        /// <summary>
        /// Setting true also switches _filter to high-pass only; only the true case is forwarded to
        /// the filter.
        /// </summary>
        protected Boolean highPassOnly
        {
            get =>_highPassOnly;
            set {
                _highPassOnly = value;
                if (_highPassOnly && _filter != null)
                {
                    _filter.HighPassOnly = true;
                }
            }
        }
        /// <summary>
        /// Mirror of highPassOnly for the low-pass half.
        /// </summary>
        protected Boolean lowPassOnly
        {
            get => _lowPassOnly;
            set {
                _lowPassOnly = value;
                if (_lowPassOnly && _filter != null)
                {
                    _filter.LowPassOnly = true;
                }
            }
        }
        /// <summary>
        /// Read by validTypes to decide whether the notch types are offered.
        /// </summary>
        public Boolean NotchedLRFilterSupported { get => _nlrSupported; internal set => _nlrSupported = value; }

        /// <summary>
        /// The 48dB types and NLR8 use the larger cycle cost at index 1 of _cyclesToComplete; every
        /// other type uses index 0.
        /// </summary>
        private Boolean expensive(HPFLPF_TYPE t)
        {
            switch (t)
            {
                case HPFLPF_TYPE.BS48:
                case HPFLPF_TYPE.BW48:
                case HPFLPF_TYPE.LR48:
                case HPFLPF_TYPE.NLR8:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Cycle cost of one half, chosen by the cost class of its current type.
        /// </summary>
        private int hpfCyclesUsed() { return _cyclesToComplete[expensive(_filter.hpfType) ? 1 : 0]; }
        private int lpfCyclesUsed() { return _cyclesToComplete[expensive(_filter.lpfType) ? 1 : 0]; }

        /// <summary>
        /// Counts only the halves in use. Example: HPF LR48 with LPF LR24 on a full function costs
        /// _cyclesToComplete[1] + _cyclesToComplete[0], while a high-pass-only function with the
        /// same types costs just _cyclesToComplete[1].
        /// </summary>
        internal override int cyclesUsed()
        {
            if (_highPassOnly)
            {
                return hpfCyclesUsed();
            }
            else if (lowPassOnly)
            {
                return lpfCyclesUsed();
            }
            else
            {
                return hpfCyclesUsed() + lpfCyclesUsed();
            }
        }

        /// <summary>
        /// Writes straight to _filter and the fields and bypasses the setters. No change events
        /// fire, no cycle recount happens and nothing is sent to the device, so a caller that needs
        /// any of these has to trigger them itself.
        /// </summary>
        public override void resetValues()
        {
            this._filter.lpfFreqFloat = LPF_FREQ_DEFAULT;
            this._filter.hpfFreqFloat = HPF_FREQ_DEFAULT;
            this._filter.lpfType = HPFLPF_TYPE_DEFAULT;
            this._filter.hpfType = HPFLPF_TYPE_DEFAULT;
            this._xType = CROSSOVERTYPE_DEFAULT;
            // With _xType back at NONE and no marks, crossoverGroupDisplacements returns null and
            // calculatePresetNumber returns 0.
            for (int i = 0; i < _showChannels.Length; i++)
            {
                this._showChannels[i] = false;

            }
            // -1 leaves the function outside any link group, the same value every crossover preset
            // sets.
            _linkGroup = -1;

        }

        public bool CombineHPFLPF { get => _combineHPFLPF; internal set => _combineHPFLPF = value; }

        /// <summary>
        /// Reading derives the position from _showChannels. Writing rebuilds the group and loads
        /// that position's preset cutoffs, so the two sides only match in crossover modes.
        /// </summary>
        public int PresetNumber
        {
            get
            {
                return calculatePresetNumber();
            }
            set
            {
                UpdateShowChannels(value);
            }
        }

        /// <summary>
        /// Keeps the filter's sampling frequency in step with the function's, so later response
        /// evaluation uses the new rate.
        /// </summary>
        internal override void SamplingFreqChange()
        {
            _filter.setSamplingFrequency(SamplingFreq);
        }

        /// <summary>
        /// Returns this channel's 1-based position in its crossover group, or 0 outside crossover
        /// modes. offset is the first marked channel, or this channel when nothing is marked.
        /// Example: channels 4, 5 and 6 marked with this channel translating to 5 gives 5 - 4 + 1 =
        /// 2, and no marks gives 1. A group starting above this channel gives 0 or less, and
        /// negatives are clamped to 0.
        /// </summary>
        protected int calculatePresetNumber()
        {
            if (this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER2 || this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER3 || this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER4)
            {
                int offset = DSP.translateDSPChannelNumber(this.ChannelType, this.channel);
                for (int i = 0; i < _maxChannels; i++)
                {
                    if (_showChannels[i])
                    {
                        offset = i;
                        break;
                    }
                }
                int result = DSP.translateDSPChannelNumber(this.ChannelType, this.channel) - offset + 1;
                if (result < 0)
                {
                    return 0;
                }
                return result;
            }
            return 0;
        }

        /// <summary>
        /// Returns the offset of each marked channel relative to this one, in channel order.
        /// Outside crossover modes it returns null rather than an empty list. Example: this channel
        /// at 5 with 4, 5 and 6 marked gives [-1, 0, 1]. In a crossover mode with nothing marked
        /// the list is empty.
        /// </summary>
        public List<int> crossoverGroupDisplacements()
        {
            List<int> result = null;
            if (this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER2 ||
                this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER3 ||
                this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER4)
            {
                result = new List<int>();
                int myDSPValue = DSP.translateDSPChannelNumber(this.ChannelType, channel);
                for (int i = 0; i < _maxChannels; i++)
                {
                    if (_showChannels[i])
                    {
                        result.Add(i - myDSPValue);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the group from a 1-based preset position. Position n means this channel is the
        /// n-th band, so the group starts n - 1 channels below it. Example: a 3-way HPF at preset 2
        /// marks channel - 1, channel and channel + 1 and sets a 121 Hz Butterworth 24dB high-pass.
        /// Nothing happens when DSP is null.
        /// </summary>
        protected void UpdateShowChannels(int presetNumber)
        {
            if (DSP != null)
            {

                // Because all flags are cleared first, a preset number that matches no case in a
                // crossover mode leaves every channel unmarked.
                for (int i = 0; i < _maxChannels; i++)
                {
                    _showChannels[i] = false;
                }

                // Cutoffs pair up across bands: each band's low-pass equals the next band's
                // high-pass, for example 1000 Hz in the 2-way split and 121 and 2000 Hz in the
                // 3-way. The first band's high-pass sits near the bottom of the range, and the
                // last band's low-pass sits at 20001, LPF_FREQ_MAX.
                if (this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER2 && this.type == CalmeVanConstants.DSPFUNCTIONTYPES.HPF)
                {
                    if (presetNumber == 1)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        this._filter.hpfFreqFloat = 20;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        // Every preset also takes the function out of any link group.
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 2)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        this._filter.hpfFreqFloat = 1000;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                }
                else if (this.type == CalmeVanConstants.DSPFUNCTIONTYPES.HPF && this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER3)
                {
                    if (presetNumber == 1)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 2)] = true;
                        this._filter.hpfFreq = 35;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 2)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        this._filter.hpfFreq = 121;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 3)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 2)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        this._filter.hpfFreq = 2000;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                }
                else if (this.type == CalmeVanConstants.DSPFUNCTIONTYPES.HPF && this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER4)
                {
                    // The 4-way split points are 81, 408 and 2000 Hz; band 1's high-pass is 19,
                    // HPF_FREQ_MIN.
                    if (presetNumber == 1)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 2)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 3)] = true;
                        this._filter.hpfFreq = 19;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 2)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 2)] = true;
                        this._filter.hpfFreq = 81;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 3)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 2)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        this._filter.hpfFreq = 408;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 4)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 3)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 2)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        this._filter.hpfFreq = 2000;
                        this._filter.hpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                }
                else if (this.type == CalmeVanConstants.DSPFUNCTIONTYPES.LPF && this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER2)
                {
                    if (presetNumber == 1)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        this._filter.lpfFreq = 1000;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 2)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        this._filter.lpfFreq = 20001;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                }
                else if (this.type == CalmeVanConstants.DSPFUNCTIONTYPES.LPF && this._xType == HPFLPF_CROSSOVER_TYPES.CROSSOVER3)
                {
                    if (presetNumber == 1)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 2)] = true;
                        this._filter.lpfFreq = 121;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 2)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        this._filter.lpfFreq = 2000;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 3)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 2)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        this._filter.lpfFreq = 20001;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                }
                else if (this.type == CalmeVanConstants.DSPFUNCTIONTYPES.LPF && HPFLPF_CROSSOVER_TYPES.CROSSOVER4 == _xType)
                {
                    if (presetNumber == 1)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 2)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 3)] = true;
                        this._filter.lpfFreq = 81;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 2)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 2)] = true;
                        this._filter.lpfFreq = 408;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 3)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 2)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel + 1)] = true;
                        this._filter.lpfFreq = 2000;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                    if (presetNumber == 4)
                    {
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 3)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 2)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel - 1)] = true;
                        _showChannels[DSP.translateDSPChannelNumber(this.ChannelType, this.channel)] = true;
                        this._filter.lpfFreq = 20001;
                        this._filter.lpfType = HPFLPF_TYPE.BW24;
                        this.linkGroup = -1;
                    }
                }
                else
                {
                    // Outside crossover modes only this channel is marked, indexed by this.channel
                    // rather than by a translated number.
                    _showChannels[this.channel] = true;
                }
                // Listeners are notified first. The crossover option is then sent unless
                // no_device_update is set, followed by the parameter update carrying any new
                // cutoffs and types.
                onShowChannelChange?.Invoke();
                if (_sendUpdate != null)
                {
                    if (!no_device_update)
                    {
                        _sendUpdate.Invoke(getFuncXOverParamOption(), UpdatePriority.Normal);
                    }
                }
                sendFuncParamUpdate();
            }
        }

        /// <summary>
        /// Exposes the live array, not a copy. Setting it replaces the array, and the new array's
        /// length is what getShowChannel and setShowChannel check against.
        /// </summary>
        public bool[] ShowChannelsArray
        {
            get
            {
                return _showChannels;
            }
            set
            {
                _showChannels = value;
            }
        }

        /// <summary>
        /// Checkbox form of setShowChannel. It raises onShowChannelChange only on an actual change
        /// and never sends anything to the device.
        /// </summary>
        public void setShowChannel_CS(int channel, CheckState flag)
        {
            if (flag == CheckState.Checked)
            {
                if (!_showChannels[channel])
                {
                    _showChannels[channel] = true;
                    onShowChannelChange?.Invoke();
                }
            }
            else
            {
                if (_showChannels[channel])
                {
                    _showChannels[channel] = false;
                    onShowChannelChange?.Invoke();
                }
            }
        }
        /// <summary>
        /// Ignores channels at or past the end of the array and flags that are unchanged.
        /// fromNetwork true skips sending the crossover option, and no_device_update suppresses it
        /// as well.
        /// </summary>
        public void setShowChannel(int channel, Boolean flag, Boolean fromNetwork)
        {
            if (channel < _showChannels.Length)
            {
                if (_showChannels[channel] != flag)
                {
                    _showChannels[channel] = flag;
                    onShowChannelChange?.Invoke();

                    if (_sendUpdate != null)
                    {
                        if (!no_device_update && !fromNetwork)
                        {
                            _sendUpdate.Invoke(getFuncXOverParamOption(), UpdatePriority.Normal);

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Channels past the end of the array read as false.
        /// </summary>
        public Boolean getShowChannel(int channel)
        {
            if (channel < _showChannels.Length)
            {
                return _showChannels[channel];
            }
            return false;
        }

        /// <summary>
        /// Only a real change sends the crossover option and raises onShowChannelChange; the marked
        /// channels are left as they were.
        /// </summary>
        public HPFLPF_CROSSOVER_TYPES xType
        {
            get
            {
                return _xType;
            }
            set
            {
                if (_xType != value)
                {
                    setXType(value);
                    if (_sendUpdate != null)
                    {
                        if (!no_device_update)
                        {
                            _sendUpdate.Invoke(getFuncXOverParamOption(), UpdatePriority.Normal);

                        }
                    }
                    onShowChannelChange?.Invoke();
                }
            }
        }

        /// <summary>
        /// Changes the type with no event and no device update.
        /// </summary>
        internal void setXType(HPFLPF_CROSSOVER_TYPES value)
        {
            _xType = value;
        }

        /// <summary>
        /// Maps a numeric type code to a filter type; codes outside 0 to 12 fall back to BS12, the
        /// same type code 1 gives.
        /// </summary>
        public static HPFLPF_TYPE convertlpfType(int type)
        {
            switch (type)
            {
                case 1:
                    return HPFLPF_TYPE.BS12;
                case 4:
                    return HPFLPF_TYPE.BS18;
                case 6:
                    return HPFLPF_TYPE.BS24;
                case 9:
                    return HPFLPF_TYPE.BS48;
                case 0:
                    return HPFLPF_TYPE.BW12;
                case 5:
                    return HPFLPF_TYPE.BW24;
                case 8:
                    return HPFLPF_TYPE.BW48;
                case 3:
                    return HPFLPF_TYPE.BWLR18;
                case 2:
                    return HPFLPF_TYPE.LR12;
                case 7:
                    return HPFLPF_TYPE.LR24;
                case 10:
                    return HPFLPF_TYPE.LR48;
                case 11:
                    return HPFLPF_TYPE.NLR4;
                case 12:
                    return HPFLPF_TYPE.NLR8;
                default:
                    return HPFLPF_TYPE.BS12;
            }
        }

        public HPFLPF_TYPE hpfType
        {
            get
            {
                return _filter.hpfType;
            }
            set
            {
                if (_filter.hpfType != value)
                {
                    // Moving from a cheaper type to an expensive one needs _cyclesToComplete[1] -
                    // _cyclesToComplete[0] more cycles. If the DSP has fewer available, dspFull is
                    // called and the type stays unchanged. The check is skipped when there is no
                    // DSP or device, when device updates are blocked, or when the old type was
                    // already expensive.
                    if (expensive(value) && !expensive(_filter.hpfType)
                        && DSP != null && DSP.ContainingDevice != null
                        && !DSP.ContainingDevice.block_device_updates && DSP.cyclesAvailable < _cyclesToComplete[1] - _cyclesToComplete[0])
                    {
                        dspFull("");
                    }
                    else
                    {
                        setHPFType(value);
                        sendFuncParamUpdate();
                    }
                }
            }
        }
        /// <summary>
        /// Takes the cycle count before the change, so cycleCountChange fires only when the total
        /// actually moves: BW24 to LR48 triggers it, BW24 to LR24 does not. onLinkedValueChange is
        /// passed this function after the event.
        /// </summary>
        protected void setHPFType(HPFLPF_TYPE value)
        {
            int cUsed = cyclesUsed();
            _filter.hpfType = value;
            hpfTypeChange?.Invoke();
            onLinkedValueChange(this);
            if (cUsed != cyclesUsed())
            {
                cycleCountChange();
            }
        }

        public HPFLPF_TYPE lpfType
        {
            get
            {
                return _filter.lpfType;
            }
            set
            {
                if (_filter.lpfType != value)
                {
                    // Same cycle guard as hpfType, applied to the low-pass half.
                    if (expensive(value) && !expensive(_filter.lpfType)
                        && DSP != null && DSP.ContainingDevice != null
                        && !DSP.ContainingDevice.block_device_updates && DSP.cyclesAvailable < _cyclesToComplete[1] - _cyclesToComplete[0])
                    {
                        dspFull("");
                    }
                    else
                    {
                        setLPFType(value);
                        sendFuncParamUpdate();
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of setHPFType for the low-pass half.
        /// </summary>
        protected void setLPFType(HPFLPF_TYPE value)
        {
            int cUsed = cyclesUsed();
            _filter.lpfType = value;
            lpfTypeChange?.Invoke();
            onLinkedValueChange(this);
            if (cUsed != cyclesUsed())
            {
                cycleCountChange();
            }
        }
        /// <summary>
        /// Reports off when the cutoff matches the filter's off value to two decimals, when the
        /// function is low-pass only, or when block is -1. Writing false does nothing. Writing true
        /// moves the cutoff to the off value through hpfFreq, so an update is sent.
        /// </summary>
        public Boolean HpfOff
        {
            get
            {
                return Math.Round(_filter.hpfFreqFloat, 2) == Math.Round(_filter.HPFOFF, 2) || _lowPassOnly || block == -1;
            }
            set
            {
                if (value)
                {
                    hpfFreq = _filter.HPFOFF;
                }
            }

        }
        /// <summary>
        /// Rounds to whole hertz, which is coarser than HpfOff, and also reports off for
        /// high-pass-only functions or when block is -1.
        /// </summary>
        public Boolean LpfOff
        {
            get
            {
                return Math.Round(_filter.lpfFreqFloat, 0) == Math.Round(_filter.LPFOFF, 0) || _highPassOnly || block == -1;
            }
            set
            {
                if (value)
                {
                    lpfFreq = _filter.LPFOFF;
                }
            }

        }



        /// <summary>
        /// These limits come from the filter, and FilterFreqUsesCIndexs rewrites them when index
        /// mode is enabled.
        /// </summary>
        public float lpfFreqMax { get => _filter.LPFMAX; }
        public float lpfFreqMin { get => _filter.LPFMIN; }
        public float lpfFreqOff { get => _filter.LPFOFF; }

        /// <summary>
        /// In index mode the bounds are fixed indexes; otherwise they are the hertz limits
        /// truncated to int.
        /// </summary>
        public int lpfFreqIndexMax
        {
            get
            {
                if (_useCAlg)
                {
                    return 255;
                }
                else
                {
                    return (int)_filter.LPFMAX;
                }
            }
        }

        public int lpfFreqIndexMin
        {
            get
            {
                if (_useCAlg)
                {
                    return 11;
                }
                else
                {
                    return (int)_filter.LPFMIN;
                }
            }
        }

        public int lpfFreqIndex
        {
            get
            {
                if (_useCAlg)
                {
                    // Index mode uses 24 steps per octave with index 147 at 1000 Hz: 2000 Hz gives
                    // 24 * 1 + 147 = 171, and 500 Hz gives 123. Results are clamped to 11..255.
                    // Outside index mode the index is the frequency truncated to whole hertz.
                    int result = (int)Math.Round(24 * Math.Log(lpfFreq / 1000, 2) + 147, 0);
                    if (result < lpfFreqIndexMin)
                    {
                        result = lpfFreqIndexMin;
                    }
                    if (result > lpfFreqIndexMax)
                    {
                        result = lpfFreqIndexMax;
                    }
                    return result;
                }
                else
                {
                    return (int)lpfFreq;
                }
            }
            set
            {
                if (_useCAlg)
                {
                    // Inverse of the getter: index 171 gives 1000 * 2^(24/24) = 2000 Hz. Going
                    // through lpfFreq applies the usual change check and device update.
                    lpfFreq = (float)(1000 * Math.Pow(2, (value - 147) / 24.0));
                }
                else
                {
                    lpfFreq = value;
                }
            }
        }

        public float lpfFreq
        {
            set
            {
                // Values that round to the same tenth of a hertz as the current one are ignored,
                // as is any write to a high-pass-only function.
                if (Math.Round(_filter.lpfFreqFloat, 1) != Math.Round(value, 1) && !_highPassOnly)
                {
                    setLPFFreq(value);
                    sendFuncParamUpdate();
                }
            }
            get
            {
                return _filter.lpfFreqFloat;
            }
        }
        /// <summary>
        /// Applies the value without the change check or device update; the public setter adds
        /// both.
        /// </summary>
        protected void setLPFFreq(float value)
        {
            _filter.lpfFreqFloat = value;
            lpfFreqChange?.Invoke();
            onLinkedValueChange(this);
        }

        public Boolean FilterFreqUsesCIndexs
        {
            get
            {
                return _useCAlg;
            }
            internal set
            {
                // _useCAlg is set first so the index bounds read below are the fixed ones, and
                // those bounds are then converted to hertz limits. For the low-pass, index 11 is
                // about 19.7 Hz and 255 is about 22627 Hz; for the high-pass, 10 is about 19.1 Hz
                // and 254 is about 21980 Hz. The off values become the low-pass maximum and the
                // high-pass minimum.
                _useCAlg = value;
                if (_useCAlg)
                {
                    this._filter.LPFMIN = (float)Math.Pow(2, (lpfFreqIndexMin - 147) / 24.0) * 1000;
                    this._filter.LPFMAX = (float)Math.Pow(2, (lpfFreqIndexMax - 147) / 24.0) * 1000;
                    this._filter.LPFOFF = this._filter.LPFMAX;
                    this._filter.HPFMIN = (float)Math.Pow(2, (hpfFreqIndexMin - 147) / 24.0) * 1000;
                    this._filter.HPFMAX = (float)Math.Pow(2, (hpfFreqIndexMax - 147) / 24.0) * 1000;
                    this._filter.HPFOFF = this._filter.HPFMIN;
                }
            }
        }

        public float hpfFreqMax { get => _filter.HPFMAX; }
        public float hpfFreqMin { get => _filter.HPFMIN; }
        public float hpfFreqOff { get => _filter.HPFOFF; }

        /// <summary>
        /// High-pass index bounds sit one step below the low-pass ones, at 10..254.
        /// </summary>
        public int hpfFreqIndexMax
        {
            get
            {
                if (_useCAlg)
                {
                    return 254;
                }
                else
                {
                    return (int)_filter.HPFMAX;
                }
            }
        }

        public int hpfFreqIndexMin
        {
            get
            {
                if (_useCAlg)
                {
                    return 10;
                }
                else
                {
                    return (int)_filter.HPFMIN;
                }
            }
        }

        public int hpfFreqIndex
        {
            get
            {
                if (_useCAlg)
                {
                    // Same log mapping as lpfFreqIndex, clamped to 10..254. Example: 125 Hz is
                    // three octaves below 1000 Hz, giving 147 - 72 = 75.
                    int result = (int)Math.Round(24 * Math.Log(hpfFreq / 1000, 2) + 147, 0);
                    if (result < hpfFreqIndexMin)
                    {
                        result = hpfFreqIndexMin;
                    }
                    if (result > hpfFreqIndexMax)
                    {
                        result = hpfFreqIndexMax;
                    }
                    return result;
                }
                else
                {
                    return (int)hpfFreq;
                }
            }
            set
            {
                if (_useCAlg)
                {
                    hpfFreq = (float)(1000 * Math.Pow(2, (value - 147) / 24.0));
                }
                else
                {
                    hpfFreq = value;
                }
            }
        }
        public float hpfFreq
        {
            set
            {
                // Unlike lpfFreq this compares exact floats, so any difference counts as a change;
                // writes to a low-pass-only function are ignored.
                if (_filter.hpfFreqFloat != value && !_lowPassOnly)
                {
                    setHPFFreq(value);
                    sendFuncParamUpdate();
                }
            }
            get
            {
                return _filter.hpfFreqFloat;
            }
        }
        protected void setHPFFreq(float value)
        {
            _filter.hpfFreqFloat = value;
            hpfFreqChange?.Invoke();
            onLinkedValueChange(this);
        }

        public int filterQIndex
        {
            set
            {
                // Q is kept as an index in the filter, and only a changed index raises QChange and
                // sends an update.
                if (_filter.filterQIndex != value)
                {
                    setQ(value);
                    sendFuncParamUpdate();
                }
            }
            get
            {
                return _filter.filterQIndex;
            }
        }
        protected void setQ(int value)
        {
            _filter.filterQIndex = value;
            QChange?.Invoke();
            onLinkedValueChange(this);
        }

        /// <summary>
        /// returns the Q for the last HPF we set
        /// </summary>
        public double filterQ
        {
            get
            {
                return _filter.filterQ;
            }
        }

        /// <summary>
        /// returns the BW for the last filter we set
        /// </summary>
        public double filterBW
        {
            get
            {
                return _filter.filterBW;
            }
        }

        /// <summary>
        /// Returns the filter types in an array that we can display in the comboboxes
        /// </summary>
        public string[] validTypes()
        {
            // Returns 11 base types, plus the two notch types when supported. The strings must
            // match hpfLpfToString and getType so that a chosen entry can be turned back into a
            // type.
            int i = 11;
            if (_nlrSupported)
            {
                i += 2;
            }
            string[] result = new string[i];
            int c = 0;
            result[c++] = "Bessel 12dB/Oct";
            result[c++] = "Bessel 18dB/Oct";
            result[c++] = "Bessel 24dB/Oct";
            result[c++] = "Bessel 48dB/Oct";
            result[c++] = "Buttr. 12dB/Oct";
            result[c++] = "Btr-Lw. 18dB/Oct";
            result[c++] = "Buttr. 24dB/Oct";
            result[c++] = "Buttr. 48dB/Oct";
            result[c++] = "Linkw. 12dB/Oct";
            result[c++] = "Linkw. 24dB/Oct";
            result[c++] = "Linkw. 48dB/Oct";

            if (_nlrSupported)
            {
                result[c++] = "Linkw. Notch 4th";
                result[c++] = "Linkw. Notch 8th";
            }
            return result;
        }

        /// <summary>
        /// Returns the display name of a filter type
        /// </summary>
        public static string hpfLpfToString(HPFLPF_TYPE type)
        {
            // A type with no case here yields an empty string.
            string result = "";

            switch (type)
            {
                case HPFLPF_TYPE.BS12:
                    result = "Bessel 12dB/Oct";
                    break;
                case HPFLPF_TYPE.BS18:
                    result = "Bessel 18dB/Oct";
                    break;
                case HPFLPF_TYPE.BS24:
                    result = "Bessel 24dB/Oct";
                    break;
                case HPFLPF_TYPE.BS48:
                    result = "Bessel 48dB/Oct";
                    break;
                case HPFLPF_TYPE.BW12:
                    result = "Buttr. 12dB/Oct";
                    break;
                case HPFLPF_TYPE.BWLR18:
                    result = "Btr-Lw. 18dB/Oct";
                    break;
                case HPFLPF_TYPE.BW24:
                    result = "Buttr. 24dB/Oct";
                    break;
                case HPFLPF_TYPE.BW48:
                    result = "Buttr. 48dB/Oct";
                    break;
                case HPFLPF_TYPE.LR12:
                    result = "Linkw. 12dB/Oct";
                    break;
                case HPFLPF_TYPE.LR24:
                    result = "Linkw. 24dB/Oct";
                    break;
                case HPFLPF_TYPE.LR48:
                    result = "Linkw. 48dB/Oct";
                    break;
                case HPFLPF_TYPE.NLR4:
                    result = "Linkw. Notch 4th";
                    break;
                case HPFLPF_TYPE.NLR8:
                    result = "Linkw. Notch 8th";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Needed to deserialize from the xml files/packets
        /// </summary>
        public static HPFLPF_TYPE getType(string type)
        {
            // Accepts either the enum name, as SaveToXml writes it, or the display string from
            // validTypes; anything else yields BS12.
            HPFLPF_TYPE result = HPFLPF_TYPE.BS12;

            switch (type)
            {
                case "BW12":
                case "Buttr. 12dB/Oct":
                    result = HPFLPF_TYPE.BW12;
                    break;
                case "BS12":
                case "Bessel 12dB/Oct":
                    result = HPFLPF_TYPE.BS12;
                    break;
                case "LR12":
                case "Linkw. 12dB/Oct":
                    result = HPFLPF_TYPE.LR12;
                    break;
                case "BWLR18":
                case "Btr-Lw. 18dB/Oct":
                    result = HPFLPF_TYPE.BWLR18;
                    break;
                case "BS18":
                case "Bessel 18dB/Oct":
                    result = HPFLPF_TYPE.BS18;
                    break;
                case "BW24":
                case "Buttr. 24dB/Oct":
                    result = HPFLPF_TYPE.BW24;
                    break;
                case "BS24":
                case "Bessel 24dB/Oct":
                    result = HPFLPF_TYPE.BS24;
                    break;
                case "LR24":
                case "Linkw. 24dB/Oct":
                    result = HPFLPF_TYPE.LR24;
                    break;
                case "BW48":
                case "Buttr. 48dB/Oct":
                    result = HPFLPF_TYPE.BW48;
                    break;
                case "BS48":
                case "Bessel 48dB/Oct":
                    result = HPFLPF_TYPE.BS48;
                    break;
                case "LR48":
                case "Linkw. 48dB/Oct":
                    result = HPFLPF_TYPE.LR48;
                    break;
                case "NLR4":
                case "Linkw. Notch 4th":
                    result = HPFLPF_TYPE.NLR4;
                    break;
                case "NLR8":
                case "Linkw. Notch 8th":
                    result = HPFLPF_TYPE.NLR8;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Zero response returned while block is -1. It is allocated on the first such call with
        /// that call's length and then returned as the same array.
        /// </summary>
        double[] zeros = null;
        /// <summary>
        /// Returns the response at the passed in array of frequencies
        /// </summary>
        public double[] evaluateAtFreqs(double[] wValues)
        {
            // A function with block -1 returns zeros instead of evaluating the filter.
            if (block == -1)
            {
                if (zeros == null)
                {
                    zeros = new double[wValues.Length];
                }
                
                return zeros;
            }
            return _filter.evaluateAtFreqs(wValues);
        }

        /// <summary>
        /// Wraps the base configuration in an HPFLPF_Function root. The writer is flushed but not
        /// closed, so the stream stays open for the caller.
        /// </summary>
        public override void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;

            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("HPFLPF_Function");

            SaveConfigToXml(xmlOut);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();

            xmlOut.Flush();
        }

        /// <summary>
        /// Copies at level 1, which leaves out block, window position, crossover data and link
        /// group, keeping only filter types, cutoffs and sampling frequency. With CombineHPFLPF the
        /// same channel's LPF function follows as a second HPFLPF element, the order
        /// LoadConfigFromStream reads back.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;

            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("HPFLPF_Function");

            SaveToXml(xmlOut, 1);
            if (CombineHPFLPF)
            {
                DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF)?.SaveToXml(xmlOut, 1);
            }
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();

            xmlOut.Flush();
        }

        /// <summary>
        /// Same as the two-argument copy, with the detail level chosen by the caller.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding, int level)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;

            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("HPFLPF_Function");

            SaveToXml(xmlOut, level);
            if (CombineHPFLPF)
            {
                DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF)?.SaveToXml(xmlOut, level);
            }
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();

            xmlOut.Flush();
        }
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            // Level 0 adds placement and crossover grouping. Filter values are written only when
            // block >= 0, each half is omitted when the function carries only the other, and
            // Linkgroup is written only at level 0 or below. The element is always written and
            // closed, so a function with block -1 still leaves an empty HPFLPF element for the
            // reader.
            xmlOut.WriteStartElement("HPFLPF");

            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
                xmlOut.WriteAttributeString("xType", _xType.ToString());
                int size = _showChannels.Length;
                xmlOut.WriteAttributeString("ShowChannels", size.ToString());
                // Writes one NextChannelN attribute per flag, with ShowChannels giving the count
                // the loader loops over.
                for (int i = 0; i < size; i++)
                {
                    xmlOut.WriteAttributeString("NextChannel" + i, _showChannels[i].ToString());
                }
            }
            if (block >= 0)
            {
                if (!_highPassOnly)
                {
                    xmlOut.WriteAttributeString("LPFType", lpfType.ToString());
                    // Invariant culture keeps a dot as the decimal separator whatever the
                    // machine's locale.
                    xmlOut.WriteAttributeString("LPFFreq", lpfFreq.ToString(CultureInfo.InvariantCulture));

                }
                if (!_lowPassOnly)
                {
                    xmlOut.WriteAttributeString("HPFType", hpfType.ToString());
                    xmlOut.WriteAttributeString("HPFFreq", hpfFreq.ToString(CultureInfo.InvariantCulture));
                }
                xmlOut.WriteAttributeString("SamplingFreq", SamplingFreq.ToString());
                if (level <= 0)
                {
                    xmlOut.WriteAttributeString("Linkgroup", _linkGroup.ToString());
                }
            }
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Loads data from the stream, sending device updates only when SaveToDevice is set
        /// </summary>
        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            // Only a root named HPFLPF_Function is loaded; any other root is ignored without
            // error.
            if (xmlIn.Name == "HPFLPF_Function")
            {
                LoadConfigFromXml(xmlIn, SaveToDevice);
                if (CombineHPFLPF)
                {
                    // The LPF function reads the next element from the same reader, matching the
                    // order CopyToStream writes.
                    DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF)?.LoadConfigFromXml(xmlIn, SaveToDevice);
                }
            }
        }

        /// <summary>
        /// Advances one node and handles it only if it is an HPFLPF element. It returns true in
        /// that case even if a later attribute fails to parse, because the catch swallows the
        /// exception and the rest of the attributes are skipped.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool result = false;
            try
            {
                xmlIn.Read();
                if (xmlIn.Name == "HPFLPF")
                {
                    result = true;
                    no_device_update = !SaveToDevice;
                    string attrValue = xmlIn.GetAttribute("Block");
                    // Block is read first because the filter values below apply only when block >=
                    // 0.
                    if (attrValue != null) { block = int.Parse(attrValue); }
                    attrValue = xmlIn.GetAttribute("WindowLocX");
                    if (attrValue != null) { ctrlLocation.X = int.Parse(attrValue); }
                    attrValue = xmlIn.GetAttribute("WindowLocY");
                    if (attrValue != null) { ctrlLocation.Y = int.Parse(attrValue); }
                    if (block >= 0)
                    {
                        // Forced true while the filter values are applied; one sendFuncParamUpdate
                        // follows at the end when SaveToDevice is set. The type setters still run
                        // the cycle check, so a type that does not fit keeps the old value.
                        no_device_update = true;
                        attrValue = xmlIn.GetAttribute("HPFType");
                        if (attrValue != null) { hpfType = getType(attrValue); }
                        attrValue = xmlIn.GetAttribute("HPFFreq");
                        // Commas are turned into dots so values written with a comma decimal
                        // separator still parse under the invariant culture.
                        if (attrValue != null) { hpfFreq = float.Parse(attrValue.Replace(',', '.'), CultureInfo.InvariantCulture); }
                        attrValue = xmlIn.GetAttribute("LPFType");
                        if (attrValue != null) { lpfType = getType(attrValue); }
                        attrValue = xmlIn.GetAttribute("LPFFreq");
                        if (attrValue != null) { lpfFreq = float.Parse(attrValue.Replace(',', '.'), CultureInfo.InvariantCulture); }
                        attrValue = xmlIn.GetAttribute("xType");

                        // Only CROSSOVER2 goes through the xType property, which also raises
                        // onShowChannelChange; because no_device_update is true here, it sends no
                        // crossover option. The other values set the field directly.
                        if (attrValue != null)
                        {
                            if (attrValue == HPFLPF_CROSSOVER_TYPES.NONE.ToString())
                            {
                                _xType = HPFLPF_CROSSOVER_TYPES.NONE;
                            }
                            else if (attrValue == HPFLPF_CROSSOVER_TYPES.CROSSOVER2.ToString())
                            {
                                xType = HPFLPF_CROSSOVER_TYPES.CROSSOVER2;
                            }
                            else if (attrValue == HPFLPF_CROSSOVER_TYPES.CROSSOVER3.ToString())
                            {
                                _xType = HPFLPF_CROSSOVER_TYPES.CROSSOVER3;
                            }
                            else if (attrValue == HPFLPF_CROSSOVER_TYPES.CROSSOVER4.ToString())
                            {
                                _xType = HPFLPF_CROSSOVER_TYPES.CROSSOVER4;
                            }

                        }



                        // Restores the flags by index up to the stored count; a missing
                        // NextChannel attribute leaves that flag as it was.
                        attrValue = xmlIn.GetAttribute("ShowChannels");
                        if (attrValue != null)
                        {
                            int showChansSize = int.Parse(attrValue);
                            for (int i = 0; i < showChansSize; i++)
                            {
                                string value = xmlIn.GetAttribute("NextChannel" + i);
                                if (value != null)
                                {
                                    _showChannels[i] = bool.Parse(value);
                                }
                            }
                        }
                        // The link group is applied with device updates allowed only when
                        // SaveToDevice is set.
                        no_device_update = !SaveToDevice;
                        attrValue = xmlIn.GetAttribute("Linkgroup");
                        if (attrValue != null) { linkGroup = int.Parse(attrValue); }
                        no_device_update = false;
                        if (SaveToDevice)
                        {
                            sendFuncParamUpdate();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reset on every exit path, including after an exception.
            no_device_update = false;
            return result;
        }

        /// <summary>
        /// Converts a crossover index to its crossover type
        /// </summary>
        public static HPFLPF_CROSSOVER_TYPES XType(int x)
        {
            // Maps a 0-based index to a crossover type; values outside 0..3 give NONE.
            HPFLPF_CROSSOVER_TYPES result = HPFLPF_CROSSOVER_TYPES.NONE;
            switch (x)
            {
                case 0:
                    result = HPFLPF_CROSSOVER_TYPES.NONE;
                    break;
                case 1:
                    result = HPFLPF_CROSSOVER_TYPES.CROSSOVER2;
                    break;
                case 2:
                    result = HPFLPF_CROSSOVER_TYPES.CROSSOVER3;
                    break;
                case 3:
                    result = HPFLPF_CROSSOVER_TYPES.CROSSOVER4;
                    break;
            }
            return result;
        }
    }

}
