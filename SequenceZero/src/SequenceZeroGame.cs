/*
 * Sets up the graphics device and content root. LoadContent passes them to Shared, and each frame
 * only clears the screen to black.
 */
using Microsoft.Xna.Framework;

namespace SequenceZero {
	class SequenceZeroGame : Game {
		public SequenceZeroGame() {
			new GraphicsDeviceManager(this);
			Content.RootDirectory = "Content";
		}

		protected override void LoadContent() {
			Shared.LoadContent(Content, GraphicsDevice);
		}

		protected override void Draw(GameTime gameTime) {
			GraphicsDevice.Clear(Color.Black);
			base.Draw(gameTime);
		}
	}
}
