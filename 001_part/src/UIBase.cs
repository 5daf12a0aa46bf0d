using UnityEngine;

/// <summary>
/// A screen or window made from its prefab by UIManager: OnLoad runs once after the prefab is made,
/// OnShow before it is shown and OnHide before it is hidden.
/// </summary>
public class UIBase : MonoBehaviour
{
    public virtual void OnLoad()
    {
    }

    public virtual void OnShow()
    {
    }

    public virtual void OnHide()
    {
    }

    public void Show()
    {
        OnShow();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        OnHide();
        gameObject.SetActive(false);
    }

    public bool InShowing()
    {
        return gameObject.activeInHierarchy;
    }
}
