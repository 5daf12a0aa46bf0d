/// <summary>
/// The chosen level's window: Go goes to the pre-race screen, or plays a story level at once
/// with the selected car.
/// </summary>
public class UILevelDetail : UIBase
{
    public static bool isRace = true;

    public UIButton goBtn;
    public UIButton closeBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(goBtn.onClick, Go);
        EventDelegate.Add(closeBtn.onClick, UIGlobal.PopOut);
    }

    private void Go()
    {
        UIGlobal.PopOut();
        if (isRace)
        {
            UIChange.instance.ChangeTo("Ready");
            return;
        }
        UIReady ready = UIManager.GetUI<UIReady>();
        ready.SetCgCar(Save.GetCarData().selected);
        ready.Game();
    }
}
