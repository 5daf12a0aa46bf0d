/*
 * Finds or builds a bubble named UITip with a Label child under the given parent and sets its
 * text. It places the bubble 160 units from the ArrowHint arrow, opposite the direction arrowDir
 * picks. It then replaces the one shared bobbing tween with an endless yoyo that moves the arrow
 * 12 units toward the target and back. An empty message hides the bubble.
 */
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// The tutorial's text bubble, one "UITip" object under the tutorial beside the hint arrow, which
/// it sets bobbing toward its target.
/// </summary>
public class UITip
{
    private readonly GameObject bubble;

    public UITip(Transform parent, string msg, int arrowDir)
    {
        Transform t = parent.Find("UITip");
        if (t == null)
        {
            t = new GameObject("UITip").transform;
            UIGlobal.AddChild(t, parent);
            t.gameObject.AddComponent<UISprite>().spriteName = "tip_bubble";
            Transform label = new GameObject("Label").transform;
            UIGlobal.AddChild(label, t);
            label.gameObject.AddComponent<UILabel>();
        }
        bubble = t.gameObject;
        UIGlobal.GetChildWidget<UILabel>(t, "Label").text = msg;

        // Indexed by ArrowDirection.
        Vector3 toTarget = new[] { Vector3.left, Vector3.right, Vector3.up, Vector3.down }[arrowDir];
        Transform arrow = parent.GetComponentInChildren<ArrowHint>(true).arrow.transform;
        // For arrowDir 1 (right), the bubble sits 160 units left of the arrow.
        t.localPosition = arrow.localPosition - toTarget * 160f;
        if (UITipDefine.Arrow_Tweener != null)
        {
            UITipDefine.Arrow_Tweener.Kill();
        }
        UITipDefine.Arrow_Tweener = HOTween.To(arrow, 0.4f, new TweenParms()
            .NewProp("localPosition", toTarget * 12f, true)
            .Ease(EaseType.EaseInOutSine)
            .Loops(-1, LoopType.Yoyo));
        SetContentActive(msg.Length > 0);
    }

    public void SetContentActive(bool value)
    {
        bubble.SetActive(value);
    }
}
