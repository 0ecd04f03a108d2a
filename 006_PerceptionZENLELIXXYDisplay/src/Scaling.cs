/*
 * Picks rounded axis limits around a data range. Numbers are split into a mantissa in [1, 10) and
 * a power of ten, and NextHigherInRange steps a mantissa to the next entry of the half-unit table,
 * moving up a decade after 5. NormalizeRange rounds the width up, puts both ends on one scale,
 * ceils the top and centres the spare width. It then slides the span so the input limits stay
 * inside. Comparisons use a relative tolerance instead of exact equality.
 */
namespace Perception.ZENLELIX.XYDisplay
{
    using System;

    public class Scaling
    {
        private int Sign(double dVal)
        {
            if (dVal > 0)
                return 1;
            if (Math.Abs(dVal) < ZEROVALUE)
                return 0;
            return -1;
        }

        /// <summary>
        /// Mantissa steps tried by NextHigherInRange in ascending order; DRangeCount has to match
        /// their number, since the loops are bounded by it.
        /// </summary>
        public static double[] DRanges = new double[] { 1, 1.5, 2, 2.5, 3, 3.5, 4, 4.5, 5 };
        public static long DRangeCount = 9;
        /// <summary>
        /// Magnitudes below ZEROVALUE are treated as zero and not normalized; ERRORRATIO is the
        /// relative tolerance of the comparisons below.
        /// </summary>
        public const double ZEROVALUE = 0.0000000001;
        public const double ERRORRATIO = 0.0001;

        /// <summary>
        /// Equal within ERRORRATIO of the larger magnitude: 1000 and 1000.05 differ by 0.05, under
        /// the 0.1 allowed, so they count as equal.
        /// </summary>
        public static bool EQUAL(double a, double b)
        {
            double fDiff = Math.Abs(a - b);
            double fError = Math.Abs(Math.Max(Math.Abs(a), Math.Abs(b)) * ERRORRATIO);
            if (fDiff <= fError)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only when a is below b by more than the tolerance, so LESSTHEN(9.9995, 10) is
        /// false; the inversions below give the matching greater-than tests.
        /// </summary>
        public static bool LESSTHEN(double a, double b)
        {
            double fDiff = Math.Abs(a - b);
            double fError = Math.Abs(Math.Max(Math.Abs(a), Math.Abs(b)) * ERRORRATIO);

            if ((a < b) && (fDiff > fError))
                return true;
            else
                return false;
        }

        public static bool LEQTHEN(double a, double b)
        {
            double fDiff = Math.Abs(a - b);
            double fError = Math.Abs(Math.Max(Math.Abs(a), Math.Abs(b)) * ERRORRATIO);

            if ((a < b) || (fDiff <= fError))
                return true;
            else
                return false;
        }

        public static bool GREATERTHEN(double a, double b)
        {
            return !LEQTHEN(a, b);
        }

        public static bool GEQTHEN(double a, double b)
        {
            return !LESSTHEN(a, b);
        }

        // This functions normalizes a given number (to its closest log = 1)
        public static bool Normalize(ref double pdNumber, out double pdNormFactor, out long plLogFactor)
        {
            // NaN and infinity return false with factor 1 and exponent 0; near-zero input becomes
            // exactly 0 with the same defaults.
            pdNormFactor = 1;
            plLogFactor = 0;

            if (Double.IsNaN(pdNumber))
                return false;
            if (Double.IsInfinity(pdNumber))
                return false;

            double dStore = pdNumber;

            double dNormFactor = 1;
            long nLogFactor = 0;

            // Don't normalize 0 and small numbers!
            if (Math.Abs(dStore) < ZEROVALUE)
            {
                pdNumber = 0;
                return true;
            }

            bool bNeg = false;
            if (dStore < 0)
            {
                bNeg = true;
                dStore = -dStore;
            }

            // Values of 10 and above are divided by 10 per pass, values below 1 multiplied by 10,
            // and the output times pdNormFactor gives back the input. Example: 250 becomes 2.5
            // with factor 100 and exponent 2.
            double factor = 10.0 / 100;
            long nLogStep = 1;

            if (LESSTHEN(dStore, 1))
            {
                factor = 10.0;
                nLogStep = -1;
            }

            while (!GEQTHEN(dStore, 1) || !LESSTHEN(dStore, 10))
            {
                dNormFactor /= factor;
                nLogFactor += nLogStep;
                dStore *= factor;
            }

            if (bNeg)
                dStore = -dStore;

            pdNumber = dStore;
            pdNormFactor = dNormFactor;
            plLogFactor = nLogFactor;

            return true;
        }

        /** Returns the next higher double of the same magnitude as the input. E.g. NextHigherInRange(3.4) returns 3.5. Multiplies inputs and the resulting normalization factor by 10 until the supplied number fits into the given ranges. Used as a helper function in NormalizeRange.
         @param pdNumber is the number to increment by one in magnitude and normalize to (anchor = last number).
         @param pdNormFactor is the normalization factor of the input parameters.
         @param plLogFactor is the exponent of the order of magnitude for the input value (anchor = last number).
         @return true if the operation was successful, false if unsuccessful.
        */
        public static bool NextHigherInRange(ref double pdNumber, ref double pdNormFactor, ref long plLogFactor)
        {
            if (Double.IsNaN(pdNumber))
            {
                return false; 
            }
            if (Math.Abs(pdNumber) < ZEROVALUE)
            {
                pdNumber = 0;
                pdNormFactor = 1;
                plLogFactor = 0;
                return true;
            }

            double dStore = pdNumber;
            double dNormFactor = 1;
            long nLogFactor = 0;

            bool bNeg = false;
            if (dStore < 0)
            {
                bNeg = true;
                dStore = -dStore;
            }
            // A mantissa already in [1, 10) keeps local factor 1 and exponent 0; these are later
            // folded into the caller's values.
            if (!GEQTHEN(dStore, 1) || (!LESSTHEN(dStore, 10)))
            {
                Normalize(ref dStore, out dNormFactor, out nLogFactor);
            }
            int i = 0;
            // Stops at the first entry not below the mantissa; an equal entry is skipped, so 3.4
            // gives 3.5 while 4.5 gives 5.
            while (i < DRangeCount)
            {
                if (GREATERTHEN(dStore, DRanges[i]))
                    i++;
                else
                    break;
            }

            if (i < DRangeCount)
            {
                if (EQUAL(DRanges[i], dStore))
                    i++;
            }

            // From 5 or above the mantissa wraps to 1 of the next decade, so 7 with factor 1
            // returns 1 with factor 10.
            if (i >= DRangeCount)
            {
                i = 0;
                dNormFactor *= 10;
                nLogFactor++;
            }

            dStore = DRanges[i];
            if (bNeg)
                dStore = -dStore;

            pdNumber = dStore;
            pdNormFactor = pdNormFactor * dNormFactor;
            plLogFactor = plLogFactor + nLogFactor;

            return true;
        }

        public static void swap(ref double a, ref double b)
        {
            double dTmp = a;
            a = b;
            b = dTmp;
        }

        //Normalizes a given range and makes the result a bit nicer.
        public static bool NormalizeRange(ref double pdLow, ref double pdHigh)
        {
            // Equal limits are widened directly: 0 gives -0.1 to 0.1. Otherwise the high end grows
            // by 10% and the low end is 0.9 of that new high, so 5 gives 4.95 to 5.5; for
            // negatives the swap restores order.
            double dMax = pdHigh, dMin = pdLow;

            if (dMax == dMin)
            {
                if (dMax == 0)
                {
                    pdHigh = 0.1;
                    pdLow = -0.1;
                    return true;
                }
                else
                {
                    pdHigh = (1.1) * pdHigh;
                    pdLow = (0.9) * pdHigh;
                    if (pdLow > pdHigh) swap(ref pdLow, ref pdHigh);
                    return true;
                }
            }

            // The width is rounded up to the next table step. Example 3 to 97: a width of 94 is
            // 9.4 times 10 and becomes 1 with factor 100.
            double dWidth = Math.Abs(dMax - dMin);
            double dNormFactor;
            long nLogFactor;
            if (!Normalize(ref dWidth, out dNormFactor, out nLogFactor))
                return false;

            NextHigherInRange(ref dWidth, ref dNormFactor, ref nLogFactor);
            double dWidthNorm = dWidth;

            double dMaxNorm = dMax, dMinNorm = dMin;
            double dMaxNormFactor = 1, dMinNormFactor = 1;
            long nMaxLogFactor = 0, nMinLogFactor = 0;

            if (!Normalize(ref dMaxNorm, out dMaxNormFactor, out nMaxLogFactor))
                return false;
            if (!Normalize(ref dMinNorm, out dMinNormFactor, out nMinLogFactor))
                return false;

            // Ends more than two decades apart collapse the smaller end to 0 or to one unit of
            // opposite sign. Otherwise the end with the larger exponent is rewritten in the
            // other's units, so 97 and 3 share exponent 0.
            long nLogDiff = Math.Abs(nMaxLogFactor - nMinLogFactor);
            bool bMuchDifferent = nLogDiff > 2;

            long nDstPow10;
            double dNormFactorLocal;

            if (nMaxLogFactor == nMinLogFactor)
            {
                nDstPow10 = nMaxLogFactor;
                dNormFactorLocal = dMaxNormFactor;
            }
            else if (nMaxLogFactor < nMinLogFactor)
            {
                if (bMuchDifferent)
                {
                    nDstPow10 = nMinLogFactor - (2);
                    dMinNorm *= (100);
                    dNormFactorLocal = dMinNormFactor / (100);
                    if ((dMaxNorm >= 0 && dMinNorm > 0) || (dMaxNorm <= 0 && dMinNorm < 0))
                        dMaxNorm = 0;
                    else if (dMinNorm > 0)
                        dMaxNorm = -1;
                    else
                        dMaxNorm = 1;
                }
                else
                {
                    nDstPow10 = nMaxLogFactor;
                    dMinNorm = (dMinNorm * dMinNormFactor / dMaxNormFactor);
                    dNormFactorLocal = dMaxNormFactor;
                }
            }
            else // nMinLogFactor < nMaxLogFactor
            {
                if (bMuchDifferent)
                {
                    nDstPow10 = nMaxLogFactor - (2);
                    dMaxNorm *= (100);
                    dNormFactorLocal = dMaxNormFactor / (100);

                    if ((dMinNorm >= 0 && dMaxNorm > 0) || (dMinNorm <= 0 && dMaxNorm < 0))
                        dMinNorm = 0;
                    else if (dMaxNorm > 0)
                        dMinNorm = -1;
                    else
                        dMinNorm = 1;
                }
                else
                {
                    nDstPow10 = nMinLogFactor;
                    dMaxNorm = (dMaxNorm * dMaxNormFactor / dMinNormFactor);
                    dNormFactorLocal = dMinNormFactor;
                }
            }

            bool bInverse = false;
            if (dMaxNorm < dMinNorm)
            {
                swap(ref dMaxNorm, ref dMinNorm);
                bInverse = true;
            }

            // Width and ends are put on one scale, the finer of the two; in the example the width
            // 1 at factor 100 becomes 100.
            if (nLogFactor >= nDstPow10)
                dWidthNorm = (dWidthNorm * dNormFactor / dNormFactorLocal); // normalize the width
            else
            {
                dMaxNorm = (dMaxNorm * dNormFactorLocal / dNormFactor);
                dMinNorm = (dMinNorm * dNormFactorLocal / dNormFactor);
                dNormFactorLocal = dNormFactor;
            }

            // If both ends and the width sit within one decade of the common scale, everything is
            // multiplied by 10 so the rounding below is one digit finer.
            if (nLogDiff < (2) && Math.Abs(nLogFactor - nDstPow10) < (2))
            {
                dMaxNorm *= (10);
                dMinNorm *= (10);
                dWidthNorm *= (10);
                dNormFactorLocal /= (10);
            }

            // A top that is not whole gets one unit beyond its ceiling, e.g. 96.3 becomes 98; 97
            // stays 97.
            double dCeilMax = Math.Ceiling(dMaxNorm);
            if (!EQUAL(dCeilMax, dMaxNorm))
                dCeilMax += 1;

            // If the rounded width, hung from that top, no longer reaches the bottom, the width
            // goes up one more table step.
            if (((dCeilMax - dWidthNorm) > dMinNorm))
            {
                NextHigherInRange(ref dWidth, ref dNormFactor, ref nLogFactor);
                dWidthNorm = (dWidth * dNormFactor / dNormFactorLocal);
            }

            // Half the spare width, truncated to whole units, shifts both ends up: 100 - 94 gives
            // a shift of 3, so 97 and -3 become 100 and 0.
            double dFloorMin = dCeilMax - dWidthNorm;
            int nShift = (int)((dWidthNorm - (dMaxNorm - dMinNorm)) / 2);
            dMaxNorm = (dCeilMax + nShift);
            dMinNorm = (dFloorMin + nShift);
            if (bInverse)
                swap(ref dMaxNorm, ref dMinNorm);

            double fMax = dMaxNorm * dNormFactorLocal;
            double fMin = dMinNorm * dNormFactorLocal;

            // The span keeps its width but is slid so it still contains the input limits; the
            // example ends as 0 to 100.
            if (fMin > pdLow)
            {
                fMax = pdLow + (fMax - fMin);
                fMin = pdLow;
            }
            if (fMax < pdHigh)
            {
                fMin = pdHigh - (fMax - fMin);
                fMax = pdHigh;
            }

            pdHigh = fMax;
            pdLow = fMin;

            return true;
        }

    }
}
