/*
 * Tests the daily bonus shown at launch. Each test writes the last launch date and bonus day into
 * the prefs, as earlier launches would have. It then checks which screen opens, which day is
 * reached and the coins that Collect or Bonus add.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	/// <summary>A launch the day after the bonus of that day was shown.</summary>
	static string TheDayAfter(int day, int coins = 20)
	{
		// Yesterday's date makes this launch count as the next day, so the stored day moves on by
		// one.
		return Game.Launch(() => {
			PlayerPrefs.SetString("ToDayDate", Game.DaysAgo(1));
			PlayerPrefs.SetInt("CurentDayBonus", day);
			PlayerPrefs.SetInt("Coins", coins);
		});
	}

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

	[Fact]
	public void RelaunchTheSameDayOpensTheMenu()
	{
		Game.Launch();
		string screen = Game.Relaunch();

		Assert.Contains("== MainMenu ==", screen);
		Assert.DoesNotContain("== DailyBonus ==", screen);
	}

	[Fact]
	public void LaunchTheNextDayShowsTheNextDayWithCollectedCoinsBeforeIt()
	{
		string screen = TheDayAfter(3);

		// Day 3 was shown yesterday, so today is day 4.
		Assert.Equal(4, Core.Instance.PM.currentDayBonus);
		Assert.Contains("Day 3/LastCoin(Clone)/Text: Day 3", screen);
		Assert.DoesNotContain("Day 4/", screen);
		Assert.Contains("Day 5/Gift(Clone)/Text: Day 5", screen);
	}

	[Fact]
	public void TheDayAfterDaySevenIsDayOne()
	{
		TheDayAfter(7);

		// The days wrap around after day seven.
		Assert.Equal(1, Core.Instance.PM.currentDayBonus);
	}

	[Fact]
	public void AfterTwoDaysAwayDayOneShowsOnceAndTodayIsKept()
	{
		string screen = Game.Launch(() => {
			// A gap of three days drops the count back to day 1. The menu on relaunch shows that
			// today's date was stored.
			PlayerPrefs.SetString("ToDayDate", Game.DaysAgo(3));
			PlayerPrefs.SetInt("CurentDayBonus", 5);
		});
		Assert.Contains("== DailyBonus ==", screen);
		Assert.Equal(1, Core.Instance.PM.currentDayBonus);

		Assert.Contains("== MainMenu ==", Game.Relaunch());
	}

	[Fact]
	public void CollectAddsFiftyTimesTheDayAndOpensTheMenu()
	{
		TheDayAfter(2, 100);
		string screen = Host.Click("Collect");

		Assert.Contains("== MainMenu ==", screen);
		Assert.DoesNotContain("== DailyBonus ==", screen);
		Game.Relaunch();
		// Today is day 3, so 100 + 50 x 3 = 250. The value is read after a relaunch, which shows
		// that it was saved.
		Assert.Equal(250, Core.Instance.PM.coins);
	}

	[Fact]
	public void BonusAddsThreeHundredTimesTheDayAndStartsARoundThatCanBePlayed()
	{
		TheDayAfter(2, 100);
		string screen = Host.Click("Bonus");

		Assert.Contains("== PlayScreen ==", screen);
		// Today is day 3, so 100 + 300 x 3 = 1000.
		Assert.Contains("Coins: 1000", screen);
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));

		Item first = Board.Hand.handConteiner[0];
		Host.Drop(0, 0);
		Assert.Same(first, Host.CellAt(0, 0).item);
		Assert.DoesNotContain(first, Board.Hand.handConteiner);
		Assert.NotEmpty(Board.Hand.handConteiner);
	}
}
