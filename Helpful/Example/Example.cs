using Helpful;
using Helpful.Geometry;
using Helpful.Overlay;
using Microsoft.Xna.Framework;

namespace HelpfulExample
{
	/// <summary>
	/// Opens a window and draws with Helpful's LineBatch and OverlayBatch each frame.
	/// </summary>
	public class ExampleGame : Game
	{
		LineBatch lineBatch;
		OverlayBatch overlayBatch;

		public ExampleGame()
		{
			new GraphicsDeviceManager(this);
		}

		protected override void LoadContent()
		{
			lineBatch = new LineBatch(GraphicsDevice);
			overlayBatch = new OverlayBatch(GraphicsDevice);
		}

		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.CornflowerBlue);

			lineBatch.Begin();
			lineBatch.Line(new Vector2(50, 50), new Vector2(250, 120), 4, Color.White);
			lineBatch.Circle(new Vector2(400, 240), 80, 3, Color.Yellow);
			lineBatch.Arrow(new Vector2(100, 420), new Vector2(300, 300), 20, 3, Color.Red);
			// Cartesian corners: the bottom is the smaller Y, which is the top of the screen here
			lineBatch.Rectangle(new AABB(new Vector2(550, 300), new Vector2(750, 420)), 3, Color.LimeGreen);
			lineBatch.End();

			var viewport = GraphicsDevice.Viewport;
			overlayBatch.Begin(Matrix.CreateOrthographicOffCenter(0, viewport.Width, viewport.Height, 0, 0, 1));
			overlayBatch.Line(new LineStyle(Color.Orange, Color.Black, 6), new Vector2(500, 60), new Vector2(750, 160));
			overlayBatch.End();

			base.Draw(gameTime);
		}

		static void Main()
		{
			using (var game = new ExampleGame())
				game.Run();
		}
	}
}
