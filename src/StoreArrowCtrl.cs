using UnityEngine;

/// <summary>
/// The store's scroll arrows: left shows while items lie before the view, right while items lie
/// after it; checked when enabled and after each drag or removal.
/// </summary>
public class StoreArrowCtrl : MonoBehaviour
{
    public GameObject left;
    public GameObject right;
    public UIPanel panel;
    public float itemWidth = 300f;
    public int visibleCount = 3;

    void Awake()
    {
        panel.GetComponent<UIScrollView>().onDragFinished += DragOnFinished;
    }

    void OnEnable()
    {
        DragOnFinished();
    }

    public void DragOnFinished()
    {
        int first = Mathf.Max(0, Mathf.RoundToInt(panel.clipOffset.x / itemWidth));
        left.SetActive(first > 0);
        right.SetActive(first + visibleCount < ArrowManager.StoreItemNum);
    }
}
