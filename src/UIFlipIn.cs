/*
 * Fades a sprite to white while moving the widget to start + direction * distance. Both HOTween
 * tweens are built in Start, paused and not auto-killed, so Play can restart them any number of
 * times. Play must come after Start. Awake falls back to this object's own transform when no
 * widget is set.
 */
using Holoville.HOTween;
using UnityEngine;

public class UIFlipIn : MonoBehaviour
{
    public Transform widget;
    UISprite sprite;
    public Vector3 start = Vector3.zero;
    public Vector3 direction = Vector3.zero;
    public float distance = 5;
    public float duration = 1;
    Tweener alphaTween;
    Tweener moveTween;
    void Awake()
    {
        if (widget == null)
        {
            widget = transform;
        }
        sprite = widget.GetComponent<UISprite>();
    }
    void Start()
    {
        alphaTween = HOTween.To(sprite, duration, new TweenParms().AutoKill(false).Prop("Color", Color.white));
        alphaTween.Pause();
        // Example: start (0,0,0), direction (1,0,0) and distance 5 give a target of (5,0,0).
        Vector3 target = start + direction * distance;
        moveTween = HOTween.To(widget, duration, new TweenParms().Prop("position", target).AutoKill(false));
        moveTween.Pause();
    }
    public void Play()
    {
        alphaTween.Restart();
        moveTween.Restart();
    }
}
