using System.Collections.Generic;

/// <summary>
/// A race's result, sent with EventKey.AccountInfo: the grade, the coins and the chests.
/// </summary>
public class RewardInfo
{
    public GKRewardLevel RewardLevel;
    public int coins;
    public int missionCoins;
    public List<RewardProp> chests = new List<RewardProp>();
}
