/*
 * Loads every UI path in preloads through UIManager, passing false, when Load is called. instance
 * points at the component that ran Awake most recently.
 */
using UnityEngine;

class UIPreload : MonoBehaviour
{
    public string[] preloads;
    public static UIPreload instance = null;
    void Awake()
    {
        instance = this;
    }
    public void Load()
    {
        // An unset array loads nothing.
        if (preloads == null)
        {
            return;
        }
        for (int i = 0; i < preloads.Length; i++)
        {
            LoadUIAt(preloads[i]);
        }
    }
    public void LoadUIAt(string path)
    {
        UIManager.Instance.LoadUI(path, false);
    }
}
