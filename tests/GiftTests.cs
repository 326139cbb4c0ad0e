/*
 * Tests the gift meter on the play screen. Merges fill the meter, a full meter enables the Gift
 * button and plays a sound, and OK adds the panel's coins and empties the meter. Interstitials
 * follow a three-in-four pattern across gifts.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GiftTests
{
	/// <summary>Merges until the gift meter is full; returns the merges it took.</summary>
	static int FillTheMeter()
	{
		int merges = 0;
		// The cap of 20 merges stops the loop if the meter never fills.
		while (!Board.Panel.giftButton.interactable && merges < 20) {
			Board.MergeAt(2, 0);
			merges++;
		}
		return merges;
	}

	[Fact]
	public void MergesFillTheMeterAndTheGiftAddsItsCoins()
	{
		Board.Play(20);
		Board.MergeAt(2, 0);
		Assert.InRange(Board.Panel.gift.fillAmount, 0.1f, 0.12f);
		Assert.DoesNotContain("Gift", Host.Screen().Split("buttons:")[1].Split('\n')[0]);

		// One merge is already counted at 674, so ten merges fill the meter: each adds about a
		// tenth.
		Assert.Equal(10, 1 + FillTheMeter());
		Assert.Equal(1, Board.Panel.gift.fillAmount);
		Assert.True(Board.Panel.gift_effect.activeSelf);
		Assert.Contains("sound: jingle", Game.Said());

		string screen = Host.Click("Gift");
		int coins = int.Parse(Regex.Match(screen, @"== GiftPanel ==\nCoins: (\d+)\nbuttons: OK\n").Groups[1].Value);
		Assert.InRange(coins, 5, 49);

		screen = Host.Click("OK");
		Assert.DoesNotContain("GiftPanel", screen);
		Assert.Equal(20 + coins, PlayerPrefs.GetInt("Coins"));
		Assert.Contains("Coins: " + (20 + coins) + "\n", screen);
		Assert.Equal(0, Board.Panel.gift.fillAmount);
		Assert.False(Board.Panel.giftButton.interactable);
		Assert.False(Board.Panel.gift_effect.activeSelf);
	}

	[Fact]
	public void TheFirstThreeOfEveryFourGiftsShowAnInterstitial()
	{
		Board.Play();
		foreach (bool ad in new[] { true, true, true, false }) {
			FillTheMeter();
			// Clearing the output first makes the check see only this gift's ad.
			Game.Said();
			Host.Click("Gift");
			Host.Click("OK");
			Assert.Equal(ad, Game.Said().Contains("ads: interstitial"));
		}
	}
}
