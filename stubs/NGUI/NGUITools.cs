// Stand-in for NGUI (the UI toolkit): NGUITools helpers, RealTime, UIFollowTarget and TweenPosition.
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }
        }
        return null;
    }
}

public static class RealTime
{
    public static float deltaTime => Time.unscaledDeltaTime;
}

/// <summary>Keeps its object on target.</summary>
public class UIFollowTarget : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position;
        }
    }
}

/// <summary>A position tween (UIStore only gets the component).</summary>
public class TweenPosition : MonoBehaviour
{
}

namespace AnimationOrTween
{
    // The game imports this namespace only; a namespace needs a type to be seen.
    internal static class NamespaceAnchor
    {
    }
}
