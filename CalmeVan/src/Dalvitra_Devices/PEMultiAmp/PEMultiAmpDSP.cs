/*
 * Describes one DSP with eight channels (indexes 0–3 inputs, 4–7 outputs), six function slots per
 * channel, and the functions each channel may hold. setupDSP fills the limits, cycle costs and
 * capability flags; initDSPFuncs then tunes the per-channel function objects the base class
 * creates; the two flavor properties widen the feature set and rerun initDSPFuncs. _startChanNum
 * decides which half of the protocol channel range an instance maps: zero maps protocol channels
 * 0–3, any other value maps 4 and up. The translate methods and getBlockOption convert between
 * protocol numbers, local indexes and hardware channel bytes.
 */
using System;
using System.Linq;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan.Dalvitra_Devices.PEMultiAmp
{
    public class PEMultiAmpDSP : DalvitraDSP
    {
        #region Vars

        #region In/Out Constants
        /// <summary>
        /// Total local channels; dspChanType treats indexes 0–3 as inputs and 4–7 as outputs.
        /// </summary>
        public const int CHANNELS = 8;
        public const int SLOTS = 6;
        public const int INPUT_CHANNELS = 8;
        /// <summary>
        /// Split point between input and output indexes, and the offset added or removed when
        /// channel numbers are translated.
        /// </summary>
        public const int INPUT_CHANNELS_PER_DSP = 4;
        public const int OUTPUT_CHANNELS_PER_DSP = 4;
        #endregion
        /// <summary>
        /// Flavor flags, set only through the properties below, which also switch extra
        /// capabilities on.
        /// </summary>
        private bool _PemaFlavorDSP;
        private bool _NxFlavorDSP;
        #endregion



        #region Constructors
        /// <summary>
        /// Mini-DSP constructor. 
        /// </summary>
        /// <param name="containingDevice"></param>
        /// <param name="numVCAs"></param>
        /// <param name="startingChanNum"></param>
        /// <param name="dspFamily"></param>
        public PEMultiAmpDSP(DalvitraDevice containingDevice, int numVCAs, int startingChanNum, dspCycles.DspFamily dspFamily) : base(containingDevice, numVCAs, startingChanNum, dspFamily)
        { }

        protected override void setupDSP()
        {
            MAXCHANNEL = CHANNELS;
            // Two high-pass entries per channel, so 16 in all.
            MAXHPFCHANNELS = CHANNELS * 2;
            MAXSLOT = SLOTS;
            NUM_INPUT_CHANNELS = INPUT_CHANNELS;
            // Cycle costs come from the table for this DSP family; an engaged channel is costed
            // for all MAXSLOT slots.
            DSPOverhead = dspCycles.Lookup(dspFamily, "CYCLES_SYSTEM_OVERHEAD");
            _channelOverheadBypassed = dspCycles.Lookup(dspFamily, "CYCLES_CHAN_BYPASSED");
            _channelOverhead = dspCycles.CYCLES_CHAN_ENGAGED(dspFamily, MAXSLOT);
            _autoLevSupported = true;
            _clipLimSupported = true;
            _limiterSupported = true;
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
            _sigGenSupported = true;
            _mixer8Supported = true;
            _remoteGainSupported = true;
            _gateKeySupported = true;
            _gateLockoutSupported = false;
            _wr5AttenSupported = true;
            _duckerSupported = true;
            _preampSupported = true;
            _firSupported = true;
            // One entry per channel, indexed by local channel number.
            _2WayCrossSupported = new bool[MAXCHANNEL];
            _3WayCrossSupported = new bool[MAXCHANNEL];
            _4WayCrossSupported = new bool[MAXCHANNEL];
            for (int i = 0; i < _2WayCrossSupported.Length; i++)
            {
                _2WayCrossSupported[i] = false;
                _3WayCrossSupported[i] = false;
                _4WayCrossSupported[i] = false;
            }
            // Crossovers are allowed only from output channels 4–6: channel 4 up to 4-way, 5 up to
            // 3-way, 6 only 2-way, and channel 7 none. In each allowed case the start channel plus
            // the way count minus one is at most 7, the last output index.
            _4WayCrossSupported[4] = true;
            _3WayCrossSupported[4] = true;
            _2WayCrossSupported[4] = true;
            _3WayCrossSupported[5] = true;
            _2WayCrossSupported[5] = true;
            _2WayCrossSupported[6] = true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Provides a way to set "SupportsAutoMixing" to true for every mixer.
        /// </summary>
        private void supportAutoMixing()
        {
            // Null entries in _mixer are skipped.
            for (int i = 0; i < _mixer.Length; i++)
            {
                if (_mixer[i] != null)
                {
                    _mixer[i].SupportsAutoMixer = true;
                }
            }
        }

        /// <summary>
        /// Setting true also turns on the fbs, fir and anc capability flags, marks every mixer as
        /// auto-mix capable and reruns initDSPFuncs. The flag is stored first so initDSPFuncs sees
        /// it when it sets touch-to-talk support. Setting false only clears the flag and leaves
        /// those capabilities as they were.
        /// </summary>
        internal bool isPemaFlavorDSP
        {
            get { return _PemaFlavorDSP; }
            set
            {
                _PemaFlavorDSP = value;
                if (_PemaFlavorDSP)
                {
                    _fbsSupported = true;
                    _firSupported = true;
                    _ancSupported = true;
                    supportAutoMixing();
                    initDSPFuncs();
                }
            }
        }

        /// <summary>
        /// Same effect as isPemaFlavorDSP; either flag alone turns touch-to-talk off on the
        /// preamps.
        /// </summary>
        internal bool isNxFlavorDSP
        {
            get { return _NxFlavorDSP; }
            set
            {
                _NxFlavorDSP = value;
                if (_NxFlavorDSP)
                {
                    _fbsSupported = true;
                    _firSupported = true;
                    _ancSupported = true;
                    supportAutoMixing();
                    initDSPFuncs();
                }
            }
        }


        /// <summary>
        /// Must run after the base has built the function array. It then adjusts each channel's
        /// function objects according to the capability flags; the flavor setters call it again, so
        /// these settings are reapplied whenever a flavor is switched on.
        /// </summary>
        protected override void initDSPFuncs()
        {
            base.initDSPFuncs(); //First create the array for dspFuncs

            // Default to no assignable pots for remote gain pots (except where changed later)
            // Newer PE or ACO models that know about assignable pots will change this on initial query of DSP Capabilities.

            
            for (int i = 0; i < MAX_CHANNELS; i++)
            {

                if (_remoteGainSupported)
                {
                    ((remoteGainFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.REMOTEGAIN)).AssignablePots = false;
                }

                // Only input channels (indexes 0–3) get the 1023-sample cap on their base delay,
                // while every channel gets 32767 for the extra delay when long delay is supported.
                if (i < INPUT_CHANNELS_PER_DSP && _delayShortSupported)
                {
                    ((delayFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE)).MAXSAMPLES = 1023;
                }

                if (_delayLongSupported)
                {
                    ((delayFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA)).MAXSAMPLES = 32767;
                }


                // A nonzero starting channel gives each limiter an attenuation bus offset of 2;
                // with zero the offset is left untouched here.
                if (_startChanNum > 0 && _limiterSupported)
                {
                    ((limiterFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).AttenBusOffset = 2;
                }


                if (_duckerSupported)
                {
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.duckerFunc)getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.DUCKER)).SupportsDuckingAtMixer = true;
                }


                // Preamps are adjusted only where _preamp holds an object: phantom power is
                // switched off, and touch-to-talk stays on only when neither flavor flag is set.
                if (_preamp[i] != null)
                {
                    _preamp[i].SupportsPhantomPower = false;
                    _preamp[i].TouchToTalkSupported = (!isPemaFlavorDSP && !isNxFlavorDSP);
                }
                
                ((mixerFunc)(getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER))).SupportsDucking = true;
                
            }
            
        }

        /// <summary>
        /// Example: 3 gives INPUT, 4 gives OUTPUT, and any value above 7 also counts as output.
        /// </summary>
        public override CHANNEL_TYPE dspChanType(int DevChannel)
        {
            if (DevChannel >= INPUT_CHANNELS_PER_DSP)
                return CHANNEL_TYPE.OUTPUT;
            else
                return CHANNEL_TYPE.INPUT;
        }


        protected override byte[] getBlockOption(byte func, int block, int channel)
        {

            // Six-byte request: command byte, function byte, channel type, hardware channel
            // number, block number and the requested option.
            byte[] senddata = new byte[6]; // correct value is 6
            senddata[0] = 0x84;                 // P-Control Command Byte
            senddata[1] = (byte)(0x04);         // Specifies DSP function being affected.
            senddata[2] = (byte)dspChanType(channel); //
            // Hardware numbering: with a nonzero starting channel inputs keep their index and
            // outputs move up by 4 (output 5 becomes 9); with zero, outputs keep their index and
            // inputs move down by 4.
            if (senddata[2] == (byte)CHANNEL_TYPE.INPUT)
                senddata[3] = (byte)((_startChanNum != 0) ? channel : channel - 4); //channel serves as Hardware platform channel or buss number.
            else
                senddata[3] = (byte)((_startChanNum == 0) ? channel : channel + 4);
            // A negative block is sent as 255.
            if (block >= 0)
                senddata[4] = (byte)(block);    //block is function number - gate = 0,...,etc
            else
                senddata[4] = (byte)255;    //block should be negative if none of the above apply
            senddata[5] = func;

            return senddata;
        }

        /// <summary>
        /// Translates protocol channels to array indexes if needed.
        /// </summary>
        /// <param name="io"></param>
        /// <param name="chan"></param>
        /// <returns></returns>
        public override int translateProtocolChannelNumber(int io, int chan)
        {
            int chanNum;
            // io 0 means output and any other value input. With _startChanNum 0, output 2 maps to
            // index 6 and input 2 to index 2; with a nonzero start, output 5 stays 5 and input 5
            // becomes 1. A channel outside the half this instance covers gives 255.
            if (io == 0) // output
            {
                if (chan >= 4 && _startChanNum != 0)
                    chanNum = chan;
                else if (_startChanNum == 0 && chan < 4)
                    chanNum = chan + INPUT_CHANNELS_PER_DSP;
                else
                    chanNum = 255;
            }
            else // input
            {
                if (chan >= 4 && _startChanNum != 0)
                    chanNum = chan - INPUT_CHANNELS_PER_DSP;
                else if (_startChanNum == 0 && chan < 4)
                    chanNum = chan;
                else
                    chanNum = 255;
            }
            return chanNum;
        }

        /// <summary>
        /// Translates DSP Channel number into local array index.
        /// </summary>
        /// <param name="ty"></param>
        /// <param name="dspChan"></param>
        /// <returns></returns>
        public override int translateDSPChannelNumber(CHANNEL_TYPE ty, int dspChan)
        {
            // Reverse mapping for DSP-side numbers: with a nonzero start, output 1 becomes index 5
            // and input 1 stays 1; with zero, inputs drop by 4 and outputs stay as given.
            if (ty == CHANNEL_TYPE.INPUT)
            {
                if (_startChanNum == 0)
                    return dspChan - INPUT_CHANNELS_PER_DSP;
                else
                    return dspChan;
            }
            else
            {
                if (_startChanNum == 0)
                    return dspChan;
                else
                    return dspChan + INPUT_CHANNELS_PER_DSP;
            }
        }

        public override string getChannelName(int channel)
        {
            // Without a name delegate every channel reads as an empty string.
            if (_getChanNameFunc == null)
                return "";
            else
                return _getChanNameFunc(channel);
        }

        #endregion
    }
}
