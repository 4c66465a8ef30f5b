/*
 * Pairs two layout scalars, each holding a relative fraction and an absolute offset, and resolves
 * them against a size or rectangle into concrete coordinates, with per-axis addition and
 * subtraction.
 */
using Microsoft.Xna.Framework;

namespace Helpful
{
	public struct LayoutVector
	{
		public LayoutScalar X, Y;
		
		public LayoutVector(LayoutScalar x, LayoutScalar y)
		{
			this.X = x;
			this.Y = y;
		}
		
		public LayoutVector(Vector2 v) : this((LayoutScalar)v.X, (LayoutScalar)v.Y)
		{}
		
		public static implicit operator LayoutVector(Vector2 v)
		{
			return new LayoutVector(v);
		}
		
		public static LayoutVector operator +(LayoutVector a, LayoutVector b)
		{
			return new LayoutVector(a.X + b.X, a.Y + b.Y);
		}
		
		public static LayoutVector operator -(LayoutVector a, LayoutVector b)
		{
			return new LayoutVector(a.X - b.X, a.Y - b.Y);
		}
		
		/// <summary>
		/// Each axis resolves as size times relative plus absolute; with relative 0.5, absolute 10
		/// and size 200 the result is 110.
		/// </summary>
		public Vector2 Inside(Vector2 size)
		{
			return new Vector2(
				size.X * this.X.relative + this.X.absolute,
				size.Y * this.Y.relative + this.Y.absolute);
		}
		
		/// <summary>
		/// The int cast truncates toward zero, so a resolved 110.7 becomes 110.
		/// </summary>
		public Point Inside(Point size)
		{
			return new Point(
				(int)(size.X * this.X.relative + this.X.absolute),
				(int)(size.Y * this.Y.relative + this.Y.absolute));
		}
		
		/// <summary>
		/// Same formula, shifted by the rectangle's top-left so the result lands inside the bounds'
		/// coordinate space.
		/// </summary>
		public Vector2 Inside(Rectangle bounds)
		{
			return new Vector2(
				bounds.X + bounds.Width * this.X.relative + this.X.absolute,
				bounds.Y + bounds.Height * this.Y.relative + this.Y.absolute);
		}
		
		public override string ToString()
		{
			return string.Format("{{X:{0}, Y:{1}}}", X.ToString(), Y.ToString());
		}
		
		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode();
		}
	}
}
