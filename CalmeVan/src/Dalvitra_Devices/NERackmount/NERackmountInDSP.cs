/*
 * Describes the DSP capabilities of the NE rackmount input processor to the shared DalvitraDSP
 * model. setupDSP fixes the channel and slot counts, looks up cycle overheads for this DSP family
 * and switches each processing block on or off. initDSPFuncs then adjusts the per-channel function
 * objects once: delay lengths, filter and preamp options, remote-gain pot assignment, the limiter
 * bus limit and the ducker mode.
 */
#region Using's
using System;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan;

#endregion

namespace CalmeVan.Dalvitra_Devices.NERackmount
{
    public class NERackmountInDSP : DalvitraDSP
    {
        /// <summary>
        /// Upper sample limits that initDSPFuncs pushes into each channel's base and extra delay
        /// functions.
        /// </summary>
        public const Int32 DELAYBASE_MAXSAMPLES = 2815;
        public const Int32 DELAYEXTRA_MAXSAMPLES = 65535;

        /// <summary>
        /// Set once initDSPFuncs has adjusted the function objects, so later calls leave them
        /// alone.
        /// </summary>
        private Boolean initilized = false;

        public const int CHANNELS = 4;
        /// <summary>
        /// SLOTS feeds both MAXSLOT and the engaged-channel cycle cost in setupDSP.
        /// </summary>
        public const int SLOTS = 12;

        /// <summary>
        /// Selects the NeRackMount DSP family for the base class; no extra setup happens here.
        /// </summary>
        public NERackmountInDSP(DalvitraDevice containingDevice, int numVCAs, int startChan)
            : base(containingDevice, numVCAs, startChan, dspCycles.DspFamily.NeRackMount)
        {

        }

        protected override void setupDSP()
        {
            // MAXCHANNEL must be set before the crossover arrays below, which are sized from it;
            // with 4, each array holds one flag for each of channels 0 to 3.
            MAXCHANNEL = 4;
            MAXSLOT = SLOTS;
            NUM_INPUT_CHANNELS = 8;
            _inputType = DSP_INPUT_TYPES.UNUSED;

            // Cycle costs come from the dspCycles table for this family: a fixed system overhead,
            // a cost for a bypassed channel, and an engaged-channel cost that depends on the slot
            // count of 12.
            this.DSPOverhead = CalmeVan.Dalvitra_Devices.DSP_Functions.dspCycles.Lookup(dspFamily, "CYCLES_SYSTEM_OVERHEAD");
            this._channelOverheadBypassed = CalmeVan.Dalvitra_Devices.DSP_Functions.dspCycles.Lookup(dspFamily, "CYCLES_CHAN_BYPASSED");

            this._channelOverhead = CalmeVan.Dalvitra_Devices.DSP_Functions.dspCycles.CYCLES_CHAN_ENGAGED(dspFamily, NERackmountInDSP.SLOTS);

            // Feature flags: true makes the block available on this device and false marks it
            // unavailable. initDSPFuncs checks _limiterSupported and _duckerSupported again before
            // touching those functions.
            this._clipLimSupported = true;
            this._limiterSupported = true;
            this._gateSupported = true;
            this._gainSupported = true;
            this._vcaLevelSupported = true;
            this._geq28Supported = false;
            this._geq31Supported = true;
            this._hpfSupported = true;
            this._lpfSupported = true;
            this._peq15Supported = false;
            this._peq10Supported = true;
            this._peq2Supported = true;
            this._peq4Supported = true;
            this._peq6Supported = true;
            this._delayLongSupported = true;
            this._delayShortSupported = true;
            this._meterSupported = true;
            this._matrix4Supported = false;
            this._mixer2inSupported = false;
            this._sigGenSupported = true;
            this._remoteGainSupported = true;
            this._gateKeySupported = true;
            this._gateLockoutSupported = false;
            this._autoLevSupported = true;
            this._wr5AttenSupported = true;
            this._duckerSupported = true;
            this._fbsSupported = true;
            this._preampSupported = true;

            this._2WayCrossSupported = new Boolean[MAXCHANNEL];
            this._3WayCrossSupported = new Boolean[MAXCHANNEL];
            this._4WayCrossSupported = new Boolean[MAXCHANNEL];

            // Every channel has its 2-, 3- and 4-way crossovers turned off.
            this._2WayCrossSupported[0] = false;
            this._2WayCrossSupported[1] = false;
            this._2WayCrossSupported[2] = false;
            this._2WayCrossSupported[3] = false;

            this._3WayCrossSupported[0] = false;
            this._3WayCrossSupported[1] = false;
            this._3WayCrossSupported[2] = false;
            this._3WayCrossSupported[3] = false;

            this._4WayCrossSupported[0] = false;
            this._4WayCrossSupported[1] = false;
            this._4WayCrossSupported[2] = false;
            this._4WayCrossSupported[3] = false;
        }

        protected override void initDSPFuncs()
        {
            // The base initialization runs first, and the per-channel adjustments follow it.
            base.initDSPFuncs();

            if(!this.initilized)
            {
                // Walks each channel index up to MAX_CHANNELS. Each array entry is null-checked,
                // so a channel without a given function is skipped for that function.
                for (int i = 0; i < MAX_CHANNELS; i++)
                {
                    if (this._delayBase[i] != null)
                    {
                        this._delayBase[i].MAXSAMPLES = DELAYBASE_MAXSAMPLES;
                    }

                    if (this._delayExtra[i] != null)
                    {
                        this._delayExtra[i].MAXSAMPLES = DELAYEXTRA_MAXSAMPLES;
                    }

                    // Remote gain is cast to remoteGainFunc to turn on assignable pots.
                    if(this._remoteGain[i] != null)
                    {
                        ((remoteGainFunc)this._remoteGain[i]).AssignablePots = true;
                    }

                    // High-pass and low-pass filters both get NotchedLRFilterSupported set.
                    if(this._hpfFunc[i] != null)
                    {
                        this._hpfFunc[i].NotchedLRFilterSupported = true;
                    }

                    if(this._lpfFunc[i] != null)
                    {
                        this._lpfFunc[i].NotchedLRFilterSupported = true;
                    }

                    // The preamp is marked as not offering phantom power.
                    if(this._preamp[i] != null)
                    {
                        this._preamp[i].SupportsPhantomPower = false;
                    }

                    // Limiter and ducker are fetched through getFunction rather than from an
                    // array. They are configured only when the matching support flag from setupDSP
                    // is true, which it is for both.
                    if (this._limiterSupported)
                    {
                        limiterFunc limFunc = getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER) as limiterFunc;
                        limFunc.ATTENBUSMAX = 4;
                    }

                    if (this._duckerSupported)
                    {
                        duckerFunc dukFunc = getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.DUCKER) as duckerFunc;
                        dukFunc.SupportsDuckingAtMixer = true;
                    }
                }
                // Marks the work done, so a second call only repeats base.initDSPFuncs.
                this.initilized = true;
            }
        }
    }
}
