/*
 * Models a complex number as two public mutable doubles and offers its arithmetic in two styles.
 * The overloaded operators return a new CNum on every call. The static WReturn methods and negate
 * instead overwrite a caller-supplied result object, so a loop can reuse one instance. Overloads
 * that mix a double with a CNum treat the double as a purely real value.
 */
using System;

namespace GalraZo
{
    public class CNum
    {
        /// <summary>
        /// Both parts are writable by anyone holding a reference, which is what lets the WReturn
        /// methods fill in an existing instance.
        /// </summary>
        public double real;
        public double imaginary;

        private CNum()
        {
            this.real = 0;
            this.imaginary = 0;
        }
        /// <summary>
        /// Builds a value from polar form, with theta in radians: r=2 and theta=π/2 give about 0 +
        /// 2j, the real part being tiny rather than zero because Math.Cos(π/2) is not exact.
        /// </summary>
        public static CNum CNumEx(double r, double theta) {
            return new CNum(r * Math.Cos(theta),r * Math.Sin(theta)); 
        }

        public CNum(double real, double imaginary)
        {
            this.real = real;
            this.imaginary = imaginary;
        }

        /*
         OPERATIONS
         */

        public static CNum operator +(CNum c1, CNum c2)
        {
            return new CNum(c1.real + c2.real, c1.imaginary + c2.imaginary);
        }

        public static CNum operator +(double c1, CNum c2)
        {
            return new CNum(c1 + c2.real, c2.imaginary);
        }
        public static CNum operator +(CNum c2, double c1)
        {
            return new CNum(c2.real + c1, c2.imaginary);
        }
        public static CNum operator -(CNum c2, double c1)
        {
            return new CNum(c2.real - c1, c2.imaginary);
        }
        /// <summary>
        /// Only the real part is subtracted from the double and the imaginary part is just negated:
        /// 5 - (2+3j) = 3 - 3j.
        /// </summary>
        public static CNum operator -(double c1, CNum c2)
        {
            return new CNum(c1 - c2.real, -c2.imaginary);
        }
        public static CNum operator -(CNum c1, CNum c2)
        {
            return new CNum(c1.real - c2.real, c1.imaginary - c2.imaginary);
        }
        public static CNum operator *(CNum c1, CNum c2)
        {
            // (a+bj)(c+dj) = (ac-bd) + (ad+bc)j, so (1+2j)(3+4j) gives -5 + 10j.
            return new CNum(c1.real * c2.real - c1.imaginary * c2.imaginary, c1.real * c2.imaginary + c1.imaginary * c2.real);
        }
        public static CNum operator *(double a, CNum c1)
        {
            return new CNum(a * c1.real, a * c1.imaginary);
        }
        public static CNum operator *(CNum c1, double a)
        {
            return new CNum(a * c1.real, a * c1.imaginary);
        }
        public static CNum operator /(CNum c1, CNum c2)
        {
            // Multiplies by the conjugate of c2 and divides by its squared magnitude:
            // (1+2j)/(3+4j) gives (3+8)/25 = 0.44 and (6-4)/25 = 0.08. A zero c2 throws nothing;
            // for a finite c1 both parts come out NaN.
            return new CNum((c1.real * c2.real + c1.imaginary * c2.imaginary) / (c2.real * c2.real + c2.imaginary * c2.imaginary), (c1.imaginary * c2.real - c1.real * c2.imaginary) / (c2.real * c2.real + c2.imaginary * c2.imaginary));
        }
        public static CNum operator /(CNum c1, double a)
        {
            return new CNum(c1.real / a, c1.imaginary / a);
        }
        public static CNum operator /(double a, CNum c1)
        {
            // a/c is a times the conjugate of c over |c|², so 2/(1+1j) has denMag 2 and gives 1 -
            // 1j.
            double denMag = (c1.real * c1.real + c1.imaginary * c1.imaginary);
            return new CNum(a * c1.real / denMag, -a * c1.imaginary / denMag);
        }

        public override string ToString()
        {
            // The parentheses keep a negative imaginary part readable, as in 1 + j*(-2).
            return string.Format("{0} + j*({1})", real, imaginary);
        }

        /*
          AUTRE OPERATIONS
          */

        public static bool operator ==(CNum c1, CNum c2) // Egal
        {
            // Uses exact double comparison and is false whenever either side is null, so two nulls
            // compare unequal here and != reports them as different.
            return !ReferenceEquals(c1, null) && !ReferenceEquals(c2, null) && c1.real == c2.real && c1.imaginary == c2.imaginary;
        }
        public static bool operator !=(CNum c1, CNum c2) // Différent
        {
            return !(c1 == c2);
        }
        public static CNum operator -(CNum c1) // Nombre opposé
        {
            return new CNum(-c1.real, -c1.imaginary);
        }
        public override bool Equals(object obj)
        {
            bool b = false;
            try
            {
                // A null obj throws on GetType, which the catch absorbs, leaving b false; a
                // different runtime type also gives false.
                if (obj.GetType() == this.GetType())
                {
                    b = (CNum)obj == this;
                }
            }
            catch (Exception)
            {
            }

            return b;
        }
        public override int GetHashCode()
        {
            // Truncates the sum of the parts, so 1.7 + 2.5j hashes to 4; equal values share a
            // hash, while 1+3j and 3+1j collide.
            return (int)(this.real + this.imaginary);
        }



        /*
        FONCTIONS
        -> WReturn pour éviter des allocations de mémoires successives
        */
        public static CNum negateWReturn(CNum c1, CNum result)
        {
            // Each WReturn method writes into result and returns that same object so calls can be
            // nested. Here result may be c1 itself, since each part reads only its own input part.
            result.real = -c1.real;
            result.imaginary = -c1.imaginary;
            return result;
        }
        public static CNum addWReturn(CNum c1, CNum c2, CNum result)
        {
            result.real = c1.real + c2.real;
            result.imaginary = c1.imaginary + c2.imaginary;
            return result;
        }
        public static CNum addWReturn(double c1, CNum c2, CNum result)
        {
            result.real = c2.real + c1;
            result.imaginary = c2.imaginary;
            return result;
        }
        public static CNum addWReturn(CNum c2, double c1, CNum result)
        {
            result.real = c2.real + c1;
            result.imaginary = c2.imaginary;
            return result;
        }
        public static CNum subWReturn(CNum c2, double c1, CNum result)
        {
            result.real = c2.real - c1;
            result.imaginary = c2.imaginary;
            return result;
        }
        public static CNum subWReturn(double c1, CNum c2, CNum result)
        {
            result.real = c1 - c2.real;
            result.imaginary = -c2.imaginary;
            return result;
        }
        public static CNum subWReturn(CNum c1, CNum c2, CNum result)
        {
            result.real = c1.real - c2.real;
            result.imaginary = c1.imaginary - c2.imaginary;
            return result;
        }
        public static CNum multiplyWReturn(CNum c1, CNum c2, CNum result)
        {
            // result must not be c1 or c2, because result.real is overwritten before the next line
            // reads c1.real and c2.real again.
            result.real = c1.real * c2.real - c1.imaginary * c2.imaginary;
            result.imaginary = c1.real * c2.imaginary + c1.imaginary * c2.real;
            return result;
        }
        public static CNum multiplyWReturn(double a, CNum c1, CNum result)
        {
            result.real = a * c1.real;
            result.imaginary = a * c1.imaginary;
            return result;
        }
        public static CNum multiplyWReturn(CNum c1, double a, CNum result)
        {
            result.real = a * c1.real;
            result.imaginary = a * c1.imaginary;
            return result;
        }
        public static CNum divisionWReturn(CNum num, CNum den, CNum result)
        {
            // This is the same conjugate formula as the / operator, with the same rule: result
            // must differ from num and den, since result.real changes before the imaginary line
            // reads them.
            double denMag = (den.real * den.real + den.imaginary * den.imaginary);
           result.real =(num.real * den.real + num.imaginary * den.imaginary) /denMag;
           result.imaginary = (num.imaginary * den.real - num.real * den.imaginary) / denMag;
            return result;
        }
        public static CNum divisionWReturn(CNum c1, double a, CNum result)
        {
            result.real=(c1.real / a);
            result.imaginary=(c1.imaginary / a);
            return result;
        }
        public static CNum divisionWReturn(double a, CNum c1, CNum result)
        {
            double denMag = (c1.real * c1.real + c1.imaginary * c1.imaginary);
            // Both parts go into locals before result is touched, so result may be c1 itself.
            double re = a * c1.real / denMag;
            double im = -a * c1.imaginary / denMag;
            result.real = re;
            result.imaginary = im;
            return result;
        }

        /// <summary>
        /// Same work as negateWReturn, with no return value.
        /// </summary>
        public static void negate(CNum c1, CNum result)
        {
            result.real = -c1.real;
            result.imaginary = -c1.imaginary;
        }
       
        public static Double abs(CNum c1)
        {
            // Magnitude as the root of the summed squares: 3 + 4j gives 5.
            return Math.Sqrt(c1.real * c1.real + c1.imaginary * c1.imaginary);
        }

        /// <summary>
        /// Retourne le conjugué du Complexe c1
        /// </summary>
        /// <param name="c1">CNum</param>
        /// <returns>CNum : Le conjugué</returns>
        public static CNum complexConjugate(CNum c1)
        {
            return new CNum(c1.real, -1 * c1.imaginary);
        }
        /// <summary>
        /// Renvoie l'angle du complexe
        /// </summary>
        /// <param name="c1">CNum</param>
        /// <returns>Double : en radians</returns>
        public static Double angle(CNum c1)
        {
            // The result stays within -π..π. A zero real part gives ±π/2, or 0 for 0+0j.
            return Math.Atan2(c1.imaginary, c1.real);
        }
    }
}
