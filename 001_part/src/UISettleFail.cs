using UnityEngine;

/// <summary>
/// The settlement of a lost race: the coins, then (after ResultControl's fail guide) Retry goes back
/// to the pre-race screen of the same level, Back to the chapters.
/// </summary>
public class UISettleFail : UISettlement
{
    public UIButton retryBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(retryBtn.onClick, () => ResultControl.instance.ToReady(this));
    }

    public override void OnShow()
    {
        base.OnShow();
        Done();
    }
}
