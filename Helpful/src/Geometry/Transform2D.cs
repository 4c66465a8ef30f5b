using System;
using Microsoft.Xna.Framework;

namespace Helpful.Geometry
{
	public struct Transform2D
	{
		// Where the unit X and Y axes are taken to
		private Vector2 xAxis, yAxis;

		public static Transform2D CreateRotation(float radians)
		{
			float cos = (float)Math.Cos(radians);
			float sin = (float)Math.Sin(radians);
			return new Transform2D { xAxis = new Vector2(cos, sin), yAxis = new Vector2(-sin, cos) };
		}

		/// <summary>
		/// Transforms a direction: no translation is applied.
		/// </summary>
		public Vector2 RelativeTransform(Vector2 direction)
		{
			return xAxis * direction.X + yAxis * direction.Y;
		}
	}
}
