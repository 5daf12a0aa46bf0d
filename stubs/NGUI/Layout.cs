// Stand-in for NGUI (the UI toolkit): UIGrid and UITable, which lay out their children.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Lays out its active children at Start and when repositionNow is set.</summary>
public abstract class UIWidgetContainer : MonoBehaviour
{
    public bool repositionNow;

    void Start() => Reposition();

    void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    void Reposition()
    {
        repositionNow = false;
        Place(transform.Cast<Transform>().Where(child => child.gameObject.activeSelf).ToList());
    }

    protected abstract void Place(List<Transform> children);
}

/// <summary>Places its children in one row, cellWidth apart.</summary>
public class UIGrid : UIWidgetContainer
{
    public float cellWidth = 200f;

    protected override void Place(List<Transform> children)
    {
        for (int i = 0; i < children.Count; i++)
        {
            children[i].localPosition = new Vector3(cellWidth * i, 0f, children[i].localPosition.z);
        }
    }
}

/// <summary>Stacks its children in a column, each as tall as its widget.</summary>
public class UITable : UIWidgetContainer
{
    protected override void Place(List<Transform> children)
    {
        float y = 0f;
        foreach (Transform child in children)
        {
            child.localPosition = new Vector3(0f, -y, child.localPosition.z);
            UIWidget w = child.GetComponent<UIWidget>() ?? child.GetComponentInChildren<UIWidget>();
            y += w != null ? Mathf.Max(w.height, 0) : 0;
        }
    }
}
