using Holoville.HOTween;

public class UITipDefine
{
    // The arrow's bobbing, started by UITip, killed by ArrowHint.
    public static Tweener Arrow_Tweener;
}
