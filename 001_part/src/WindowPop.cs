using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The windows popped over the screen, last in first out, with a mask behind the top one. poping
/// hears true when a window pops in and false when one pops out.
/// </summary>
public class WindowPop
{
    private const string MaskName = "PopMask";
    private const string MaskSprite = "mask";

    private static WindowPop mInstance;

    public static WindowPop instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new WindowPop();
            }
            return mInstance;
        }
    }

    public Action<bool> poping;

    private readonly List<GameObject> windows = new List<GameObject>();
    private GameObject mask;

    public void PopIn(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        windows.Remove(obj);
        windows.Add(obj);
        ShowMask(true, obj);
        UIBase ui = obj.GetComponent<UIBase>();
        if (ui != null)
        {
            if (!ui.InShowing())
            {
                ui.Show();
            }
        }
        else
        {
            obj.SetActive(true);
        }
        if (poping != null)
        {
            poping(true);
        }
    }

    public void PopOut()
    {
        windows.RemoveAll(w => w == null);
        if (windows.Count == 0)
        {
            return;
        }
        GameObject obj = windows[windows.Count - 1];
        windows.RemoveAt(windows.Count - 1);

        UIBase ui = obj.GetComponent<UIBase>();
        if (ui != null)
        {
            if (ui.InShowing())
            {
                ui.Hide();
            }
        }
        else
        {
            obj.SetActive(false);
        }

        if (windows.Count > 0)
        {
            ShowMask(true, windows[windows.Count - 1]);
        }
        else
        {
            ShowMask(false, obj);
        }

        UIPopup popup = ui as UIPopup;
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
        if (!value)
        {
            if (mask != null)
            {
                mask.SetActive(false);
            }
            return;
        }
        if (mask == null)
        {
            mask = new GameObject(MaskName);
            UISprite sprite = mask.AddComponent<UISprite>();
            sprite.spriteName = MaskSprite;
            sprite.width = UIManager.activeWidth;
            sprite.height = Screen.height;
            mask.AddComponent<BoxCollider>();
        }
        if (obj != null)
        {
            mask.transform.SetParent(obj.transform.parent, false);
            mask.layer = obj.layer;
            UIWidget widget = obj.GetComponent<UIWidget>();
            if (widget != null)
            {
                mask.GetComponent<UISprite>().depth = widget.depth - 1;
            }
        }
        mask.SetActive(true);
    }
}
