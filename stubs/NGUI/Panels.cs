// Stand-in for NGUI (the UI toolkit): UIPanel, UIScrollView, SpringPanel and UIWrapContent (scrolling lists).
using UnityEngine;

/// <summary>A clipped area of UI: scrolling moves it and its clipOffset the opposite way, so the clip stays put.</summary>
public class UIPanel : MonoBehaviour
{
    public delegate void OnClippingMoved(UIPanel panel);

    public OnClippingMoved onClipMove;
    public Vector2 clipOffset;

    internal void MoveTo(Vector3 pos)
    {
        clipOffset -= (Vector2)(pos - transform.localPosition);
        transform.localPosition = pos;
        onClipMove?.Invoke(this);
    }
}

/// <summary>A scrollable panel: MoveRelative scrolls it; a release (OnPress false) after scrolling ends the drag.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Vertical;
    public OnDragNotification onDragFinished;

    bool pressed, dragged;

    public void MoveRelative(Vector3 relative)
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (enabled && panel != null)
        {
            dragged |= pressed;
            panel.MoveTo(transform.localPosition + (movement == Movement.Horizontal ? new Vector3(relative.x, 0f, 0f) : new Vector3(0f, relative.y, 0f)));
        }
    }

    void OnPress(bool isPressed)
    {
        if (!enabled)
        {
            return;
        }
        bool finished = !isPressed && pressed && dragged;
        pressed = isPressed;
        dragged = false;
        if (finished)
        {
            onDragFinished?.Invoke();
        }
    }
}

/// <summary>Springs a panel to target (local position); on arrival switches itself off and calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        float factor = Mathf.Clamp01(strength * RealTime.deltaTime);
        Vector3 after = before + (target - before) * factor;
        bool arrived = factor >= 1f || (target - after).sqrMagnitude < 0.25f;
        if (arrived)
        {
            after = target;
        }
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.MoveTo(after);
        }
        else
        {
            transform.localPosition = after;
        }
        if (arrived)
        {
            enabled = false;
            onFinished?.Invoke();
        }
    }
}

/// <summary>An endless list: children itemSize apart, those leaving one end moved round to the other.</summary>
public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public BetterList<Transform> mChildren = new BetterList<Transform>();

    UIPanel panel;
    bool horizontal;

    void Start() => SortBasedOnScrollMovement();

    void OnDestroy()
    {
        if (panel != null)
        {
            panel.onClipMove -= OnMove;
        }
    }

    void OnMove(UIPanel p) => WrapContent();

    bool CacheScrollView()
    {
        if (panel == null && (panel = NGUITools.FindInParents<UIPanel>(gameObject)) != null)
        {
            panel.onClipMove += OnMove;
        }
        UIScrollView scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        horizontal = scroll != null && scroll.movement == UIScrollView.Movement.Horizontal;
        return panel != null;
    }

    public void SortBasedOnScrollMovement()
    {
        CacheScrollView();
        mChildren.Clear();
        foreach (Transform child in transform)
        {
            mChildren.Add(child);
        }
        mChildren.Sort(horizontal ? (a, b) => a.localPosition.x.CompareTo(b.localPosition.x) : (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        Layout();
    }

    public void Remove(GameObject go)
    {
        mChildren.Remove(go.transform);
        go.transform.parent = null;
        Destroy(go);
        Layout();
    }

    void Layout()
    {
        for (int i = 0; i < mChildren.size; i++)
        {
            mChildren[i].localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        }
        WrapContent();
    }

    // Children more than half the list's length from the clip centre go round.
    void WrapContent()
    {
        if (mChildren.size == 0 || itemSize <= 0 || !CacheScrollView())
        {
            return;
        }
        float extents = itemSize * mChildren.size * 0.5f;
        Vector3 center = transform.InverseTransformPoint(panel.transform.TransformPoint(panel.clipOffset));
        for (int i = 0; i < mChildren.size; i++)
        {
            Transform child = mChildren[i];
            if (child == null)
            {
                continue;
            }
            Vector3 pos = child.localPosition;
            float distance = horizontal ? pos.x - center.x : pos.y - center.y, shift = 0f;
            while (distance + shift < -extents)
            {
                shift += extents * 2f;
            }
            while (distance + shift > extents)
            {
                shift -= extents * 2f;
            }
            if (horizontal)
            {
                pos.x += shift;
            }
            else
            {
                pos.y += shift;
            }
            child.localPosition = pos;
        }
    }
}
