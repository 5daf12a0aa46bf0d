using UnityEngine;

/// <summary>
/// Small helpers shared by the screens: closing the top window, finding a child widget, parenting a
/// widget, and the sprite names of currencies and car levels.
/// </summary>
public class UIGlobal
{
    public static void PopOut()
    {
        WindowPop.instance.PopOut();
    }

    public static T GetChildWidget<T>(Transform parent, string path) where T : Component
    {
        Transform child = parent.Find(path);
        T widget = child != null ? child.GetComponent<T>() : null;
        if (widget == null)
        {
            Debug.LogError("UIGlobal: no " + typeof(T).Name + " at " + parent.name + "/" + path);
        }
        return widget;
    }

    public static void AddChild(Transform child, Transform parent)
    {
        child.SetParent(parent, false);
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
        child.gameObject.layer = parent.gameObject.layer;
    }

    public static string GetCurrencySpriteName(int costType)
    {
        switch ((MoneyType)costType)
        {
            case MoneyType.Coin:
                return "icon_JinBi";
            case MoneyType.Diamond:
                return "icon_ZuanShi";
            case MoneyType.RMB:
                return "icon_RMB";
            default:
                return string.Empty;
        }
    }

    public static string GetCarLevel(int level)
    {
        return "carLevel_" + level;
    }
}
