/*
 * A layout length split into a relative part and an absolute part. Adding or subtracting combines
 * the two parts separately, so they never mix.
 */
namespace Helpful
{
	public struct LayoutScalar
	{
		public float relative, absolute;

		public LayoutScalar(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = absolute;
		}

		/// <summary>
		/// A bare float becomes a purely absolute length: (LayoutScalar)5f is {Relative:0,
		/// Absolute:5}.
		/// </summary>
		public static explicit operator LayoutScalar(float absolute)
		{
			return new LayoutScalar(0, absolute);
		}

		public static LayoutScalar operator +(LayoutScalar a, LayoutScalar b)
		{
			return new LayoutScalar(a.relative + b.relative, a.absolute + b.absolute);
		}

		public static LayoutScalar operator -(LayoutScalar a, LayoutScalar b)
		{
			return new LayoutScalar(a.relative - b.relative, a.absolute - b.absolute);
		}

		public override string ToString()
		{
			return string.Format("{{Relative:{0}, Absolute:{1}}}", relative, absolute);
		}
	}
}
