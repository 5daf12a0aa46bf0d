using UnityEngine;

/// <summary>
/// Helpers on transforms.
/// </summary>
public class ToolDispose
{
    public static Transform GetChild(Transform parent, string name)
    {
        if (parent == null)
        {
            return null;
        }
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                return child;
            }
            Transform found = GetChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
