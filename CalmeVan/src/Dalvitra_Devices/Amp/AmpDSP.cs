/*
 * Describes the DSP of an amp model: six channels of eight processing slots with two input
 * channels, cycle costs looked up for the Other DSP family, and which processing blocks it offers.
 * setupDSP fills the limit fields first, because the cycle lookup uses MAXSLOT and the crossover
 * arrays are sized from MAXCHANNEL.
 */
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.Linq;
using GalraZo;

namespace CalmeVan.Dalvitra_Devices.Amp
{
    public class AmpDSP : DalvitraDSP
    {
        public const int CHANNELS = 6;
        public const int SLOTS = 8;
        public const int INPUT_CHANNELS = 2;

        public AmpDSP(DalvitraDevice containingDevice, int numVCAs) : base(containingDevice, numVCAs, dspCycles.DspFamily.Other)
        {
        }

        protected override void setupDSP()
        {
            MAXCHANNEL = CHANNELS;
            MAXSLOT = SLOTS;
            NUM_INPUT_CHANNELS = INPUT_CHANNELS;

            DSPOverhead = dspCycles.Lookup(dspFamily, "CYCLES_SYSTEM_OVERHEAD");
            _channelOverheadBypassed = dspCycles.Lookup(dspFamily, "CYCLES_CHAN_BYPASSED");
            // Engaged-channel cost depends on the slot count, so MAXSLOT must already be set here.
            _channelOverhead = dspCycles.CYCLES_CHAN_ENGAGED(dspFamily, MAXSLOT);

            // Of the blocks listed, only auto-level, the 4-way matrix, gate key and gate lockout
            // are unsupported.
            _autoLevSupported = false;
            _clipLimSupported = true;
            _limiterSupported = true;
            _gateSupported = true;
            _gainSupported = true;
            _vcaLevelSupported = true;
            _geq28Supported = true;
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
            _mixer2inSupported = true;
            _sigGenSupported = true;
            _gateKeySupported = false;
            _gateLockoutSupported = false;

            // One flag per channel; these arrays must be created after MAXCHANNEL is set.
            _2WayCrossSupported = new bool[MAXCHANNEL];
            _3WayCrossSupported = new bool[MAXCHANNEL];
            _4WayCrossSupported = new bool[MAXCHANNEL];
            
            // By zero-based channel index: 2-way crossovers on channels 2 to 4, 3-way on 2 and 3,
            // 4-way only on 2; every other channel has none.
            _2WayCrossSupported[0] = false;
            _2WayCrossSupported[1] = false;
            _2WayCrossSupported[2] = true;
            _2WayCrossSupported[3] = true;
            _2WayCrossSupported[4] = true;
            _2WayCrossSupported[5] = false;

            _3WayCrossSupported[0] = false;
            _3WayCrossSupported[1] = false;
            _3WayCrossSupported[2] = true;
            _3WayCrossSupported[3] = true;
            _3WayCrossSupported[4] = false;
            _3WayCrossSupported[5] = false;

            _4WayCrossSupported[0] = false;
            _4WayCrossSupported[1] = false;
            _4WayCrossSupported[2] = true;
            _4WayCrossSupported[3] = false;
            _4WayCrossSupported[4] = false;
            _4WayCrossSupported[5] = false;
        }

    }
}
