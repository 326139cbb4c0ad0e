/*
 * Game state that shows the daily return bonus window on Enable and hides it on Disable.
 */
using UnityEngine;

public class DailyReturnBonusState : IState
{
    public void Enable()
    {
        Core.Instance.UIM.ShowWindow(UIWindows.DAILY_RETURN_BONUS, true);
    }

    public void Disable()
    {
        Core.Instance.UIM.ShowWindow(UIWindows.DAILY_RETURN_BONUS, false);
    }
}
