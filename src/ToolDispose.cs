/*
 * Searches a transform's whole subtree depth first for a named object, returning the first match
 * in child order, checking each child before its descendants.
 */
using UnityEngine;

public class ToolDispose
{
    // The descendant named name, or null.
    public static Transform GetChild(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            Transform found = child.name == name ? child : GetChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
