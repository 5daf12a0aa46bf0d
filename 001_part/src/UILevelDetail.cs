/// <summary>
/// The chosen level's window: its number, goal and suggested speed. Go goes to the pre-race
/// screen, or plays a story level at once with the selected car.
/// </summary>
public class UILevelDetail : UIBase
{
    public static bool isRace = true;

    public UILabel seqLabel;
    public UILabel goalLabel;
    public UILabel speedLabel;
    public UIButton goBtn;
    public UIButton closeBtn;

    public override void OnLoad()
    {
        base.OnLoad();
        EventDelegate.Add(goBtn.onClick, Go);
        EventDelegate.Add(closeBtn.onClick, UIGlobal.PopOut);
    }

    public override void OnShow()
    {
        base.OnShow();
        seqLabel.text = RaceLevel.instance.seq;
        goalLabel.text = RaceLevel.instance.goal;
        speedLabel.text = RaceLevel.instance.suggestSpeed;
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
