/*
 * Tests play on the 6 x 6 board: placing the hand, drops that are sent back, three or more equal
 * dice merging into the placed one with chained upgrades and points, the explosion from merging
 * sevens, rotating a pair, and the trash price rising until the coins run short.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void ARoundStartsEmptyAndADropOnEmptyCellsPlacesTheHandAndDealsAnother()
	{
		string screen = Board.Play(20, 42);
		Assert.Contains("Points: 0\nRecord: 42\nCoins: 20\nTrashPrice: 10\n", screen);
		Assert.Equal(36, Board.Field.cells.Count);
		// An empty board prints six rows of six dots.
		Assert.Equal(6, screen.Split('\n').Count(line => line == ". . . . . ."));
		Assert.InRange(Board.Hand.handConteiner.Count, 1, 2);

		Board.Deal(3, 5);
		Item first = Board.Hand.handConteiner[0];
		// Unturned, the second die lands one cell to the right, so 3 goes to 2,2 and 5 to 3,2.
		Host.Drop(2, 2);

		Assert.Equal(". . 3 5 . .", Host.Row(2));
		Assert.Same(first, Host.CellAt(2, 2).item);
		Assert.DoesNotContain(first, Board.Hand.handConteiner);
		Assert.NotEmpty(Board.Hand.handConteiner);
	}

	[Fact]
	public void ADropOnATakenCellOrOffTheBoardSendsTheDiceBack()
	{
		Board.Play();
		Board.Put(0, 0, 4);
		Board.Deal(1);
		Item die = Board.Hand.handConteiner[0];

		// The cell is taken, so the die goes back into the hand with the hand as its parent.
		Host.Drop(0, 0);
		Assert.Equal("4 . . . . .", Host.Row(0));
		Assert.Same(die, Board.Hand.handConteiner.Single());
		Assert.Same(Board.Hand.transform, die.transform.parent);

		Board.Deal(1, 2);
		// The pair's second die would land at 6,1, off the six-wide board, so both dice return to
		// the hand.
		Host.Drop(5, 1);
		Assert.Equal(". . . . . .", Host.Row(1));
		Assert.Equal(2, Board.Hand.transform.childCount);
	}

	[Fact]
	public void ThreeEqualDiceMergeIntoThePlacedOneAndTheUpgradedDieMergesAgain()
	{
		Board.Play();
		Board.Put(0, 0, 2);
		Board.Put(1, 0, 2);
		Board.Put(3, 0, 3);
		Board.Put(3, 1, 3);
		Board.Deal(2);

		// The 2 joins the twos at 0,0 and 1,0 to make a 3 at 2,0. That 3 then touches the threes
		// at 3,0 and 3,1, which makes a 4.
		Host.Drop(2, 0);

		Assert.Equal(". . 4 . . .", Host.Row(0));
		Assert.Equal(". . . . . .", Host.Row(1));
		// 2 x 3 dice x streak 1, then 3 x 3 dice x streak 2.
		Assert.Equal(24, Core.Instance.PM.currentPoints);
		Assert.Equal("24", Board.Panel.currentPoints.text);
		Assert.Equal(4, Board.Field._max);
		Assert.Contains(Board.Hand.openedItem, item => item.GetComponent<Item>().cost == 4);
	}

	[Fact]
	public void AGroupOfTwoDoesNotMerge()
	{
		Board.Play();
		Board.Put(0, 0, 2);
		Board.Deal(2);

		Host.Drop(1, 0);

		Assert.Equal("2 2 . . . .", Host.Row(0));
		Assert.Equal(0, Core.Instance.PM.currentPoints);
	}

	[Fact]
	public void MergingSevensExplodesTheEightNeighboursAndTheEffectsRemoveThemselves()
	{
		Board.Play();
		Board.Put(0, 1, 7);
		Board.Put(1, 1, 7);
		Board.Put(2, 0, 5);
		Board.Put(3, 2, 1);
		Board.Put(4, 1, 6);
		Board.Deal(7);

		// The three sevens clear the eight cells around 2,1, taking the 5 and the 1. The 6 at 4,1
		// is two cells away, so it stays.
		Host.Drop(2, 1);

		Assert.Equal(". . . . . .", Host.Row(0));
		Assert.Equal(". . . . 6 .", Host.Row(1));
		Assert.Equal(". . . . . .", Host.Row(2));
		// 56 x (streak 1 + 1).
		Assert.Equal(112, Core.Instance.PM.currentPoints);
		Assert.NotNull(Object.FindObjectOfType<FXAutoDestroy>());
		// The effects are gone after one second of game time.
		Host.Wait(1);
		Assert.Null(Object.FindObjectOfType<FXAutoDestroy>());
	}

	[Fact]
	public void RotateTurnsThePairAndTheNextDropLandsTheSecondDieAbove()
	{
		Board.Play();
		Board.Deal(3, 5);

		// After the 90-degree turn the second die lies above, so the 5 goes to 2,1 and the 3 to
		// 2,2.
		Assert.Contains("hand: 3 5, turned 90", Host.Click("Rotate"));
		Host.Drop(2, 2);

		Assert.Equal(". . 5 . . .", Host.Row(1));
		Assert.Equal(". . 3 . . .", Host.Row(2));
	}

	[Fact]
	public void RotateDoesNothingWithOneDie()
	{
		Board.Play();
		Board.Deal(3);

		Assert.EndsWith("hand: 3\n", Host.Click("Rotate"));
	}

	[Fact]
	public void TrashDealsANewHandForARisingPriceUntilTheCoinsAreShort()
	{
		Board.Play(100);
		// From 100 coins, 10 + 15 + 20 + 25 + 25 = 95 are spent, leaving 5. The price stops rising
		// at 25.
		foreach (int price in new[] { 10, 15, 20, 25, 25 }) {
			Assert.Contains("TrashPrice: " + price + "\n", Host.Screen());
			Item die = Board.Hand.handConteiner[0];
			Host.Click("Trash");
			Assert.DoesNotContain(die, Board.Hand.handConteiner);
		}
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));

		// With 5 coins left against a price of 25, the Trash button is gone.
		Assert.DoesNotContain("Trash", Host.Click("Trash").Split("buttons:")[1].Split('\n')[0]);
	}
}
