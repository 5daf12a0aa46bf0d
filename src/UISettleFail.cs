/// <summary>
/// The settlement of a lost race: done at once; Retry goes back to the pre-race screen.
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
