/*
 * Builds evenly spaced axis ticks. The span and then the step are rounded to 1, 2, 5 or 10 times a
 * power of ten. Ticks run from the step multiple at or below the minimum to the one at or above
 * the maximum, and the number of decimals the step needs is reported.
 */
using System;
using System.Collections.Generic;

namespace Perception.ZENLELIX.XYDisplay
{
    public class NiceScale
    {
        public static double[] Make(double minVal, double maxVal, int ticks, out int nFractionalDigits)
        {
            return Make(minVal, maxVal, ticks, false, out nFractionalDigits);
        }

        public static double[] Make(double minVal, double maxVal, int ticks, bool addMinMax, out int nFractionalDigits)
        {
            List<double> values = new List<double>();
            if (addMinMax)
                values.Add(minVal);

            // Example: 0 to 97 with 5 ticks rounds the span up to 100, and 100/4 = 25 rounds to a
            // step of 20, so the bounds are 0 and 100 with 0 decimals.
            double step = NiceNum(NiceNum(maxVal - minVal, false) / (ticks - 1), true);
            double lowerBound = Math.Floor(minVal / step) * step;
            double upperBound = Math.Ceiling(maxVal / step) * step;
            nFractionalDigits = (int)Math.Max(-Math.Floor(Math.Log10(step)), 0);
            // The half-step margin keeps floating-point drift from dropping the upper bound, so
            // the example yields 0, 20, ..., 100.
            for (double d = lowerBound; d < upperBound + 0.5 * step; d += step)
                values.Add(d);

            if (addMinMax)
                values.Add(maxVal);

            return values.ToArray();
        }

        private static double NiceNum(double x, bool round)
        {
            // f is the mantissa in [1, 10); round picks the nearest nice value, otherwise the next
            // one at or above f.
            int nExp = (int)Math.Floor(Math.Log10(x));
            double f = x / Math.Pow(10, nExp);

            double nf;
            if (round)
            {
                if (f < 1.5)
                    nf = 1;
                else if (f < 3)
                    nf = 2;
                else if (f < 7)
                    nf = 5;
                else
                    nf = 10;
            }
            else
            {
                if (f <= 1.0)
                    nf = 1.0;
                else if (f <= 2)
                    nf = 2.0;
                else if (f <= 5)
                    nf = 5.0;
                else
                    nf = 10.0;
            }

            return nf * Math.Pow(10, nExp);
        }
    }
}
