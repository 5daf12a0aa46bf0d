/// <summary>
/// Achievement counts: finished, and finished but not yet rewarded.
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
        return finished - rewarded;
    }

    public static void ShowAchUI()
    {
        if (GetRewardAchCount() > 0)
        {
            UIManager.GetUI<AchUIMgr>().Show();
        }
    }
}
