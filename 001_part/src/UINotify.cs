using UnityEngine;

/// <summary>
/// A short message on screen: Show puts the text on the notice's label (prefab UI/UINotify, made
/// under the UI root) and the notice hides itself after a while.
/// </summary>
public class UINotify : MonoBehaviour
{
    private const string PrefabName = "UINotify";

    public UILabel label;
    public float duration = 2f;

    private float left;

    public static void Show(string msg)
    {
        GameObject go = UIManager.GetUIObject(PrefabName);
        if (go == null)
        {
            Debug.Log("UINotify: " + msg);
            return;
        }
        UINotify notify = go.GetComponent<UINotify>();
        notify.label.text = msg;
        notify.left = notify.duration;
        go.SetActive(true);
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
