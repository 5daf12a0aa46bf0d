using UnityEngine;

/// <summary>
/// The player's achievements as counts kept with the save: how many are finished, and how many of
/// those still wait for their reward; ShowAchUI opens the achievement screen while one waits.
/// </summary>
public class AchDispose
{
    private static int finished;
    private static int rewarded;

    public static int GetFinishAchCount()
    {
        return finished;
    }

    public static int GetRewardAchCount()
    {
        return Mathf.Max(0, finished - rewarded);
    }

    public static void ShowAchUI()
    {
        if (GetRewardAchCount() > 0)
        {
            UIManager.GetUI<AchUIMgr>().Show();
        }
    }
}
