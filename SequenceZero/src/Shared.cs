/*
 * Holds the sprite and line batches, two fonts and four textures in static fields, so the rest of
 * the program shares one set of drawing resources.
 */
using Helpful;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SequenceZero {
	static class Shared {
		public static Texture2D naught, cross, tick, flag;
		public static SpriteFont smallFont, largeFont;
		public static SpriteBatch sb;
		public static LineBatch lb;

		/// <summary>
		/// Every field stays null until this runs, so it must be called before any code reads them.
		/// </summary>
		public static void LoadContent(ContentManager content, GraphicsDevice graphicsDevice) {
			lb = new LineBatch(graphicsDevice);
			sb = new SpriteBatch(graphicsDevice);
			largeFont = content.Load<SpriteFont>("LargeText");
			smallFont = content.Load<SpriteFont>("SmallText");
			naught = content.Load<Texture2D>("Naught");
			cross = content.Load<Texture2D>("Cross");
			tick = content.Load<Texture2D>("Tick");
			flag = content.Load<Texture2D>("Flag");
		}
	}
}
