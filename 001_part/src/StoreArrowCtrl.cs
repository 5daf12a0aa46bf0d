using UnityEngine;

/// <summary>
/// The store's scroll arrows: with more items (ArrowManager.StoreItemNum) than fit in view, the left
/// arrow shows when items lie before the view and the right one when items lie after it. Checked
/// when enabled and after each drag or removal.
/// </summary>
public class StoreArrowCtrl : MonoBehaviour
{
    public GameObject left;
    public GameObject right;
    public UIPanel panel;
    public float itemWidth = 300f;
    public int visibleCount = 3;

    private UIScrollView scroll;

    void Awake()
    {
        if (panel != null)
        {
            scroll = panel.GetComponent<UIScrollView>();
            if (scroll != null)
            {
                scroll.onDragFinished += DragOnFinished;
            }
        }
    }

    void OnEnable()
    {
        DragOnFinished();
    }

    public void DragOnFinished()
    {
        int count = ArrowManager.StoreItemNum;
        float scrolled = panel != null ? panel.clipOffset.x : 0f;
        int first = itemWidth > 0f ? Mathf.Max(0, Mathf.RoundToInt(scrolled / itemWidth)) : 0;
        SetVisible(left, count > visibleCount && first > 0);
        SetVisible(right, count > visibleCount && first + visibleCount < count);
    }

    private static void SetVisible(GameObject arrow, bool value)
    {
        if (arrow != null)
        {
            arrow.SetActive(value);
        }
    }
}
