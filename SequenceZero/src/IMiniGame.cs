/*
 * Contract for a mini game: Update takes the screen bounds, Draw renders.
 */
using Microsoft.Xna.Framework;

namespace SequenceZero {
	interface IMiniGame {
		void Update(Rectangle screenBounds);
		void Draw();
	}
}
