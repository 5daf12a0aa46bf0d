using UnityEngine;

/// <summary>
/// The race's end conditions: after the revive offer the race goes on (revived) or ends as not
/// passed, sending AccountInfo with a notPass RewardInfo to the result flow.
/// </summary>
public class GKManager
{
    public static void SetRevive(bool value)
    {
        if (value)
        {
            ToolLog.Log(LogUser.All, "revived: the race goes on");
            return;
        }
        RewardInfo info = new RewardInfo();
        info.RewardLevel = GKRewardLevel.notPass;
        EventManager.SendEvent(EventKey.AccountInfo, info);
    }
}
