/// <summary>
/// The race's end: not revived, it ends as not passed.
/// </summary>
public class GKManager
{
    public static void SetRevive(bool value)
    {
        if (!value)
        {
            RewardInfo info = new RewardInfo();
            info.RewardLevel = GKRewardLevel.notPass;
            EventManager.SendEvent(EventKey.AccountInfo, info);
        }
    }
}
