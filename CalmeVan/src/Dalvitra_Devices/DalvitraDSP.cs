using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
namespace CalmeVan.Dalvitra_Devices
{
    public abstract partial class DalvitraDSP
    {
        //in newer hardware, some devices do not have 
        //rd8c types at the mixer, so UI cannot change them
        private bool _noWarnings;
        protected bool _rd8cAtMixerSupported;//some RD8C DSPS at mixer supported
        protected bool _rd8cOffsetAtMixerSupported;

        //parametric functions
        protected bool _subPresetSupported;//like classic RD8C devices
        protected bool _gateKeySupported;//like classic RD8C devices
        protected bool _gateLockoutSupported;//like classic RD8C devices
        protected bool _limiterSupported;//like classic RD8C devices
        protected bool _duckerSupported;

        protected bool _gateSupported;
        protected bool _gainSupported;
        protected bool _autoLevSupported;
        protected bool _ancSupported;
        protected bool _preampSupported;
        protected bool _geq28Supported;
        protected bool _geq31Supported;
        protected bool _peq10Supported;
        protected bool _peq6Supported;
        protected bool _peq4Supported;
        protected bool _peq2Supported;
        protected bool _lpfSupported;
        protected bool _peq15Supported;
        protected bool _hpfSupported;
        protected bool _delayShortSupported;
        protected bool _delayLongSupported;
        protected bool _meterSupported;
        protected bool _fbsSupported;
        protected bool _firSupported;
        protected bool _sigGenSupported;
        protected bool _mixer2inSupported;
        protected bool _mixer8Supported;
        protected bool _mixer20Supported;
        protected bool _matrix4Supported;
        protected bool _vcaLevelSupported;
        protected bool _clipLimSupported;
        protected bool _remoteGainSupported;
        protected bool _wr5AttenSupported;

        protected bool[] _2WayCrossSupported;
        protected bool[] _3WayCrossSupported;
        protected bool[] _4WayCrossSupported;
        private bool[] _channelDSPBypassed;

        //pseudo dsp members for various input and output types.
        protected clipLimFunc[] _clipLim;
        protected limiterFunc[] _limiter;
        protected duckerFunc[] _ducker;
        protected gateFunc[] _gate;
        protected preampFunc[] _preamp;
        protected gainFunc[] _gain;
        protected autoLevelerFunc[] _autoLev;
        protected ancFunc[] _anc;
        protected geq28Func[] _geq28;
        protected geq31Func[] _geq31;
        protected peqFunc[] _peq15;
        protected peqFunc[] _peq10;
        protected peqFunc[] _peq6;
        protected peqFunc[] _peq4;
        protected peqFunc[] _peq2;
        protected lpfFunc[] _lpfFunc;
        protected hpfFunc[] _hpfFunc;
        protected delayFunc[] _delayBase;
        protected delayFunc[] _delayExtra;
        protected meterFunc[] _meter;
        protected sigGenFunc[] _sigGen;
        protected mixerFunc[] _mixer;
        protected remoteGainFunc[] _remoteGain;
        protected wr5AttenFunc[] _wr5Atten;
        //feedback supression
        protected fbsFunc[] _fbs;
        //fir
        protected firFunc[] _fir;

        //internal structure of dsp chain
        protected dspFunc[,] _blocks;
        public DSP_Functions.dspCycles.DspFamily dspFamily;
        //starting channel number
        protected int _startChanNum;

        //containing device and delegates for device interaction
        private deviceAccess _deviceAccess;

        public bool no_device_update;

        //cycle useage information
        protected int _cyclesUsed;
        protected int _digitalInputOverhead;
        protected int _analogInputOverhead;
        protected internal int _channelOverhead;
        protected internal int _channelOverheadBypassed;
        protected DSP_INPUT_TYPES _inputType;
        protected internal int DSPOverhead { get; set; }

        public DalvitraDevice ContainingDevice { get; set; }
        /// <summary>
        /// This sizes the first dimension of _blocks and most per-channel arrays. A subclass must
        /// change it in setupDSP, before init.
        /// </summary>
        internal int MAXCHANNEL = 8; //max output channels
        protected int MAXHPFCHANNELS = 8; //max channels capable of hpf (8 or 10)
        /// <summary>
        /// This sizes the second dimension of _blocks.
        /// </summary>
        protected internal int MAXSLOT = 10;//max dsp slots per output channel
        /// <summary>
        /// translateDSPChannelNumber subtracts this from input channel numbers.
        /// </summary>
        internal int NUM_INPUT_CHANNELS = 2; //num in channels
        int _samplingFreq = 48000; //sampling frequency
        /// <summary>
        /// When false, the mixers do not run by default.
        /// </summary>
        protected bool _mixerEnabled = true; //do the mixers run by default or not (solves issues with mvp-8)
        /// <summary>
        /// With 200000000 cycles per second at 48000 Hz, there are about 4166 cycles for each
        /// sample.
        /// </summary>
        protected int _CyclesPerSecond = 200000000; //cycles available for dsp calculations
        protected int _NULLBlockOverhead = 3; //cost of null block
        /// <summary>
        /// Readonly, so only the constructors can set it.
        /// </summary>
        readonly int _numVCAS;//how many vcas does the system have?
        private int lastblockPrinted;
        #region function pointer delegates
        //pseudo-instance variables that hold pointers to various functions used to set/get properties from the device
        protected delegateChanNameEvent _setChanNameFunc;
        protected delegateGetChanNameEvent _getChanNameFunc;

        protected delegateChanMuteEvent _setChanMuteFunc;
        protected delegateGetChanMuteEvent _getChanMuteFunc;

        protected delegateGetChanMuteEvent _getSubPresetChanSelectedFunc;
        protected delegateChanMuteEvent _setSubPresetChanSelectedFunc;

        #region Send_Update delegates
        protected deviceUpdate _sendUpdate;
        protected deviceUpdates _sendUpdates;
        #endregion

        #endregion

        #region user interface events

        internal event delegateUIEvent requestParams;
        public event delegateUIEvent blockChange;
        public event delegateUIEvent onNameChange;
        public event delegateUIEvent onMuteChange;
        public event delegateUIEvent onInputSourceChange;
        public event delegateChanUIEvent onChannelDSPBypassChange;
        public event delegateUIEvent onCyclesUsedChange;
        internal event delegateDSPFuncLinkEvent onLinkValueChange;
        public event delegateDSPFuncEvent onLinkGroupChange;
        public event delegateUIEvent onSamplingFreqChange;
        internal event delegateBulkUpdate beginBulkUpdate;
        internal event delegateEndBulkUpdate endBulkUpdate;
        public event delegateUIEvent onDisposed;
        #endregion
        #region dsp functions


        #region Constructor

        /// <summary>
        /// Both constructors run setupDSP before init, so a subclass can set MAXCHANNEL, MAXSLOT,
        /// NUM_INPUT_CHANNELS and the crossover arrays before init sizes the storage from them.
        /// calcCycles runs last, once the blocks exist.
        /// </summary>
        protected DalvitraDSP(DalvitraDevice containingDevice, int numVCAs, dspCycles.DspFamily dspFamily)
        {
            ContainingDevice = containingDevice;
            _numVCAS = numVCAs;
            this.dspFamily = dspFamily;
            setupDSP();
            init();
            calcCycles("constructor1");

        }

        /// <summary>
        /// Same order as the other constructor, with a starting channel offset that
        /// translateDSPChannelNumber adds to every mapped channel. The other constructor leaves
        /// _startChanNum at 0.
        /// </summary>
        protected DalvitraDSP(DalvitraDevice containingDevice, int numVCAs, int startChan, dspCycles.DspFamily dspFamily)
        {
            ContainingDevice = containingDevice;
            _numVCAS = numVCAs;
            _startChanNum = startChan;
            this.dspFamily = dspFamily;
            setupDSP();
            init();
            calcCycles("constructor2");
        }

        /// <summary>
        ///private initializer, instantiate all members, set up initial network, set defaults
        /// </summary>
        protected void init()
        {

            // A crossover array is only created here when setupDSP left it null, so per-channel
            // crossover support set by a subclass is kept. A new array is sized to MAXCHANNEL with
            // every entry false.
            if (_2WayCrossSupported == null)
            {
                _2WayCrossSupported = new bool[MAXCHANNEL];

                for (int i = 0; i < MAXCHANNEL;i++)
                {
                    _2WayCrossSupported[i] = false;

                }
            }

            if (_3WayCrossSupported == null)
            {
                _3WayCrossSupported = new bool[MAXCHANNEL];

                for (int i = 0; i < MAXCHANNEL; i++)
                {
                    _3WayCrossSupported[i] = false;

                }
            }

            if (_4WayCrossSupported == null)
            {
                _4WayCrossSupported = new bool[MAXCHANNEL];

                for (int i = 0; i < MAXCHANNEL; i++)
                {
                    _4WayCrossSupported[i] = false;

                }
            }

            // All per-channel block arrays are recreated on every call and sized to MAXCHANNEL, so
            // MAXCHANNEL must be final before init runs. Each array starts filled with null.
            _channelDSPBypassed = new bool[MAXCHANNEL];
			_preamp  = new preampFunc[MAXCHANNEL];
			_clipLim = new clipLimFunc[MAXCHANNEL];
			_limiter = new limiterFunc[MAXCHANNEL];
			_ducker = new duckerFunc[MAXCHANNEL];
			_gate = new gateFunc[MAXCHANNEL];
			_gain = new gainFunc[MAXCHANNEL];
			_autoLev = new autoLevelerFunc[MAXCHANNEL];
			_geq28 = new geq28Func[MAXCHANNEL];
			_peq10 = new peqFunc[MAXCHANNEL];
			_peq15 = new peqFunc[MAXCHANNEL];
			_peq6 = new peqFunc[MAXCHANNEL];
			_peq4 = new peqFunc[MAXCHANNEL];
			_peq2 = new peqFunc[MAXCHANNEL];
			_delayBase = new delayFunc[MAXCHANNEL];
			_delayExtra = new delayFunc[MAXCHANNEL];
			_meter = new meterFunc[MAXCHANNEL];
			_sigGen = new sigGenFunc[MAXCHANNEL];
			_mixer = new mixerFunc[MAXCHANNEL];
            _hpfFunc = new hpfFunc[MAXCHANNEL];
            _lpfFunc = new lpfFunc[MAXCHANNEL];
            _geq31 = new geq31Func[MAXCHANNEL];
            _remoteGain = new remoteGainFunc[MAXCHANNEL];
            _wr5Atten = new wr5AttenFunc[MAXCHANNEL];
            _anc = new ancFunc[MAXCHANNEL];
            // These two arrays are sized by MAX_CHANNELS, not MAXCHANNEL, so their length does not
            // follow a MAXCHANNEL value set in setupDSP.
            _fbs = new fbsFunc[MAX_CHANNELS];
            _fir = new firFunc[MAX_CHANNELS];
			// The chain holds one row per output channel and one column per slot, so a default
			// device has 8 x 10 = 80 entries.
			_blocks = new dspFunc [MAXCHANNEL,MAXSLOT];

            // initDSPFuncs runs after every storage array exists. samplingFreqChange runs last,
            // after the blocks are in place.
            initDSPFuncs();
            samplingFreqChange();
            
        }
        protected abstract void setupDSP();
        #endregion
        /// <summary>
        /// Internal output numbers follow after the NUM_INPUT_CHANNELS offset, so it is subtracted
        /// before the device start is added. With 2 inputs and start 0, internal channel 3 becomes
        /// device output 1. Inputs only get the start added, so with start 4, input 2 becomes 6.
        /// (The inverse of translateProtocolChannelNumber, as getBlockOption numbers them.)
        /// </summary>
        public virtual int translateDSPChannelNumber(CHANNEL_TYPE ty, int dspChan)
        {
            if (ty == CHANNEL_TYPE.OUTPUT)
            {
                return dspChan - NUM_INPUT_CHANNELS + _startChanNum;
            }
            return dspChan + _startChanNum;
        }

        #endregion
    }
}
