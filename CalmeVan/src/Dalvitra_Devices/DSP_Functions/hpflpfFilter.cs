/*
 * Models a high-pass and a low-pass filter pair and produces their combined response curve for
 * display. Setters clamp the cutoffs and the Q index, raise change events and set hasChanged.
 * calculateCoeff turns each side's cutoff and type into up to four digital sections, using a
 * prewarped bilinear transform, and wraps each section's coefficients in a
 * GalraZo.FrequencyResponse. evaluateAtFreqs redesigns only while hasChanged is set, asks each
 * active section for its curve and adds the curves point by point into one cached array. A side
 * drops out when its cutoff rounds to its off value or when HighPassOnly/LowPassOnly excludes it.
 */
using System;
using GalraZo;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    public class hpflpfFilter
    {

        /// <summary>
        /// Bounds enforced by setFilterQIdx. Through filterBW they span about 0.47 octave at 70 up
        /// to about 4.0 octaves at 107.
        /// </summary>
        public static int QINDEXMAX = 107;
        public static int QINDEXMIN = 70;
        /// <summary>
        /// HPFOFF equals HPFMIN, so any cutoff below the range is clamped straight onto the off
        /// value. A request of 5 Hz is stored as 19, HpfOff then reports true, and the high-pass
        /// drops out of the curve.
        /// </summary>
        internal float HPFOFF = (float)19.0;
        internal float HPFMIN = (float)19.0;
        internal float HPFMAX = (float)20000.0;
        /// <summary>
        /// LPFOFF equals LPFMAX, so the top of the low-pass range is also its off position: asking
        /// for 30000 Hz clamps to 20001 and LpfOff becomes true.
        /// </summary>
        internal float LPFOFF = (float)20001.0;
        internal float LPFMAX = (float)20001.0;
        internal float LPFMIN = (float)20.0;

        /// <summary>
        /// Cutoffs in hertz. calculateCoeff reads these fields directly. The constructor and the
        /// only-flags write them without going through the property setters, so those writes raise
        /// no events.
        /// </summary>
        private float _hpFilterFreq;
        private float _lpFilterFreq;
        /// <summary>
        /// Filter family per side. calculateCoeff switches on it to pick the sections, and
        /// evaluateAtFreqs reads the fields again to decide which stage curves are reused.
        /// </summary>
        private HPFLPF_TYPE _hpFilterType;
        private HPFLPF_TYPE _lpFilterType;

        /// <summary>
        /// Number of sections each side contributes, set by calculateCoeff and 0 when that side is
        /// off. evaluateAtFreqs queries only response objects whose index is within the count. For
        /// the LR types the count is larger than the number of sections designed, and
        /// evaluateAtFreqs fills the extra slots by reusing earlier curves.
        /// </summary>
        private int stagesL;
        private int stagesH;
        /// <summary>
        /// When set, the opposite side is pinned to its off cutoff, and that side's frequency
        /// setter replaces every new value with the off value.
        /// </summary>
        private bool _highPassOnly;
        private bool _lowPassOnly;

        /// <summary>
        /// Per-section coefficient triplets handed to FrequencyResponse: numerator {a0, a1, a2} and
        /// denominator {1, b1, b2}. calculateCoeff rebuilds them for every active section.
        /// </summary>
        private double[] numHigh1;
        private double[] denHigh1;

        private double[] numLow1;
        private double[] denLow1;

        private double[] numHigh2;
        private double[] denHigh2;

        private double[] numLow2;
        private double[] denLow2;

        private double[] numHigh3;
        private double[] denHigh3;

        private double[] numLow3;
        private double[] denLow3;

        private double[] numHigh4;
        private double[] denHigh4;

        private double[] numLow4;
        private double[] denLow4;

        /// <summary>
        /// Real and imaginary parts of one normalised analog pole pair. These are scratch values
        /// that calculateCoeff overwrites before each section it designs, so after it returns they
        /// hold only the last section's pole.
        /// </summary>
        private double alphaLow1;
        private double betaLow1;

        private double alphaHigh1;
        private double betaHigh1;

        /// <summary>
        /// Gain correction for the Bessel 12 low-pass. It equals alpha squared plus beta squared
        /// for that pole pair, about 1.622, so multiplying the numerator by it brings the DC gain
        /// back to 1.
        /// </summary>
        private double klp;

        /// <summary>
        /// Intermediates shared by every second-order section. k is 4*fs*alpha*omega and delta is
        /// alpha^2+beta^2. D is the z^2 coefficient of the transformed denominator, and sigma and
        /// gamma are the feedback terms derived from it. All of them are recomputed before each
        /// use.
        /// </summary>
        private double kLow;
        private double kHigh;
        private double deltaLow;
        private double deltaHigh;
        private double sigmaLow;
        private double sigmaHigh;
        private double gammaLow;
        private double gammaHigh;
        private double DLow;
        private double DHigh;
        /// <summary>
        /// Pole constant of the first-order section in the Bessel 18 designs: the low-pass puts its
        /// pole at c*omega and the high-pass at omega/c.
        /// </summary>
        private double c;
        /// <summary>
        /// Sampling frequency squared, and four times that; 4*fs^2 is the s^2 term after
        /// substituting s = 2*fs*(z-1)/(z+1).
        /// </summary>
        private double fssq;
        private double fssq_4;
        /// <summary>
        /// Prewarped analog cutoffs in rad/s and their squares, derived from the cutoff fields at
        /// the top of calculateCoeff.
        /// </summary>
        private double omegaLowsq;
        private double omegaHighsq;
        private double thetaHigh;
        private double thetaLow;
        private double omegaHigh;
        private double omegaLow;
        /// <summary>
        /// Common numerator gain for every section of the Bessel 18, 24 and 48 low-pass designs.
        /// For 24 and 48 it is the square root and the fourth root of the product of the sections'
        /// delta values, so the DC gain of the whole cascade comes back to 1 (2.3016^2 ≈
        /// 2.0530*2.5803).
        /// </summary>
        private double Al;
        
        /// <summary>
        /// Section coefficients. In aNk the first digit is the power of z^-1 in the numerator and
        /// the second is the section number; bNk are the matching denominator terms, and the h or l
        /// suffix picks the side. So numLow1 is {a01l, a11l, a21l} and denLow1 is {1, b11l, b21l}.
        /// </summary>
        private double a01h;
        private double a01l;

        private double a11h;
        private double b11h;
        private double a11l;
        private double b11l;

        private double a21h;
        private double b21h;
        private double a21l;
        private double b21l;

        private double a02h;
        private double a02l;

        private double a12h;
        private double b12h;
        private double a12l;
        private double b12l;

        private double a22h;
        private double b22h;
        private double a22l;
        private double b22l;

        private double a03h;
        private double a03l;

        private double a13h;
        private double b13h;
        private double a13l;
        private double b13l;

        private double a23h;
        private double b23h;
        private double a23l;
        private double b23l;

        private double a04h;
        private double a04l;

        private double a14h;
        private double b14h;
        private double a14l;
        private double b14l;

        private double a24h;
        private double b24h;
        private double a24l;
        private double b24l;

        /// <summary>
        /// Sampling rate in hertz used by the bilinear transform. Cutoffs have to stay below half
        /// of it, because omega = 2*fs*tan(pi*f/fs) grows without bound as f nears fs/2.
        /// </summary>
        private double samplingFreq = 48000;

        /// <summary>
        /// One response object per section and side, rebuilt by calculateCoeff for sections within
        /// the current stage count. Objects from an earlier design stay in place, but
        /// evaluateAtFreqs only queries indices inside the count.
        /// </summary>
        private GalraZo.FrequencyResponse _HFR1;
        private GalraZo.FrequencyResponse _HFR2;
        private GalraZo.FrequencyResponse _LFR1;
        private GalraZo.FrequencyResponse _LFR2;
        private GalraZo.FrequencyResponse _HFR3;
        private GalraZo.FrequencyResponse _HFR4;
        private GalraZo.FrequencyResponse _LFR3;
        private GalraZo.FrequencyResponse _LFR4;
        
        /// <summary>
        /// The default 94 gives filterBW = 2^2.5/3 ≈ 1.886 octaves and filterQ ≈ 0.713.
        /// </summary>
        private int _qIndex = 94;

        /// <summary>
        /// Cached result of evaluateAtFreqs. The same array instance is returned on every call
        /// until a change forces a rebuild.
        /// </summary>
        private double[] returnArray;

        public event delegateUIEvent hpfTypeChange;
        public event delegateUIEvent hFreqChange;
        public event delegateUIEvent lpfTypeChange;
        public event delegateUIEvent lFreqChange;
        public event delegateUIEvent QIndexChange;
        
        /// <summary>
        /// Starts true so that the first evaluateAtFreqs call builds the curve. The constructor
        /// computes coefficients but leaves the flag set.
        /// </summary>
        private bool hasChanged = true;

        /// <summary>
        /// Both cutoffs start at their off values, so a new instance has no active sections and its
        /// first curve is all zeros. The fields are written directly, so no events fire during
        /// construction.
        /// </summary>
        public hpflpfFilter()
        {
            _hpFilterFreq = HPFOFF;
            _lpFilterFreq = LPFOFF;

            init();
        }

        /// <summary>
        /// Only runs calculateCoeff. returnArray stays null until evaluateAtFreqs runs.
        /// </summary>
        private void init()
        {
            calculateCoeff();
        }
        
        


        /// <summary>
        /// The change event fires only when the type actually differs, but hasChanged is set on
        /// every assignment. Assigning the same type again therefore still makes the next
        /// evaluateAtFreqs rebuild.
        /// </summary>
        public HPFLPF_TYPE hpfType
        {
            get
            {
                return _hpFilterType;
            }
            set
            {
                if (_hpFilterType != value)
                {
                    _hpFilterType = value;
                    if (hpfTypeChange != null)
                    {
                        hpfTypeChange();
                    }    
                }
                hasChanged = true;
            }
        }
        /// <summary>
        /// Forcing the low-pass off writes the field directly, so lFreqChange does not fire.
        /// </summary>
        public bool HighPassOnly
        {
            get
            {
                return _highPassOnly;
            }
            set
            {
                _highPassOnly = value;
                hasChanged = true;
                // Clearing the flag leaves the low-pass cutoff at LPFOFF. The earlier cutoff is
                // not restored, so the low-pass stays off until a new cutoff is written.
                if(value == true)
                {                    
                    _lpFilterFreq = LPFOFF;
                }
            }
        }
        /// <summary>
        /// Same as HighPassOnly: the high-pass is reset without firing events.
        /// </summary>
        public bool LowPassOnly
        {
            get
            {
                return _lowPassOnly;
            }
            set
            {
                _lowPassOnly = value;
                hasChanged = true;
                // As with HighPassOnly, clearing the flag leaves the high-pass at HPFOFF.
                if (value == true)
                {
                    _hpFilterFreq = HPFOFF;
                }
            }
        }
        /// <summary>
        /// Mirrors hpfType for the low-pass side: the event fires only on a real change, while
        /// hasChanged is set on every assignment.
        /// </summary>
        public HPFLPF_TYPE lpfType
        {
            get
            {
                return _lpFilterType;
            }
            set
            {
                if (_lpFilterType != value)
                {
                    _lpFilterType = value;

                    if (lpfTypeChange != null)
                    {
                        lpfTypeChange();
                    }
                }
                hasChanged = true;
            }
        }
        /// <summary>
        /// Off when the cutoff rounds to HPFOFF or when LowPassOnly is set. Math.Round rounds
        /// halves to even, so 19.4 Hz counts as off and 19.6 Hz as on. Assigning false does
        /// nothing. Assigning true routes HPFOFF through hpfFreqFloat, so the usual event and
        /// hasChanged follow if the cutoff moves.
        /// </summary>
        public bool HpfOff
        {
            get { return (Math.Round(hpfFreqFloat, 0) == Math.Round(HPFOFF, 0)) || _lowPassOnly;  }
            set
            {
                if(value == true)
                {
                    hpfFreqFloat = HPFOFF;
                }
                
            }
        }
        /// <summary>
        /// Off when the cutoff rounds to 20001 or when HighPassOnly is set; for example 20000.7 Hz
        /// counts as off and 20000.2 Hz does not. Assigning false is ignored.
        /// </summary>
        public bool LpfOff
        {
            get 
            {
                return (Math.Round(lpfFreqFloat, 0) == Math.Round(LPFOFF, 0) || _highPassOnly); 
            }
            set
            {
                if (value == true)
                {
                    lpfFreqFloat = LPFOFF;
                }
            }
        }
        public float lpfFreqFloat
        {
            get
            {
                return _lpFilterFreq;
            }
            set
            {
                // While HighPassOnly is set, every write is replaced by LPFOFF, with no event and
                // without touching hasChanged.
                if (_highPassOnly == false)
                {
                    // The equality test runs before clamping. A request beyond the range that
                    // clamps to the current cutoff still stores it again, raises lFreqChange and
                    // sets hasChanged; an exact repeat of the current value does neither.
                    if (_lpFilterFreq != value)
                    {
                        // Clamped to [LPFMIN, LPFMAX] = [20, 20001]. Reaching the top switches the
                        // low-pass off through LpfOff.
                        if (value > LPFMAX)
                        {
                            value = LPFMAX;
                        }
                        if (value < LPFMIN)
                        {
                            value = LPFMIN;
                        }
                        _lpFilterFreq = value;
                        if (lFreqChange != null)
                        {
                            lFreqChange();
                        }         
                        hasChanged = true;
                    }
                }
                else
                {
                    _lpFilterFreq = LPFOFF;
                }
            }
        }
        /// <summary>
        /// Integer view of the low-pass cutoff. The getter truncates, so 1234.9 Hz reads as 1234,
        /// and the setter goes through lpfFreqFloat with its clamping and event.
        /// </summary>
        public Int32 lpfFreq
        {
            get
            {
                return (Int32)lpfFreqFloat;
            }
            set
            {
                lpfFreqFloat = value;
            }
        }
        public float hpfFreqFloat
        {
            get
            {
                return _hpFilterFreq;
            }
            set
            {
                // While LowPassOnly is set, every write is replaced by HPFOFF, with no event and
                // without touching hasChanged.
                if (_lowPassOnly == false)
                {
                    // As on the low-pass side, the comparison happens before clamping, so an
                    // out-of-range request that clamps to the current cutoff still raises
                    // hFreqChange.
                    if (_hpFilterFreq != value)
                    {
                        // Clamped to [19, 20000]. A value of 19 also means off, because HPFMIN
                        // equals HPFOFF.
                        if (value > HPFMAX)
                        {
                            value = HPFMAX;
                        }
                        if(value < HPFMIN)
                        {
                            value = HPFMIN;
                        }

                        _hpFilterFreq = value;

                        if (hFreqChange != null)
                        {
                            hFreqChange();
                        }
                        hasChanged = true;
                    }
                }
                else
                {
                    _hpFilterFreq = HPFOFF;
                }
            }
        }
        /// <summary>
        /// Integer view of the high-pass cutoff, with the same truncation as lpfFreq.
        /// </summary>
        public Int32 hpfFreq
        {
            get
            {
                return (Int32)hpfFreqFloat;
            }
            set
            {
                hpfFreqFloat = value;
            }
        }

        /// <summary>
        /// The comparison uses the unclamped value. For example, 120 while the index is already 107
        /// still calls setFilterQIdx, which clamps the value back to 107.
        /// </summary>
        public Int32 filterQIndex
        {
            get
            {
                return _qIndex;
            }
            set
            {
                if(_qIndex != value)
                {             
                    setFilterQIdx(value);

                    if (QIndexChange != null)
                    {
                        QIndexChange();
                    }
                }
            }
        }
        /// <summary>
        /// Clamps to [QINDEXMIN, QINDEXMAX], so 60 becomes 70, then stores the index. It sets
        /// hasChanged and raises QIndexChange even when the stored index did not change.
        /// </summary>
        public void setFilterQIdx(Int32 value)
        {
            if (value > QINDEXMAX)
            {
                value = QINDEXMAX;
            }
            if (value < QINDEXMIN)
            {
                value = QINDEXMIN;
            }
            _qIndex = value;

            hasChanged = true;

            if (QIndexChange != null)
            {
                QIndexChange();
            }
        }
        /// <summary>
        /// Bandwidth in octaves: one third of an octave, doubled every 12 index steps above 64. At
        /// the default 94 the exponent is 30/12 = 2.5, giving 5.657/3 ≈ 1.886 octaves; index 70
        /// gives about 0.471 and 107 about 3.995.
        /// </summary>
        public double filterBW
        {
            get
            {
                return (1.0/3.0)*(Math.Pow(2,(((double)_qIndex)-64)/12));
            }
        }
        /// <summary>
        /// Converts filterBW to a quality factor. At the default index 2^1.886 ≈ 3.695, so Q ≈
        /// 1.922/2.695 ≈ 0.713. Larger indices widen the bandwidth and lower Q: about 0.27 at 107
        /// and about 3.05 at 70.
        /// </summary>
        public double filterQ
        {
            get
            {
                /*
                 Q = sqrt(2^BW)/(2^BW-1)
                */
                return (Math.Sqrt(Math.Pow(2, filterBW)) / (Math.Pow(2, filterBW) - 1));
            }
        }
        /// <summary>
        /// Read-only view. Changes go through setSamplingFrequency, which sets hasChanged along
        /// with the value.
        /// </summary>
        public double SamplingFrequency
        {
            get { return samplingFreq; }
        }
        /// <summary>
        /// Setting hasChanged makes the next evaluateAtFreqs redesign every section for the new
        /// rate. The value is stored as given.
        /// </summary>
        internal void setSamplingFrequency(double value)
        {
            samplingFreq = value;
            hasChanged = true;
        }
        /// <summary>
        /// Maps the eleven listed strings to types. Matching is exact and case-sensitive, and any
        /// other string, including null, falls back to BS12. NLR4 and NLR8 have no string in this
        /// mapping.
        /// </summary>
        public static HPFLPF_TYPE parseFilterType(string type)
        {
            HPFLPF_TYPE retVal = HPFLPF_TYPE.BS12;
            switch (type)
            {
                case "BESSEL12":
                    retVal = HPFLPF_TYPE.BS12;
                    break;
                case "BESSEL18":
                    retVal = HPFLPF_TYPE.BS18;
                    break;
                case "BESSEL24":
                    retVal = HPFLPF_TYPE.BS24;
                    break;
                case "BESSEL48":
                    retVal = HPFLPF_TYPE.BS48;
                    break;
                case "BUTTERWORTH12":
                    retVal = HPFLPF_TYPE.BW12;
                    break;
                case "BWLW18":
                    retVal = HPFLPF_TYPE.BWLR18;
                    break;
                case "BUTTERWORTH24":
                    retVal = HPFLPF_TYPE.BW24;
                    break;
                case "BUTTERWORTH48":
                    retVal = HPFLPF_TYPE.BW48;
                    break;
                case "LINKWITZ12":
                    retVal = HPFLPF_TYPE.LR12;
                    break;
                case "LINKWITZ24":
                    retVal = HPFLPF_TYPE.LR24;
                    break;
                case "LINKWITZ48":
                    retVal = HPFLPF_TYPE.LR48;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Designs both sides in three phases. First every section is reset to the pass-through
        /// {1,0,0}/{1,0,0}; then the chosen type overwrites the sections it needs; last, a
        /// FrequencyResponse is built for each section within the stage count. Second-order
        /// sections map an analog pole pair omega*(alpha ± j*beta) to digital form with s =
        /// 2*fs*(z-1)/(z+1), and first-order sections do the same for one real pole. Every alpha is
        /// negative, so each D is positive and never zero.
        /// </summary>
        internal void calculateCoeff()
        {

            // Prewarping with omega = 2*fs*tan(pi*f/fs) makes the digital response reach the
            // cutoff exactly at f. At 1000 Hz and 48000 Hz, theta ≈ 0.06545, tan ≈ 0.065543 and
            // omega ≈ 6292 rad/s, slightly above 2*pi*1000 ≈ 6283.
            thetaHigh = _hpFilterFreq / samplingFreq * Math.PI;
            omegaHigh = 2 * samplingFreq * Math.Tan(thetaHigh);
            omegaHighsq = omegaHigh * omegaHigh;

            thetaLow = _lpFilterFreq / samplingFreq * Math.PI;
            omegaLow = 2 * samplingFreq * Math.Tan(thetaLow);
            omegaLowsq = omegaLow * omegaLow;

            fssq = samplingFreq*samplingFreq;
            fssq_4 = 4*fssq;

            // The reset to unity pass-through sections means that, after a switch from BS48 to
            // BW12, sections 2 to 4 hold identity values rather than the old Bessel coefficients.
            a01l = 1;
            a11l = 0;
            a21l = 0;
            b11l = 0;
            b21l = 0;
            a02l = 1;
            a12l = 0;
            a22l = 0;
            b12l = 0;
            b22l = 0;
            a03l = 1;
            a13l = 0;
            a23l = 0;
            b13l = 0;
            b23l = 0;
            a04l = 1;
            a14l = 0;
            a24l = 0;
            b14l = 0;
            b24l = 0;

            a01h = 1;
            a11h = 0;
            a21h = 0;
            b11h = 0;
            b21h = 0;
            a02h = 1;
            a12h = 0;
            a22h = 0;
            b12h = 0;
            b22h = 0;
            a03h = 1;
            a13h = 0;
            a23h = 0;
            b13h = 0;
            b23h = 0;
            a04h = 1;
            a14h = 0;
            a24h = 0;
            b14h = 0;
            b24h = 0;

            /* LPF*/
            if (LpfOff == false)
            {
                // Each case sets stagesL and fills the coefficients of that many sections. The LR
                // types fill fewer sections, and evaluateAtFreqs covers the missing ones by reuse.
                switch (lpfType){
                    case HPFLPF_TYPE.BS12:
                        stagesL = 1;

                        klp = 1.62197232; // component for gain adjustment 
                        alphaLow1 = -1.10294118;
                        betaLow1 = 0.63678339;

                        // Bilinear transform of s^2 - 2*alpha*omega*s + delta*omega^2. The z^2, z
                        // and 1 coefficients are D, -2*(4fs^2 - delta*omega^2) and 4fs^2 + k +
                        // delta*omega^2. sigma and gamma are the z^-1 and z^-2 terms after
                        // dividing by D with their signs flipped, the form used in y[n] = ... +
                        // sigma*y[n-1] + gamma*y[n-2].
                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        // The low-pass numerator omega^2*(z+1)^2/D gives a0, 2*a0, a0. The analog
                        // DC gain is klp/delta, and klp matches delta here, so that gain is 1.
                        a01l = (omegaLowsq / DLow) * klp;

                        a11l = 2 * a01l;
                        b11l = sigmaLow;

                        a21l = a01l;
                        b21l = gammaLow;
                        break;
                    // Third order: a Bessel pole pair plus a first-order section with its pole at
                    // c*omega, giving two sections.
                    case HPFLPF_TYPE.BS18:
                        stagesL = 2;

                        // Al is close to this pair's delta (about 2.085), which brings the
                        // biquad's DC gain back to roughly 1.
                        Al = 2.08;
                        alphaLow1 = -1.04483371;
                        betaLow1 = 0.99680736;
                        c = 1.31942350; // Constant term for Bessel 1st order LPF

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow) * Al;

                        a11l = 2 * a01l;
                        b11l = sigmaLow;

                        a21l = a01l;
                        b21l = gammaLow;

                        // First-order low-pass c*omega/(s + c*omega) under the bilinear transform.
                        // The numerator is a0 = a1 = c*omega/(2fs + c*omega), and b1 = (2fs -
                        // c*omega)/(2fs + c*omega) uses the same flipped sign; a2 and b2 stay 0.
                        a02l = c*omegaLow / (2 * samplingFreq + (omegaLow) * c);
                        a12l = a02l;
                        a22l = 0;

                        b12l = (2 * samplingFreq - (omegaLow) * c) / (2 * samplingFreq + (omegaLow) * c);
                        b22l = 0;

                        break;
                    case HPFLPF_TYPE.BS24:
                        stagesL = 2;

                        // Two Bessel pole pairs share one gain. Their deltas are about 2.053 and
                        // 2.580, and Al^2 ≈ 5.297 matches their product.
                        Al= 2.30159942;
                        alphaLow1= -1.37261232;
                        betaLow1= 0.41101130;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow) * Al;

                        a11l = 2 * a01l;
                        b11l = sigmaLow;

                        a21l = a01l;
                        b21l = gammaLow;

                        // Second pole pair. The scratch k, delta, D, sigma and gamma are
                        // recomputed from it, so section 1 has to be written out before these
                        // lines overwrite the values it used.
                        alphaLow1 = -0.99705676;
                        betaLow1 = 1.2594397;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a02l = (omegaLowsq / DLow) * Al;

                        a12l = 2 * a02l;
                        b12l = sigmaLow;

                        a22l = a02l;
                        b22l = gammaLow;

                        break;
                    case HPFLPF_TYPE.BS48:
                        stagesL = 4;

                        // Four Bessel pole pairs share one gain. Their deltas multiply to about
                        // 3.123*3.314*3.767*4.730 ≈ 184.36, which equals Al^4.
                        Al = 3.68480763;
                        alphaLow1 = -1.74621510;
                        betaLow1 = 0.27112749;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow) * Al;

                        a11l = 2 * a01l;
                        b11l = sigmaLow;

                        a21l = a01l;
                        b21l = gammaLow;

                        alphaLow1 = -1.62651355;
                        betaLow1 = 0.81755501;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a02l = (omegaLowsq / DLow) * Al;

                        a12l = 2 * a02l;
                        b12l = sigmaLow;

                        a22l = a02l;
                        b22l = gammaLow;

                        alphaLow1 = -1.36509037;
                        betaLow1 = 1.37951329;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a03l = (omegaLowsq / DLow) * Al;

                        a13l = 2 * a03l;
                        b13l = sigmaLow;

                        a23l = a03l;
                        b23l = gammaLow;

                        alphaLow1 = -0.88718263;
                        betaLow1 = 1.98559733;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a04l = (omegaLowsq / DLow) * Al;

                        a14l = 2 * a04l;
                        b14l = sigmaLow;

                        a24l = a04l;
                        b24l = gammaLow;

                        break;
                    // A single first-order section with its pole at omega. stagesL is 2 because
                    // evaluateAtFreqs counts this section's curve twice, so section 2 keeps its
                    // pass-through values.
                    case HPFLPF_TYPE.LR12:
                        stagesL = 2;
                        alphaLow1 = -0.5;
                        betaLow1 = 0.86602540;

                        a01l = (omegaLow) / (2 * samplingFreq + (omegaLow));
                        a11l = a01l;
                        a21l = 0;

                        b11l = (2 * samplingFreq - (omegaLow)) / (2 * samplingFreq + (omegaLow));
                        b21l = 0;

                        break;
                    // One biquad with alpha = -0.7071 and delta fixed at 1 (D uses omega^2 alone),
                    // which is a pair with Q = 1/(2*0.7071) ≈ 0.707. evaluateAtFreqs uses its
                    // curve twice to form stage 2.
                    case HPFLPF_TYPE.LR24:
                        stagesL = 2;
                        alphaLow1 = -0.70710678;


                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;

                        DLow = (fssq_4 - kLow + omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow);
                        a11l = 2 * a01l;
                        a21l = a01l;

                        b11l = sigmaLow;
                        b21l = gammaLow;
                        break;
                    // Designs the same two pole pairs as the BW24 case. stagesL is 4, and
                    // evaluateAtFreqs reuses curves 1 and 2 for stages 3 and 4.
                    case HPFLPF_TYPE.LR48:
                        stagesL = 4;
                        alphaLow1 = -0.92387953;
                        betaLow1 = 0.38268343;


                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow);
                        a11l = 2 * a01l;
                        a21l = a01l;

                        b11l = sigmaLow;
                        b21l = gammaLow;

                        alphaLow1 = -0.38268343;
                        betaLow1 = 0.92387953;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a02l = (omegaLowsq / DLow);
                        a12l = 2 * a02l;
                        a22l = a02l;

                        b12l = sigmaLow;
                        b22l = gammaLow;

                        break;
                    // Worked case at 1000 Hz with fs 48000: omega ≈ 6292, k ≈ -8.543e8 and D ≈
                    // 1.0110e10. That gives a0 ≈ 0.00392, sigma ≈ 1.8154 and gamma ≈ -0.8310, and
                    // the DC gain 4*a0/(1 - sigma - gamma) ≈ 0.0157/0.0156 comes out near 1.
                    case HPFLPF_TYPE.BW12:
                        stagesL = 1;
                        alphaLow1 = -0.70710678;
                        betaLow1 = 0.70710678;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow);
                        a11l = 2 * a01l;
                        a21l = a01l;

                        b11l = sigmaLow;
                        b21l = gammaLow;
                        break;
                    // Third order: a pole pair at alpha -0.5, beta 0.866 (delta 1) plus a
                    // first-order section with its pole at omega, built like the LR12 section.
                    case HPFLPF_TYPE.BWLR18:
                        stagesL = 2;
                        alphaLow1 = -0.5;
                        betaLow1 = 0.8660254;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow);
                        a11l = 2 * a01l;
                        a21l = a01l;

                        b11l = sigmaLow;
                        b21l = gammaLow;

                        a02l = (omegaLow) / (2 * samplingFreq + (omegaLow));
                        a12l = a02l;
                        a22l = 0;

                        b12l = (2 * samplingFreq - (omegaLow)) / (2 * samplingFreq + (omegaLow));
                        b22l = 0;

                        break;
                    // Poles at 22.5° and 67.5° from the negative real axis (cos 22.5° ≈ 0.9239,
                    // cos 67.5° ≈ 0.3827), one biquad for each pair.
                    case HPFLPF_TYPE.BW24:
                        stagesL = 2;
                        alphaLow1 = -0.92387953;
                        betaLow1 = 0.38268343;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow);
                        a11l = 2 * a01l;
                        a21l = a01l;

                        b11l = sigmaLow;
                        b21l = gammaLow;

                        alphaLow1 = -0.38268343;
                        betaLow1 = 0.92387953;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a02l = (omegaLowsq / DLow);
                        a12l = 2 * a02l;
                        a22l = a02l;

                        b12l = sigmaLow;
                        b22l = gammaLow;

                        break;
                    // Both sections share one pole pair with alpha -0.6124 and delta forced to 1.
                    // Here betaLow1 does not place a pole; it sets the numerator zero of section
                    // 1.
                    case HPFLPF_TYPE.NLR4:
                        stagesL = 2;
                        alphaLow1 = -0.61237244;
                        betaLow1 = 0.25;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = 1;
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        // The section 1 numerator is the transform of (s^2 + omega^2/beta)/4. With
                        // beta 0.25 this puts a zero pair at 2*omega, and the 1/4 restores the DC
                        // gain: (omega^2/beta)/4/omega^2 = 1.
                        a01l = ((fssq_4 + omegaLowsq / betaLow1)) / (4 * DLow);
                        a11l = -2 * (fssq_4 - omegaLowsq / betaLow1) / (4 * DLow);
                        a21l = a01l;

                        b11l = sigmaLow;
                        b21l = gammaLow;

                        // Section 2 reuses sigma and gamma from section 1 because nothing
                        // recomputes them, so both sections have the same poles and differ only in
                        // the numerator.
                        a02l = (omegaLowsq / DLow);
                        a12l = 2 * a02l;
                        a22l = a02l;

                        b12l = sigmaLow;
                        b22l = gammaLow;
                        break;
                    // Eight poles at 11.25°, 33.75°, 56.25° and 78.75° from the negative real
                    // axis, one biquad per pair, each with delta 1.
                    case HPFLPF_TYPE.BW48:
                        stagesL = 4;
                        alphaLow1 = -0.98078528;
                        betaLow1 = 0.19509032;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a01l = (omegaLowsq / DLow);
                        a11l = 2 * a01l;
                        a21l = a01l;

                        b11l = sigmaLow;
                        b21l = gammaLow;

                        alphaLow1 = -0.83146961;
                        betaLow1 = 0.55557023;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a02l = (omegaLowsq / DLow);
                        a12l = 2 * a02l;
                        a22l = a02l;

                        b12l = sigmaLow;
                        b22l = gammaLow;

                        alphaLow1 = -0.55557023;
                        betaLow1 = 0.83146961;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a03l = (omegaLowsq / DLow);
                        a13l = 2 * a03l;
                        a23l = a03l;

                        b13l = sigmaLow;
                        b23l = gammaLow;

                        alphaLow1 = -0.19509032;
                        betaLow1 = 0.98078528;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = (alphaLow1 * alphaLow1) + (betaLow1 * betaLow1);
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a04l = (omegaLowsq / DLow);
                        a14l = 2 * a04l;
                        a24l = a04l;

                        b14l = sigmaLow;
                        b24l = gammaLow;

                        break;
                    // Four sections: a notch section, a high-Q pair, section 1's poles again with
                    // a plain numerator, and a copy of section 2. delta is forced to 1 throughout.
                    case HPFLPF_TYPE.NLR8:
                        stagesL = 4;
                        alphaLow1 = -0.8911978;
                        betaLow1 = 0.52239647;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = 1;
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        // The section 1 numerator is beta*s^2 + omega^2, which keeps the DC gain
                        // at 1 and puts a zero pair at omega/sqrt(beta) ≈ omega/0.7228 ≈
                        // 1.384*omega.
                        a01l = (betaLow1) * (fssq_4 + omegaLowsq / betaLow1) / (DLow);
                        a11l = -2 * (betaLow1) * (fssq_4 - omegaLowsq / betaLow1) / (DLow);
                        a21l = a01l;

                        b11l = sigmaLow;
                        b21l = gammaLow;

                        // Only alpha changes: with delta 1, alpha -0.2742 is a pair with Q =
                        // 1/(2*0.2742) ≈ 1.82, under a plain low-pass numerator.
                        alphaLow1 = -0.27416667;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = 1;
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a02l = (omegaLowsq / DLow);
                        a12l = 2 * a02l;
                        a22l = a02l;

                        b12l = sigmaLow;
                        b22l = gammaLow;

                        // Section 3 uses section 1's poles again (alpha -0.8912) but with the
                        // plain low-pass numerator, not the notch.
                        alphaLow1 = -0.8911978;

                        kLow = 4 * samplingFreq * alphaLow1 * omegaLow;
                        deltaLow = 1;
                        DLow = (fssq_4 - kLow + deltaLow * omegaLowsq);
                        sigmaLow = (2 * (fssq_4 - deltaLow * omegaLowsq)) / DLow;
                        gammaLow = (-1 - 2 * (kLow / DLow));

                        a03l = (omegaLowsq / DLow);
                        a13l = 2 * a03l;
                        a23l = a03l;

                        b13l = sigmaLow;
                        b23l = gammaLow;

                        // Section 4 copies section 2 coefficient by coefficient, so the high-Q
                        // pair appears twice in the cascade.
                        a04l = a02l;
                        a14l = a12l;
                        a24l = a22l;

                        b14l = b12l;
                        b24l = b22l;

                        break;
                }
            }
            else
            {
                // For an off side no section is built, and its coefficients keep the pass-through
                // values from the reset.
                stagesL = 0;
            }


            /*HPF*/
            if (HpfOff == false)
            {
                // The high-pass cases mirror the low-pass ones but use s^2 as the numerator, so no
                // gain factor like klp or Al is applied: s^2/(s^2 - 2*alpha*omega*s +
                // delta*omega^2) tends to 1 at high frequency whatever delta is.
                switch (hpfType)
                {
                    case HPFLPF_TYPE.BS12:
                        stagesH = 1;

                        klp = 1.62197232; // component for gain adjustment 
                        // The Bessel high-pass pole constants are the reciprocals of the low-pass
                        // ones: with delta 1.62197, 1/(-1.10294 + 0.63678j) = -0.68 - 0.39260j.
                        // The same holds for the other Bessel high-pass cases.
                        alphaHigh1 = -0.68;
                        betaHigh1 = 0.39259818;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        // The high-pass numerator 4fs^2*(z-1)^2/D gives a0, -2*a0, a0, so the
                        // response is zero at DC (a0 - 2*a0 + a0 = 0).
                        a01h = (4 * fssq) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;
                        break;
                    // A reciprocal Bessel pole pair plus a first-order high-pass section.
                    case HPFLPF_TYPE.BS18:
                        stagesH = 2;

                        alphaHigh1 = -0.50104662;
                        betaHigh1 = 0.47801574;
                        c = 1.31942350; // Constant term for Bessel 1st order LPF


                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (4 * fssq) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;

                        // First-order high-pass s/(s + omega/c): the numerator is 2fs/(2fs +
                        // omega/c) times (1 - z^-1). The pole sits at omega/c, the reciprocal of
                        // the low-pass c*omega.
                        a02h = 2 * samplingFreq / (2 * samplingFreq + omegaHigh / c);
                        a12h = -a02h;
                        a22h = 0;

                        b12h = (2 * samplingFreq - omegaHigh / c) / (2 * samplingFreq + omegaHigh / c);
                        b22h = 0;

                        break;
                    // Two reciprocal Bessel pole pairs, for example -0.99706/2.58031 ≈ -0.3864 for
                    // the second pair.
                    case HPFLPF_TYPE.BS24:
                        stagesH = 2;

                        alphaHigh1 = -0.66859048;
                        betaHigh1 = 0.20020107;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (4 * fssq) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;


                        alphaHigh1 = -0.38640954;
                        betaHigh1 = 0.48809622;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a02h = (4 * fssq) / DHigh;
                        a12h = -2 * a02h;
                        a22h = a02h;

                        b12h = sigmaHigh;
                        b22h = gammaHigh;

                        break;
                    // Four reciprocal Bessel pole pairs. No shared gain is needed because the
                    // high-pass gain already tends to 1.
                    case HPFLPF_TYPE.BS48:
                        stagesH = 4;

                        alphaHigh1 = -0.55918725;
                        betaHigh1 = 0.08682333;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (4 * fssq) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;

                        alphaHigh1 = -0.49080958;
                        betaHigh1 = 0.24670185;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a02h = (4 * fssq) / DHigh;
                        a12h = -2 * a02h;
                        a22h = a02h;

                        b12h = sigmaHigh;
                        b22h = gammaHigh;

                        alphaHigh1 = -0.36242673;
                        betaHigh1 = 0.36625606;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a03h = (4 * fssq) / DHigh;
                        a13h = -2 * a03h;
                        a23h = a03h;

                        b13h = sigmaHigh;
                        b23h = gammaHigh;


                        alphaHigh1 = -0.18757733;
                        betaHigh1 = 0.41981558;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a04h = (4 * fssq) / DHigh;
                        a14h = -2 * a04h;
                        a24h = a04h;

                        b14h = sigmaHigh;
                        b24h = gammaHigh;

                        break;
                    // First-order high-pass with its pole at omega, whose curve evaluateAtFreqs
                    // counts twice for stage 2.
                    case HPFLPF_TYPE.LR12:
                        stagesH = 2;

                        alphaHigh1 = -0.5;
                        betaHigh1 = 0.86602540;

                        a01h = 2 * samplingFreq / (2 * samplingFreq + (omegaHigh));
                        a11h = -a01h;
                        a21h = 0;

                        b11h = (2 * samplingFreq - (omegaHigh)) / (2 * samplingFreq + (omegaHigh));
                        b21h = 0;

                        break;
                    // One high-pass biquad with Q ≈ 0.707 and delta fixed at 1; evaluateAtFreqs
                    // squares its effect by reusing its curve for stage 2.
                    case HPFLPF_TYPE.LR24:
                        stagesH = 2;

                        alphaHigh1 = -0.70710678;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;

                        DHigh = (fssq_4 - kHigh + omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (4 * fssq) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;
                        break;
                    // Two pole pairs as in BW24; stages 3 and 4 come from reused curves in
                    // evaluateAtFreqs.
                    case HPFLPF_TYPE.LR48:
                        stagesH = 4;

                        alphaHigh1 = -0.92387953;
                        betaHigh1 = 0.38268343;


                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (4 * fssq) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;

                        alphaHigh1 = -0.38268343;
                        betaHigh1 = 0.92387953;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a02h = (4 * fssq) / DHigh;
                        a12h = -2 * a02h;
                        a22h = a02h;

                        b12h = sigmaHigh;
                        b22h = gammaHigh;
                        break;
                    // Second-order high-pass with the pole pair at ±45°, a single section.
                    case HPFLPF_TYPE.BW12:
                        stagesH = 1;
                        alphaHigh1 = -0.70710678;
                        betaHigh1 = 0.70710678;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (fssq * 4) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;
                        break;
                    // A high-pass biquad at alpha -0.5, beta 0.866 plus a first-order high-pass at
                    // omega.
                    case HPFLPF_TYPE.BWLR18:
                        stagesH = 2;
                        alphaHigh1 = -0.5;
                        betaHigh1 = 0.8660254;


                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (fssq * 4) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;


                        a02h = 2 * samplingFreq / (2 * samplingFreq + (omegaHigh));
                        a12h = -a02h;
                        a22h = 0;

                        b12h = (2 * samplingFreq - (omegaHigh)) / (2 * samplingFreq + (omegaHigh));
                        b22h = 0;

                        break;
                    // Two high-pass biquads with the 22.5° and 67.5° pole pairs.
                    case HPFLPF_TYPE.BW24:
                        stagesH = 2;
                        alphaHigh1 = -0.92387953;
                        betaHigh1 = 0.38268343;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (fssq * 4) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;

                        alphaHigh1 = -0.38268343;
                        betaHigh1 = 0.92387953;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a02h = (fssq * 4) / DHigh;
                        a12h = -2 * a02h;
                        a22h = a02h;

                        b12h = sigmaHigh;
                        b22h = gammaHigh;

                        break;
                    // The section 1 numerator s^2 + beta*omega^2 puts its zero pair at
                    // omega*sqrt(0.25) = omega/2 and leaves the high-frequency gain at 1. Section
                    // 2 reuses the same poles with a plain high-pass numerator.
                    case HPFLPF_TYPE.NLR4:
                        stagesH = 2;
                        alphaHigh1 = -0.61237244;
                        betaHigh1 = 0.25;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = 1;
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (4 * fssq + betaHigh1 * omegaHighsq) / DHigh;
                        a11h = -2 * (4 * fssq - betaHigh1 * omegaHighsq) / DHigh;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;

                        a02h = (fssq * 4) / DHigh;
                        a12h = -2 * a02h;
                        a22h = a02h;

                        b12h = sigmaHigh;
                        b22h = gammaHigh;
                        break;
                    // Four high-pass biquads with the eighth-order pole angles used in the BW48
                    // low-pass.
                    case HPFLPF_TYPE.BW48:
                        stagesH = 4;
                        alphaHigh1 = -0.98078528;
                        betaHigh1 = 0.19509032;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a01h = (fssq * 4) / DHigh;
                        a11h = -2 * a01h;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;

                        alphaHigh1 = -0.83146961;
                        betaHigh1 = 0.55557023;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a02h = (fssq * 4) / DHigh;
                        a12h = -2 * a02h;
                        a22h = a02h;

                        b12h = sigmaHigh;
                        b22h = gammaHigh;

                        alphaHigh1 = -0.55557023;
                        betaHigh1 = 0.83146961;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a03h = (fssq * 4) / DHigh;
                        a13h = -2 * a03h;
                        a23h = a03h;

                        b13h = sigmaHigh;
                        b23h = gammaHigh;

                        alphaHigh1 = -0.19509032;
                        betaHigh1 = 0.98078528;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = (alphaHigh1 * alphaHigh1) + (betaHigh1 * betaHigh1);
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a04h = (fssq * 4) / DHigh;
                        a14h = -2 * a04h;
                        a24h = a04h;

                        b14h = sigmaHigh;
                        b24h = gammaHigh;

                        break;
                    // Same layout as the NLR8 low-pass: a notch section with its zero at
                    // omega*sqrt(0.5224) ≈ 0.723*omega, a high-Q section, section 1's poles again,
                    // and a copy of section 2.
                    case HPFLPF_TYPE.NLR8:
                        stagesH = 4;
                        alphaHigh1 = -0.8911978;
                        betaHigh1 = 0.52239647;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = 1;
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        // The numerator s^2 + beta*omega^2 goes to 1 at high frequency, so it
                        // needs no scaling, unlike the beta factor on the low-pass side.
                        a01h = (4 * fssq + betaHigh1 * omegaHighsq) / DHigh;
                        a11h = -2 * (4 * fssq - betaHigh1 * omegaHighsq) / DHigh;
                        a21h = a01h;

                        b11h = sigmaHigh;
                        b21h = gammaHigh;

                        alphaHigh1 = -0.27416667;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = 1;
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a02h = (fssq * 4) / DHigh;
                        a12h = -2 * a02h;
                        a22h = a02h;

                        b12h = sigmaHigh;
                        b22h = gammaHigh;

                        alphaHigh1 = -0.8911978;

                        kHigh = 4 * samplingFreq * alphaHigh1 * omegaHigh;
                        deltaHigh = 1;
                        DHigh = (fssq_4 - kHigh + deltaHigh * omegaHighsq);
                        sigmaHigh = (2 * (fssq_4 - deltaHigh * omegaHighsq)) / DHigh;
                        gammaHigh = (-1 - 2 * (kHigh / DHigh));

                        a03h = (fssq * 4) / DHigh;
                        a13h = -2 * a03h;
                        a23h = a03h;

                        b13h = sigmaHigh;
                        b23h = gammaHigh;

                        // Section 4 copies section 2, as on the low-pass side.
                        a04h = a02h;
                        a14h = a12h;
                        a24h = a22h;

                        b14h = b12h;
                        b24h = b22h;

                        break;
                }
            }
            else
            {
                stagesH = 0;
            }


            // A response object is built only for sections within stagesL. Sections beyond the
            // count are not rebuilt, and evaluateAtFreqs does not query them.
            if(stagesL >= 1)
            {
                numLow1 = new double[] { a01l, a11l, a21l };
                denLow1 = new double[] { 1, b11l, b21l };
                _LFR1 = new FrequencyResponse(numLow1, denLow1);
            }
            if (stagesL >= 2)
            {
                numLow2 = new double[] { a02l, a12l, a22l };
                denLow2 = new double[] { 1, b12l, b22l };
                _LFR2 = new FrequencyResponse(numLow2, denLow2);
            }
            if(stagesL >= 3)
            {
                numLow3 = new double[] { a03l, a13l, a23l };
                denLow3 = new double[] { 1, b13l, b23l };
                _LFR3 = new FrequencyResponse(numLow3, denLow3);
            }
            if (stagesL >= 4)
            {
                numLow4 = new double[] { a04l, a14l, a24l };
                denLow4 = new double[] { 1, b14l, b24l };
                _LFR4 = new FrequencyResponse(numLow4, denLow4);
            }

            // Same construction for the high-pass side, bounded by stagesH.
            if (stagesH >= 1)
            {
                numHigh1 = new double[] { a01h, a11h, a21h };
                denHigh1 = new double[] { 1, b11h, b21h };
                _HFR1 = new FrequencyResponse(numHigh1, denHigh1);
            }
            if (stagesH >= 2)
            {
                numHigh2 = new double[] { a02h, a12h, a22h };
                denHigh2 = new double[] { 1, b12h, b22h };
                _HFR2 = new FrequencyResponse(numHigh2, denHigh2);
            }
            if (stagesH >= 3)
            {
                numHigh3 = new double[] { a03h, a13h, a23h };
                denHigh3 = new double[] { 1, b13h, b23h };
                _HFR3 = new FrequencyResponse(numHigh3, denHigh3);
            }
            if (stagesH >= 4)
            {
                numHigh4 = new double[] { a04h, a14h, a24h };
                denHigh4 = new double[] { 1, b14h, b24h };
                _HFR4 = new FrequencyResponse(numHigh4, denHigh4);
            }
        }
        /// <summary>
        /// Returns the combined curve for wValues. When hasChanged is set, it redesigns the
        /// sections, calls magPlot on each active section and adds the eight stage curves point by
        /// point. Otherwise it returns the cached array without reading wValues, so a new frequency
        /// grid takes effect only after some setter marks a change.
        /// </summary>
        public double[] evaluateAtFreqs(double[] wValues)
        {
            int len;
            if (hasChanged == true)
            {
                // Redesigning here folds every setter change since the last call into one
                // recomputation.
                calculateCoeff();
                len = wValues.Length;

                // A new array is made on each rebuild, so a caller still holding an earlier result
                // keeps the old curve.
                returnArray = new double[len];

                double[] mag1h = null, mag2h = null, mag1l = null, mag2l = null, mag3h = null, mag4h = null, mag3l = null, mag4l = null;

                // A zero curve used for every inactive stage, so the summing loop needs no checks.
                // One array is shared by all of those stages.
                double [] nullArray = new double[len];

                // A fresh instance has both sides off and gets nullArray in all eight slots, so
                // the result is all zeros.
                mag1h= stagesH >= 1 ? _HFR1.magPlot(wValues) : nullArray;
                if (stagesH >= 2)
                {
                    // LR12 and LR24 design one section and reuse its curve for stage 2, which
                    // gives the cascade of two identical sections. Other types query their own
                    // second section.
                    switch (_hpFilterType)
                    {
                        case HPFLPF_TYPE.LR12:
                            mag2h = mag1h;
                            break;
                        case HPFLPF_TYPE.LR24:
                            mag2h = mag1h;
                            break;
                        default:
                            mag2h = _HFR2.magPlot(wValues);
                            break;
                    }
                }
                else
                {
                    mag2h = nullArray;
                }
                    
                if (stagesH >= 3)
                {
                    // LR48 reuses curve 1 as stage 3, and curve 2 as stage 4 below, so each of its
                    // two designed sections counts twice.
                    mag3h = _hpFilterType== HPFLPF_TYPE.LR48 ? mag1h : _HFR3.magPlot(wValues);

                }
                else
                {
                    mag3h = nullArray;
                }
                if (stagesH >= 4)
                {
                    // For LR48, mag2h is already the curve from _HFR2, because LR48 took the
                    // default branch in the switch above.
                    mag4h = _hpFilterType == HPFLPF_TYPE.LR48 ? mag2h : _HFR4.magPlot(wValues);
                }
                else
                {
                    mag4h = nullArray;
                }
                // The low-pass side follows the same reuse pattern, keyed on _lpFilterType.
                mag1l = stagesL >= 1 ? _LFR1.magPlot(wValues) : nullArray;
                if (stagesL >= 2)
                {
                    switch (_lpFilterType)
                    {
                        case HPFLPF_TYPE.LR12:
                            mag2l = mag1l;
                            break;
                        case HPFLPF_TYPE.LR24:
                            mag2l = mag1l;
                            break;
                        default:
                            mag2l = _LFR2.magPlot(wValues);
                            break;
                    }
                }
                else
                {
                    mag2l = nullArray;
                }
                    
                if (stagesL >= 3)
                {
                    mag3l = _lpFilterType == HPFLPF_TYPE.LR48 ? mag1l : _LFR3.magPlot(wValues);
                }
                else
                {
                    mag3l = nullArray;
                }
                if (stagesL >= 4)
                {
                    mag4l = _lpFilterType == HPFLPF_TYPE.LR48 ? mag2l : _LFR4.magPlot(wValues);
                }
                else
                {
                    mag4l = nullArray;
                }
                // Each curve is indexed up to len, so every magPlot result has to hold at least
                // wValues.Length entries.
                for (Int32 i = 0; i < len; i++)
                {
					returnArray[i] = mag1h[i] + mag2h[i] + mag3h[i] + mag4h[i] + mag1l[i] + mag2l[i] + mag3l[i] + mag4l[i];
                }
                // Clearing the flag lets later calls return returnArray unchanged until a setter
                // sets it again.
                hasChanged = false;
            }           
            // Callers receive the cached array itself, so writing into it changes what later calls
            // return.
            return returnArray;
        }
        
    }
}
