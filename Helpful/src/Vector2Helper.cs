/*
 * Turns an angle into a unit vector measured from +X: 0 gives (1, 0).
 */
using System;
using Microsoft.Xna.Framework;

namespace Helpful
{
	public static class Vector2Helper
	{
		public static Vector2 FromAngle(double radians)
		{
			return new Vector2((float)Math.Cos(radians), (float)Math.Sin(radians));
		}
	}
}
