using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// What the tutorial's hints share: the tween that bobs the arrow (UITip starts it, ArrowHint kills
/// it when the arrow hides).
/// </summary>
public class UITipDefine
{
    public static Tweener Arrow_Tweener;
}
