/*
 * Describes the fixed input-side DSP layout of a four-channel device. setupDSP declares the
 * channel and slot sizes and which function types exist. initDSPFuncs lets the base class
 * initialize, then _updateBlocks places the function objects into a fixed chain per channel, and a
 * guarded section applies one-time defaults. Every placed block is marked undeletable and
 * setFunction is empty here, so the chain cannot be rearranged through this class. A handler on
 * each signal generator's bypass change keeps that channel's gate disabled while the generator is
 * not bypassed.
 */
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan.Dalvitra_Devices.NE2424M {
    public class NE2424MInDSP : DalvitraDSP {
		public const int CHANNELS = 4;
		/// <summary>
		/// Mirrors MAXSLOT from setupDSP; nine matches slot indices 0 to 8 filled by _updateBlocks
		/// when the signal generator is part of the chain.
		/// </summary>
		public const int SLOTS = 9;
        /// <summary>
        /// Applied as MAXSAMPLES to each channel's extra-delay function, once, inside the
        /// initilized guard of initDSPFuncs.
        /// </summary>
        public const int DELAYEXTRA_MAXSAMPLES = 32760;

        /// <summary>
        /// Guards the one-time defaults in initDSPFuncs and is set only after they are applied, so
        /// later calls rebuild the block chain without resetting the bypass and capability settings
        /// made there.
        /// </summary>
        bool initilized = false;

		public NE2424MInDSP(DalvitraDevice containingDevice, int numVCAs, int startChan)
			: base(containingDevice, numVCAs, startChan, CalmeVan.Dalvitra_Devices.DSP_Functions.dspCycles.DspFamily.Other) {

		}

        /// <summary>
        /// Besides the sizes (four channels, nine slots, 20 input channels), it sets the capability
        /// flags; all three crossover arrays are sized by MAXCHANNEL and cleared on every channel,
        /// so no channel offers a crossover.
        /// </summary>
        protected override void setupDSP() {
            //should be done here to init all sizes in children and parents correctly
			MAXCHANNEL = 4;
			MAXSLOT = 9;
            NUM_INPUT_CHANNELS = 20; //4 NE rx, 16 DA network
            _inputType = DSP_INPUT_TYPES.UNUSED;
            _clipLimSupported = false;
            _limiterSupported = false;
            _gateSupported = true;
            _gainSupported = true;
            _vcaLevelSupported = false;
            _geq28Supported = false;
            _geq31Supported = false;
            _hpfSupported = false;
            _lpfSupported = false;
            _peq15Supported = true;
            _peq10Supported = false;
            _peq6Supported = false;
            _peq4Supported = false;
            _peq2Supported = false;
            _delayLongSupported = true;
            _delayShortSupported = false;
            _meterSupported = false;
            _matrix4Supported = false;
            _mixer2inSupported = false;
            _mixer8Supported = false;
            _mixer20Supported = false;
            // _updateBlocks reads this flag to choose between the nine-block chain with a signal
            // generator and the eight-block chain without one.
            _sigGenSupported = true;
            _remoteGainSupported = true;
            _gateKeySupported = false;
            _gateLockoutSupported = false;
            _autoLevSupported = true;
            _wr5AttenSupported = false;
            _duckerSupported = true;
            _preampSupported = true;
            _2WayCrossSupported = new bool[MAXCHANNEL];
            _3WayCrossSupported = new bool[MAXCHANNEL];
            _4WayCrossSupported = new bool[MAXCHANNEL];
            _2WayCrossSupported[0] = false;
            _2WayCrossSupported[1] = false;
            _2WayCrossSupported[2] = false;
            _2WayCrossSupported[3] = false;
            _3WayCrossSupported[0] = false;
            _3WayCrossSupported[1] = false;
            _3WayCrossSupported[2] = false;
            _3WayCrossSupported[3] = false;
            _4WayCrossSupported[0] = false;
            _4WayCrossSupported[1] = false;
            _4WayCrossSupported[2] = false;
            _4WayCrossSupported[3] = false;
        }

		/// <summary>
		/// Left empty, so a request to place a function type into a channel slot leaves the chain
		/// built by _updateBlocks unchanged.
		/// </summary>
		public override void setFunction(CalmeVanConstants.DSPFUNCTIONTYPES type, int channel, int block, bool fromNetwork) {
		}

		public override void clearChannel(int channelNum, bool Bypass) {
			//for single dsp devices this has no point
		}

		/// <summary>
		/// Channel-level DSP bypass is not tracked: this setter ignores its input and
		/// getChannelDSPBypass reports false for every channel.
		/// </summary>
		public override void setChannelDSPBypass(int chan, bool val) {
			//empty
		}

		public override bool getChannelDSPBypass(int chan) {
			return false;
		}

        /// <summary>
        /// The base initialization runs first, then _updateBlocks lays out the chain on every call;
        /// the defaults inside the guard run only on the first call and each is skipped for a
        /// channel whose function slot is null.
        /// </summary>
        protected override void initDSPFuncs()
        {
            base.initDSPFuncs();
            _updateBlocks();
            if (!initilized)
            {
                for (int i = 0; i < MAX_CHANNELS; i++)
                {
                    if (_delayExtra[i] != null) _delayExtra[i].MAXSAMPLES = DELAYEXTRA_MAXSAMPLES;
                    if (_sigGen[i] != null)
                    {
                        // Every function starts bypassed; gate enablement depends on this
                        // generator Bypass value through _updateBlocks and
                        // NE2424MInDSP_onBypassChange.
                        _sigGen[i].Bypass = true;
                        _sigGen[i].SupportsGain = false;
                        _sigGen[i].SupportsSineWaves = false;
                        _sigGen[i].Mode = SIGNAL_GENERATOR_MODE.SINEWAVE;
                    }
                    if (_gate[i] != null)
                    {
                        _gate[i].GateMeterSupported = false;
                        _gate[i].Bypass = true;
                    }
                    if (_autoLev[i] != null)
                    {
                        _autoLev[i].AutoLevInputMeterSupported = false;
                        _autoLev[i].Bypass = true;
                    }
                    if (_peq15[i] != null)
                    {
                        _peq15[i].Bypass = true;
                        // The input PEQ enables variable Q, bandpass, notch and HPF/LPF band types
                        // but not full-bandwidth shelves.
                        _peq15[i].variQSupported = true;
                        _peq15[i].fullBwShelfSupported = false;
                        _peq15[i].bandpassSupported = true;
                        _peq15[i].NotchSupported = true;
                        _peq15[i].HpfLpfSupported = true;
                    }
                    if (_ducker[i] != null)
                    {
                        _ducker[i].SupportsDuckingAtMixer = true;
                        _ducker[i].Bypass = true;
                    }
                }
                initilized = true;
            }
        }

        /// <summary>
        /// Subscribed to every channel's signal generator, and re-evaluates all channels rather
        /// than only the sender: a gate is disabled while its generator is active (not bypassed)
        /// and re-enabled once the generator is bypassed again.
        /// </summary>
        void NE2424MInDSP_onBypassChange()
        {
            for (int i = 0; i < MAX_CHANNELS; i++)
            {
                _gate[i].Disabled = !_sigGen[i].Bypass;
            }
        }

        /// <summary>
        /// Fills _blocks[channel, slot] and tells each function its own slot through setBlock; in
        /// both branches the array index and the setBlock argument must match. With the generator
        /// the order is preamp 0, generator 1, gain 2, remote gain 3, delay 4, PEQ 5, gate 6,
        /// auto-leveler 7, ducker 8.
        /// </summary>
        void _updateBlocks()
        {
            if (_sigGenSupported)
            {
                for (int i = 0; i < MAXCHANNEL; i++)
                {
                    _blocks[i, 0] = _preamp[i];
                    _preamp[i].setBlock(0);
                    _preamp[i].DisableDeleteBlock = true;
                    // Each preamp gets setTouchToTalkInputMax(8), the same in both branches.
                    _preamp[i].setTouchToTalkInputMax(8);
                    _blocks[i, 1] = _sigGen[i];
                    _sigGen[i].setBlock(1);
                    _sigGen[i].DisableDeleteBlock = true;
                    // The subscription is made each time _updateBlocks runs, which happens on
                    // every initDSPFuncs call.
                    _sigGen[i].onBypassChange += NE2424MInDSP_onBypassChange;
                    _blocks[i, 2] = _gain[i];
                    _gain[i].setBlock(2);
                    _gain[i].DisableDeleteBlock = true;
                    _blocks[i, 3] = _remoteGain[i];
                    _remoteGain[i].setBlock(3);
                    _remoteGain[i].DisableDeleteBlock = true;
                    _blocks[i, 4] = _delayExtra[i];
                    _delayExtra[i].setBlock(4);
                    _delayExtra[i].DisableDeleteBlock = true;
                    _blocks[i, 5] = _peq15[i];
                    _peq15[i].setBlock(5);
                    _peq15[i].DisableDeleteBlock = true;
                    _blocks[i, 6] = _gate[i];
                    _gate[i].setBlock(6);
                    _gate[i].DisableDeleteBlock = true;
                    // Sets the initial gate state from the generator's current bypass, matching
                    // what the bypass handler does later.
                    _gate[i].Disabled = !_sigGen[i].Bypass;
                    _blocks[i, 7] = _autoLev[i];
                    _autoLev[i].setBlock(7);
                    _autoLev[i].DisableDeleteBlock = true;
                    _blocks[i, 8] = _ducker[i];
                    _ducker[i].setBlock(8);
                    _ducker[i].DisableDeleteBlock = true;
                }
            }
            else
            {
                // Without a generator every later function moves down one slot (gain 1 through
                // ducker 7), and the gate is always left enabled since no generator can override
                // it.
                for (int i = 0; i < MAXCHANNEL; i++)
                {
                    _blocks[i, 0] = _preamp[i];
                    _preamp[i].setBlock(0);
                    _preamp[i].DisableDeleteBlock = true;
                    _preamp[i].setTouchToTalkInputMax(8);
                    _blocks[i, 1] = _gain[i];
                    _gain[i].setBlock(1);
                    _gain[i].DisableDeleteBlock = true;
                    _blocks[i, 2] = _remoteGain[i];
                    _remoteGain[i].setBlock(2);
                    _remoteGain[i].DisableDeleteBlock = true;
                    _blocks[i, 3] = _delayExtra[i];
                    _delayExtra[i].setBlock(3);
                    _delayExtra[i].DisableDeleteBlock = true;
                    _blocks[i, 4] = _peq15[i];
                    _peq15[i].setBlock(4);
                    _peq15[i].DisableDeleteBlock = true;
                    _blocks[i, 5] = _gate[i];
                    _gate[i].setBlock(5);
                    _gate[i].DisableDeleteBlock = true;
                    _gate[i].Disabled = false;
                    _blocks[i, 6] = _autoLev[i];
                    _autoLev[i].setBlock(6);
                    _autoLev[i].DisableDeleteBlock = true;
                    _blocks[i, 7] = _ducker[i];
                    _ducker[i].setBlock(7);
                    _ducker[i].DisableDeleteBlock = true;
                }
            }
        }

		/// <summary>
		/// Every channel of this DSP reports itself as an input, whatever DevChannel is passed.
		/// </summary>
		public override CHANNEL_TYPE dspChanType(int DevChannel) {
			return CHANNEL_TYPE.INPUT;
		}

    }
}
