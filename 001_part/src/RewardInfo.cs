using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The result of a race, sent with EventKey.AccountInfo: the grade and what the settlement shows.
/// </summary>
public class RewardInfo
{
    public GKRewardLevel RewardLevel;
    public int coins;
    public int missionCoins;
    public List<RewardProp> chests = new List<RewardProp>();
}
