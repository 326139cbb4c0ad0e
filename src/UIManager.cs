/*
 * Registry of the scene's UI panels by window id. Init must run before ShowWindow or GetWindow,
 * which look windows up by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour {
	private Dictionary <UIWindows, IUIWindow> windowsDict;

	public void Init()
	{
		windowsDict = new Dictionary<UIWindows, IUIWindow> ();
		// FindObjectOfType returns the first matching active object, or null when none exists.
		windowsDict.Add (UIWindows.MAIN_MENU, FindObjectOfType <MainMenuePanel>());
		windowsDict.Add (UIWindows.PLAY_MENU, FindObjectOfType <GamePlayPanel>());
		windowsDict.Add (UIWindows.PAUSE, FindObjectOfType <PausePanel> ());
		windowsDict.Add (UIWindows.DAILY_RETURN_BONUS, FindObjectOfType <DailyReturnBonusPanel>());
		windowsDict.Add (UIWindows.GAME_OVER, FindObjectOfType <GameOverPanel>());
		windowsDict.Add (UIWindows.GIFT, FindObjectOfType <BonusPanel>());
	}

	public void ShowWindow(UIWindows windowId, bool isShowWindow )
	{
		if(isShowWindow)
		{
			// An id missing from the dictionary throws KeyNotFoundException.
			windowsDict [windowId].Show();
		}
		else
		{
			windowsDict [windowId].Hide();
		}
	}

	public IUIWindow GetWindow(UIWindows window) {
		return windowsDict [window];
	}
}
