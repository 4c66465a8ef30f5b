/*
 * Reads and writes a Vector2 as two singles, X then Y, so reads must match this order.
 */
using System.IO;
using Microsoft.Xna.Framework;

namespace Helpful
{
	public static class BinaryReadWriteXNATypeExtensions
	{
		public static Vector2 ReadVector2(this BinaryReader br)
		{
			Vector2 v;
			v.X = br.ReadSingle();
			v.Y = br.ReadSingle();
			return v;
		}

		public static void Write(this BinaryWriter bw, Vector2 v)
		{
			bw.Write(v.X);
			bw.Write(v.Y);
		}
	}
}
