/*
 * Computes the complex frequency response of a single second-order filter band from its centre
 * frequency, sampling rate, Q and level. The setters store parameters, mark the coefficients stale
 * and raise change events. Centre-frequency and sampling-rate changes also flag the tangent-based
 * terms for lazy recomputation through the private getters. evaluateAtFreq rebuilds the
 * coefficients only when something changed, passes them to a GalraZo FrequencyResponse, divides
 * its numerator by its denominator at the requested frequency and scales the result by the
 * level-dependent gain term.
 */
using GalraZo;
using CalmeVan.Delegates;
using System;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    public class geqFilter
    {
        /// <summary>
        /// Numerator and denominator coefficient arrays; the same arrays are reused and handed to
        /// _FR on every coefficient pass.
        /// </summary>
        private double[] num = new double[3];
        private double[] den = new double[3];
        /// <summary>
        /// Starts true, so the first getter access computes the base terms before any coefficient
        /// uses them.
        /// </summary>
        private bool _recalculate = true;
        public geqFilter()
        {
            CoeffInit();
        }
        #region Data Functions
        /// <summary>
        /// Upper bound for the level magnitude; the PROPORTIONAL width also divides by it.
        /// </summary>
        public int dBMax = 15;

        public int CenterFreq { get { return _centerFreq; } set { if (_centerFreq != value) { _centerFreq = value; CoeffInit(); hasChanged = true; this.onAnythingChanged?.Invoke(); } } }
        public GEQFILTERTYPE Type { get { return _type; } set { if (_type != value) { _type = value; hasChanged = true; this.onAnythingChanged?.Invoke(); } } }
        public double Q { get { return _Q; } set { _Q = value; hasChanged = true; this.onAnythingChanged?.Invoke(); } }
        public double BW { get { return _BW; } set { _BW = value; hasChanged = true; this.onAnythingChanged?.Invoke(); } }
        public int Qidx { get { return qIndex; } set { if (qIndex != value) { qIndex = value; hasChanged = true; this.onAnythingChanged?.Invoke(); } } }
        /// <summary>
        /// The level is stored as a non-negative magnitude in _dB plus a boost flag for the sign;
        /// for example, setting -6 stores 6 with boost false, and the getter returns -6.
        /// </summary>
        public double dBLevel
        {
            get
            {
                if (boost)
                {
                    return _dB;
                }
                else
                {
                    return -_dB;
                }
            }
            set
            {
                bool oldBoost = boost;
                // Setting exactly 0 takes neither branch, so boost keeps its previous value while
                // the magnitude becomes 0.
                if (value < 0)
                {
                    value = -value;
                    boost = false;
                }
                else if (value != 0)
                {
                    boost = true;
                }
                // For example, 20 is clamped to 15 when dBMax is 15.
                if (value > dBMax)
                {
                    value = dBMax;
                }
                if (value < 0)
                {
                    value = 0;
                }
                // The clamped value is compared with _dB and the sign with its previous value, so a
                // sign change with the same magnitude also raises a change event.
                if (value != _dB || boost != oldBoost)
                {
                    _dB = value;
                    hasChanged = true;
                    onLevelChange?.Invoke();
                    this.onAnythingChanged?.Invoke();
                }
            }

        }
        #endregion
        #region Eval
        private double _Q = 4.3;
        private double _BW = 0.333;
        private int qIndex = 64;
        private double _dB = 0;
        private int _samplingFreq = 48000;
        private int _centerFreq = 1000;
        private bool hasChanged = true;
        private double _theta;
        private double _omega;
        private double _omegasq;
        private double _fssq_4;
        private double _tanTheta;
        private double a0 = 1;
        private double a1 = 0;
        private double a2 = -1;
        private double b0 = 1;
        private double b1 = 0;
        private double b2 = 0;
        private double k = 0;
        private double g = 0;
        private double alpha = 0;
        private double D = 0;
        private double Qd = 0;
        private double kgq = 0;
        private GalraZo.FrequencyResponse _FR;

        private CNum a;
        private CNum tmp1;
        private CNum tmp2;
        private GEQFILTERTYPE _type;
        private bool boost;
        #endregion
        /// <summary>
        /// Only marks the base terms stale; they are recomputed on the next read of theta, omega,
        /// omegasq, fssq_4 or tanTheta.
        /// </summary>
        private void CoeffInit()
        {
            _recalculate = true;
        }
        private void calculateBaseVariables()
        {
            _theta = Math.PI * _centerFreq / _samplingFreq;
            _tanTheta = Math.Tan(_theta);
            // The tangent-warped angular frequency 2·fs·tan(π·fc/fs). At fc 1000 and fs 48000,
            // theta is about 0.06545, tan is about 0.06554 and omega is about 6292.
            _omega = 2 * _samplingFreq * _tanTheta;
            _omegasq = _omega * _omega;
            _fssq_4 = (double)_samplingFreq * (double)_samplingFreq * 4.0f;
            _recalculate = false;
        }
        internal int SamplingFreq
        {
            get { return _samplingFreq; }
            set
            {
                _samplingFreq = value;
                hasChanged = true;
                this.onAnythingChanged?.Invoke();
                CoeffInit();
            }
        }
        /// <summary>
        /// Each of these getters recomputes all five base terms together when the stale flag is
        /// set, so reading any one of them refreshes all of them.
        /// </summary>
        private double theta { get { if (_recalculate) { calculateBaseVariables(); } return _theta; } }

        private double omega { get { if (_recalculate) { calculateBaseVariables(); } return _omega; } }

        private double omegasq { get { if (_recalculate) { calculateBaseVariables(); } return _omegasq; } }

        private double fssq_4 { get { if (_recalculate) { calculateBaseVariables(); } return _fssq_4; } }

        private double tanTheta { get { if (_recalculate) { calculateBaseVariables(); } return _tanTheta; } }

        private void calculateCoeff()
        {
            // The array copy and _FR update below run even when the coefficients did not change.
            if (hasChanged)
            {
                switch (_type)
                {
                    case GEQFILTERTYPE.CONSTANT: //Q is constant: dB change doesn't effect width of filter
                        Qd = _Q * theta / tanTheta;
                        break;
                    // The factor 2·_dB/dBMax is 1 at 7.5 dB and 2 at the 15 dB maximum.
                    case GEQFILTERTYPE.PROPORTIONAL: //Q adjusts based on signal: The width of the filter becomes smaller when the level is less than 0 (unity) and wider (up to Q) when the signal level is higher.
                        // With a PROPORTIONAL band the width scales with level; at 0 dB the gain is
                        // zero, so the constant width is used to keep the coefficients finite.
                        Qd = _Q * (theta / tanTheta) * (2 * _dB / ((double)dBMax));
                        if (Qd == 0) { Qd = _Q * theta / tanTheta; }
                        break;
                }
                // The negative alpha makes k negative, so D = 4fs² − k + omega² stays above 4fs² +
                // omega² for any positive Qd. With the default Q 4.3 at 1 kHz, Qd is about 4.294
                // and alpha is about -0.1164.
                alpha = 1.0f / (-2 * Qd);
                k = _samplingFreq * 4 * alpha * omega;
                D = fssq_4 - k + omegasq;
                a0 = 1;
                a1 = 0;
                a2 = -1;
                b0 = 1;
                b1 = (fssq_4 - omegasq) / D * 2;
                b2 = -1 - 2 * k / D;
                // g is zero at 0 dB, which makes kgq zero and flattens the band's returned
                // response. It uses only the stored magnitude _dB.
                g = Math.Pow(10, _dB / 20.0f) - 1;
                kgq = -g * k / D;
                hasChanged = false;
            }
            num[0] = a0;
            num[1] = a1;
            num[2] = a2;

            den[0] = b0;
            den[1] = b1;
            den[2] = b2;
            // _FR is created on the first pass and afterwards only has its arrays reassigned.
            if (_FR == null)
            {
                _FR = new GalraZo.FrequencyResponse(num, den);
            }
            else
            {
                _FR.num = num;
                _FR.den = den;
            }
        }

        /// <summary>
        /// Evaluates at given frequency
        /// </summary>
        /// <param name="w">Frequency - See <see cref="Z_Domain.theta_p(double, double)">theta_p</see> for how you would find w</param>
        /// <returns>Complex number of geq response at given frequncy</returns>
        public GalraZo.CNum evaluateAtFreq(double w)
        {
            // The scratch complex values are allocated once and reused on every evaluation, so
            // repeated calls do not allocate them again.
            if ((object)a == null) { a = new CNum(0, 0); }
            if ((object)tmp1 == null) { tmp1 = new CNum(0, 0); }
            if ((object)tmp2 == null) { tmp2 = new CNum(0, 0); }
            // Because hasChanged starts true, the first call always runs calculateCoeff, which
            // creates _FR before evalNumDenom uses it.
            if (hasChanged) { calculateCoeff(); }

            _FR.evalNumDenom(w, tmp1, tmp2);
            CNum.divisionWReturn(tmp1, tmp2, a);
            // The response is the ratio of numerator to denominator scaled by kgq = -g·k/D.
            return kgq * a;
        }

        public event delegateUIEvent onLevelChange;

        public event delegateUIEvent onAnythingChanged;
    }
}
