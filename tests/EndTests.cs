/*
 * Tests the end of a round and the screens around it: pause, restart, the menu, game over, and
 * when the record and coins reach the prefs. Most tests start from ScoreFifteen, and
 * Board.FillTheBoard forces a game over. Each test reads the host's printed screen and the output
 * collected by Game.Said.
 */
using UnityEngine;
using Xunit;

public class EndTests
{
	/// <summary>A round with 15 points from merging three fives.</summary>
	static void ScoreFifteen(int record = 0)
	{
		Board.Play(20, record);
		Board.Deal(5);
		Board.MergeAt(2, 0);
		// Three fives merge at streak 1, so 5 x 3 dice x 1 gives 15 points.
		Assert.Equal(15, Core.Instance.PM.currentPoints);
	}

	[Fact]
	public void PauseShowsOverTheRoundResumesSwitchesTheSoundAndCloseLogs()
	{
		Board.Play();
		string screen = Host.Click("Pause");
		Assert.Contains("== PlayScreen ==", screen);
		Assert.Contains("== Pause ==\nbuttons: Resume, Restart, Menu, Sound, Close\n", screen);

		Assert.Contains("buttons: Resume, Restart, Menu, Sound [sound off], Close", Host.Click("Sound"));
		// The Sound button switches the listener's volume between 1 and 0.
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("Sound [sound on]", Host.Click("Sound"));
		Assert.Equal(1, AudioListener.volume);

		Host.Click("Close");
		Assert.Contains("OnCloseClick", Game.Said());
		screen = Host.Click("Resume");
		Assert.DoesNotContain("== Pause ==", screen);
		Assert.Contains("== PlayScreen ==", screen);
	}

	[Fact]
	public void RestartStartsAFreshRound()
	{
		ScoreFifteen();
		// Coins go from 50 to 40 because the first Trash costs 10, so the restarted round shows
		// 40.
		Core.Instance.PM.coins = 50;
		Host.Click("Trash");
		// This die gives the board check after Restart a cell that has to be cleared.
		Board.Put(0, 3, 2);
		Host.Click("Pause");

		string screen = Host.Click("Restart");

		Assert.DoesNotContain("== Pause ==", screen);
		// Points go back to 0 and the trash price back to 10, while the record of 15 stays.
		Assert.Contains("Points: 0\nRecord: 15\nCoins: 40\nTrashPrice: 10\n", screen);
		Assert.All(Board.Field.cells, cell => Assert.Equal(0, cell.cost));
	}

	[Fact]
	public void MenuFromPauseOpensTheMenuAndHidesTheBoard()
	{
		Board.Play();
		Host.Click("Pause");

		string screen = Host.Click("Menu");

		Assert.StartsWith("== MainMenu ==", screen);
		Assert.DoesNotContain("== Pause ==", screen);
		Assert.False(BackgroundUpdate.myAddress.field.activeSelf);
	}

	[Fact]
	public void FillingTheBoardEndsTheRoundAndTheCountEndsOnThePoints()
	{
		// The stored record of 10 is below the round's 15, so game over shows the record raised to
		// 15.
		ScoreFifteen(10);
		string screen = Board.FillTheBoard();

		Assert.Contains("== GameOver ==\nScore: 15\nRecord: 15\nbuttons: Play, Menu, Store, Rate, Share\n", screen);
		Assert.DoesNotContain("== PlayScreen ==", screen);
		Assert.Contains("ads: interstitial", Game.Said());

		Host.Click("Store");
		Assert.Contains("open url: market://details?id=", Game.Said());
		Host.Click("Rate");
		Host.Click("Share");
		// Store's address was already read at 540; Rate and Share each print only a sound here.
		Assert.Equal("sound: figure put\nsound: figure put\n", Game.Said());
	}

	[Fact]
	public void AGameOverWithNoPointsShowsZero()
	{
		ScoreFifteen();
		Board.FillTheBoard();
		Host.Click("Play");

		// Play after game over resets the points, so the second filled board ends at 0.
		Assert.Contains("Score: 0\n", Board.FillTheBoard());
	}

	[Fact]
	public void PlayAfterGameOverStartsAFreshRound()
	{
		ScoreFifteen();
		Board.FillTheBoard();

		string screen = Host.Click("Play");

		Assert.DoesNotContain("== GameOver ==", screen);
		Assert.Contains("Points: 0\nRecord: 15\n", screen);
		Assert.All(Board.Field.cells, cell => Assert.Equal(0, cell.cost));
	}

	[Fact]
	public void TheRecordAndCoinsAreStoredWhenTheGameOverPanelClosesAndTheMenuShowsTheRecord()
	{
		ScoreFifteen();
		Core.Instance.PM.coins = 33;
		Board.FillTheBoard();

		Assert.Contains("== MainMenu ==\nRecord: 15\n", Host.Click("Menu"));
		Assert.Equal(15, PlayerPrefs.GetInt("Record"));
		Assert.Equal(33, PlayerPrefs.GetInt("Coins"));
		// Relaunch reads the record back from the prefs file, which shows that it was written.
		Assert.Contains("Record: 15", Game.Relaunch());
	}

	[Fact]
	public void TheRecordIsStoredAtQuit()
	{
		ScoreFifteen();

		// Relaunch quits the running game before starting again, and the menu does not open in
		// between, so the 15 must have been saved on quitting.
		Assert.Contains("== MainMenu ==\nRecord: 15\n", Game.Relaunch());
	}
}
