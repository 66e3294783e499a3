/*
 * Checks MyMath both ways: at 120 bpm, 2 s equals 4 beats and 10 beats equal 5 s.
 */
using Xunit;

public class MathRulesTests
{
	[Fact]
	public void BeatsAndSecondsConvertBothWays()
	{
		Assert.Equal(4f, MyMath.SecondsToBeats(2f, 120f));
		Assert.Equal(5f, MyMath.BeatsToSeconds(10f, 120f));
	}
}
