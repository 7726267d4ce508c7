/*
 * Describes the output-side DSP of the same four-channel device. setupDSP sets seven slots per
 * channel and the capability flags. initDSPFuncs places high-pass, low-pass, extra delay, 15-band
 * PEQ, gain, remote gain and limiter into slots 0 to 6 on every call, then applies one-time
 * defaults behind the initilized guard. All blocks are marked undeletable and setFunction is
 * empty, so the chain is fixed. translateHostChannelNumber folds host channel numbers onto
 * per-device channels by modulo 4.
 */
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan.Dalvitra_Devices.NE2424M {
	public class NE2424MOutDSP : DalvitraDSP {
		public const int CHANNELS = 4;
		public const int SLOTS = 7;
        public const int DELAYEXTRA_MAXSAMPLES = 32760;

        bool initilized = false;

		public NE2424MOutDSP(DalvitraDevice containingDevice, int numVCAs, int starChan) 
			: base(containingDevice, numVCAs, starChan, CalmeVan.Dalvitra_Devices.DSP_Functions.dspCycles.DspFamily.Other) {

		}

        protected override void setupDSP() {
            //should be done here to init all sizes in children and parents correctly
            MAXCHANNEL = 4;
            MAXSLOT = 7;
            NUM_INPUT_CHANNELS = 20; //4 NE rx, 16 DA network
            _inputType = DSP_INPUT_TYPES.UNUSED;
            _clipLimSupported = false;
            _limiterSupported = true;
            _gateSupported = true;
            _gainSupported = true;
            _vcaLevelSupported = false;
            _geq28Supported = false;
            _geq31Supported = false;
            _hpfSupported = true;
            _lpfSupported = true;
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
            _mixer20Supported = true;
            _sigGenSupported = false;
            _remoteGainSupported = true;
            _wr5AttenSupported = false;
            _gateKeySupported = false;
            _gateLockoutSupported = false;
            _autoLevSupported = false;
            _wr5AttenSupported = false;
            _duckerSupported = false;
            _2WayCrossSupported = new bool[MAXCHANNEL];
            _3WayCrossSupported = new bool[MAXCHANNEL];
            _4WayCrossSupported = new bool[MAXCHANNEL];
            // The flags are set so that channel c supports an n-way crossover exactly when c + n ≤
            // 4: channel 0 has 2, 3 and 4-way, channel 1 has 2 and 3-way, channel 2 has 2-way and
            // channel 3 has none.
            _2WayCrossSupported[0] = true;
            _2WayCrossSupported[1] = true;
            _2WayCrossSupported[2] = true;
            _2WayCrossSupported[3] = false;
            _3WayCrossSupported[0] = true;
            _3WayCrossSupported[1] = true;
            _3WayCrossSupported[2] = false;
            _3WayCrossSupported[3] = false;
            _4WayCrossSupported[0] = true;
            _4WayCrossSupported[1] = false;
            _4WayCrossSupported[2] = false;
            _4WayCrossSupported[3] = false;
        }

		public override void setFunction(CalmeVanConstants.DSPFUNCTIONTYPES type, int channel, int block, bool fromNetwork) {
		}

        protected override void initDSPFuncs()
        {
            base.initDSPFuncs();
            // Unlike the input DSP, the layout is written inline here and re-applied on every
            // call, outside the guard.
            for (int i = 0; i < MAXCHANNEL; i++)
            {
                _blocks[i, 0] = _hpfFunc[i];
                _hpfFunc[i].setBlock(0);
                _hpfFunc[i].DisableDeleteBlock = true;
                _blocks[i, 1] = _lpfFunc[i];
                _lpfFunc[i].setBlock(1);
                _lpfFunc[i].DisableDeleteBlock = true;
                _blocks[i, 2] = _delayExtra[i];
                _delayExtra[i].setBlock(2);
                _delayExtra[i].DisableDeleteBlock = true;
                _blocks[i, 3] = _peq15[i];
                _peq15[i].setBlock(3);
                _peq15[i].DisableDeleteBlock = true;
                _blocks[i, 4] = _gain[i];
                _gain[i].setBlock(4);
                _gain[i].DisableDeleteBlock = true;
                _blocks[i, 5] = _remoteGain[i];
                _remoteGain[i].setBlock(5);
                _remoteGain[i].DisableDeleteBlock = true;
                _blocks[i, 6] = _limiter[i];
                _limiter[i].setBlock(6);
                _limiter[i].DisableDeleteBlock = true;
            }
            if (!initilized)
            {
                for (int i = 0; i < MAX_CHANNELS; i++)
                {
                    if (_delayExtra[i] != null) {
                        _delayExtra[i].MAXSAMPLES = DELAYEXTRA_MAXSAMPLES;
                        _delayExtra[i].Bypass = true;
                    }
                    if (_limiter[i] != null)
                    {
                        // Integer division of the start channel's distance past
                        // NUMBER_OF_INPUT_CHANNELS by 4: a start 4 channels past gives 1, 8 past
                        // gives 2, and 7 past still gives 1.
                        _limiter[i].AttenBusOffset = (_startChanNum - NUMBER_OF_INPUT_CHANNELS) / 4;
                        _limiter[i].ATTENBUSMAX = 1;
                        _limiter[i].LimterSupportsAvgDetector = false;
                    }
                    if (_peq15[i] != null)
                    {
                        // The output PEQ disables variable Q, shelves, bandpass, notch and HPF/LPF
                        // band types, the opposite of most settings in the input DSP.
                        _peq15[i].variQSupported = false;
                        _peq15[i].fullBwShelfSupported = false;
                        _peq15[i].bandpassSupported = false;
                        _peq15[i].NotchSupported = false;
                        _peq15[i].HpfLpfSupported = false;
                        _peq15[i].Bypass = true;
                    }
                    if (_ducker[i] != null) _ducker[i].SupportsDuckingAtMixer = true;
                    if (_mixer[i] != null)
                    {
                        _mixer[i].SupportsDucking = true;
                    }
                }
                initilized = true;
            }
        }

        /// <summary>
        /// Channels at or above NUM_INPUT_CHANNELS (20) are first shifted down by
        /// NUMBER_OF_INPUT_CHANNELS; both cases then reduce modulo 4, so a host channel of 6 maps
        /// to 2.
        /// </summary>
        public override int translateHostChannelNumber(int chan) {
            if (chan >= NUM_INPUT_CHANNELS) {
                return (chan - (NUMBER_OF_INPUT_CHANNELS)) % 4;
            }
            return chan % 4;
        }

		/// <summary>
		/// Every channel of this DSP reports itself as an output.
		/// </summary>
		public override CHANNEL_TYPE dspChanType(int Channel) {
			return CHANNEL_TYPE.OUTPUT;
		}
	}
}
