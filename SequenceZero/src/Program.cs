/*
 * Runs the game until it exits, then disposes of it.
 */
namespace SequenceZero {
	static class Program {
		static void Main() {
			using (var game = new SequenceZeroGame())
				game.Run();
		}
	}
}
