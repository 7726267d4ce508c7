/*
 * Configures a four-channel, twelve-slot output DSP of the NeRackMount family on top of
 * DalvitraDSP. The constructor passes the family to the base. setupDSP then fixes the channel and
 * slot limits, looks up cycle costs for that family and switches individual DSP features on or
 * off. After running the base version, initDSPFuncs adjusts delay limits, filter options and mixer
 * and limiter settings once per instance. Every channel reports itself as an output.
 */
using System;

using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVanConstants = CalmeVan.CalmeVanConstants;

namespace CalmeVan.Dalvitra_Devices.NERackmount
{
    public class NERackmountOutDSP : DalvitraDSP
    {
        public const int CHANNELS = 4;
        public const int SLOTS = 12 ;

        /// <summary>
        /// Upper limits copied into each channel's base and extra delay functions in initDSPFuncs.
        /// </summary>
        public const int DELAYBASE_MAXSAMPLES = 2815;
        public const int DELAYEXTRA_MAXSAMPLES = 65535;

        /// <summary>
        /// False until the first initDSPFuncs pass finishes. Later calls still run the base method
        /// but skip the per-channel overrides.
        /// </summary>
        private Boolean initilized;

        public NERackmountOutDSP(CalmeVan.DalvitraDevice containingDevice, int numVCAs, int starChan)
            : base(containingDevice, numVCAs, starChan, dspCycles.DspFamily.NeRackMount)
        {
        }

        protected override void setupDSP()
        {
            MAXCHANNEL = CHANNELS;
            MAXSLOT = SLOTS;

            NUM_INPUT_CHANNELS = 8;
            _inputType = DSP_INPUT_TYPES.UNUSED;

            DSPOverhead = dspCycles.Lookup(dspFamily, "CYCLES_SYSTEM_OVERHEAD");
            _channelOverheadBypassed = dspCycles.Lookup(dspFamily, "CYCLES_CHAN_BYPASSED");
            // The engaged-channel cost is computed for all SLOTS (12) processing slots, while a
            // bypassed channel uses a fixed lookup value.
            _channelOverhead = dspCycles.CYCLES_CHAN_ENGAGED(dspFamily, SLOTS);

            _clipLimSupported = true;
            _limiterSupported = true;
            _ancSupported = true;
            _gateSupported = true;
            _gainSupported = true;
            _vcaLevelSupported = true;
            _geq28Supported = false;
            _geq31Supported = true;
            _hpfSupported = true;
            _lpfSupported = true;
            _peq10Supported = true;
            _peq2Supported = true;
            _peq4Supported = true;
            _peq6Supported = true;
            _delayLongSupported = true;
            _delayShortSupported = true;
            _meterSupported = true;
            _matrix4Supported = false;
            _mixer2inSupported = false;
            _mixer8Supported = true;
            _sigGenSupported = true;
            _remoteGainSupported = true;
            _wr5AttenSupported = true;
            _gateKeySupported = true;
            _gateLockoutSupported = false;
            _autoLevSupported = true;
            _wr5AttenSupported = true;

            _duckerSupported = true;
            _firSupported = true;

			// Crossover support is set per channel. Each flag is true exactly where the channel
			// index plus the number of ways is at most 4, so channel 0 allows 2-, 3- and 4-way,
			// channel 1 allows 2- and 3-way, channel 2 allows only 2-way and channel 3 allows
			// none.
			_2WayCrossSupported = new Boolean[MAXCHANNEL];
			_3WayCrossSupported = new Boolean[MAXCHANNEL];
			_4WayCrossSupported = new Boolean[MAXCHANNEL];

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

        /// <summary>
        /// Returns OUTPUT for any channel number, without a range check.
        /// </summary>
        public override CHANNEL_TYPE dspChanType(int Channel)
        {
            return CHANNEL_TYPE.OUTPUT;
        }

        protected override void initDSPFuncs()
        {
			// The base setup runs on every call, before the one-time overrides below.
			base.initDSPFuncs();

			if (!initilized)
            {
				for (int i = 0; i < MAX_CHANNELS; i++)
				{
					// The null checks skip channels whose slot for that function is empty.
					if (_delayBase[i] != null)
					{
						_delayBase[i].MAXSAMPLES = NERackmountOutDSP.DELAYBASE_MAXSAMPLES;
					}

					if (_delayExtra[i] != null)
					{
						_delayExtra[i].MAXSAMPLES = NERackmountOutDSP.DELAYEXTRA_MAXSAMPLES;
					}

					if (_remoteGain[i] != null)
					{
						_remoteGain[i].AssignablePots = true;
					}

					if (_hpfFunc[i] != null)
					{
						_hpfFunc[i].NotchedLRFilterSupported = true;
					}

					if (_lpfFunc[i] != null)
					{
						_lpfFunc[i].NotchedLRFilterSupported = true;
					}

					((mixerFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).SupportsDucking = true;
					((mixerFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).SupportsAutoMixer = true;

					//Add Attenuation Param REF.
					if (_limiterSupported)
					{
						((limiterFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).AttenBusOffset = 4;
					}

					//The following overrides the Limiter Atten Bus based on the number of channels.
					if (_limiterSupported)
					{
						((limiterFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).ATTENBUSMAX = 4;
					}

                }

                initilized = true;

            }
        }
    }
}
