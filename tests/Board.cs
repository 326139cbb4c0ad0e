using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>Sets a round up as earlier play would have left it; the game's own code does the rest.</summary>
static class Board
{
	public static Hand Hand { get { return Object.FindObjectOfType<Hand>(); } }
	public static FieldController Field { get { return Object.FindObjectOfType<FieldController>(); } }
	public static GamePlayPanel Panel { get { return (GamePlayPanel)Core.Instance.UIM.GetWindow(UIWindows.PLAY_MENU); } }

	/// <summary>A launch on a day whose bonus was taken, then Play.</summary>
	public static string Play(int coins = 20, int record = 0)
	{
		Game.Launch(() => {
			PlayerPrefs.SetString("ToDayDate", Game.DaysAgo(0));
			PlayerPrefs.SetInt("Coins", coins);
			PlayerPrefs.SetInt("Record", record);
		});
		return Host.Click("Play");
	}

	/// <summary>A die of that value, cloned from the hand's item prefab, lying in cell X,Y.</summary>
	public static void Put(int x, int y, int cost)
	{
		var items = (List<GameObject>)typeof(Hand).GetField("_items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Hand);
		Object.Instantiate(items[cost - 1]).transform.SetParent(Host.CellAt(x, y).transform, false);
		Field.SetCellCost();
	}

	/// <summary>Deals until the hand holds as many dice as values given, then sets their values.</summary>
	public static void Deal(params int[] costs)
	{
		while (Hand.handConteiner.Count != costs.Length)
			Hand.UpdateHand();
		for (int i = 0; i < costs.Length; i++)
			Hand.handConteiner[i].cost = costs[i];
		Host.Wait(0);
	}

	/// <summary>Empties the board, lays two dice equal to the hand's first left of X,Y and drops the hand there.</summary>
	public static string MergeAt(int x, int y)
	{
		foreach (Cell cell in Field.cells)
			cell.DestroyItem();
		Host.Wait(0);
		int cost = Hand.handConteiner[0].cost;
		Put(x - 1, y, cost);
		Put(x - 2, y, cost);
		return Host.Drop(x, y);
	}

	/// <summary>Fills every cell but 5,5 with dice that no two alike touch, then drops a 1 there.</summary>
	public static string FillTheBoard()
	{
		foreach (Cell cell in Field.cells)
			cell.DestroyItem();
		Host.Wait(0);
		foreach (Cell cell in Field.cells.Where(c => c.posX + c.posY < 10))
			Put(cell.posX, cell.posY, (cell.posX + 2 * cell.posY) % 5 + 1);
		Deal(1);
		return Host.Drop(5, 5);
	}
}
