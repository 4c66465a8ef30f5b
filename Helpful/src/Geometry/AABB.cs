using Microsoft.Xna.Framework;

namespace Helpful.Geometry
{
	/// <summary>
	/// An axis-aligned bounding box in Cartesian terms: Y points up, so the bottom is the smaller Y.
	/// </summary>
	public struct AABB
	{
		private Vector2 min, max;

		public AABB(Vector2 min, Vector2 max)
		{
			this.min = min;
			this.max = max;
		}

		public Vector2 CartesBL { get { return min; } }
		public Vector2 CartesTL { get { return new Vector2(min.X, max.Y); } }
		public Vector2 CartesTR { get { return max; } }
		public Vector2 CartesBR { get { return new Vector2(max.X, min.Y); } }
	}
}
