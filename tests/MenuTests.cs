/*
 * Tests the main menu on a launch whose daily bonus was already taken: the record, the store
 * search, the sound switch and its stored volume, buying ad removal for a thousand coins, and when
 * the ad banner is hidden or shown.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>A launch on a day whose bonus was taken, so the menu opens.</summary>
	internal static string Menu(int coins = 20, int ads = 0)
	{
		return Game.Launch(() => {
			PlayerPrefs.SetString("ToDayDate", Game.DaysAgo(0));
			PlayerPrefs.SetInt("Record", 42);
			PlayerPrefs.SetInt("Coins", coins);
			// Ads 0 means ads are on, and buying ad removal writes 1 here.
			PlayerPrefs.SetInt("Ads", ads);
		});
	}

	[Fact]
	public void MenuShowsTheRecordOpensTheStoreSearchAndSwitchesTheSound()
	{
		Assert.Contains("Record: 42", Menu());

		Host.Click("MoreGames");
		Assert.Contains("open url: market://search?q=pub:Example Studio", Game.Said());

		Host.Click("Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetFloat("AudioVolume", -1));
		Host.Click("Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetFloat("AudioVolume", -1));

		Assert.Contains("== PlayScreen ==", Host.Click("Play"));
	}

	[Fact]
	public void RemoveAdsCannotBeBoughtUnderAThousandCoins()
	{
		Menu(999);
		string screen = Host.Click("NoAds");
		Assert.Contains("RemoveAds/Coins: 999", screen);
		Assert.Contains("buttons: Cancel\n", screen);

		Host.Click("Buy");
		// Under 1000 coins Buy is not on screen, so the host reports that there is nothing to
		// click.
		Assert.Contains("nothing to click: Buy", Game.Said());

		Assert.DoesNotContain("RemoveAds", Host.Click("Cancel"));
	}

	[Fact]
	public void BuyingRemoveAdsTakesAThousandCoinsAndTheNextLaunchShowsNoAds()
	{
		Menu(1000);
		Host.Click("NoAds");
		string screen = Host.Click("Buy");

		Assert.DoesNotContain("RemoveAds", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("Ads"));

		Game.Relaunch();
		// 1000 coins less the 1000 price leaves 0 after the relaunch.
		Assert.Equal(0, Core.Instance.PM.coins);
		Host.Click("Play");
		Assert.DoesNotContain("ads:", Game.Said());
	}

	[Fact]
	public void AdsAreSetUpAtLaunchWithTheBannerHiddenInTheMenuAndShownInARound()
	{
		Menu();
		Assert.Contains("ads: ready\nads: banner hidden\n", Game.Said());

		Host.Click("Play");
		Assert.Contains("ads: banner shown", Game.Said());
		Host.Click("Pause");
		Host.Click("Menu");
		Assert.Contains("ads: banner hidden", Game.Said());
	}
}
