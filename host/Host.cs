// The host program: does for the game's scripts what Unity does for them (README.md). It loads the
// scene, runs frames, delivers a player's clicks and drags, and prints the screen as text after each
// command. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Host
{
	public static void Main()
	{
		Console.Write(Start());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			string[] xy = words.Length > 1 ? words[1].Split(' ') : new string[0];
			switch (words[0]) {
			case "click" when xy.Length > 0:
				Console.Write(Click(words[1]));
				break;
			case "drop" when xy.Length == 2 && int.TryParse(xy[0], out int x) && int.TryParse(xy[1], out int y):
				Console.Write(Drop(x, y));
				break;
			case "wait" when xy.Length == 1 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Console.Write(Wait(seconds));
				break;
			case "quit":
				Quit();
				return;
			default:
				Console.WriteLine("commands: click NAME, drop X Y, wait SECONDS, quit");
				break;
			}
		}
		Quit();
	}

	/// <summary>Launches the game: builds and loads the scene, then runs its first frames.</summary>
	public static string Start()
	{
		Build();
		Engine.Load();
		return Settle();
	}

	/// <summary>Clicks the button of that name that the event system would reach.</summary>
	public static string Click(string name)
	{
		Button button = buttons.LastOrDefault(b => b.name == name && Clickable(b));
		if (button == null)
			Console.WriteLine("nothing to click: " + name);
		else
			button.onClick.Invoke();
		return Settle();
	}

	/// <summary>
	/// Drags the hand onto the board: the first die over cell X,Y, the second beside it as the hand is
	/// turned (0: X+1,Y; 90: X,Y-1; 180: X-1,Y; 270: X,Y+1), as the physics reports it to the dice.
	/// </summary>
	public static string Drop(int x, int y)
	{
		List<Item> dice = hand.handConteiner.ToList();
		if (dice.Count == 0 || !Shown(playScreen.gameObject) || Covered(playScreen.transform)) {
			Console.WriteLine("nothing to drag");
			return Settle();
		}
		int turn = (int)Math.Round(hand.transform.rotation.eulerAngles.z / 90) % 4;
		var over = new List<(Item, Collider2D)>();
		var eventData = new PointerEventData();
		hand.OnBeginDrag(eventData);
		Input.mousePosition = new Vector3(x, y, 0);
		hand.OnDrag(eventData);
		for (int i = 0; i < dice.Count; i++) {
			int cx = x + (i == 0 ? 0 : new[] { 1, 0, -1, 0 }[turn]);
			int cy = y + (i == 0 ? 0 : new[] { 0, -1, 0, 1 }[turn]);
			Cell cell = CellAt(cx, cy);
			if (cell != null) {
				var collider = cell.GetComponent<Collider2D>();
				dice[i].gameObject.SendMessage("OnTriggerStay2D", collider);
				over.Add((dice[i], collider));
			}
		}
		hand.OnEndDrag(eventData);
		foreach ((Item die, Collider2D collider) in over)
			if (die.transform.parent != collider.transform)
				die.gameObject.SendMessage("OnTriggerExit2D", collider);
		return Settle();
	}

	public static string Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += Engine.Step)
			Engine.Frame();
		return Settle();
	}

	/// <summary>Quits as a player closes the game: OnDestroy on all, prefs saved.</summary>
	public static void Quit()
	{
		Engine.Quit();
	}

	/// <summary>Runs frames until no coroutine or Invoke is pending (at most 100 s of game time).</summary>
	static string Settle()
	{
		int frames = 0;
		do {
			Engine.Frame();
		} while (Engine.Busy && ++frames < 6000);
		return Screen();
	}

	public static Cell CellAt(int x, int y) { return field.cells.Find(c => c.posX == x && c.posY == y); }

	/// <summary>Row Y of the board as the screen shows it: each die's value, "." for an empty cell.</summary>
	public static string Row(int y)
	{
		return string.Join(" ", Enumerable.Range(0, field.fieldWidth).Select(x => CellAt(x, y)).Select(c => c == null || c.cost == 0 ? "." : c.cost.ToString()));
	}

	static bool Shown(GameObject panel)
	{
		return panel.activeInHierarchy && panel.GetComponent<CanvasGroup>().alpha > 0;
	}

	static bool Clickable(Button button)
	{
		if (!button.gameObject.activeInHierarchy || !button.enabled || !button.interactable || Covered(button.transform))
			return false;
		for (Transform t = button.transform; t != null; t = t.parent) {
			var group = t.GetComponent<CanvasGroup>();
			if (group != null && (group.alpha == 0 || !group.interactable || !group.blocksRaycasts))
				return false;
		}
		return true;
	}

	/// <summary>Under a shown, raycast-blocking panel later in the scene, or in the menu under the open remove-ads panel.</summary>
	static bool Covered(Transform t)
	{
		int panel = panels.FindIndex(p => t.IsChildOf(p.transform));
		return panels.Skip(panel + 1).Any(p => Shown(p) && p.GetComponent<CanvasGroup>().blocksRaycasts)
			|| removeAds.activeInHierarchy && t.IsChildOf(removeAds.transform.parent) && !t.IsChildOf(removeAds.transform);
	}

	/// <summary>Each visible panel with its texts and clickable buttons; in a round, the board and the hand.</summary>
	public static string Screen()
	{
		var screen = new StringBuilder();
		foreach (GameObject panel in panels.Where(Shown)) {
			screen.AppendLine("== " + panel.name + " ==");
			Texts(panel.transform, "", screen);
			var clickable = buttons.Where(b => Clickable(b) && b.transform.IsChildOf(panel.transform)).Select(b => {
				Sprite sprite = b.GetComponent<Image>().sprite;
				return b.name + (sprite == null ? "" : " [" + (sprite.name ?? sprite.texture.width + "x" + sprite.texture.height) + "]");
			});
			screen.AppendLine("buttons: " + string.Join(", ", clickable));
			if (panel == playScreen.gameObject) {
				for (int y = 0; y < field.fieldHeight; y++)
					screen.AppendLine(Row(y));
				int turn = (int)Math.Round(hand.transform.rotation.eulerAngles.z);
				screen.AppendLine("hand: " + string.Join(" ", hand.handConteiner.Select(i => i.cost)) + (turn == 0 ? "" : ", turned " + turn));
			}
		}
		return screen.ToString();
	}

	static void Texts(Transform parent, string path, StringBuilder screen)
	{
		for (int i = 0; i < parent.childCount; i++) {
			Transform child = parent.GetChild(i);
			if (!child.gameObject.activeInHierarchy)
				continue;
			var text = child.GetComponent<Text>();
			if (text != null)
				screen.AppendLine(path + child.name + ": " + text.text);
			Texts(child, path + child.name + "/", screen);
		}
	}
}
