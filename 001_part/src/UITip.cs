using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// The tutorial's text bubble: one bubble object (a sprite with a label) under the tutorial, placed
/// beside the hint arrow on the side it points from; making a UITip reuses the bubble, sets its text
/// and starts the arrow bobbing toward its target.
/// </summary>
public class UITip
{
    private const string BubbleName = "UITip";
    private const string LabelName = "Label";
    private const string BubbleSprite = "tip_bubble";
    private const float BubbleGap = 160f;
    private const float BobDistance = 12f;
    private const float BobTime = 0.4f;

    private readonly GameObject bubble;

    public UITip(Transform parent, string msg, int arrowDir)
    {
        Transform t = parent.Find(BubbleName);
        if (t == null)
        {
            bubble = new GameObject(BubbleName);
            t = bubble.transform;
            t.SetParent(parent, false);
            bubble.layer = parent.gameObject.layer;
            bubble.AddComponent<UISprite>().spriteName = BubbleSprite;
            GameObject labelObj = new GameObject(LabelName);
            labelObj.transform.SetParent(t, false);
            labelObj.layer = bubble.layer;
            labelObj.AddComponent<UILabel>();
        }
        else
        {
            bubble = t.gameObject;
        }
        t.Find(LabelName).GetComponent<UILabel>().text = msg;

        Vector3 toTarget = Toward((ArrowDirection)arrowDir);
        ArrowHint hint = parent.GetComponentInChildren<ArrowHint>(true);
        Transform arrow = hint != null && hint.arrow != null ? hint.arrow.transform : null;
        if (arrow != null)
        {
            t.localPosition = arrow.localPosition - toTarget * BubbleGap;
            Bob(arrow, toTarget);
        }
        SetContentActive(!string.IsNullOrEmpty(msg));
    }

    public void SetContentActive(bool value)
    {
        if (bubble != null)
        {
            bubble.SetActive(value);
        }
    }

    private static Vector3 Toward(ArrowDirection dir)
    {
        switch (dir)
        {
            case ArrowDirection.Left:
                return Vector3.left;
            case ArrowDirection.Right:
                return Vector3.right;
            case ArrowDirection.Top:
                return Vector3.up;
            case ArrowDirection.Bottom:
                return Vector3.down;
            default:
                return Vector3.zero;
        }
    }

    private static void Bob(Transform arrow, Vector3 toTarget)
    {
        if (UITipDefine.Arrow_Tweener != null)
        {
            UITipDefine.Arrow_Tweener.Kill();
        }
        UITipDefine.Arrow_Tweener = HOTween.To(arrow, BobTime, new TweenParms()
            .NewProp("localPosition", toTarget * BobDistance, true)
            .Ease(EaseType.EaseInOutSine)
            .Loops(-1, LoopType.Yoyo));
    }
}
