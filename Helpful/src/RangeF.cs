/*
 * Immutable float interval whose start may exceed end. The static builders chain a new range onto
 * a previous one's end, and Circle spans minus pi to pi radians.
 */
using Microsoft.Xna.Framework;

namespace Helpful
{
    public struct RangeF
    {
        public static readonly RangeF Circle = new RangeF(-MathHelper.Pi, MathHelper.Pi);
        public static readonly RangeF HalfCircle = new RangeF(0.0f, MathHelper.Pi);

        public readonly float start, end;

        public RangeF( float start, float end )
        {
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// Starts at the previous end and keeps its direction: after 5..2, a length of 3 gives
        /// 2..-1.
        /// </summary>
        public static RangeF StartLength( RangeF startAfter, float length )
            => new RangeF(startAfter.end, startAfter.end + (length * (startAfter.end < startAfter.start ? -1 : 1)));
        public static RangeF StartEnd( RangeF startAfter, float end )
            => new RangeF(startAfter.end, end);

        public static RangeF StartLength( float start, float length )
            => new RangeF(start, start + length);
        public static RangeF StartEnd( float start, float end )
            => new RangeF(start, end);
    }
}
