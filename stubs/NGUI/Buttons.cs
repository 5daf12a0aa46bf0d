// Stand-in for NGUI (the UI toolkit): UIButtonColor, UIButton and UIEventListener (click and press messages).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Keeps a button's state (no colours drawn here).</summary>
public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Disabled }

    public State state { get; private set; }

    public void SetState(State state, bool instant) => this.state = state;
}

/// <summary>The OnClick message runs onClick (with current set) while enabled and its collider, if any, is on.</summary>
public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled
    {
        get
        {
            Collider col = GetComponent<Collider>();
            return enabled && (col == null || col.enabled);
        }
    }

    public string normalSprite
    {
        set
        {
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null && state == State.Normal)
            {
                sprite.spriteName = value;
            }
        }
    }

    void OnClick()
    {
        if (!isEnabled)
        {
            return;
        }
        UIButton previous = current;
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = previous;
        }
    }
}

/// <summary>Turns the click and press messages an object receives into delegates.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() => onClick?.Invoke(gameObject);

    void OnPress(bool isPressed) => onPress?.Invoke(gameObject, isPressed);

    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}
