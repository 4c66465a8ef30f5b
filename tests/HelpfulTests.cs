/*
 * Checks Helpful's pure helpers without a graphics device: colour names, number mapping and
 * shaping, ranges, layout vectors, Vector2 serialization and Swap.
 */
using System.IO;
using Helpful;
using Microsoft.Xna.Framework;
using Xunit;

public class HelpfulTests
{
	[Fact]
	public void Colors()
	{
		Assert.Equal(Color.White, Color.Navy.GetContrastingTextColor());
		Assert.Equal(Color.Black, Color.Yellow.GetContrastingTextColor());
		// The hex name puts alpha first (#AARRGGBB), as new Color(1, 2, 3) gives #FF010203 below.
		// Unnamed colours fall back to it.
		Assert.Equal("#FF6495ED", Color.CornflowerBlue.GetHexName());
		Assert.Equal("Cornflower Blue", Color.CornflowerBlue.GetName());
		Assert.Equal("#FF010203", new Color(1, 2, 3).GetName());
	}

	[Fact]
	public void DoubleMapWithRanges()
	{
		var range = new RangeF(10, 20);
		Assert.True(15.0.IsBetween(10, 20));
		Assert.False(21.0.IsBetween(range));
		// MapFrom gives a value's fraction across a range, and MapTo undoes it: 12.5 is 0.25 of
		// 10..20.
		Assert.Equal(0.5, 15.0.MapFrom(10, 20));
		Assert.Equal(0.25, 12.5.MapFrom(range));
		Assert.Equal(15, 0.5.MapTo(10, 20));
		Assert.Equal(12.5, 0.25.MapTo(range));
		Assert.Equal(0.5, 0.25.Triangle());
		Assert.Equal(0.5, 0.75.Triangle());
		Assert.Equal(0, 0.4.StepAt(0.5));
		// The step includes its threshold: 0.5 gives 1 and 0.4 gives 0.
		Assert.Equal(1, 0.5.StepAt(0.5));
		Assert.Equal(1, 1.5.Clamp());
		Assert.Equal(0, (-0.5).Clamp());
		Assert.Equal(10, 5.0.Clamp(10, 20));
		Assert.Equal(20, 25.0.Clamp(10, 20));
		Assert.Equal(1, 1.0.Pulse());
		Assert.Equal(0, 1.5.Pulse());
		Assert.Equal(0.5, 0.5.ClampOff());
		Assert.Equal(0, (-0.5).ClampOff());
		// Sawtooth keeps the fraction and wraps negatives into 0..1: -0.25 gives 0.75. The
		// comparison uses 10 decimal places to allow float error.
		Assert.Equal(0.7, 1.7.Sawtooth(), 10);
		Assert.Equal(0.75, (-0.25).Sawtooth(), 10);
	}

	[Fact]
	public void RangeFContinues()
	{
		var after = RangeF.StartLength(new RangeF(5, 2), 3);
		// Continuing 5→2 by length 3 starts at its end and keeps its direction: 2 - 3 = -1.
		Assert.Equal((2f, -1f), (after.start, after.end));
		var end = RangeF.StartEnd(new RangeF(0, 4), 9);
		Assert.Equal((4f, 9f), (end.start, end.end));
	}

	[Fact]
	public void LayoutVectorInside()
	{
		var half = new LayoutVector(new LayoutScalar(0.5f, 10), new LayoutScalar(0.5f, -10.5f));
		// The expected values are relative × size + absolute: 0.5*100+10 = 60 and 0.5*60-10.5 =
		// 19.5.
		Assert.Equal(new Vector2(60, 19.5f), half.Inside(new Vector2(100, 60)));
		Assert.Equal(new Point(60, 19), half.Inside(new Point(100, 60)));
		// The Point results expect fractions dropped toward zero: 19.5 gives 19 and -10.5 gives
		// -10.
		Assert.Equal(new Point(10, -10), half.Inside(new Point(0, 0)));
		// A rectangle adds its position: 50+100+10 = 160 and 10+30-10.5 = 29.5.
		Assert.Equal(new Vector2(160, 29.5f), half.Inside(new Rectangle(50, 10, 200, 60)));

		var sum = half + new Vector2(5, 5);
		Assert.Equal(new Vector2(65, 24.5f), sum.Inside(new Vector2(100, 60)));
		Assert.Equal(new Vector2(5, 5), (sum - half).Inside(new Vector2(100, 60)));
	}

	[Fact]
	public void Vector2WrittenAndReadBack()
	{
		var stream = new MemoryStream();
		new BinaryWriter(stream).Write(new Vector2(1.5f, -2));
		// The stream is rewound so that the reader starts at the written bytes.
		stream.Position = 0;
		Assert.Equal(new Vector2(1.5f, -2), new BinaryReader(stream).ReadVector2());
	}

	[Fact]
	public void Swap()
	{
		int a = 1, b = 2;
		Helpers.Swap(ref a, ref b);
		Assert.Equal((2, 1), (a, b));
	}
}
