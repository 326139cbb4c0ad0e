using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void FirstLaunchShowsTheDailyBonusAtDayOne()
	{
		string screen = Game.Launch();

		Assert.Contains("== DailyBonus ==", screen);
		Assert.DoesNotContain("== MainMenu ==", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("CurentDayBonus"));
		Assert.Contains("Day 7/Gift(Clone)/Text: Day 7", screen);
		Assert.DoesNotContain("Day 1/", screen);
	}
}
