/// <summary>
/// Window identifiers passed to the UI manager's ShowWindow and GetWindow.
/// </summary>
public enum UIWindows
{
    MAIN_MENU,
    PLAY_MENU,
    DAILY_RETURN_BONUS,
    PAUSE,
    GAME_OVER,
    GIFT
}
