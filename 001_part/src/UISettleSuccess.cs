using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The settlement of a won race: the grade, the coins and the chests won (ResultControl's UIOpenChest); it is
/// done when every chest is opened: coins from chests are added as they open, the other props when
/// all are open. Next goes to the pre-race screen of the next level (the chapters when the next
/// level is in another chapter), Back to the chapters.
/// </summary>
public class UISettleSuccess : UISettlement
{
    private const string GradeSpritePrefix = "cup_";

    public UIButton nextBtn;
    public UISprite grade;

    private UIOpenChest openChest;
    private List<RewardProp> chests = new List<RewardProp>();

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(nextBtn.onClick, Next);
    }

    public override void Own(ref RewardInfo info)
    {
        base.Own(ref info);
        grade.spriteName = GradeSpritePrefix + (int)info.RewardLevel;
        if (openChest == null)
        {
            openChest = ResultControl.instance.openChest;
            openChest.gainCoins += GainCoins;
            openChest.allOpened = AllOpened;
        }
        chests = info.chests ?? new List<RewardProp>();
        openChest.Own(chests);
    }

    public override void OnShow()
    {
        base.OnShow();
        if (chests.Count == 0)
        {
            Done();
            return;
        }
        openChest.Show();
    }

    public override void OnHide()
    {
        base.OnHide();
        if (openChest != null)
        {
            openChest.Hide();
        }
    }

    private void GainCoins(int count)
    {
        coinSettlement.Add(count);
        Save.GetPackData().CoinCount += count;
    }

    private void AllOpened()
    {
        PackData pack = Save.GetPackData();
        int shown = Mathf.Min(chests.Count, openChest.max);
        for (int i = 0; i < shown; i++)
        {
            if (chests[i].PropList.Count == 0)
            {
                continue;
            }
            PropInfo prop = chests[i].PropList[0];
            Prop row = CsvTable<Prop>.GetRow(prop.PropId);
            if (row != null && row.Type != (int)PropType.Coin)
            {
                pack.PickProp(prop.PropId, prop.PropCount);
            }
        }
        Done();
    }

    private void Next()
    {
        if (!ResultControl.isUnlockNext && RaceLevel.instance.uiChapter.SelectNextLevel() == GKType.NextLevel)
        {
            Back();
            return;
        }
        ResultControl.instance.ToReady(this);
    }
}
