/*
 * Draws through LineBatch and OverlayBatch into the fixture's 64x64 target and checks single
 * pixels. It also checks batch-state errors, viewport clipping and content services. Every GL call
 * goes through fixture.Run or Render so that it runs on the fixture's thread.
 */
using System;
using Helpful;
using Helpful.Geometry;
using Helpful.Overlay;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[Collection("Game")]
public class DrawingTests
{
	readonly GameFixture fixture;
	LineBatch lb;

	public DrawingTests(GameFixture fixture)
	{
		this.fixture = fixture;
		// Built on the fixture's thread, where the graphics device lives.
		fixture.Run(() => lb = new LineBatch(fixture.game.GraphicsDevice));
	}

	Color[] Lines(Action<LineBatch> draw)
	{
		return fixture.Render(() =>
		{
			lb.Begin();
			draw(lb);
			lb.End();
		});
	}

	/// <summary>
	/// Index into the row-major 64-wide pixel array: (30, 33) is 33*64+30.
	/// </summary>
	static Color At(Color[] pixels, int x, int y) => pixels[y * 64 + x];

	[Fact]
	public void LineBatchDrawsLinesCapsAndDots()
	{
		var pixels = Lines(b =>
		{
			b.Line(new Vector2(16, 32), new Vector2(40, 32), 16, Color.White);
			b.Dot(new Vector2(8, 8), 6, Color.Red);
		});
		// The 16-wide line is centred on y=32, so y=33 is inside it and y=42 is ten pixels off the
		// axis, outside it.
		Assert.Equal(Color.White, At(pixels, 30, 33));
		Assert.Equal(Color.Transparent, At(pixels, 30, 42));
		// The round cap reaches half a width past the end on the axis, but not the corners of its square
		Assert.Equal(Color.White, At(pixels, 46, 32));
		// (46, 32) is 6 from the end point (40, 32), within the cap's radius of 8. (47, 39) is
		// about 9.9 away.
		Assert.Equal(Color.Transparent, At(pixels, 47, 39));
		Assert.Equal(Color.Red, At(pixels, 8, 8));
		// Four pixels below the dot's centre stays clear.
		Assert.Equal(Color.Transparent, At(pixels, 8, 12));
	}

	[Fact]
	public void LineBatchDrawsMoreLinesThanOneBufferHolds()
	{
		var pixels = Lines(b =>
		{
			// 1100 overlapping lines come first, so the white line is drawn only after all of them
			// have been batched, yet it must still show.
			for (int i = 0; i < 1100; i++)
				b.Line(new Vector2(4, 4), new Vector2(10, 4), 2, Color.Red);
			b.Line(new Vector2(20, 40), new Vector2(50, 40), 4, Color.White);
		});
		Assert.Equal(Color.White, At(pixels, 35, 40));
	}

	[Fact]
	public void LineBatchRefusesPointsOutsideABatch()
	{
		fixture.Run(() =>
		{
			// AddPoint before Begin throws, and so does a second Begin without End.
			Assert.Throws<InvalidOperationException>(() => lb.AddPoint(Vector2.Zero, 1, Color.White));
			lb.Begin();
			Assert.Throws<InvalidOperationException>(() => lb.Begin());
		});
	}

	[Fact]
	public void ExtensionShapes()
	{
		var pixels = Lines(b =>
		{
			b.Circle(new Vector2(32, 32), 20, 3, Color.Red);
			b.Arrow(new Vector2(8, 32), new Vector2(48, 32), 12, 3, Color.White);
			b.Rectangle(new AABB(new Vector2(4, 4), new Vector2(60, 8)), 3, Color.Blue);
			b.Line(new LineSegment(new Vector2(8, 58), new Vector2(56, 58)), 3, Color.Green);
		});
		// (51, 32) lies 19 right of the circle's centre, on the 3-wide ring of radius 20. (32, 40)
		// lies 8 below the centre, well inside the ring.
		Assert.Equal(Color.Red, At(pixels, 51, 32));
		Assert.Equal(Color.Transparent, At(pixels, 32, 40));
		// A pixel on the arrowhead, off its shaft
		Assert.Equal(Color.White, At(pixels, 43, 36));
		// Loop closes the rectangle: its last side runs from the bottom right back to the bottom left
		Assert.Equal(Color.Blue, At(pixels, 32, 4));
		Assert.Equal(Color.Blue, At(pixels, 32, 8));
		// The LineSegment overload draws like a line between its two points.
		Assert.Equal(Color.Green, At(pixels, 32, 58));
	}

	[Fact]
	public void OverlayLineShowsItsBackground()
	{
		OverlayBatch overlay = null;
		fixture.Run(() => overlay = new OverlayBatch(fixture.game.GraphicsDevice));
		var pixels = fixture.Render(() =>
		{
			// This projection makes y=0 the top, so overlay coordinates are render-target pixels.
			overlay.Begin(Matrix.CreateOrthographicOffCenter(0, 64, 64, 0, 0, 1));
			overlay.Line(new LineStyle(Color.Red, Color.Blue, 6), new Vector2(8, 32), new Vector2(56, 32));
			overlay.End();
		});
		Assert.Equal(Color.Red, At(pixels, 32, 34));
		// The 6-wide line on y=32 shows red up to y=34 and its blue background at y=35. It is
		// clear by y=37.
		Assert.Equal(Color.Blue, At(pixels, 32, 35));
		Assert.Equal(Color.Transparent, At(pixels, 32, 37));
	}

	[Fact]
	public void SafeSetViewportClipsToTheBackBuffer()
	{
		fixture.Run(() =>
		{
			var device = fixture.game.GraphicsDevice;
			var size = device.BackBufferSize();
			// The test expects an 800x480 back buffer.
			Assert.Equal(new Point(800, 480), size);
			device.SafeSetViewport(new Viewport(-10, -5, size.X + 30, 20));
			var viewport = device.Viewport;
			// The request (-10, -5, 830, 20) is clipped to x from 0 to 800, and y from 0 to 15,
			// since 20 - 5 = 15.
			Assert.Equal(new Rectangle(0, 0, size.X, 15), viewport.Bounds);
		});
	}

	[Fact]
	public void ContentManagerGivesTheGameServices()
	{
		var content = fixture.game.Content;
		Assert.Same(fixture.game.GraphicsDevice, content.GetService<IGraphicsDeviceService>().GraphicsDevice);
		// Both the service lookup and the GraphicsDevice extension must lead to the game's own
		// device.
		Assert.Same(fixture.game.GraphicsDevice, content.GraphicsDevice());
	}
}
