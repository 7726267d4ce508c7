/*
 * Wires per-channel DSP function blocks into a channel-by-slot grid, pushes shared settings out to
 * every supported block array, and keeps a running DSP cycle budget. Each block type lives in an
 * array indexed by channel and guarded by its own "supported" flag. updateBlocks clears the grid,
 * places each block at its own slot index, and then recalculates cycles. The pushed settings are
 * the update delegate, sampling frequency, null-slot overhead, meter type and link group.
 * calcCycles adds fixed, input, per-channel, mixer and auto-mixer costs into _cyclesUsed, while
 * cyclesTotal turns the sampling frequency into the budget those percentages are measured against.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static CalmeVan.CalmeVanConstants;

namespace CalmeVan.Dalvitra_Devices
{
    //
    //  DSP CLASS
    //
    //  Class to implement all of the DSP blocks (Channel Level)
    //
    public abstract partial class DalvitraDSP
    {
        //
        //
        // Define the deviceUpdates Delegate
        //
        internal Delegates.deviceUpdates deviceUpdates
        {
            // The plural delegate is only stored in _sendUpdates; it is not copied into the block
            // objects, unlike the single-update delegate below.
            get => _sendUpdates;
            set => _sendUpdates = value;
        }

        /// <summary>
        /// Setting this copies the delegate into every supported block's SendUpdate, so blocks keep
        /// the delegate that was current at the time of the set. Every supported array must hold a
        /// non-null entry at each index from 0 to MAXCHANNEL-1, or the loop throws.
        /// </summary>
        internal Delegates.deviceUpdate deviceUpdate
        {
            get => _sendUpdate;
            set
            {
                _sendUpdate = value;
                // The copy runs for every channel index, including channels that have no block
                // placed in the grid.
                for (int count = 0; count < MAXCHANNEL; count++)
                {
                    if (_autoLevSupported)
                    {
                        _autoLev[count].SendUpdate = _sendUpdate;
                    }
                    if (_ancSupported)
                    {
                        _anc[count].SendUpdate = _sendUpdate;
                    }
                    if (_duckerSupported)
                    {
                        _ducker[count].SendUpdate = _sendUpdate;
                    }
                    if (_clipLimSupported) { _clipLim[count].SendUpdate = _sendUpdate; }
                    if (_gainSupported) _gain[count].SendUpdate = _sendUpdate;
                    if (_gateSupported) _gate[count].SendUpdate = _sendUpdate;
                    if (_limiterSupported)
                    {
                        _limiter[count].SendUpdate = _sendUpdate;
                    }
                    if (_geq28Supported) { _geq28[count].SendUpdate = _sendUpdate; }
                    if (_geq31Supported) { _geq31[count].SendUpdate = _sendUpdate; }
                    if (_peq15Supported) { _peq15[count].SendUpdate = _sendUpdate; }
                    if (_peq10Supported) { _peq10[count].SendUpdate = _sendUpdate; }
                    if (_peq6Supported) { _peq6[count].SendUpdate = _sendUpdate; }
                    if (_peq4Supported) { _peq4[count].SendUpdate = _sendUpdate; }
                    if (_peq2Supported) { _peq2[count].SendUpdate = _sendUpdate; }
                    if (_hpfSupported) { _hpfFunc[count].SendUpdate = _sendUpdate; }
                    if (_lpfSupported) { _lpfFunc[count].SendUpdate = _sendUpdate; }
                    if (_delayShortSupported) _delayBase[count].SendUpdate = _sendUpdate;
                    if (_delayLongSupported)
                    {
                        _delayExtra[count].SendUpdate = _sendUpdate;
                    }
                    if (_meterSupported) { _meter[count].SendUpdate = _sendUpdate; }
                    if (_sigGenSupported) { _sigGen[count].SendUpdate = _sendUpdate; }
                    // One _mixer array serves all four mixer variants, so any one of their flags
                    // is enough to update it.
                    if (_mixer2inSupported || _matrix4Supported || _mixer8Supported || _mixer20Supported) _mixer[count].SendUpdate = _sendUpdate;
                    if (_remoteGainSupported) { _remoteGain[count].SendUpdate = _sendUpdate; }
                    if (_wr5AttenSupported) { _wr5Atten[count].SendUpdate = _sendUpdate; }
                    if (_preampSupported) { _preamp[count].SendUpdate = _sendUpdate; }
                    if (_fbsSupported) _fbs[count].SendUpdate = _sendUpdate;
                    if (_firSupported) _fir[count].SendUpdate = _sendUpdate;
                }
            }
        }

        //
        //
        // Input Type for DSP pathway (Analog or Dante)
        //
        public DSP_INPUT_TYPES inputType
        {
            get => _inputType;
            set
            {
                // The change event fires only on a real change, so assigning the current input
                // type again notifies nobody.
                if (_inputType != value)
                {
                    _inputType = value;
                    onInputSourceChange?.Invoke();
                }
            }
        }


        /// <summary>
        /// Reports NUM_INPUT_CHANNELS directly; calcCycles and dspChanType use the same value to
        /// split input channels from output channels.
        /// </summary>
        public int NUMBER_OF_INPUT_CHANNELS
        {
            get
            {
                return NUM_INPUT_CHANNELS;
            }

            private set
            {
            }
        }
        //
        // To take out a single block to a channel and get it returned
        //

        private void assignBlock(DSP_Functions.dspFunc[] func, int chan)
        {
            // The block object carries its own slot index, and a negative index means the block is
            // not placed on this channel. For example, a gain block for channel 0 with block 3 is
            // stored at _blocks[0,3], and the grid holds that same object.
            int block = func[chan].block;

            if (block >= 0)
            {
                _blocks[chan, block] = func[chan];
            }
 
        }

        //
        // To take single complex on one channel and swap them
        //
        internal void updateBlocks()
        {
            //
            // Clear out old block setup; List will allow the channel to be null
            //
            for (int chan = 0; chan < MAXCHANNEL; chan++)
            {
                for (int block = 0; block < MAXSLOT; block++)
                {
                    // Only non-null entries whose type is not UNKNOWN are cleared, so UNKNOWN
                    // entries stay in the grid across rebuilds and are still costed by
                    // calcChannelCycles.
                    if (_blocks[chan, block] != null && _blocks[chan, block].type != DSPFUNCTIONTYPES.UNKNOWN)
                    {
                        _blocks[chan, block] = null;
                    }
                }
            }
            // Call order sets precedence when two block types on one channel claim the same slot:
            // the later assignBlock overwrites the earlier one, so for example _fir wins over
            // everything listed above it.
            for (int chan = 0; chan < MAXCHANNEL; chan++)
            {
                if (_autoLevSupported) assignBlock(_autoLev, chan);
                if (_ancSupported) assignBlock(_anc, chan);
                if (_duckerSupported) assignBlock(_ducker, chan);
                if (_clipLimSupported) assignBlock(_clipLim, chan);
                if (_gainSupported) assignBlock(_gain, chan);
                if (_gateSupported) assignBlock(_gate, chan);
                if (_limiterSupported) assignBlock(_limiter, chan);
                if (_geq28Supported) assignBlock(_geq28, chan);
                if (_geq31Supported) assignBlock(_geq31, chan);
                if (_peq15Supported) assignBlock(_peq15, chan);
                if (_peq10Supported) assignBlock(_peq10, chan);
                if (_peq6Supported) assignBlock(_peq6, chan);
                if (_peq4Supported) assignBlock(_peq4, chan);
                if (_peq2Supported) assignBlock(_peq2, chan);
                if (_delayShortSupported) assignBlock(_delayBase, chan);
                if (_delayLongSupported) assignBlock(_delayExtra, chan);
                if (_meterSupported) assignBlock(_meter, chan);
                if (_sigGenSupported) assignBlock(_sigGen, chan);
                if (_hpfSupported) assignBlock(_hpfFunc, chan);
                if (_lpfSupported) assignBlock(_lpfFunc, chan);
                if (_remoteGainSupported) assignBlock(_remoteGain, chan);
                if (_wr5AttenSupported) assignBlock(_wr5Atten, chan);
                if (_preampSupported) assignBlock(_preamp, chan);
                if (_fbsSupported) assignBlock(_fbs, chan);
                if (_firSupported) assignBlock(_fir, chan);
            }

            // blockChange is raised before calcCycles runs, so a handler that reads cyclesUsed at
            // this point still sees the total from before the rebuild.
            blockChange?.Invoke();
            calcCycles("updateBlocks");
        }

        //
        // Getters / Setters
        //

        //
        // Channels - This should be the highest value that referenced the Preamp channel var.
        //
        public int Channels => MAXCHANNEL;

        //
        // Blocks
        //
        public int Blocks => MAXSLOT;

        /// <summary>
        /// Writes are made under a lock on this instance, but the getter reads the field without
        /// taking that lock.
        /// </summary>
        public deviceAccess deviceAccess
        {
            get
            {
                return _deviceAccess;
            }

            set {
                lock (this)
                {
                    _deviceAccess = value;
                }
            }
        }

        public bool mixerEnabled
        {
            get => _mixerEnabled;
            set
            {
                // Cycles are recalculated on every assignment, even an unchanged one; calcCycles
                // itself only raises onCyclesUsedChange when the total actually moves.
                _mixerEnabled = value;
                calcCycles($"mixerEnabled={value}");
            }
        }

        // Sampling frequency controller
        // It sends the sampling frequency change to
        // any block has needs it
        //
        internal int SamplingFreq
        {
            get
            {
                return _samplingFreq;
            }
            set
            {
                // All work is skipped when the rate is unchanged, so setting the same frequency
                // again does not re-push anything to the blocks.
                if (_samplingFreq != value)
                {
                    _samplingFreq = value;
                    // cyclesTotal depends on _samplingFreq, so the budget (and cyclesAvailable)
                    // changes even though cyclesUsed is not recalculated here. That is why the
                    // cycle event fires first.
                    onCyclesUsedChange?.Invoke();
                    onSamplingFreqChange?.Invoke();
                    // The blocks receive the new rate only after both events have run, so event
                    // handlers that query a block still see that block's previous rate.
                    samplingFreqChange();
                }
            }
        }

        //
        // samplingFreqChange gets called from the setSamplingFreq
        // method after properly updating the DSPPathway samplingFreq
        // variable.  Complexes that need to know the sample rate
        // will then get that information in this method.
        //
        protected virtual void samplingFreqChange()
        {
            //
            // Call each object with applicable things to be programmed
            // with SamplingFreq
            //
            foreach (DSP_Functions.autoLevelerFunc item in _autoLev)
            {
                // Null entries are skipped. _autoLev, _anc and _ducker are walked with no support
                // flag check, so those arrays must exist even on devices that do not support them.
                if (item != null)
                {
                    // Each block gets three things at once: the current rate, the shared null-slot
                    // overhead, and a reference back to this DSP. NullBlockOverhead reuses this
                    // method, which is how a new overhead value reaches the blocks.
                    item.setSamplingFreq(_samplingFreq);
                    item.NullBlockOverhead = _NULLBlockOverhead;
                    item.DSP = this;
                }
            }
            foreach (DSP_Functions.ancFunc item in _anc)
            {
                if (item != null)
                {
                    item.setSamplingFreq(_samplingFreq);
                    item.NullBlockOverhead = _NULLBlockOverhead;
                    item.DSP = this;
                }
            }
            // Both delay arrays use delayFunc, but each is updated only under its own support
            // flag.
            if (_delayLongSupported)
            {
                foreach (DSP_Functions.delayFunc item in _delayExtra)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_delayShortSupported)
            {
                foreach (DSP_Functions.delayFunc item in _delayBase)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            foreach (DSP_Functions.duckerFunc item in _ducker)
            {
                if (item != null)
                {
                    item.setSamplingFreq(_samplingFreq);
                    item.NullBlockOverhead = _NULLBlockOverhead;
                    item.DSP = this;
                }
            }
            if (_gainSupported)
            {
                foreach (DSP_Functions.gainFunc item in _gain)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_gateSupported)
            {
                foreach (DSP_Functions.gateFunc item in _gate)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_geq28Supported)
            {
                foreach (DSP_Functions.geq28Func item in _geq28)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_geq31Supported)
            {
                foreach (DSP_Functions.geq31Func item in _geq31)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_hpfSupported)
            {
                foreach (DSP_Functions.hpfFunc item in _hpfFunc)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_lpfSupported)
            {
                foreach (DSP_Functions.lpfFunc item in _lpfFunc)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_limiterSupported)
            {
                foreach (DSP_Functions.limiterFunc item in _limiter)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_meterSupported)
            {
                foreach (DSP_Functions.meterFunc item in _meter)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_clipLimSupported)
            {
                foreach (DSP_Functions.clipLimFunc item in _clipLim)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            // As in deviceUpdate, the shared _mixer array is reached through any of the four mixer
            // flags.
            if (_mixer2inSupported || _matrix4Supported || _mixer8Supported || _mixer20Supported)
            {
                foreach (DSP_Functions.mixerFunc item in _mixer)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_peq15Supported)
            {
                foreach (DSP_Functions.peqFunc item in _peq15)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_peq10Supported)
            {
                foreach (DSP_Functions.peqFunc item in _peq10)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_peq2Supported)
            {
                foreach (DSP_Functions.peqFunc item in _peq2)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_peq4Supported)
            {
                foreach (DSP_Functions.peqFunc item in _peq4)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_peq6Supported)
            {
                foreach (DSP_Functions.peqFunc item in _peq6)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_sigGenSupported)
            {
                foreach (DSP_Functions.sigGenFunc item in _sigGen)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            if (_remoteGainSupported)
            {
                foreach (DSP_Functions.remoteGainFunc item in _remoteGain)
                {
                    if (item != null)
                    {
                        item.setSamplingFreq(_samplingFreq);
                        item.NullBlockOverhead = _NULLBlockOverhead;
                        item.DSP = this;
                    }
                }
            }
            // The FBS and FIR loops have no null check, so when either is supported every element
            // of its array must be non-null.
            if (_fbsSupported)
            {
                foreach (DSP_Functions.fbsFunc item in _fbs)
                {
                    item.setSamplingFreq(_samplingFreq);
                    item.NullBlockOverhead = _NULLBlockOverhead;
                    item.DSP = this;
                }
            }
            if (_firSupported)
            {
                foreach (DSP_Functions.firFunc item in _fir)
                {
                    item.setSamplingFreq(_samplingFreq);
                    item.NullBlockOverhead = _NULLBlockOverhead;
                    item.DSP = this;
                }
            }

        }


        //
        // setMeterType - This method sender peak or rms to all of the relevant 
        // blocks.  (gate and limiter do not depend on type)
        //
        internal virtual void setMeterType(METER_TYPES type)
        {
            // Only blocks that expose MeterType receive the new type. The autoLev, anc and ducker
            // arrays are walked without a support check, and null entries are skipped throughout.
            foreach (DSP_Functions.autoLevelerFunc item in _autoLev)
            {
                if (item != null)
                {
                    item.MeterType = type;
                }
            }
            foreach (DSP_Functions.ancFunc item in _anc)
            {
                if (item != null)
                {
                    item.MeterType = type;
                }
            }
            foreach (DSP_Functions.duckerFunc item in _ducker)
            {
                if (item != null)
                {
                    item.MeterType = type;
                }
            }
            // Gate, limiter, meter and clip-limiter blocks are reached only when their support
            // flag is set.
            if (_gateSupported)
            {
                foreach (DSP_Functions.gateFunc item in _gate)
                {
                    if (item != null)
                    {
                        item.MeterType = type;
                    }
                }
            }
            if (_limiterSupported)
            {
                foreach (DSP_Functions.limiterFunc item in _limiter)
                {
                    if (item != null)
                    {
                        item.MeterType = type;
                    }
                }
            }
            if (_meterSupported)
            {
                foreach (DSP_Functions.meterFunc item in _meter)
                {
                    if (item != null)
                    {
                        item.MeterType = type;
                    }
                }
            }
            if (_clipLimSupported)
            {
                foreach (DSP_Functions.clipLimFunc item in _clipLim)
                {
                    if (item != null)
                    {
                        item.MeterType = type;
                    }
                }
            }
        }

        //
        // Methods for cycle tracking
        //
        public virtual int cyclesUsed => _cyclesUsed;

        /// <summary>
        /// Public wrapper around the internal cyclesAvailable so that callers outside the assembly
        /// can read the remaining budget.
        /// </summary>
        public virtual int getCyclesAvailable() => cyclesAvailable; 

        /// <summary>
        /// This can go negative when the placed blocks cost more than the budget; nothing here
        /// clamps it.
        /// </summary>
        internal virtual int cyclesAvailable => cyclesTotal - cyclesUsed;

        //
        // This method taxes the available samplingFreq into number of cycles available
        //
        public virtual int cyclesTotal
        {
            get
            {
                int freqDivider;

                // Rates are grouped into three buckets. 88200 and 96000 share the 96000 divider,
                // 192000 has its own, and every other value, including 44100 and 48000, falls back
                // to 48000.
                switch (_samplingFreq)
                {
                    case 88200:
                    case 96000: freqDivider = 96000; break;
                    case 192000: freqDivider = 192000; break;
                    default: freqDivider = 48000; break;
                }
                // Integer division truncates the result. For example, with 96,000,000 cycles per
                // second the budget is 2000 at 48 kHz and 1000 at 96 kHz.
                return _CyclesPerSecond/freqDivider;
            }
        }

        internal virtual int CyclesPerSecond
        {
            // Read-only view of the per-second cycle capacity that cyclesTotal divides by the
            // sampling frequency.
            get => _CyclesPerSecond;
 
        }

        //
        // Methods for cycle tracking
        // 
        internal virtual int calcCycles(string reason)
        {
            // Builds the total from five parts: DSPOverhead, the input-type overhead, per-channel
            // costs, the mixer cost, and the auto-mixer cost.
            int cycles = 0;
            int cycleInput = 0;
            int cycleMixer = 0;
            int autoMixer = 0;

            //
            // This needs to be setup in the device
            //
            switch (inputType)
            {
                // Any input type other than the two listed is costed as analog.
                case DSP_INPUT_TYPES.ANALOG: cycleInput = _analogInputOverhead; break;
                case DSP_INPUT_TYPES.DIGITAL: cycleInput = _digitalInputOverhead; break;
                default: cycleInput = _analogInputOverhead; break;
            }

            // Input channels are limited both by the DSP's own input count and by what the
            // containing device reports.
            int numInput = Math.Min(NUM_INPUT_CHANNELS, ContainingDevice.numberInputChannels());
            int minCount = Math.Min(numInput, MAX_CHANNELS);
            // Outputs use the channels left over after the inputs, capped by the device's output
            // count, and they are taken from the top of the range. For example, with MAX_CHANNELS
            // 8, four inputs and a device reporting two outputs, channels 0 to 3 and 6 to 7 are
            // costed, while 4 and 5 are not.
            int numOutput = Math.Min(MAX_CHANNELS - numInput, ContainingDevice.numberOutputChannels());

            
            // A bypassed channel costs the flat _channelOverheadBypassed instead of its
            // block-by-block sum.
            for (int count = 0; count < minCount; count++)      // Inputs
                cycles += (!_channelDSPBypassed[count]) ? calcChannelCycles(count) : _channelOverheadBypassed;
            for (int count = MAX_CHANNELS - numOutput; count < MAX_CHANNELS; count++)  // Outputs
                cycles += (!_channelDSPBypassed[count]) ? calcChannelCycles(count) : _channelOverheadBypassed;

            // The mixer cost is taken from the first mixer entry only; when it is null, both mixer
            // and auto-mixer costs stay zero.
            if (_mixer[0] != null)  //  2inMixer, matrixMixer,  8in Mixer
            {
                // An enabled mixer costs its engaged cycles, and a disabled one still costs its
                // bypassed cycles.
                cycleMixer = _mixerEnabled ? _mixer[0].cyclesEngaged() : _mixer[0].cyclesBypased();
                int autoMixDeviceEnables = 0;
                //
                // Auto Mixer calc.
                //
                if (_mixerEnabled && _mixer[0].SupportsAutoMixer)
                {
                    // This counts mixer entries, not channels. The break stops at the first
                    // auto-mix-enabled channel, so each entry adds at most one to the count.
                    foreach (var mixChannel in _mixer)
                    {
                        if (mixChannel != null)
                        {
                            for (int channel = 0; channel < mixChannel.numChannels; channel++)
                            {
                                if (mixChannel.getEnableAutoMixer(channel))
                                    {
                                    autoMixDeviceEnables += 1;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (autoMixDeviceEnables > 0)
                {
                    // The first enabled entry costs cyclesAutoMixFirst and each further one costs
                    // cyclesAutoMixSecond, all priced from _mixer[0]. For example, three enabled
                    // entries cost First + 2 × Second.
                    autoMixer = _mixer[0].cyclesAutoMixFirst() + _mixer[0].cyclesAutoMixSecond() * (autoMixDeviceEnables - 1);
                }

            }


            int tCycles = DSPOverhead + cycleInput + cycles + cycleMixer + autoMixer;
            // The change event is raised only when the total differs from the stored one, so
            // repeated recalculations with no change stay silent.
            if (_cyclesUsed != tCycles)
            {
                _cyclesUsed = tCycles;
                onCyclesUsedChange?.Invoke();
            }
            return _cyclesUsed;
        }

        private int calcChannelCycles(int channel)
        {
            // Every channel starts at _channelOverhead. An index outside 0 to MAXCHANNEL-1 returns
            // just that overhead, without reading the grid.
            int tCycles = _channelOverhead;
            if (channel >= 0 && channel < MAXCHANNEL)
            {
                // Every slot is costed, whether it is filled or not. For example, with four slots,
                // blocks costing 10 and 20, a null-slot cost of 2 and a channel overhead of 5, the
                // total is 5+10+20+2+2 = 39.
                for (int block = 0; block < MAXSLOT; block++)
                {
                    DSP_Functions.dspFunc s = _blocks[channel, block];
                    int cycle;
                    if (s != null)
                    {
                        cycle = s.cyclesUsed();
                        var shortName = s.ShortName();
                    }
                    else
                    {
                        cycle = _NULLBlockOverhead;
                    }
                    tCycles += cycle;
                }
            }
            return tCycles;
        }

        internal int NullBlockOverhead
        {
            get => _NULLBlockOverhead;
            set 
            {
                // The new value is pushed to every block through samplingFreqChange, which also
                // re-sends the rate and DSP reference. Cycles are not recalculated here, so the
                // stored total changes only on the next calcCycles call.
                _NULLBlockOverhead = value;
                samplingFreqChange();
            }
        }

        public float PercentageUsed()
        {
            // The cast makes this a float division. For example, 1500 used of 2000 gives 75, and a
            // zero budget gives infinity or NaN rather than throwing.
            return (float)cyclesUsed / cyclesTotal * 100.0f;
        }

        public string FormattedPercentageUsed()
        {
            // A freshly constructed NumberFormatInfo has invariant defaults, so the text uses "."
            // and "," whatever the current culture; 75 becomes "75.0%".
            var numberFormat = new System.Globalization.NumberFormatInfo { NumberDecimalDigits = 1 };
            return PercentageUsed().ToString("N", numberFormat) + "%";
        }

        public string FormattedCyclesUsed()
        {
            // "N0" uses the current culture's group separator and no decimals, so 12345 shows as
            // "12,345" under en-US.
            return cyclesUsed.ToString("N0");
        }

        //
        // Test code - The function list need to confirm a specific spot in the device profile
        //
        public DSP_Functions.dspFunc getFunction(int channel, int block) => _blocks[channel, block];

        internal virtual void Dispose()
        {
            // Subscribers are notified before any block is disposed, so they can still reach the
            // blocks while handling onDisposed.
            onDisposed?.Invoke();
            // Each supported array is disposed index by index, so every entry in a supported array
            // must be non-null here too.
            for (int count = 0; count < MAXCHANNEL; count++)
            {
                if (_clipLimSupported) { _clipLim[count].dispose(); }
                if (_gainSupported) { _gain[count].dispose(); }
                if (_duckerSupported) { _ducker[count].dispose(); }
                if (_autoLevSupported)
                {
                    _autoLev[count].dispose();
                }
                if (_gateSupported) { _gate[count].dispose(); }
                if (_limiterSupported)
                {
                    _limiter[count].dispose();
                }
                if (_geq28Supported) { _geq28[count].dispose(); }
                if (_geq31Supported) { _geq31[count].dispose(); }
                if (_peq15Supported) { _peq15[count].dispose(); }
                if (_peq10Supported) { _peq10[count].dispose(); }
                if (_peq6Supported) { _peq6[count].dispose(); }
                if (_peq4Supported) { _peq4[count].dispose(); }
                if (_peq2Supported) { _peq2[count].dispose(); }
                if (_hpfSupported) { _hpfFunc[count].dispose(); }
                if (_lpfSupported) { _lpfFunc[count].dispose(); }
                if (_delayShortSupported) _delayBase[count].dispose();
                if (_delayLongSupported)
                {
                    _delayExtra[count].dispose();
                }
                if (_meterSupported) { _meter[count].dispose(); }
                if (_sigGenSupported) { _sigGen[count].dispose(); }
                if (_fbsSupported) _fbs[count].dispose();
                if (_firSupported) _fir[count].dispose();
                if ((_mixer2inSupported || _matrix4Supported || _mixer8Supported || _mixer20Supported)) _mixer[count].dispose();
                if (_remoteGainSupported) { _remoteGain[count].dispose(); }
            }
        }

        public virtual CHANNEL_TYPE dspChanType(int DevChannel)
        {
            // _startChanNum shifts a device channel into DSP numbering before comparing it with
            // the input count. For example, with a start of 4 and eight inputs, device channel 3
            // maps to 7 and is an input, while device channel 4 maps to 8 and is an output.
            return ((DevChannel + _startChanNum) < NUM_INPUT_CHANNELS) ? CHANNEL_TYPE.INPUT : CHANNEL_TYPE.OUTPUT;
        }

        //
        //  Link Changes
        //
        public void linkChannel(int channel, int linkGroup)
        {
            // Channels at or above MAXCHANNEL are ignored. Within range, only blocks whose slot
            // index is not -1, meaning they are placed, take the new link group.
            if (channel < MAXCHANNEL)
            {
                if (_preampSupported && _preamp[channel].block != -1)
                    _preamp[channel].linkGroup = linkGroup;
                if (_autoLevSupported && _autoLev[channel].block != -1)
                    _autoLev[channel].linkGroup = linkGroup;
                if (_ancSupported && _anc[channel].block != -1)
                    _anc[channel].linkGroup = linkGroup;
                if (_delayLongSupported && _delayExtra[channel].block != -1)
                    _delayExtra[channel].linkGroup = linkGroup;
                if (_delayShortSupported && _delayBase[channel].block != -1)
                    _delayBase[channel].linkGroup = linkGroup;
                if (_duckerSupported && _ducker[channel].block != -1)
                    _ducker[channel].linkGroup = linkGroup;
                if (_gainSupported && _gain[channel].block != -1)
                    _gain[channel].linkGroup = linkGroup;
                if (_gateSupported && _gate[channel].block != -1)
                    _gate[channel].linkGroup = linkGroup;
                if (_geq28Supported && _geq28[channel].block != -1)
                    _geq28[channel].linkGroup = linkGroup;
                if (_geq31Supported && _geq31[channel].block != -1)
                    _geq31[channel].linkGroup = linkGroup;
                if (_hpfSupported && _hpfFunc[channel].block != -1)
                    _hpfFunc[channel].linkGroup = linkGroup;
                if (_limiterSupported && _limiter[channel].block != -1)
                    _limiter[channel].linkGroup = linkGroup;
                if (_lpfSupported && _lpfFunc[channel].block != -1)
                    _lpfFunc[channel].linkGroup = linkGroup;
                if (_peq15Supported && _peq15[channel].block != -1)
                    _peq15[channel].linkGroup = linkGroup;
                if (_peq10Supported && _peq10[channel].block != -1)
                    _peq10[channel].linkGroup = linkGroup;
                if (_peq6Supported && _peq6[channel].block != -1)
                    _peq6[channel].linkGroup = linkGroup;
                if (_peq4Supported && _peq4[channel].block != -1)
                    _peq4[channel].linkGroup = linkGroup;
                if (_peq2Supported && _peq2[channel].block != -1)
                    _peq2[channel].linkGroup = linkGroup;
                if (_remoteGainSupported && _remoteGain[channel].block != -1)
                    _remoteGain[channel].linkGroup = linkGroup;
                if (_wr5AttenSupported && _wr5Atten[channel].block != -1)
                    _wr5Atten[channel].linkGroup = linkGroup;
                // The mixer entry gets the link group only for the 8-input and 20-input mixer
                // variants, and this is done without checking its slot index.
                if (_mixer8Supported || _mixer20Supported) _mixer[channel].linkGroup = linkGroup;
                if (_fbsSupported && _fbs[channel].block != -1)
                    _fbs[channel].linkGroup = linkGroup;
                if (_firSupported && _fir[channel].block != -1)
                    _fir[channel].linkGroup = linkGroup;
                if (_clipLimSupported && _clipLim[channel].block != -1)
                    _clipLim[channel].linkGroup = linkGroup;
            }
        }
    }
}
