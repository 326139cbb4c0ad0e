/*
 * Checks the menu's banner against the files that the local content server serves. When the banner
 * list is present, exactly one banner shows, and clicking it opens its store page. When the list
 * is moved aside, no banner button appears, yet the team name still loads.
 */
using System.IO;
using Xunit;

public class BannerTests
{
	[Fact]
	public void TheMenuShowsTheServedBannerAndBannerOpensItsGame()
	{
		string screen = MenuTests.Menu();

		Assert.Contains("buttons: Play, MoreGames, NoAds, Sound, Banner [64x48]\n", screen);
		Assert.Equal("Example Studio", URLController.GetInstance().team_name);
		BunnerData banner = Assert.Single(URLController.GetInstance().listBunnerDatas);
		Assert.Equal("1.2", banner.version);

		Host.Click("Banner");
		Assert.Contains("open url: market://details?id=com.example.blocks\n", Game.Said());
	}

	[Fact]
	public void WithTheBannerListMissingNoBannerShowsAndNothingBreaks()
	{
		string list = Path.Combine(Game.Content, "StudioBunnerInstruction_android");
		File.Move(list, list + ".away");
		try {
			string screen = MenuTests.Menu();

			Assert.Contains("buttons: Play, MoreGames, NoAds, Sound\n", screen);
			Assert.Empty(URLController.GetInstance().listBunnerDatas);
			Assert.Equal("Example Studio", URLController.GetInstance().team_name);
		} finally {
			// The content folder is shared by every test, so the list is put back even when an
			// assertion fails.
			File.Move(list + ".away", list);
		}
	}
}
