using UnityEngine;

/// <summary>
/// A short message on screen (prefab UI/UINotify) that hides itself after a while.
/// </summary>
public class UINotify : MonoBehaviour
{
    private const float Duration = 2f;

    public UILabel label;

    private float left;

    public static void Show(string msg)
    {
        UINotify notify = UIManager.GetUIObject("UINotify").GetComponent<UINotify>();
        notify.label.text = msg;
        notify.left = Duration;
        notify.gameObject.SetActive(true);
    }

    void Update()
    {
        left -= RealTime.deltaTime;
        if (left <= 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
