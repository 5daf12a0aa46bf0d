using System.Collections.Generic;

/// <summary>
/// The settlement of a won race: the grade, the coins and ResultControl's chests; done when all
/// chests are open (coins added as each opens, other props at the end). Next goes to the next
/// level's pre-race screen, or to the chapters when it is in another chapter.
/// </summary>
public class UISettleSuccess : UISettlement
{
    public UIButton nextBtn;
    public UISprite grade;

    private UIOpenChest openChest;
    private List<RewardProp> chests;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(nextBtn.onClick, Next);
        openChest = ResultControl.instance.openChest;
        openChest.gainCoins += GainCoins;
        openChest.allOpened = AllOpened;
    }

    public override void Own(ref RewardInfo info)
    {
        base.Own(ref info);
        grade.spriteName = "cup_" + (int)info.RewardLevel;
        chests = info.chests;
        openChest.Own(chests);
    }

    public override void OnShow()
    {
        base.OnShow();
        if (chests.Count == 0)
        {
            Done();
        }
        else
        {
            openChest.Show();
        }
    }

    public override void OnHide()
    {
        base.OnHide();
        openChest.Hide();
    }

    private void GainCoins(int count)
    {
        coinSettlement.Add(count);
        Save.GetPackData().CoinCount += count;
    }

    private void AllOpened()
    {
        for (int i = 0; i < chests.Count && i < openChest.max; i++)
        {
            PropInfo prop = chests[i].PropList[0];
            if (CsvTable<Prop>.GetRow(prop.PropId).Type != (int)PropType.Coin)
            {
                Save.GetPackData().PickProp(prop.PropId, prop.PropCount);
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
