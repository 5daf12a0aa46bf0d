using UnityEngine;

/// <summary>
/// A screen or window made by UIManager: OnLoad once after the prefab is made, OnShow before it
/// shows, OnHide before it hides.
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

    // Show or Hide, unless it already is so.
    internal void SetShown(bool value)
    {
        if (value != InShowing())
        {
            if (value)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }
    }
}
