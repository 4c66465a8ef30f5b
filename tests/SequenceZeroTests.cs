/*
 * Checks that starting the game filled Shared with its batches, fonts and icons.
 */
using SequenceZero;
using Xunit;

[Collection("Game")]
public class SequenceZeroTests
{
	[Fact]
	public void GameLoadsSharedContent()
	{
		// GameFixture has started the game, whose LoadContent fills Shared
		Assert.NotNull(Shared.sb);
		Assert.NotNull(Shared.lb);
		var small = Shared.smallFont.MeasureString("Sequence").X;
		Assert.True(small > 0);
		// The large font must measure wider than the small one on the same text.
		Assert.True(Shared.largeFont.MeasureString("Sequence").X > small);
		Assert.All(new[] { Shared.naught, Shared.cross, Shared.tick, Shared.flag }, Assert.NotNull);
	}
}
