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

/// <summary>A vertically scrollable panel: MoveRelative scrolls it; a release (OnPress false) after scrolling ends the drag.</summary>
public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragFinished;

    bool pressed, dragged;

    public void MoveRelative(Vector3 relative)
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (enabled && panel != null)
        {
            dragged |= pressed;
            panel.MoveTo(transform.localPosition + new Vector3(0f, relative.y, 0f));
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

    const float Strength = 10f;

    public Vector3 target;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        float factor = Mathf.Clamp01(Strength * RealTime.deltaTime);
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

/// <summary>An endless vertical list: children itemSize apart, those leaving one end moved round to the other.</summary>
public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public BetterList<Transform> mChildren = new BetterList<Transform>();

    UIPanel panel;

    void Start() => SortBasedOnScrollMovement();

    void OnMove(UIPanel p) => WrapContent();

    bool CachePanel()
    {
        if (panel == null && (panel = NGUITools.FindInParents<UIPanel>(gameObject)) != null)
        {
            panel.onClipMove += OnMove;
        }
        return panel != null;
    }

    public void SortBasedOnScrollMovement()
    {
        CachePanel();
        mChildren.Clear();
        foreach (Transform child in transform)
        {
            mChildren.Add(child);
        }
        mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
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
            mChildren[i].localPosition = new Vector3(0f, -i * itemSize, 0f);
        }
        WrapContent();
    }

    // Children more than half the list's length from the clip centre go round.
    void WrapContent()
    {
        if (mChildren.size == 0 || itemSize <= 0 || !CachePanel())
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
            float distance = pos.y - center.y, shift = 0f;
            while (distance + shift < -extents)
            {
                shift += extents * 2f;
            }
            while (distance + shift > extents)
            {
                shift -= extents * 2f;
            }
            pos.y += shift;
            child.localPosition = pos;
        }
    }
}
