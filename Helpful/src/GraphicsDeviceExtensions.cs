/*
 * Clamps a requested viewport into the back buffer before assigning it, and reports the back
 * buffer size as a Point.
 */
using System.IO.Compression;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Helpful
{
	public static class GraphicsDeviceExtensions
	{
		public static void SafeSetViewport(this GraphicsDevice device, Viewport viewport)
		{
			var pp = device.PresentationParameters;

			// Cropping a negative origin shrinks the size by the same amount, e.g. X = -10, Width
			// = 50 becomes X = 0, Width = 40.
			if (viewport.X < 0)
			{
				viewport.Width += viewport.X;
				viewport.X = 0;
			}
			if (viewport.Y < 0)
			{
				viewport.Height += viewport.Y;
				viewport.Y = 0;
			}

			// An origin past the edge is moved onto the last pixel column or row with size 1.
			if (viewport.X >= pp.BackBufferWidth)
			{
				viewport.X = pp.BackBufferWidth - 1;
				viewport.Width = 1;
			}
			if (viewport.Y >= pp.BackBufferHeight)
			{
				viewport.Y = pp.BackBufferHeight - 1;
				viewport.Height = 1;
			}

			if (viewport.Width <= 0)
				viewport.Width = 1;
			if (viewport.Height <= 0)
				viewport.Height = 1;

			// Final trim keeps the right and bottom edges inside the buffer; earlier steps leave
			// sizes of at least 1.
			if (viewport.X + viewport.Width > pp.BackBufferWidth)
				viewport.Width = pp.BackBufferWidth - viewport.X;
			if (viewport.Y + viewport.Height > pp.BackBufferHeight)
				viewport.Height = pp.BackBufferHeight - viewport.Y;

			device.Viewport = viewport;
		}

		public static Point BackBufferSize(this GraphicsDevice device)
		{
			var pp = device.PresentationParameters;
			return new Point(pp.BackBufferWidth, pp.BackBufferHeight);
		}
	}
}
