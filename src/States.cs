/// <summary>
/// Game states passed to the state machine's Switch method.
/// </summary>
public enum States
{
    MAIN_MENU,
    GAME,
    DAILY_RETURN_BONUS,
    GAMEOVER
}
