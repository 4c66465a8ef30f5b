/*
 * Converts doubles between an absolute interval and a 0-to-1 fraction, and shapes fractions with
 * step, clamp, pulse, triangle and sawtooth curves. MapFrom and MapTo invert each other for the
 * same bounds, so a value can be normalized, shaped, then mapped back out. The RangeF overloads
 * use start and end in place of min and max.
 */
using System;

namespace Helpful
{
    public static class DoubleMapExtensions
    {
        // SIMPLE MAP
        public static bool IsBetween( this double value, double min, double max )
            => (value >= min && value <= max);

        public static bool IsBetween( this double value, RangeF range )
            => (value >= range.start && value <= range.end);

        /// <summary>
        /// Returns how far value lies from min toward max, e.g. 15 in 10..20 gives 5/10 = 0.5.
        /// Values outside the bounds give results below 0 or above 1, and equal bounds divide by
        /// zero, giving infinity or NaN.
        /// </summary>
        public static double MapFrom( this double value, double min, double max )
        {
            // So |min |--Value--| max|
            var above = value - min;
            var range = max - min;

            return above / range;
        }

        public static double MapFrom( this double value, RangeF range )
        {
            // So |min |--Value--| max|
            var above = value - range.start;
            var range_ = range.end - range.start;

            return above / range_;
        }

        public static double MapTo( this double value, double min, double max )
            => min + (max - min) * value;

        public static double MapTo( this double value, RangeF range )
            => range.start + (range.end - range.start) * value;


        // TRANSFORM
        public static double Triangle( this double x )
        {
            // Rises from 0 to 1 over the first half, then falls back: 0.25 gives 0.5, 0.5 gives 1,
            // 0.75 gives 0.5.
            return x < 0.50 ? x * 2 : 2 - (x * 2);
        }

        public static double StepAt( this double value, double at )
            => (value < at ? 0 : 1);

        public static double Clamp( this double value )
        {
            if (value < 0.00)
                return 0;
            if (value > 1)
                return 1;
            return value;
        }

        public static double Clamp( this double value, double min, double max )
        {
            if (value < min)
                return min;
            if (value > max)
                return max;
            return value;
        }

        public static double Pulse( this double value )
        {
            if (value > 1 || value < 0)
                return 0;
            return 1;
        }

        public static double ClampOff( this double value )
        {
            if (value > 1 || value < 0)
                return 0;
            return value;
        }

        public static double Sawtooth( this double value )
        {
            // Get the remainder
            var result = Math.IEEERemainder( value, 1.0 );

            // IEEERemainder rounds to the nearest multiple, so its result lies in -0.5..0.5. For
            // example, 2.7 gives -0.3, which is shifted to 0.7, so outputs end up from 0 up to
            // below 1.
            if (result < 0.0)
                result += 1.0; // If negative, shift the result into the positive range

            return result;
        }
    }
}
