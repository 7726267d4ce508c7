/*
 * Evaluates a second-order rational transfer function at points on the unit circle and returns its
 * magnitude in decibels. evalNum and evalDenom, or evalNumDenom in one pass, fill CNum objects
 * passed in by the caller. magPlot divides those two values, applies the gain and takes 20·log10
 * of the modulus. Results pass through three scratch CNum fields shared by every call, so each
 * value is read out before the next evaluation.
 */
using System;
using System.Collections.Generic;

namespace GalraZo
{
    public class FrequencyResponse
    {
        private double[] numerator;
        private double[] denomenator;
        private double gain = 1;
        /// <summary>
        /// These are reused as output buffers so the per-frequency loop allocates no new CNum
        /// objects; tmp1 also receives the gain-scaled product.
        /// </summary>
        private readonly CNum res = new CNum(0, 0), tmp1 = new CNum(0, 0), tmp2 = new CNum(0, 0); // used for calcs throughout the class

        public FrequencyResponse(double[] num, double[] den)
        {
            this.denomenator = den;
            this.numerator = num;
            this.gain = 1;
        }

        public FrequencyResponse(double[] num, double[] den, double GainCoeff)
        {
            this.denomenator = den;
            this.numerator = num;  
            this.gain = GainCoeff;
        }

        /// <summary>
        /// Both coefficient arrays stay null here, so num and den must be set before any
        /// evaluation.
        /// </summary>
        public FrequencyResponse()
        {}

        public double[] num
        {
            get { return numerator; }
            set { numerator = value; }
        }

        public double[] den
        {
            get { return denomenator; }
            set { denomenator = value; }
        }

        public double Gain
        {
            get { return gain; }
            set { gain = value; }
        }

        /// <summary>
        /// For num {1,2,1}, den {1,0,0} and w = 0, the ratio is 4/1, giving 20·log10(4) ≈ 12.04 dB;
        /// a zero numerator gives negative infinity.
        /// </summary>
        public double[] magPlot(double[] wValues)
        {

            double[] tmp = new double[wValues.Length];
            for (int i = 0; i < wValues.Length; i++)
            {
                evalNumDenom(wValues[i], tmp1, tmp2);
                CNum.divisionWReturn(tmp1, tmp2, res);
                // With unit gain the multiply is skipped and the modulus is computed inline.
                if (this.gain != 1)
                {
                    tmp[i] = 20 * Math.Log10(CNum.abs(CNum.multiplyWReturn(this.gain, res, tmp1)));
                }
                else
                {
                    tmp[i] = 20 * Math.Log10(Math.Sqrt((res.real * res.real) + (res.imaginary * res.imaginary)));
                }
            }

            return tmp;

        }
        
        public List<double> magPlotList(double[] wValues)
        {

            List<double> tmp = new List<double>();
            for (int i = 0; i < wValues.GetLength(0); i++)
            {
                tmp.Add(20 * Math.Log10(CNum.abs(this.gain * evalNum(wValues[i], tmp1) / evalDenom(wValues[i], tmp2))));
            }

            return tmp;

        }

        /// <summary>
        /// Computes b0 + b1·e^(-jw) + b2·e^(-2jw) from the first three coefficients only; a shorter
        /// or null array returns a fresh zero CNum instead of returnVal.
        /// </summary>
        public CNum evalNum(double w, CNum returnVal)
        {
            try
            {
                returnVal.real = numerator[0] + (numerator[1] * Math.Cos(w)) + (numerator[2] * Math.Cos(2 * w));
                returnVal.imaginary = -1 * numerator[1] * Math.Sin(w) - numerator[2] * Math.Sin(2 * w);
                return returnVal;
            }
            catch (Exception)
            {
                return new CNum(0, 0);
            }
        }

        /// <summary>
        /// Computes a0 − a1·e^(-jw) − a2·e^(-2jw), so a1 and a2 enter subtracted, unlike the
        /// numerator terms.
        /// </summary>
        public CNum evalDenom(double w, CNum returnVal)
        {
            try
            {
                returnVal.real = denomenator[0] - (denomenator[1] * Math.Cos(w)) - (denomenator[2] * Math.Cos(2 * w));
                returnVal.imaginary = denomenator[1] * Math.Sin(w) + denomenator[2] * Math.Sin(2 * w);
                return returnVal;
            }
            catch (Exception)
            {
                return new CNum(0, 0);
            }
        }

        /// <summary>
        /// The sines and cosines are computed once and shared by both polynomials; this method has
        /// no catch, so arrays shorter than three throw.
        /// </summary>
        public void evalNumDenom(double w, CNum numRet, CNum denomRet)
        {
            double cos1 = Math.Cos(w);
            double cos2 = Math.Cos(2 * w);
            double sin1 = Math.Sin(w);
            double sin2 = Math.Sin(2 * w);

            numRet.real = this.numerator[0] + (this.numerator[1] * cos1) + (this.numerator[2] * cos2);
            numRet.imaginary = -1 * this.numerator[1] * sin1 - this.numerator[2] * sin2;
            denomRet.real = this.denomenator[0] - (this.denomenator[1] * cos1) - (this.denomenator[2] * cos2);
            denomRet.imaginary = this.denomenator[1] * sin1 + this.denomenator[2] * sin2;
        }
    }
}
