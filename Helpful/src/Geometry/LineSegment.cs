/*
 * Holds a segment's two end points as plain, mutable public fields.
 */
using Microsoft.Xna.Framework;

namespace Helpful.Geometry
{
	public struct LineSegment
	{
		public Vector2 Start, End;

		public LineSegment(Vector2 start, Vector2 end)
		{
			this.Start = start;
			this.End = end;
		}
	}
}
