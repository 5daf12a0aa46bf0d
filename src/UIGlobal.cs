/*
 * Static helpers for the screens: closing the top popped window, finding a widget by child path,
 * parenting a transform with its local transform reset and the parent's layer, and building sprite
 * names for currencies and car levels.
 */
using UnityEngine;

/// <summary>
/// Helpers shared by the screens.
/// </summary>
public class UIGlobal
{
    private static readonly string[] currencySprites = { "", "icon_JinBi", "icon_ZuanShi", "icon_RMB" };

    public static void PopOut()
    {
        WindowPop.instance.PopOut();
    }

    public static T GetChildWidget<T>(Transform parent, string path) where T : Component
    {
        // Find gives null for a missing path, and calling GetComponent on that then throws.
        return parent.Find(path).GetComponent<T>();
    }

    public static void AddChild(Transform child, Transform parent)
    {
        child.SetParent(parent, false);
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
        child.gameObject.layer = parent.gameObject.layer;
    }

    // Indexed by MoneyType.
    public static string GetCurrencySpriteName(int costType)
    {
        return currencySprites[costType];
    }

    public static string GetCarLevel(int level)
    {
        return "carLevel_" + level;
    }
}
