// Stand-in for NGUI (the UI toolkit): NGUITools helpers, RealTime, UIFollowTarget and TweenPosition.
using System.Collections.Generic;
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

    internal static List<Transform> Children(Transform parent, bool hideInactive)
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform child in parent)
        {
            if (!hideInactive || child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        return list;
    }
}

public static class RealTime
{
    public static float deltaTime => Time.unscaledDeltaTime;
}

/// <summary>Keeps its object over target (through the game camera onto the UI camera when both are known).</summary>
public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera;
    public Camera uiCamera;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        if (gameCamera == null)
        {
            gameCamera = Camera.main;
        }
        if (gameCamera != null && uiCamera != null)
        {
            Vector3 screen = gameCamera.WorldToScreenPoint(target.position);
            transform.position = uiCamera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0f));
            Vector3 local = transform.localPosition;
            transform.localPosition = new Vector3(local.x, local.y, 0f);
        }
        else
        {
            transform.position = target.position;
        }
    }
}

/// <summary>Moves its object from from to to (local) over duration seconds while enabled, then switches itself off.</summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;

    float factor;

    void Update()
    {
        factor = duration > 0f ? Mathf.Clamp01(factor + RealTime.deltaTime / duration) : 1f;
        transform.localPosition = from * (1f - factor) + to * factor;
        if (factor >= 1f)
        {
            enabled = false;
        }
    }
}

namespace AnimationOrTween
{
    // The game imports this namespace only; a namespace needs a type to be seen.
    internal static class NamespaceAnchor
    {
    }
}
