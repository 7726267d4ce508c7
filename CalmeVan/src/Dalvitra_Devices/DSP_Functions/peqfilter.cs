/*
 * Holds the settings of one equalizer band (type, centre frequency, level in dB, Q and bypass),
 * keeps each within ranges that depend on the filter type and on the device's capability flags,
 * and turns them into magnitude curves. Each public setter calls an internal set* method that
 * clamps, stores, sets _hasChanged and raises the matching on...Change event; it then calls
 * UpdateDevice and raises updateDeviceFilter with the band number. evaluateAtFreqs rebuilds a
 * boost and a cut biquad in calculateCoeff only when _hasChanged is set or the requested points
 * differ, and picks one by the level's sign. With FilterFreqUsesCIndexs set, frequency snaps to a
 * 24-steps-per-octave grid and Q comes from a second table; otherwise frequency is free and each Q
 * index step changes bandwidth by a twelfth of an octave. SaveToXml and LoadConfigFromXml store
 * the band as a PEQFilter element.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

using GalraZo;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// The internal set* methods change state and raise the per-parameter events without calling
    /// UpdateDevice or raising updateDeviceFilter, and they ignore ReadOnly; the public setters
    /// layer the ReadOnly check and the device notifications on top of them.
    /// </summary>
    public class peqfilter
    {
        /// <summary>
        /// Raised with no arguments by the internal setters, and only when the stored value
        /// actually changes; handlers read the new value back from the properties.
        /// </summary>
        public event Delegates.delegateUIEvent onBypassChange;
        public event Delegates.delegateUIEvent onTypeChange;
        public event Delegates.delegateUIEvent onFreqChange;
        public event Delegates.delegateUIEvent onLevelChange;
        public event Delegates.delegateUIEvent onQChange;
        /// <summary>
        /// Raised with no arguments through UpdateDevice after each public edit.
        /// </summary>
        public event Delegates.delegateUIEvent updateDevice;
        /// <summary>
        /// Raised directly by each public setter with _filterNumber, right after UpdateDevice.
        /// </summary>
        public event Delegates.delegateChanUIEvent updateDeviceFilter;
        public event Delegates.delegateUIEvent onSamplingFreqChange;

        /// <summary>
        /// Checked only by UpdateDevice; setting it false stops updateDevice but not
        /// updateDeviceFilter or the per-parameter events.
        /// </summary>
        public bool deviceUpdatesEnabled { get; set; } = true;

        private int _filterNumber;
        /// <summary>
        /// Points and result of the last evaluateAtFreqs call, kept so an unchanged filter queried
        /// at the same points returns the stored array without recomputing. The initial two zeros
        /// never produce a cache hit, because _hasChanged starts true.
        /// </summary>
        private double[] last_wValues = new double[2];
        private double[] returnArray;

        /// <summary>
        /// Set by every internal setter, by setSamplingFreq and by a FilterNumber change; cleared
        /// only at the end of a recompute in evaluateAtFreqs. Starting true makes the first
        /// evaluation compute.
        /// </summary>
        private bool _hasChanged = true;
        private bool _filterBypass;
        private FILTERTYPE _filterType;
        private float _filterFreqFloat = 2000;

        private float _filterLevelFloat;
        /// <summary>
        /// Overwritten by the constructor with table position 39.
        /// </summary>
        private float _filterQFloat = 1.415875f;
        private bool _readOnly;
        /// <summary>
        /// Used for bilinear prewarping in calculateCoeff and to turn hertz into radians per sample
        /// in idxOfClosestPoint.
        /// </summary>
        private double _samplingFreq = 48000;

        /// <summary>
        /// When true, frequency and Q move on the index grids: frequency index =
        /// round(24·log2(f/1000)) + 147, so index 147 is 1000 Hz and 171 is 2000 Hz. Q then comes
        /// from _C_IndexToQ, and bandwidth from _C_IndexToBW.
        /// </summary>
        private bool _useCAlg;

        /// <summary>
        /// Plain-hertz limits used when _useCAlg is false. HIGHSHELFFREQMIN equals the frequency of
        /// C index 194, 1000·2^(47/24) ≈ 3886 Hz. LOWSHELFFREQMAX caps low shelves only when
        /// full-bandwidth shelves are not supported.
        /// </summary>
        protected const int FREQMAX = 20000;
        protected const int FREQMIN = 20;
        protected const int LOWSHELFFREQMAX = 2000;
        protected const int HIGHSHELFFREQMIN = 3886;

        /// <summary>
        /// Capability flags of the attached device, all defaulting to true; they narrow the types
        /// offered by getFilterTypes, the shelf frequency ranges, and the Q range and response of
        /// high- and low-pass.
        /// </summary>
        private bool _variQSupported = true;
        private bool _bandpassSupported = true;
        private bool _fullBWShelfSupported = true;
        private bool _notchSupported = true;
        private bool _hpflpfSupported = true;
        private bool _filterBypassSupported = true;

        /// <summary>
        /// Integer level encoding: value = dB × 10 + 8192. So 8342 is +15 dB, 7892 is −30 dB and
        /// 8042 is −15 dB, matching the dB limits in levelMaxFloatdB and levelMinFloatdB.
        /// NOTCH_DB_LEVEL is already in dB and is only written at the notch centre in
        /// evaluateAtFreqs.
        /// </summary>
        public const int LEVELMAX = 8342;
        public const int LEVELMIN = 7892;
        public const int SHELFMIN = 8042;
        public const int LEVEL0dB = 8192;
        public const int NOTCH_DB_LEVEL = -40;

        /// <summary>
        /// Q index range without _useCAlg: index i maps to _bwIndexToQ[i − 11], so 11..107 span the
        /// table's 97 entries.
        /// </summary>
        private const int _QINDEXMAX = 107;
        private const int _QINDEXMIN = 11;

        /// <summary>
        /// Q index range with _useCAlg: index i maps directly to position i of _C_IndexToQ and
        /// _C_IndexToBW, 79 entries each.
        /// </summary>
        private const int C_QINDEXMIN = 0;
        private const int C_QINDEXMAX = 78;

        /// <summary>
        /// Biquad terms rebuilt by calculateCoeff. The b-suffixed set forms the boost section _Hb
        /// and the c-suffixed set forms the cut section _Hc. The a* terms make the first array
        /// passed to GalraZo.FrequencyResponse, and b1/b2 follow the leading 1 of the second array.
        /// </summary>
        private double a0b;
        private double a0c;

        private double a1b;
        private double b1b;
        private double a1c;
        private double b1c;

        private double a2b;
        private double b2b;
        private double a2c;
        private double b2c;

        /// <summary>
        /// Replaced on every calculateCoeff and null until the first one; evaluateAtFreqs always
        /// calls calculateCoeff before reading them.
        /// </summary>
        private GalraZo.FrequencyResponse _Hb;
        private GalraZo.FrequencyResponse _Hc;

        /// <summary>
        /// Starts as a flat parametric band at 2000 Hz with Q ≈ 9.71, table position 39, which is Q
        /// index 50 or about 0.15 octave. The fields are set directly, so no events fire here.
        /// </summary>
        public peqfilter(int filterNum)
        {
            _filterNumber = filterNum;
            _filterType = FILTERTYPE.PARAMETRIC;
            _filterLevelFloat = 0.0f;
            _filterFreqFloat = 2000.0f;
            _filterQFloat = (float)_bwIndexToQ[39];
        }

        /// <summary>
        /// When set, the public setters of filterType, filterFreqFloat, filterLevelFloatdB and
        /// filterQFloat do nothing, nor do the setters that route through them. FilterBypass and
        /// the internal set* methods are not affected.
        /// </summary>
        internal bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        /// <summary>
        /// With _useCAlg the limit is the frequency of filterIndexMax, truncated to an integer:
        /// index 254 gives 1000·2^(107/24), about 21983 Hz, and index 147 for low shelves gives
        /// 1000 Hz. Otherwise it is 20000 Hz, or 2000 Hz for low shelves when full-bandwidth
        /// shelves are unsupported.
        /// </summary>
        public int freqMax
        {
            get
            {
                if(_useCAlg)
                    return (int)(Math.Pow(2, ((float)filterIndexMax - 147) / 24) * 1000);

                if((_filterType == FILTERTYPE.LOWSHELF6)
                    || (_filterType == FILTERTYPE.LOWSHELF12))
                {
                    if(!_fullBWShelfSupported)
                        return LOWSHELFFREQMAX;
                }

                return FREQMAX;
            }
        }

        /// <summary>
        /// Mirrors freqMax. With _useCAlg it is the truncated frequency of filterIndexMin: index 11
        /// gives 1000·2^(−136/24) ≈ 19.7, returned as 19, and index 194 for high shelves gives
        /// 3886. Otherwise it is 20 Hz, or 3886 Hz for high shelves without full-bandwidth support.
        /// </summary>
        public int freqMin
        {
            get
            {
                float tmp;
                if(_useCAlg)
                {
                    tmp = (float)filterIndexMin - 147;
                    tmp /= 24;
                    tmp = (float)Math.Pow(2, tmp);
                    tmp *= 1000;
                    return (int)tmp;
                }

                if((_filterType == FILTERTYPE.HIGHSHELF12)
                    || (_filterType == FILTERTYPE.HIGHSHELF6))
                {
                    if(!_fullBWShelfSupported)
                        return HIGHSHELFFREQMIN;
                }

                return FREQMIN;
            }
        }

        /// <summary>
        /// A notch cannot rise above 0 dB (8192); every other type tops out at +15 dB (8342), and
        /// levelMaxFloatdB gives the same limits in dB.
        /// </summary>
        public int levelMax
        {
            get
            {
                if(_filterType == FILTERTYPE.NOTCH)
                    return LEVEL0dB;
                return LEVELMAX;
            }
        }
        public float levelMaxFloatdB
        {
            get
            {
                if(_filterType == FILTERTYPE.NOTCH)
                    return 0.0f;
                return 15.0f;
            }
        }

        /// <summary>
        /// Shelves bottom out at −15 dB (8042), all other types at −30 dB (7892); levelMinFloatdB
        /// gives the dB form.
        /// </summary>
        public int levelMin
        {
            get
            {
                if((_filterType == FILTERTYPE.LOWSHELF6)
                    || (_filterType == FILTERTYPE.LOWSHELF12)
                    || (_filterType == FILTERTYPE.HIGHSHELF6)
                    || (_filterType == FILTERTYPE.HIGHSHELF12))
                    return SHELFMIN;
                return LEVELMIN;
            }
        }

        public float levelMinFloatdB
        {
            get
            {
                if((_filterType == FILTERTYPE.LOWSHELF6)
                    || (_filterType == FILTERTYPE.LOWSHELF12)
                    || (_filterType == FILTERTYPE.HIGHSHELF6)
                    || (_filterType == FILTERTYPE.HIGHSHELF12))
                    return -15.0f;
                return -30.0f;
            }
        }

        // Status
        public bool bwSupported
        {
            // False only for high- and low-pass, whose calculateCoeff branches read filterQ rather
            // than filterBW.
            get
            {
                if((_filterType == FILTERTYPE.LOWPASS)
                    || (_filterType == FILTERTYPE.HIGHPASS))
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Whether Q is adjustable. It is never adjustable for shelves, whose branches use a fixed
        /// −0.65 term, or for all-pass, which uses no Q. For high- and low-pass it is adjustable
        /// only with VARIQSupported, matching calculateCoeff, which reads filterQ for them only in
        /// that case.
        /// </summary>
        public bool bwQSupported
        {
            get
            {
                if((_filterType == FILTERTYPE.HIGHSHELF12)
                    || (_filterType == FILTERTYPE.HIGHSHELF6)
                    || (_filterType == FILTERTYPE.ALLPASS)
                    || (_filterType == FILTERTYPE.LOWSHELF12)
                    || (_filterType == FILTERTYPE.LOWSHELF6))
                    return false;

                if((_filterType == FILTERTYPE.LOWPASS) && !VARIQSupported)
                    return false;

                if((_filterType == FILTERTYPE.HIGHPASS) && !VARIQSupported)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// For these types the filterLevelFloatdB setter ignores input, and evaluateAtFreqs plots
        /// the cut section _Hc whatever the level.
        /// </summary>
        public bool levelSupported // Status "For Level"
        {
            get
            {
                if((_filterType == FILTERTYPE.BANDPASS)
                    || (_filterType == FILTERTYPE.ALLPASS)
                    || (_filterType == FILTERTYPE.HIGHPASS)
                    || (_filterType == FILTERTYPE.LOWPASS)
                    || (_filterType == FILTERTYPE.NOTCH))  // Notch is level set but can't be changed
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Also switches the high- and low-pass names between the "VariableQ" and plain forms in
        /// filterTypeStr and getFilterTypes.
        /// </summary>
        public bool VARIQSupported
        {
            get { return _variQSupported; }
            set { _variQSupported = value; }
        }

        /// <summary>
        /// BandpassSupported, NotchSupported and HPFLPFSupported are read only by getFilterTypes;
        /// they do not stop filterType being set to those types directly.
        /// </summary>
        public bool BandpassSupported
        {
            get { return _bandpassSupported; }
            set { _bandpassSupported = value; }
        }

        /// <summary>
        /// Read by freqMax and freqMin outside the C grid to narrow shelf ranges.
        /// </summary>
        public bool FullBWShelfSupported
        {
            get { return _fullBWShelfSupported; }
            set { _fullBWShelfSupported = value; }
        }

        public bool NotchSupported
        {
            get { return _notchSupported; }
            set { _notchSupported = value; }
        }

        public bool HPFLPFSupported
        {
            get { return _hpflpfSupported; }
            set { _hpflpfSupported = value; }
        }

        public double samplingFreq
        {
            get { return _samplingFreq; }
        }

        /// <summary>
        /// Stores the rate as given and marks the curve for recomputation; it raises
        /// onSamplingFreqChange but neither device event.
        /// </summary>
        internal void setSamplingFreq(double value)
        {
            _samplingFreq = value;
            _hasChanged = true;
            if(onSamplingFreqChange != null)
                onSamplingFreqChange();
        }

        /// <summary>
        /// The number handed to updateDeviceFilter handlers. The write happens under lock(this),
        /// and a change also sets _hasChanged.
        /// </summary>
        public int FilterNumber
        {
            get { return _filterNumber; }
            set
            {
                if(_filterNumber != value)
                {
                    lock(this)
                    {
                        _filterNumber = value;
                    }
                    _hasChanged = true;
                }
            }
        }

        /// <summary>
        /// Settable only inside the assembly; while false, FilterBypass reads false whatever flag
        /// is stored.
        /// </summary>
        public bool FilterBypassSupported
        {
            get { return _filterBypassSupported; }
            internal set { _filterBypassSupported = value; }
        }

        /// <summary>
        /// The setter compares against the stored flag, not the combined value FilterBypass
        /// returns, and it is not blocked by ReadOnly.
        /// </summary>
        public bool FilterBypass
        {
            get { return _filterBypassSupported && _filterBypass; }
            set
            {
                if(_filterBypass != value)
                {
                    setFilterBypass(value);
                    UpdateDevice();
                    if(updateDeviceFilter != null)
                        updateDeviceFilter(_filterNumber);
                }
            }
        }

        /// <summary>
        /// Bypass does not enter calculateCoeff, but changing it still sets _hasChanged, so the
        /// next evaluateAtFreqs recomputes.
        /// </summary>
        internal void setFilterBypass(bool value)
        {
            if(_filterBypass != value)
            {
                _filterBypass = value;
                _hasChanged = true;
                if(onBypassChange != null)
                    onBypassChange();
            }
        }

        /// <summary>
        /// setFilterType may also move frequency and Q, and each of those raises its own event
        /// before the single device update that follows.
        /// </summary>
        public FILTERTYPE filterType
        {
            get { return _filterType; }
            set
            {
                if((_filterType != value) && !_readOnly)
                {
                    setFilterType(value);
                    UpdateDevice();
                    if(updateDeviceFilter != null)
                        updateDeviceFilter(_filterNumber);
                }
            }
        }

        /// <summary>
        /// The type is stored first because freqMin, freqMax and filterQIndexMin read it. For
        /// example, outside the C grid and without full-bandwidth shelves, switching a 1000 Hz band
        /// to HIGHSHELF6 clamps it to 3886 Hz. Level is clamped to the new range only when
        /// filterLevelFloatdB is next read.
        /// </summary>
        internal void setFilterType(FILTERTYPE value)
        {
            if(_filterType != value)
            {
                _filterType = value;
                setFilterFreqFloat(Math.Min(Math.Max(_filterFreqFloat, freqMin), freqMax));
                setFilterLevelFloat(_filterLevelFloat);
                // A Q index below the new minimum means a Q too high for the type. For example,
                // switching to LOWPASS outside the C grid moves any index under 70 up to 70, Q ≈
                // 3.05; higher indexes are kept.
                if(filterQIndex < filterQIndexMin)
                    setFilterQIdx(filterQIndexMin);
                _hasChanged = true;
                if(onTypeChange != null)
                    onTypeChange();
            }
        }

        /// <summary>
        /// These display names are the ones getFilterTypes lists and parseFilterType accepts, so a
        /// name maps back to the same type.
        /// </summary>
        public string filterTypeStr
        {
            get
            {
                switch(_filterType)
                {
                    case FILTERTYPE.PARAMETRIC:
                        return "Parametric";
                    case FILTERTYPE.ALLPASS:
                        return "All Pass";
                    case FILTERTYPE.HIGHPASS:
                        return VARIQSupported ? "VariableQ HP" : "High Pass";
                    case FILTERTYPE.HIGHSHELF12:
                        return "High Shelf 12dB";
                    case FILTERTYPE.HIGHSHELF6:
                        return "High Shelf 6dB";
                    case FILTERTYPE.LOWSHELF12:
                        return "Low Shelf 12dB";
                    case FILTERTYPE.LOWSHELF6:
                        return "Low Shelf 6dB";
                    case FILTERTYPE.LOWPASS:
                        return VARIQSupported ? "VariableQ LP" : "Low Pass";
                    case FILTERTYPE.NOTCH:
                        return "Notch";
                    case FILTERTYPE.BANDPASS:
                        return "Band Pass";
                    default:
                        return "N/A";
                }
            }
        }

        /// <summary>
        /// Changing this does not re-snap the stored frequency or Q; they move onto the grid only
        /// on their next set.
        /// </summary>
        public bool FilterFreqUsesCIndexs
        {
            get { return _useCAlg; }
            internal set { _useCAlg = value; }
        }

        /// <summary>
        /// Paired with FilterDecades to describe a logarithmic span: outside the C grid, 20 Hz
        /// across 3 decades reaches 20 kHz.
        /// </summary>
        public float FilterStartingFreq
        {
            get
            {
                return _useCAlg ? 19 : FREQMIN;
            }
        }

        public double FilterDecades
        {
            get
            {
                return _useCAlg ? 3.12 : 3;
            }
        }

        /// <summary>
        /// With _useCAlg this is the grid index round(24·log2(f/1000)) + 147, so 2000 Hz gives 171;
        /// otherwise it is the frequency truncated to whole hertz. The setter inverts the mapping
        /// and writes through filterFreqFloat, so it counts as a public edit.
        /// </summary>
        public int filterIndex
        {
            get
            {
                if(_useCAlg)
                    return (int)Math.Round((24 * Math.Log((_filterFreqFloat / 1000), 2)) + 147.0f, 0);

                return (int)filterFreqFloat;
            }

            set
            {
                if(_useCAlg)
                {
                    filterFreqFloat = (float)(1000 * Math.Pow(2, ((value - 147.0f) / 24)));
                    return;
                }
                filterFreqFloat = value;
            }     
        }

        /// <summary>
        /// With _useCAlg the bounds depend on type: high shelves span 194..254, low shelves 11..147
        /// and all others 11..254. Outside the grid the bounds are plain hertz taken from freqMax
        /// and freqMin.
        /// </summary>
        public int filterIndexMax
        {
            get
            {
                if(_useCAlg)
                {
                    switch(filterType)
                    {
                        case FILTERTYPE.HIGHSHELF6:
                        case FILTERTYPE.HIGHSHELF12:
                            return 254;
                        case FILTERTYPE.LOWSHELF6:
                        case FILTERTYPE.LOWSHELF12:
                            return 147;
                        default:
                            return 254;
                    }
                }

                return freqMax;   
            }
        }

        /// <summary>
        /// On the C grid every type but the high shelves starts at index 11, about 19.7 Hz.
        /// </summary>
        public int filterIndexMin
        {
            get
            {
                if(_useCAlg)
                {
                    switch(filterType)
                    {
                        case FILTERTYPE.HIGHSHELF6:
                        case FILTERTYPE.HIGHSHELF12:
                            return 194;
                        case FILTERTYPE.LOWSHELF6:
                        case FILTERTYPE.LOWSHELF12:
                            return _QINDEXMIN;
                        default:
                            return _QINDEXMIN;
                    }
                }

                return freqMin;     
            }
        }

        /// <summary>
        /// Integer view of filterFreqFloat: reading truncates (1498.3 reads as 1498), and writing
        /// is a full public edit.
        /// </summary>
        public int filterFreq
        {
            get { return (int)filterFreqFloat; }
            set { filterFreqFloat = value; }
        }

        public float filterFreqFloat
        {
            get
            {
                return _filterFreqFloat;
            }
            set
            {
                // Compared after rounding both sides to 0.1 Hz, so 1000.04 against a stored 1000.0
                // counts as unchanged and sends no device update.
                if(Math.Round(_filterFreqFloat, 1) != Math.Round(value, 1))
                {
                    if(!_readOnly)
                    {
                        setFilterFreqFloat(value);
                        UpdateDevice();
                        if(updateDeviceFilter != null)
                            updateDeviceFilter(_filterNumber);
                    }
                }
            }
        }

        internal void setFilterFreq(int value)
        {
            setFilterFreqFloat(value);
        }

        /// <summary>
        /// Clamps to the current type's range and, with _useCAlg, snaps to the nearest grid point.
        /// For example, 1500 Hz gives 24·log2(1.5) ≈ 14.04, which rounds to index 161, and
        /// 1000·2^(14/24) ≈ 1498.3 Hz is stored.
        /// </summary>
        internal void setFilterFreqFloat(float freq)
        {
            if(_filterFreqFloat != freq)
            {
                if(freq < freqMin)
                    freq = freqMin;
                if(freq > freqMax)
                    freq = freqMax;

                if(_useCAlg)
                {
                    int tmp = (int)Math.Round((24 * Math.Log((freq / 1000), 2)) + 147.0f, 0);
                    freq = (float)(1000 * Math.Pow(2, ((tmp - 147.0f) / 24)));
                }

                _filterFreqFloat = freq;
                _hasChanged = true;
                if(onFreqChange != null)
                    onFreqChange();
            }
        }

        /// <summary>
        /// Integer encoding of the level, rounded: −15 dB reads as 8042 and +2.3 dB as 8215.
        /// Writing 8342 sets +15 dB through filterLevelFloatdB.
        /// </summary>
        public int filterLevel
        {
            get { return (int)Math.Round(filterLevelFloatdB * 10.0 + LEVEL0dB, 0); } //8042 = -15
            set { filterLevelFloatdB = (value - LEVEL0dB) / 10.0f; }
        }

        public float filterLevelFloatdB
        {
            get
            {
                // The getter clamps the stored level to the current type's range and keeps the
                // clamped value. After switching a parametric band at −25 dB to a shelf, the level
                // reads and stays −15 dB with no event raised.
                if(_filterLevelFloat < levelMinFloatdB)
                    _filterLevelFloat = levelMinFloatdB;
                if(_filterLevelFloat > levelMaxFloatdB)
                    _filterLevelFloat = levelMaxFloatdB;
                return _filterLevelFloat;
            }
            set
            {
                // Clamps first, then ignores the value when it is unchanged, when the type has no
                // adjustable level, or when ReadOnly is set.
                if(value < levelMinFloatdB)
                    value = levelMinFloatdB;
                if(value > levelMaxFloatdB)
                    value = levelMaxFloatdB;
                if((value != _filterLevelFloat) && levelSupported)
                {
                    if(!_readOnly)
                    {
                        setFilterLevelFloat(value);
                        UpdateDevice();
                        if(updateDeviceFilter != null)
                            updateDeviceFilter(_filterNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Internal counterpart taking the integer encoding, so 7892 becomes −30 dB.
        /// </summary>
        internal void setFilterLevel(int value)
        {
            setFilterLevelFloat((value - LEVEL0dB) / 10.0f);
        }

        /// <summary>
        /// Stores the dB value as given, with no clamping; the filterLevelFloatdB getter clamps it
        /// on read.
        /// </summary>
        internal void setFilterLevelFloat(float leveldB)
        {
            if(_filterLevelFloat != leveldB)
            {

                _filterLevelFloat = leveldB;
                _hasChanged = true;
                if(onLevelChange != null)
                    onLevelChange();
            }
        }

        public int filterQIndex
        {
            get
            {
                // Scans from the highest-Q entry and takes the first entry not above the stored Q.
                // The plain table also accepts a Q up to 0.015 below an entry. For example, Q 4.32
                // matches 4.318 at position 53, giving index 64. A Q below the last entry returns
                // filterQIndexMin.
                int foundIdx = -1;
                if(_useCAlg)
                {
                    for(int index = 0; (index < _C_IndexToQ.Length) && (foundIdx < 0); index++)
                    {
                        if(_filterQFloat >= _C_IndexToQ[index])
                            foundIdx = index + C_QINDEXMIN;
                    }
                }
                else
                {
                    for(int index = 0; (index < _bwIndexToQ.Length) && (foundIdx < 0); index++)
                    {
                        if((_filterQFloat - _bwIndexToQ[index]) >= -0.015)
                            foundIdx = index + _QINDEXMIN;
                    }
                }
                if(foundIdx >= 0)
                    return foundIdx;
                return filterQIndexMin;
            }

            set
            {
                // Clamps the index to the current type's range, then writes through filterQFloat,
                // so it is a public edit with device update.
                if(value > filterQIndexMax)
                    value = filterQIndexMax;
                else if(value < filterQIndexMin)
                    value = filterQIndexMin;

                if(_useCAlg)
                    filterQFloat = _C_IndexToQ[value - C_QINDEXMIN];
                else
                    filterQFloat = _bwIndexToQ[value - _QINDEXMIN];
            }
        }

        public int filterQIndexMax
        {
            get
            {
                if(_useCAlg)
                    return C_QINDEXMAX;

                return _QINDEXMAX;
            }
        }

        /// <summary>
        /// Outside the C grid, high- and low-pass start at index 70 (Q ≈ 3.05) instead of 11 (Q ≈
        /// 92.4); the C grid uses one range for every type.
        /// </summary>
        public int filterQIndexMin
        {
            get
            {
                if(_useCAlg)
                    return C_QINDEXMIN;

                if(_filterType == FILTERTYPE.LOWPASS)
                    return VARIQINDEXMIN;
                else if(_filterType == FILTERTYPE.HIGHPASS)
                    return VARIQINDEXMIN;
                return _QINDEXMIN;
            }
        }

        public float filterQFloat
        {
            get { return _filterQFloat; }
            set
            {
                // Clamping happens in setFilterQFloat; this setter adds the ReadOnly check and the
                // device notifications.
                if(_filterQFloat != value)
                {
                    if(!_readOnly)
                    {
                        setFilterQFloat(value);
                        UpdateDevice();
                        if(updateDeviceFilter != null)
                            updateDeviceFilter(_filterNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Internal path taking an index, clamped to the current type's range, with no device
        /// notification.
        /// </summary>
        internal void setFilterQIdx(int value)
        {
            if(value > filterQIndexMax)
                value = filterQIndexMax;
            if(value < filterQIndexMin)
                value = filterQIndexMin;

            if(_useCAlg)
                setFilterQFloat(_C_IndexToQ[value - C_QINDEXMIN]);
            else
                setFilterQFloat(_bwIndexToQ[value - _QINDEXMIN]);
        }

        internal void setFilterQFloat(float qValue)
        {
            // The tables run from high Q to low, so the entry at the maximum index is the smallest
            // allowed Q and the entry at the minimum index the largest. For a low-pass outside the
            // C grid, Q 10 is cut to ≈3.05 and Q 0.1 raised to ≈0.267. A Q between entries is
            // stored as given.
            if(qValue != _filterQFloat)
            {
                if(_useCAlg)
                {
                    if(qValue < _C_IndexToQ[filterQIndexMax - C_QINDEXMIN])
                        qValue = _C_IndexToQ[filterQIndexMax - C_QINDEXMIN];
                    if(qValue > _C_IndexToQ[filterQIndexMin - C_QINDEXMIN])
                        qValue = _C_IndexToQ[filterQIndexMin - C_QINDEXMIN];
                }
                else
                {
                    if(qValue < _bwIndexToQ[filterQIndexMax - _QINDEXMIN])
                        qValue = (float)_bwIndexToQ[filterQIndexMax - _QINDEXMIN];
                    if(qValue > _bwIndexToQ[filterQIndexMin - _QINDEXMIN])
                        qValue = (float)_bwIndexToQ[filterQIndexMin - _QINDEXMIN];
                }

                _filterQFloat = qValue;

                _hasChanged = true;
                if(onQChange != null)
                    onQChange();
            }
        }

        /// <summary>
        /// Bandwidth in octaves, derived from the rounded Q index rather than the stored Q. Outside
        /// the grid it is (1/3)·2^((index−64)/12): index 64 is 1/3 octave, every 12 steps double
        /// it, and index 100 gives 8/3. On the C grid it is a table lookup, so index 54 gives 1
        /// octave.
        /// </summary>
        public double filterBW
        {
            get
            {
                if(_useCAlg)
                    return _C_IndexToBW[filterQIndex];

                return (1 / 3.0) * Math.Pow(2, (filterQIndex - 64.0) / 12);
            }
        }

        /// <summary>
        /// The raw stored Q, read directly by the high- and low-pass branches of calculateCoeff.
        /// </summary>
        public double filterQ
        {
            get
            {
                return _filterQFloat;
            }
        }

        // legacy
        public float filterLeveldB
        {
            get { return filterLevelFloatdB; }
            set { filterLevelFloatdB = value; }
        }

        #region Static Functions

        /// <summary>
        /// Accepts both the enum names written by SaveToXml and the display names from
        /// filterTypeStr; any other string, null included, yields PARAMETRIC.
        /// </summary>
        public static FILTERTYPE parseFilterType(string type)
        {
            FILTERTYPE retType = FILTERTYPE.PARAMETRIC;
            switch(type)
            {
                case "PARAMETRIC":
                case "Parametric":
                    retType = FILTERTYPE.PARAMETRIC;
                    break;
                case "HIGHSHELF6":
                case "High Shelf 6dB":
                    retType = FILTERTYPE.HIGHSHELF6;
                    break;
                case "LOWSHELF6":
                case "Low Shelf 6dB":
                    retType = FILTERTYPE.LOWSHELF6;
                    break;
                case "HIGHSHELF12":
                case "High Shelf 12dB":
                    retType = FILTERTYPE.HIGHSHELF12;
                    break;
                case "LOWSHELF12":
                case "Low Shelf 12dB":
                    retType = FILTERTYPE.LOWSHELF12;
                    break;
                case "ALLPASS":
                case "All Pass":
                    retType = FILTERTYPE.ALLPASS;
                    break;
                case "HIGHPASS":
                case "High Pass":
                case "VariableQ HP":
                    retType = FILTERTYPE.HIGHPASS;
                    break;
                case "LOWPASS":
                case "Low Pass":
                case "VariableQ LP":
                    retType = FILTERTYPE.LOWPASS;
                    break;
                case "BANDPASS":
                case "Band Pass":
                    retType = FILTERTYPE.BANDPASS;
                    break;
                case "NOTCH":
                case "Notch":
                    retType = FILTERTYPE.NOTCH;
                    break;
            }
            return retType;
        }

        #endregion

        #region Filter Types & Q indexes

        /// <summary>
        /// With _useCAlg only parametric and the four shelves are offered. Otherwise all-pass is
        /// added, then the variable-Q pair when VARIQSupported, or else the plain pair when
        /// HPFLPFSupported, then notch and band-pass according to their flags.
        /// </summary>
        public List<string> getFilterTypes()
        {
            List<string> types = new List<string>();
            types.Add("Parametric");
            types.Add("High Shelf 6dB");
            types.Add("Low Shelf 6dB");
            types.Add("High Shelf 12dB");
            types.Add("Low Shelf 12dB");
            if(!_useCAlg)
            {
                types.Add("All Pass");

                if(_variQSupported)
                {
                    types.Add("VariableQ HP");
                    types.Add("VariableQ LP");
                }
                else if (_hpflpfSupported)
                {
                    types.Add("High Pass");
                    types.Add("Low Pass");
                }
                
                if(_notchSupported)
                    types.Add("Notch");
                if(_bandpassSupported)
                    types.Add("Band Pass");
            }


            return types;
        }
        #endregion

        /// <summary>
        /// Builds both second-order sections from type, frequency, level, bandwidth or Q, and
        /// sampling rate. wc is π·f/fs, so tan(wc) is the bilinear prewarp; 1000 Hz at 48 kHz gives
        /// wc ≈ 0.0654. Level enters only as its magnitude, and evaluateAtFreqs handles the sign by
        /// choosing _Hb for boosts or _Hc for cuts.
        /// </summary>
        internal void calculateCoeff()
        {
            double BW = filterBW;
            double wc = _filterFreqFloat / samplingFreq * Math.PI;
            double[] numer;
            double[] c_Numer;
            double[] denomer;
            double[] c_Denomer;

            switch(_filterType)
            {
                case FILTERTYPE.PARAMETRIC:
                    #region Parametric
                    // calculate a0 and b1 coeff's for decription filter       
                    // wprime is a bilinear transform of Wo prewarping
                    double wpr = 2 * samplingFreq * Math.Tan(wc);
                    // Linear gain from the level's magnitude: 6 dB gives V0 ≈ 2.0.
                    double t1 = filterLeveldB;
                    if(t1 < 0)
                        t1 = -t1;
                    double V0 = Math.Pow(10, t1 / 20.0);
                    // 1/(2^(BW/2) − 2^(−BW/2)) is the Q of a band BW octaves wide; 1/3 octave
                    // gives ≈4.32, the table value at index 64. The wc/tan(wc) factor lowers it as
                    // f nears Nyquist, where tan grows faster than its argument.
                    double invS = 1 / (Math.Pow(2, (0.5 * BW)) - Math.Pow(2, (-0.5 * BW))) * (wc / Math.Tan(wc));
                    // temp2 is −1/(2Q), so multQTV works out to −2·fs·wpr/Q.
                    double temp2 = 1.0 / (-2.0 * invS);

                    double multQTV = 4 * samplingFreq * temp2 * wpr;
                    double fsSquared = Math.Pow(samplingFreq, 2);
                    double wprSquared = Math.Pow(wpr, 2);
                    double denomParam = 4 * fsSquared - multQTV + wprSquared;
                    double b1Param = (fsSquared * 4 - wprSquared) / denomParam * 2;
                    double b2Param = -1 - 2 * multQTV / denomParam;
                    double gainParam = 1 - (V0 - 1) * multQTV / denomParam;

                    // (a0c, a1c, a2c) is (1, −b1b, −b2b) scaled by 1/gainParam, and (b1c, b2c) is
                    // (−a1b, −a2b) scaled the same way. The cut section thus swaps the boost
                    // section's two arrays, so a cut of N dB mirrors a boost of N dB.
                    a0b = gainParam;
                    a0c = 1 / gainParam;
                    a1b = -b1Param;
                    b1b = b1Param;
                    a1c = -b1Param / gainParam;
                    b1c = -a1c;
                    a2b = (V0 - 1) * multQTV / denomParam - b2Param;
                    b2b = b2Param;
                    a2c = -b2Param / gainParam;
                    b2c = (-(V0 - 1) * multQTV / denomParam + b2Param) / gainParam;
                    #endregion
                    break;

                case FILTERTYPE.NOTCH:
                    #region Notch
                    // calculate a0 and b1 coeff's for decription filter       
                    // wprime is a bilinear transform of Wo prewarping
                    double wpr_Notch = 2 * samplingFreq * Math.Tan(wc);
                    double invS_Notch = 1 / (Math.Pow(2, (0.5 * BW)) - Math.Pow(2, (-0.5 * BW))) * (wc / Math.Tan(wc));
                    // Same Q term as the parametric branch, with the opposite sign.
                    double temp2_Notch = 1.0 / (2.0 * invS_Notch);

                    double qTerm_Notch = 4.0 * samplingFreq * temp2_Notch * wpr_Notch;
                    double fs4_Notch = 4.0 * samplingFreq * samplingFreq;
                    double wpr2_Notch = wpr_Notch * wpr_Notch;
                    double sum_Notch = fs4_Notch + wpr2_Notch;
                    double diff_Notch = fs4_Notch - wpr2_Notch;
                    double denom_Notch = sum_Notch - qTerm_Notch;
                    // (4fs² − wpr²)/(4fs² + wpr²) equals cos(2·wc), so the numerator gain·(1,
                    // −2cos(2wc), 1) has its zeros on the unit circle at angle 2π·f/fs.
                    double a1Ratio_Notch = -2.0 * (diff_Notch / sum_Notch);
                    double b1_Notch = 2.0 * diff_Notch / denom_Notch;
                    double b2_Notch = -1.0 - 2.0 * (qTerm_Notch / denom_Notch);
                    double gain_Notch = sum_Notch / denom_Notch;

                    // Both sections are identical, so the curve is the same whichever one is
                    // plotted, and notch depth does not depend on level.
                    a0b = gain_Notch;
                    a0c = gain_Notch;
                    a1b = gain_Notch * a1Ratio_Notch;
                    a1c = a1b;
                    a2b = gain_Notch;
                    a2c = a2b;
                    b1b = b1_Notch;
                    b1c = b1_Notch;
                    b2c = b2_Notch;
                    b2b = b2_Notch;

                    #endregion
                    break;

                case FILTERTYPE.HIGHSHELF12:
                    #region High Shelf 12dB
                    // Fixed where the parametric branch uses −1/(2Q), so shelf slope ignores the Q
                    // setting; −0.65 corresponds to Q ≈ 0.77.
                    double QSBP = -0.65; 

                    double t1_1 = filterLeveldB;
                    if(t1_1 < 0)
                        t1_1 = -t1_1;
                    double uSubK_1 = Math.Pow(10, (t1_1 / 20));  //10^(filtDB/20)- 0.1dB/20 = K
                    // The corner is prewarped and then divided by √K, so it shifts with gain; at
                    // 12 dB, K ≈ 3.98 and the tan term is halved.
                    double rootK_1 = 2 * samplingFreq / Math.Sqrt(uSubK_1) * Math.Tan(wc);
                    double divK_1 = Math.Sqrt(1 / uSubK_1); //square root K/1

                    double AT7_1 = 4 * samplingFreq * QSBP * rootK_1;
                    double AT10_1 = 4 * samplingFreq * samplingFreq;
                    double TSVarN_1 = rootK_1 * rootK_1;

                    double TT446_1 = AT10_1 / uSubK_1 - AT7_1 * divK_1 + TSVarN_1;
                    double TT467_1 = AT10_1 - AT7_1 + TSVarN_1;

                    // TT467 normalizes the cut section and TT446 the boost section. As in the
                    // parametric branch, the cut numerator is (1, −b1b, −b2b)·a0c and its b terms
                    // are −(a1b, a2b)·a0c, with a0b = 1/a0c.
                    a0c = TT446_1 / TT467_1;
                    a1c = -1 * (2 * AT10_1 / uSubK_1 - 2 * TSVarN_1) / TT467_1;
                    a2c = (AT10_1 / uSubK_1 + AT7_1 * divK_1 + TSVarN_1) / TT467_1;

                    a0b = 1 / a0c;
                    a1b = -1 * (2 * AT10_1 - 2 * TSVarN_1) / TT446_1;
                    a2b = (AT10_1 + AT7_1 + TSVarN_1) / TT446_1;

                    b1c = (2 * AT10_1 - 2 * TSVarN_1) / TT467_1;
                    b2c = -1 * (AT10_1 + AT7_1 + TSVarN_1) / TT467_1;

                    b1b = (2 * AT10_1 / uSubK_1 - 2 * TSVarN_1) / TT446_1;
                    b2b = -1 * (AT10_1 / uSubK_1 + AT7_1 * divK_1 + TSVarN_1) / TT446_1;
                    #endregion
                    break;

                case FILTERTYPE.HIGHSHELF6:
                    #region High Shelf 6dB
                    // First-order shelf, so all z⁻² terms are zero; X is 2·fs·tan(wc)/V0, and the
                    // cut section again uses the reciprocal gain.
                    double t1_2 = filterLeveldB;
                    if(t1_2 < 0)
                        t1_2 = -t1_2;
                    double VO_2 = Math.Pow(10, (t1_2 / 20));
                    double X_2 = 2 * (samplingFreq / VO_2) * Math.Tan(wc);
                    double half1_2 = 2 * samplingFreq + X_2;
                    double half2_2 = 2 * (samplingFreq / VO_2) + X_2;

                    a0b = half1_2 / half2_2;
                    a0c = half2_2 / half1_2;
                    a1b = (X_2 - 2 * samplingFreq) / half2_2;
                    a1c = (X_2 - 2 * samplingFreq / VO_2) / half1_2;
                    a2b = 0;
                    a2c = 0;
                    b1b = (2 * (samplingFreq / VO_2) - X_2) / half2_2;
                    b1c = (2 * (samplingFreq) - X_2) / half1_2;
                    b2c = 0;
                    b2b = 0;
                    #endregion
                    break;

                case FILTERTYPE.LOWSHELF12:
                    #region Low Shelf 12dB
                    // Follows the 12 dB high shelf except that the corner term TT02 is multiplied
                    // by √K rather than divided. The boost section is normalized by Bottom and the
                    // cut section by ATOP.
                    double t1_3 = filterLeveldB;
                    if(t1_3 < 0)
                        t1_3 = -t1_3;
                    double sFreq_3 = samplingFreq;
                    double QSBP_3 = -0.65;
                    double uSubK_3 = Math.Pow(10, (t1_3 / 20));  //10^(filtDB/20)- 0.1dB/20 = K
                    double rootK_3 = Math.Sqrt(uSubK_3);     //square root of K used in algorithm
                    double divK_3 = 1 / uSubK_3;
                    double sqrtDivK_3 = Math.Sqrt(divK_3);

                    double TT02_3 = 2 * (sFreq_3 * rootK_3) * Math.Tan(wc);

                    double AT7_3 = 4 * sFreq_3 * QSBP_3 * TT02_3;
                    double AT10_3 = Math.Pow(sFreq_3, 2) * 4;
                    double TSVarN_3 = Math.Pow(TT02_3, 2);

                    double ATOP_3 = AT10_3 - AT7_3 + TSVarN_3;
                    double Bottom_3 = AT10_3 - AT7_3 * sqrtDivK_3 + divK_3 * TSVarN_3;

                    a0b = ATOP_3 / Bottom_3;
                    a1b = -2 * (AT10_3 - TSVarN_3) / Bottom_3;
                    a2b = (AT10_3 + AT7_3 + TSVarN_3) / Bottom_3;

                    a0c = Bottom_3 / ATOP_3;
                    a1c = -2 * (AT10_3 - divK_3 * TSVarN_3) / ATOP_3;
                    a2c = (AT10_3 + AT7_3 * sqrtDivK_3 + divK_3 * TSVarN_3) / ATOP_3;

                    b1b = 2 * (AT10_3 - divK_3 * TSVarN_3) / Bottom_3;
                    b2b = -1 * (AT10_3 + AT7_3 * sqrtDivK_3 + divK_3 * TSVarN_3) / Bottom_3;

                    b1c = 2 * (AT10_3 - TSVarN_3) / ATOP_3;
                    b2c = -1 * (AT10_3 + AT7_3 + TSVarN_3) / ATOP_3;
                    break;
                #endregion

                case FILTERTYPE.LOWSHELF6:
                    #region Low Shelf 6dB
                    // First-order low shelf: X is 2·fs·tan(wc)·V0, the z⁻² terms are zero, and a0c
                    // is the reciprocal of a0b.
                    double t1_4 = filterLeveldB;
                    if(t1_4 < 0)
                        t1_4 = -t1_4;
                    double V0_4 = Math.Pow(10, (t1_4 / 20));
                    double X_4 = 2 * samplingFreq * Math.Tan(wc) * V0_4;
                    double grp1_4 = 2 * samplingFreq + X_4;
                    double grp2_4 = 2 * samplingFreq + X_4 / V0_4;

                    a0b = grp1_4 / grp2_4;
                    a0c = grp2_4 / grp1_4;
                    a1b = (X_4 - 2 * samplingFreq) / grp2_4;
                    a1c = (X_4 / V0_4 - 2 * samplingFreq) / grp1_4;
                    a2b = 0.0;
                    a2c = 0.0;
                    b1b = (2 * samplingFreq - X_4 / V0_4) / grp2_4;
                    b1c = (2 * samplingFreq - X_4) / grp1_4;
                    b2c = 0.0;
                    b2b = 0.0;
                    #endregion
                    break;

                case FILTERTYPE.HIGHPASS:
                    #region High Pass
                    // Only the cut section is a real filter here; the boost section is unity, and
                    // evaluateAtFreqs plots _Hc for this type.
                    double twoFTan_5 = 2 * samplingFreq * Math.Tan(wc);
                    double A2_5 = twoFTan_5 * twoFTan_5;
                    double T2F2_5 = samplingFreq * samplingFreq;
                    double F4_5 = T2F2_5 * 4;
                    // −0.70710678 is −1/(2Q) for Q = 1/√2. With VARIQSupported the stored filterQ
                    // replaces it, so Q 2 gives −0.25.
                    double Q_Possibilitiy_5 = -0.70710678;
                    if(_variQSupported)
                        Q_Possibilitiy_5 = -1 / (2 * filterQ);
                    double Q_Actual_5 = 0.70710678;
                    double rTermDenom_5 = 4 * samplingFreq * Q_Possibilitiy_5 * twoFTan_5;
                    // Without VARIQSupported this is 2 × 0.70710678², about 1; with it, exactly 1.
                    double denomA2_5 = Q_Possibilitiy_5 * Q_Possibilitiy_5 + Q_Actual_5 * Q_Actual_5;
                    if(VARIQSupported)
                        denomA2_5 = 1;
                    double denomFinal_5 = F4_5 - rTermDenom_5 + denomA2_5 * A2_5;

                    // The numerator 4fs²·(1, −2, 1)/D gives a double zero at DC.
                    a0c = T2F2_5 * 4 / denomFinal_5;
                    a1c = -2 * a0c;
                    a2c = a0c;
                    b1c = (F4_5 - denomA2_5 * A2_5) * 2 / denomFinal_5;
                    b2c = -1 - 2 * (rTermDenom_5 / denomFinal_5);

                    a0b = 1;
                    a1b = 0;
                    a2b = 0;
                    b1b = 0;
                    b2b = 0;
                    #endregion
                    break;

                case FILTERTYPE.LOWPASS:
                    #region Low Pass
                    // Same denominator as the high-pass branch; the numerator wpr²·(1, 2, 1)/D
                    // gives a double zero at Nyquist.
                    double twoFTan_6 = 2 * samplingFreq * Math.Tan(wc);
                    double A2_6 = twoFTan_6 * twoFTan_6;
                    double T2F2_6 = samplingFreq * samplingFreq;
                    double F4_6 = T2F2_6 * 4;
                    double Q_Possibilitiy_6 = -0.70710678;
                    if(_variQSupported)
                        Q_Possibilitiy_6 = -1 / (2 * filterQ);
                    double Q_Actual_6 = 0.70710678;
                    double rTermDenom_6 = 4 * samplingFreq * Q_Possibilitiy_6 * twoFTan_6;
                    double denomA2_6 = Q_Possibilitiy_6 * Q_Possibilitiy_6 + Q_Actual_6 * Q_Actual_6;
                    if(VARIQSupported)
                        denomA2_6 = 1;
                    double denomFinal_6 = F4_6 - rTermDenom_6 + denomA2_6 * A2_6;

                    a0c = A2_6 / denomFinal_6;
                    a1c = 2 * a0c;
                    a2c = a0c;
                    b1c = (F4_6 - denomA2_6 * A2_6) * 2 / denomFinal_6;
                    b2c = -1 - 2 * (rTermDenom_6 / denomFinal_6);

                    a0b = 1;
                    a1b = 0;
                    a2b = 0;
                    b1b = 0;
                    b2b = 0;
                    #endregion
                    break;

                case FILTERTYPE.ALLPASS:
                    #region All Pass
                    // Both sections are (1, 0, 0) over (1, 0, 0), a flat unity response.
                    a0b = 1;
                    a0c = 1;

                    a1b = 0;
                    a1c = 0;
                    a2b = 0;
                    a2c = 0;
                    b1b = 0;
                    b1c = 0;
                    b2c = 0;
                    b2b = 0;

                    break;
                #endregion

                case FILTERTYPE.BANDPASS:
                    #region Band Pass
                    // The numerator (a0, 0, −a0) has zeros at DC and Nyquist, with a0c =
                    // 2·fs·wpr/(invQMag·rootResult) once the sign of QTV is applied; both sections
                    // are the same.
                    double wpr_8 = 2 * samplingFreq * Math.Tan(wc);
                    double invQMag_8 = 1 / (Math.Pow(2, (0.5 * BW)) - Math.Pow(2, (-0.5 * BW))) * (wc / Math.Tan(wc));
                    double QTV_8 = 1 / (-2.0 * invQMag_8);

                    double multQTV_8 = 4 * samplingFreq * QTV_8 * wpr_8;
                    double swab_8 = Math.Pow(samplingFreq, 2);
                    double wabbit_8 = Math.Pow(wpr_8, 2);
                    double rootResult_8 = 4 * swab_8 - multQTV_8 + wabbit_8;

                    a0c = -4 * samplingFreq * wpr_8 * QTV_8 / rootResult_8;
                    a1c = 0;
                    b1c = (4 * swab_8 - wabbit_8) / rootResult_8 * 2;
                    a2c = -1 * a0c;
                    b2c = -1 - 2 * multQTV_8 / rootResult_8;

                    a0b = a0c;
                    a1b = a1c;
                    b1b = b1c;
                    a2b = a2c;
                    b2b = b2c;
                    #endregion
                    break;
            }

            // Each section is a first array (a0, a1, a2) and a second array (1, b1, b2), handed to
            // GalraZo.FrequencyResponse.
            numer = new double[] { (a0b), (a1b), (a2b) };
            c_Numer = new double[] { 1, (b1b), (b2b) };
            denomer = new double[] { (a0c), (a1c), (a2c) };
            c_Denomer = new double[] { 1, (b1c), (b2c) };

            _Hb = new GalraZo.FrequencyResponse(numer, c_Numer);
            _Hc = new GalraZo.FrequencyResponse(denomer, c_Denomer);
        }

        /// <summary>
        /// The point is in radians per sample (2π·f/fs), as idxOfClosestPoint assumes. Wrapping it
        /// in a new one-point array means that calling this between evaluateAtFreqs calls with
        /// other points forces a recompute each time.
        /// </summary>
        public double evaluateAtFreq(double wValue)
        {
            double[] tmp = { wValue };
            return evaluateAtFreqs(tmp)[0];
        }

        /// <summary>
        /// Values are treated as dB, since the flat case writes 0. Callers receive the cached array
        /// itself, so writing into it changes what a later cached call returns.
        /// </summary>
        public double[] evaluateAtFreqs(double[] wValues)
        {
            // The cached curve is reused only while nothing has changed and the points match
            // those of the previous call.
            if(_hasChanged || (wValues.Length != last_wValues.Length) || !wValues.SequenceEqual(last_wValues))
            {
                // Stores a copy of the caller's array, so later changes to it by the caller do not
                // affect what is compared on the next call.
                last_wValues = (double[])wValues.Clone();
                // Used as-is only for the 0 dB case; the other branches replace it with the
                // magPlot result.
                returnArray = new double[wValues.Length];
                calculateCoeff();

                // Types without adjustable level use _Hc, which holds their real filter. Negative
                // levels use the cut section, exactly 0 dB gives a flat curve without evaluating
                // either section, and positive levels use the boost section.
                if(!levelSupported)
                {
                    returnArray = _Hc.magPlot(wValues);
                }
                else if(filterLeveldB < 0 && (filterType != FILTERTYPE.NOTCH))
                {
                    returnArray = _Hc.magPlot(wValues);
                }
                else if((filterLeveldB == 0))
                {
                    for(int i = 0; i < wValues.Length; i++)
                        returnArray[i] = 0;
                }
                else
                {
                    returnArray = _Hb.magPlot(wValues);
                }

                // The grid point nearest the centre frequency is overwritten with the exact centre
                // value, so a coarse grid still shows the full peak or dip: the level for
                // parametric, −40 dB for notch, 0 dB for band-pass. At 48 kHz, 1000 Hz is w ≈
                // 0.1309.
                switch(filterType)
                {
                    case FILTERTYPE.PARAMETRIC:
                        returnArray[idxOfClosestPoint(filterFreq, wValues)] = filterLeveldB;
                        break;
                    case FILTERTYPE.NOTCH:
                        returnArray[idxOfClosestPoint(filterFreq, wValues)] = NOTCH_DB_LEVEL;
                        break;
                    case FILTERTYPE.BANDPASS:
                        returnArray[idxOfClosestPoint(filterFreq, wValues)] = 0;
                        break;
                }

                _hasChanged = false;
            }
            return returnArray;
        }

        /// <summary>
        /// Converts f to radians per sample and returns the index of the nearest point. The best
        /// distance starts at w, so a point must lie nearer to w than 0 does; if none does, index 0
        /// is returned.
        /// </summary>
        private int idxOfClosestPoint(double f, double[] wValues)
        {
            double w = f * 2.0 * Math.PI / samplingFreq;
            int idx = 0;
            double closestDelta = w;
            for(int index = 0; index < wValues.Length; index++)
            {
                double delta = Math.Abs(wValues[index] - w);
                if(delta < closestDelta)
                {
                    closestDelta = delta;
                    idx = index;
                }
            }
            return idx;
        }

        /// <summary>
        /// Called by every public setter after its internal setter has stored the new value, so
        /// handlers see the updated state.
        /// </summary>
        public void UpdateDevice()
        {
            if(deviceUpdatesEnabled)
            {
                if(updateDevice != null)
                    updateDevice();
            }
        }

        #region Save/Load Functions

        /// <summary>
        /// Float values are written with the invariant culture, and loading reads them so, a decimal
        /// comma (a file saved under a decimal-comma culture) reading as a point, so a file reads
        /// back the same under any number format. The level parameter is not used.
        /// </summary>
        public void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("PEQFilter");
            // Only bypass, type and the float forms are written, and the type as its enum name,
            // which parseFilterType accepts. The integer Freq, Level and Q attributes are read on
            // load but never written.
            xmlOut.WriteAttributeString("Bypass", _filterBypass.ToString());
            xmlOut.WriteAttributeString("Type", _filterType.ToString());
            xmlOut.WriteAttributeString("FreqFloat", _filterFreqFloat.ToString(CultureInfo.InvariantCulture));
            xmlOut.WriteAttributeString("LevelFloatdB", _filterLevelFloat.ToString(CultureInfo.InvariantCulture));
            xmlOut.WriteAttributeString("QFloat", _filterQFloat.ToString(CultureInfo.InvariantCulture));
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Advances the reader one node. If it is a PEQFilter element, each attribute present is
        /// applied through the public setters, so every change raises device updates and ReadOnly
        /// blocks all but bypass. Returns true only when a PEQFilter element was read.
        /// </summary>
        public bool LoadConfigFromXml(XmlTextReader xmlIn)
        {
            bool returnBool = false;
            xmlIn.Read();
            if(xmlIn.Name == "PEQFilter")
            {
                returnBool = true;
                string tmp;

                tmp = xmlIn.GetAttribute("Bypass");
                if (tmp != null)
                    FilterBypass = bool.Parse(tmp);

                // Type is applied before frequency, level and Q because their setters clamp by
                // type. Outside the C grid, a high shelf at 5000 Hz loaded while the band is a low
                // shelf without full-bandwidth support would otherwise be clamped to 2000 Hz, then
                // raised to 3886 Hz.
                tmp = xmlIn.GetAttribute("Type");
                if (tmp != null)
                    filterType = parseFilterType(tmp);

                // Integer attributes come before their float forms, so when both exist the float
                // value wins. Malformed text makes bool.Parse, Int32.Parse or float.Parse throw
                // FormatException.
                tmp = xmlIn.GetAttribute("Freq");
                if(tmp != null)
                    filterFreq = Int32.Parse(tmp);

                tmp = xmlIn.GetAttribute("FreqFloat");
                if(tmp != null)
                    filterFreqFloat = float.Parse(tmp.Replace(',', '.'), CultureInfo.InvariantCulture);

                tmp = xmlIn.GetAttribute("Level");
                // Integer level encoding, so 8042 loads as −15 dB.
                if(tmp != null)
                    filterLevel = Int32.Parse(tmp);

                tmp = xmlIn.GetAttribute("LevelFloatdB");
                if(tmp != null)
                    filterLevelFloatdB = float.Parse(tmp.Replace(',', '.'), CultureInfo.InvariantCulture);

                tmp = xmlIn.GetAttribute("Q");
                // A Q index, converted through whichever table is current.
                if(tmp != null)
                    filterQIndex = Int32.Parse(tmp);

                tmp = xmlIn.GetAttribute("QFloat");
                if(tmp != null)
                    filterQFloat = float.Parse(tmp.Replace(',', '.'), CultureInfo.InvariantCulture);
            }

            // When the node just read is the end of a Device element, it is consumed and false is
            // returned.
            if((xmlIn.NodeType == XmlNodeType.EndElement) && (xmlIn.Name == "Device"))
                xmlIn.ReadEndElement();
            return returnBool;
        }
        #endregion

        /// <summary>
        /// Q index range for high- and low-pass outside the C grid: index 70 is Q ≈ 3.05 and index
        /// 107 is Q ≈ 0.267.
        /// </summary>
        private const int VARIQINDEXMAX = 107;

        private const int VARIQINDEXMIN = 70;

        #region tables

        /// <summary>
        /// Q per plain index, descending; position p is Q index p + 11. Each entry is the Q of a
        /// band (1/3)·2^((p+11−64)/12) octaves wide, so neighbours differ by a twelfth of an octave
        /// in bandwidth; position 53 (index 64) holds 4.318 for 1/3 octave.
        /// </summary>
        static readonly float[] _bwIndexToQ = new float[]
        {
    92.436356f,
    87.24825f,
    82.351326f,
    77.72925f,
    73.36658f,
    69.24876f,
    65.36205f,
    61.693493f,
    58.230824f,
    54.962498f,
    51.8776f,
    48.965843f,
    46.217503f,
    43.62341f,
    41.174904f,
    38.86382f,
    36.682438f,
    34.623478f,
    32.680073f,
    30.845734f,
    29.11434f,
    27.48011f,
    25.937595f,
    24.481646f,
    23.107399f,
    21.810272f,
    20.585936f,
    19.430302f,
    18.339514f,
    17.309935f,
    16.338123f,
    15.420841f,
    14.555023f,
    13.737782f,
    12.966389f,
    12.23827f,
    11.550996f,
    10.902272f,
    10.289933f,
    9.711935f,
    9.166351f,
    8.651359f,
    8.165239f,
    7.706371f,
    7.2732215f,
    6.864346f,
    6.4783797f,
    6.1140347f,
    5.770095f,
    5.445412f,
    5.138903f,
    4.849545f,
    4.576372f,
    4.318473f,
    4.074987f,
    3.8451006f,
    3.628048f,
    3.423104f,
    3.2295854f,
    3.046846f,
    2.8742762f,
    2.7113006f,
    2.5573752f,
    2.4119866f,
    2.27465f,
    2.1449077f,
    2.022327f,
    1.9064991f,
    1.7970386f,
    1.6935807f,
    1.5957814f,
    1.5033152f,
    1.415875f,
    1.3331704f,
    1.2549275f,
    1.1808873f,
    1.1108056f,
    1.0444514f,
    0.9816068f,
    0.9220666f,
    0.8656372f,
    0.812136f,
    0.7613914f,
    0.7132421f,
    0.6675368f,
    0.62413377f,
    0.58290064f,
    0.5437142f,
    0.5064603f,
    0.47103336f,
    0.4373367f,
    0.4052821f,
    0.37478986f,
    0.3457886f,
    0.31821525f,
    0.29201478f,
    0.26714003f
        };

        /// <summary>
        /// Bandwidth in octaves per C index, paired with _C_IndexToQ at the same position: index 42
        /// is 0.5 octave and index 54 is 1 octave.
        /// </summary>
        static readonly float[] _C_IndexToBW = new float[]
            {
            0.016F,
            0.018F,
            0.02F,
            0.022F,
            0.025F,
            0.028F,
            0.031F,
            0.035F,
            0.039F,
            0.044F,
            0.05F,
            0.056F,
            0.063F,
            0.07F,
            0.079F,
            0.088F,
            0.099F,
            0.111F,
            0.125F,
            0.132F,
            0.14F,
            0.149F,
            0.157F,
            0.167F,
            0.177F,
            0.187F,
            0.198F,
            0.21F,
            0.223F,
            0.236F,
            0.25F,
            0.265F,
            0.281F,
            0.297F,
            0.315F,
            0.334F,
            0.354F,
            0.375F,
            0.397F,
            0.42F,
            0.445F,
            0.472F,
            0.5F,
            0.53F,
            0.561F,
            0.595F,
            0.63F,
            0.667F,
            0.707F,
            0.749F,
            0.794F,
            0.841F,
            0.891F,
            0.994F,
            1F,
            1.059F,
            1.122F,
            1.189F,
            1.26F,
            1.335F,
            1.414F,
            1.498F,
            1.587f,
            1.682f,
            1.782f,
            1.888f,
            2f,
            2.119f,
            2.245f,
            2.378f,
            2.52f,
            2.67f,
            2.828f,
            2.997f,
            3.175f,
            3.364f,
            3.564f,
            3.775f,
            4
            };

        /// <summary>
        /// Q per C index, descending and the same length as _C_IndexToBW, so index 54 holds 1.41
        /// for 1 octave. It is shared by all instances and visible to the whole assembly.
        /// </summary>
        static internal float[] _C_IndexToQ = new float[]
                {
                92.33f,
                82.26f,
                73.28f,
                65.29f,
                58.17f,
                51.82f,
                46.17f,
                41.13f,
                36.64f,
                32.64f,
                29.08f,
                25.91f,
                23.08f,
                20.56f,
                18.32f,
                16.32f,
                14.54f,
                12.95f,
                11.54f,
                10.89f,
                10.28f,
                9.7f,
                9.16f,
                8.64f,
                8.16f,
                7.7f,
                7.26f,
                6.86f,
                6.47f,
                6.11f,
                5.76f,
                5.44f,
                5.13f,
                4.84f,
                4.57f,
                4.31f,
                4.07f,
                3.84f,
                3.62f,
                3.42f,
                3.23f,
                3.04f,
                2.87f,
                2.71f,
                2.55f,
                2.41f,
                2.27f,
                2.14f,
                2.02f,
                1.9f,
                1.79f,
                1.69f,
                1.59f,
                1.5f,
                1.41f,
                1.33f,
                1.25f,
                1.18f,
                1.11f,
                1.04f,
                0.98f,
                0.92f,
                0.86f,
                0.81f,
                0.76f,
                0.71f,
                0.67f,
                0.62f,
                0.58f,
                0.54f,
                0.51f,
                0.47f,
                0.44f,
                0.4f,
                0.37f,
                0.35f,
                0.32f,
                0.29f,
                0.27f
                };
        #endregion
    }
}
