/*
 * Main menu state: shows the menu window and fills its record label from the saved Record value.
 */
using UnityEngine;

public class MenuState : IState
{
    MainMenuePanel menu;
	public void Enable()
	{

		Core.Instance.UIM.ShowWindow(UIWindows.MAIN_MENU,true);
        menu = (MainMenuePanel)Core.Instance.UIM.GetWindow(UIWindows.MAIN_MENU);
		// PlayerPrefs.GetInt returns 0 when no Record has been saved.
		menu.record.text = PlayerPrefs.GetInt("Record").ToString();
	}

    public void Disable()
    {
        Core.Instance.UIM.ShowWindow(UIWindows.MAIN_MENU, false);
    }
}
