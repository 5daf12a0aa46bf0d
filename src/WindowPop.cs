/*
 * Keeps a stack of popped window objects and a single mask, made on first use. PopIn moves an
 * object to the top, puts the mask under the same parent and on the same layer, and shows both.
 * PopOut hides the top window and moves the mask to the new top, or hides it. Then it calls the
 * closed window's closed action and poping.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The windows popped over the screen, last in first out, with a mask behind the top one that pops it
/// out when clicked; poping hears true on each PopIn and false on each PopOut.
/// </summary>
public class WindowPop
{
    public static WindowPop instance = new WindowPop();

    public Action<bool> poping;

    private readonly List<GameObject> windows = new List<GameObject>();
    private GameObject mask;

    public void PopIn(GameObject obj)
    {
        // Removing first keeps each object in the stack only once, so popping in a window that is
        // already open brings it to the top.
        windows.Remove(obj);
        windows.Add(obj);
        ShowMask(true, obj);
        SetShown(obj, true);
        if (poping != null)
        {
            poping(true);
        }
    }

    public void PopOut()
    {
        if (windows.Count == 0)
        {
            return;
        }
        GameObject obj = windows[windows.Count - 1];
        windows.Remove(obj);
        SetShown(obj, false);
        // With the stack empty, the closed window is passed only so the mask takes its parent and
        // layer before being hidden.
        ShowMask(windows.Count > 0, windows.Count > 0 ? windows[windows.Count - 1] : obj);
        UIPopup popup = obj.GetComponent<UIPopup>();
        if (popup != null && popup.closed != null)
        {
            popup.closed();
        }
        if (poping != null)
        {
            poping(false);
        }
    }

    public void ShowMask(bool value, GameObject obj)
    {
        if (mask == null)
        {
            mask = new GameObject("PopMask");
            UISprite sprite = mask.AddComponent<UISprite>();
            sprite.spriteName = "mask";
            sprite.width = UIManager.activeWidth;
            sprite.height = Screen.height;
            mask.AddComponent<BoxCollider>();
            // A click on the mask closes only the top window.
            UIEventListener.Get(mask).onClick = delegate { PopOut(); };
        }
        mask.transform.SetParent(obj.transform.parent, false);
        mask.layer = obj.layer;
        mask.SetActive(value);
    }

    private static void SetShown(GameObject obj, bool value)
    {
        // Objects with a UIBase get their OnShow or OnHide hooks; others are only activated or
        // deactivated.
        UIBase ui = obj.GetComponent<UIBase>();
        if (ui == null)
        {
            obj.SetActive(value);
        }
        else
        {
            ui.SetShown(value);
        }
    }
}
