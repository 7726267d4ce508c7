using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// One DSP block of a channel: slot, channel, link group, bypass, cycles and the option
    /// bytes it exchanges with the device.
    /// </summary>
    public abstract class dspFunc
    {
        protected enum eCycles { ENGAGED = 0, INSTALLED = 1 }

        protected int _block = -1;
        internal int _maxBlock;
        protected int _channel;
        protected int _io_channel;
        protected CHANNEL_TYPE _chanType;
        protected int _linkGroup = -1;
        protected bool _bypass;
        protected bool _supportsBypass = true;
        protected bool _supportsLinkGroups = true;
        protected bool _subPresetSupported = true;
        protected bool _subPresetSelected;
        protected int[] _cyclesToComplete = new int[2];
        protected bool CyclesUpdatedFromDevice;
        protected int _forceRequestMeters;
        protected string titleString = "";
        protected deviceUpdate _sendUpdate;
        private CalmeVanConstants.METER_TYPES _meterType;
        private int _samplingFreq = 48000;
        private readonly string _cycleKey1;
        private readonly string _cycleKey2;

        public bool no_device_update;
        public Point ctrlLocation;
        public bool DisableDeleteBlock;
        public bool Disabled;
        internal delegateDSPGetCycles getCyclesAvailFunc;
        public delegateGetChanNameEvent getChanNameFunc;

        public event delegateDSPFuncBlockChange blockChange;
        public event delegateDSPFuncEvent linkedValueChanged;
        public event delegateDSPFuncEvent linkedGroupChanged;
        public event delegateUIEvent linkGroupChange;
        public event delegateUIEvent onBypassChange;
        public event delegateUIEvent onCycleCountChange;
        public event delegateUIEvent onSubPresetSelectedChange;
        public event delegateUIEvent onMeterTypeChange;
        public event delegateUIEvent onSamplingFreqChange;
        public event delegateUIEvent onNameChange;

        protected dspFunc(DalvitraDSP dsp) : this(dsp, null, null) { }

        protected dspFunc(DalvitraDSP dsp, string cycKey) : this(dsp, cycKey, null) { }

        protected dspFunc(DalvitraDSP dsp, string cycKey1, string cycKey2)
        {
            DSP = dsp;
            _cycleKey1 = cycKey1;
            _cycleKey2 = cycKey2;
            initCycles();
        }

        protected dspFunc(int chan, DalvitraDSP dsp, string cycKey1, string cycKey2)
            : this(dsp, cycKey1, cycKey2)
        {
            _channel = chan;
        }

        #region abstract members
        public abstract string ShortName();
        public abstract void resetValues();
        public abstract bool compare(dspFunc func);
        public abstract void Print(PrintPageEventArgs ev, int vOffset, int hOffset);
        internal abstract void processOption(byte[] option);
        internal abstract byte[] getFuncParamOption();
        public abstract void SaveConfigToStream(Stream stream, Encoding encoding);
        public abstract void CopyToStream(Stream stream, Encoding encoding);
        public abstract void SaveToXml(XmlTextWriter xmlOut, int level);
        public abstract void LoadConfigFromStream(Stream stream, bool SaveToDevice);
        public abstract bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice);
        #endregion

        public virtual CalmeVanConstants.DSPFUNCTIONTYPES type
        {
            get { return CalmeVanConstants.DSPFUNCTIONTYPES.UNKNOWN; }
            internal set { }
        }

        public DalvitraDSP DSP { get; internal set; }

        public Form ControlWindow { get; set; }

        #region XML
        public void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            SaveToXml(xmlOut, 0);
        }

        public virtual void CopyToStream(Stream stream, Encoding encoding, int copyLevel)
        {
            CopyToStream(stream, encoding);
        }
        #endregion

        #region channel and block
        public int channel { get { return _channel; } }
        public int IO_channel { get { return _io_channel; } }
        public CHANNEL_TYPE ChannelType { get { return _chanType; } }

        internal void setChannel(int chan) { _channel = chan; }
        internal void setIOChannel(int chan) { _io_channel = chan; }
        internal void setChannelType(CHANNEL_TYPE type) { _chanType = type; }

        /// <summary>
        /// The editor window shows the block's title and the channel's name.
        /// </summary>
        public void TitleChange()
        {
            string name = (getChanNameFunc != null) ? getChanNameFunc(_channel) : null;
            if (ControlWindow != null)
                ControlWindow.Text = string.IsNullOrEmpty(name) ? titleString : titleString + " - " + name;
            onNameChange?.Invoke();
        }

        /// <summary>
        /// Moving a block from no slot into a slot needs its cycles free on the DSP; otherwise
        /// EDSPCycleCount is thrown and nothing changes. blockChange lets the DSP send the move.
        /// </summary>
        public int block
        {
            get { return _block; }
            set
            {
                if (value == _block || value < -1 || (_maxBlock > 0 && value >= _maxBlock))
                    return;
                if (_block == -1 && getCyclesAvailFunc != null
                    && DSP != null && DSP.ContainingDevice != null && !DSP.ContainingDevice.block_device_updates)
                {
                    int avail = getCyclesAvailFunc();
                    if (avail < cyclesUsed() - NullBlockOverhead)
                        throw new EDSPCycleCount("DSP Cycle Count Exceeded!", avail);
                }
                _block = value;
                blockChange?.Invoke(_channel, type, value);
                cycleCountChange();
            }
        }

        /// <summary>
        /// The block position as the device reports it: no checks and nothing sent.
        /// </summary>
        internal void setBlock(int value)
        {
            if (_block != value)
            {
                _block = value;
                cycleCountChange();
            }
        }
        #endregion

        #region link groups
        public bool SupportsLinkGroups
        {
            get { return _supportsLinkGroups; }
            internal set { _supportsLinkGroups = value; }
        }

        public virtual int linkGroup
        {
            get { return _linkGroup; }
            set
            {
                if (_supportsLinkGroups && value != _linkGroup)
                {
                    setLinkGroup(value);
                    if (!no_device_update && _sendUpdate != null)
                        _sendUpdate(getLinkGroupOption(), UpdatePriority.Normal);
                }
            }
        }

        internal virtual void setLinkGroup(int value)
        {
            if (_linkGroup != value)
            {
                _linkGroup = value;
                linkGroupChange?.Invoke();
                linkedGroupChanged?.Invoke(this);
            }
        }

        /// <summary>
        /// Link groups go to the device counted from 1, 0 meaning none.
        /// </summary>
        protected byte[] getLinkGroupOption()
        {
            return new byte[] { CalmeVanConstants.OPT_DSP_FUNC_LINK_GROUP, 4, (byte)_chanType, (byte)_io_channel,
                (byte)type, (byte)(_linkGroup + 1) };
        }

        protected void onLinkedValueChange(dspFunc func)
        {
            if (_linkGroup >= 0)
                linkedValueChanged?.Invoke(func);
        }
        #endregion

        #region bypass
        public bool SupportsBypass
        {
            get { return _supportsBypass; }
            internal set { _supportsBypass = value; }
        }

        public virtual bool Bypass
        {
            get { return _bypass; }
            set
            {
                if (_supportsBypass && value != _bypass)
                {
                    setBypass(value);
                    sendFuncParamUpdate();
                }
            }
        }

        protected void setBypass(bool value)
        {
            if (_bypass != value)
            {
                _bypass = value;
                onBypassChange?.Invoke();
                onLinkedValueChange(this);
            }
        }
        #endregion

        #region sub presets
        public bool SubPresetSupported
        {
            get { return _subPresetSupported; }
            set { _subPresetSupported = value; }
        }

        public bool SubPresetSelected
        {
            get { return _subPresetSelected; }
            set
            {
                if (_subPresetSelected != value)
                {
                    _subPresetSelected = value;
                    onSubPresetSelectedChange?.Invoke();
                }
            }
        }
        #endregion

        #region device updates
        internal deviceUpdate SendUpdate
        {
            get { return _sendUpdate; }
            set { _sendUpdate = value; }
        }

        internal virtual void sendFuncParamUpdate()
        {
            if (!no_device_update && _sendUpdate != null)
            {
                byte[] option = getFuncParamOption();
                if (option != null)
                    _sendUpdate(option, UpdatePriority.Normal);
            }
        }

        public virtual bool compatibleWithType(CalmeVanConstants.DSPFUNCTIONTYPES compareType)
        {
            return compareType == type;
        }

        public bool compatibleWithType(string compareType)
        {
            CalmeVanConstants.DSPFUNCTIONTYPES t;
            return Enum.TryParse(compareType, out t) && compatibleWithType(t);
        }
        #endregion

        #region cycles
        /// <summary>
        /// Index 0 holds the cost of the first cycle key, index 1 that of the second (or the
        /// first again). Figures the device reported are kept.
        /// </summary>
        public virtual void initCycles()
        {
            if (!CyclesUpdatedFromDevice && _cycleKey1 != null && DSP != null)
            {
                _cyclesToComplete[0] = dspCycles.Lookup(DSP.dspFamily, _cycleKey1);
                _cyclesToComplete[1] = (_cycleKey2 != null) ? dspCycles.Lookup(DSP.dspFamily, _cycleKey2) : _cyclesToComplete[0];
            }
        }

        /// <summary>
        /// Cycle costs reported by the device; -1 leaves that figure as it is.
        /// </summary>
        internal void setCycles(int cycles, int cycles2)
        {
            int used = cyclesUsed();
            if (cycles >= 0)
                _cyclesToComplete[0] = cycles;
            if (cycles2 >= 0)
                _cyclesToComplete[1] = cycles2;
            CyclesUpdatedFromDevice = true;
            if (used != cyclesUsed())
                cycleCountChange();
        }

        internal virtual int cyclesUsed()
        {
            return _cyclesToComplete[0];
        }

        internal int NullBlockOverhead { get; set; }

        protected void cycleCountChange()
        {
            onCycleCountChange?.Invoke();
        }

        protected void dspFull(string msg)
        {
            DalvitraWarnings.DSPFullMessage(msg);
        }
        #endregion

        #region sampling frequency
        public int SamplingFreq { get { return _samplingFreq; } }

        internal void setSamplingFreq(int freq)
        {
            if (_samplingFreq != freq)
            {
                _samplingFreq = freq;
                SamplingFreqChange();
                onSamplingFreqChange?.Invoke();
            }
        }

        internal virtual void SamplingFreqChange() { }
        #endregion

        #region meters
        public CalmeVanConstants.METER_TYPES MeterType
        {
            get { return _meterType; }
            set
            {
                if (_meterType != value)
                {
                    _meterType = value;
                    onMeterTypeChange?.Invoke();
                }
            }
        }

        public bool SupportsDBFS { get; internal set; }

        public int forceRequestMeters
        {
            get { return _forceRequestMeters; }
            set { _forceRequestMeters = Math.Max(0, value); }
        }

        internal virtual byte[] meterOption { get { return null; } }

        public bool requestMeters { get { return meterOption != null; } }

        internal virtual void clearMeters() { }
        #endregion

        internal virtual void dispose()
        {
            if (ControlWindow != null && !ControlWindow.IsDisposed)
                ControlWindow.Close();
            ControlWindow = null;
            _sendUpdate = null;
            getCyclesAvailFunc = null;
            getChanNameFunc = null;
        }
    }
}
