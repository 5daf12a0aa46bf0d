// Stand-in for NGUI (the UI toolkit): UIGrid and UITable, which lay out their children.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays out its children at Start and when repositionNow is set.</summary>
public abstract class UIWidgetContainer : MonoBehaviour
{
    public bool hideInactive = true, repositionNow;

    void Start() => Reposition();

    void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    protected abstract void Reposition();
}

/// <summary>Places its children in cells, maxPerLine to a line (0: one line), at Start and when repositionNow is set.</summary>
public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f, cellHeight = 200f;
    public int maxPerLine;

    protected override void Reposition()
    {
        repositionNow = false;
        List<Transform> list = NGUITools.Children(transform, hideInactive);
        for (int i = 0; i < list.Count; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i, across = maxPerLine > 0 ? i / maxPerLine : 0;
            if (arrangement == Arrangement.Vertical)
            {
                (along, across) = (across, along);
            }
            list[i].localPosition = new Vector3(cellWidth * along, -cellHeight * across, list[i].localPosition.z);
        }
    }
}

/// <summary>Stacks its children in columns, cells sized by their widgets plus padding, at Start and when repositionNow is set.</summary>
public class UITable : UIWidgetContainer
{
    public int columns = 1;
    public Vector2 padding;

    protected override void Reposition()
    {
        repositionNow = false;
        List<Transform> list = NGUITools.Children(transform, hideInactive);
        int cols = Mathf.Max(columns, 1);
        float[] colWidth = new float[cols], rowHeight = new float[(list.Count + cols - 1) / cols];
        for (int i = 0; i < list.Count; i++)
        {
            UIWidget w = list[i].GetComponent<UIWidget>() ?? list[i].GetComponentInChildren<UIWidget>();
            if (w != null)
            {
                colWidth[i % cols] = Mathf.Max(colWidth[i % cols], w.width);
                rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], w.height);
            }
        }
        float x = 0f, y = 0f;
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localPosition = new Vector3(x + padding.x, -(y + padding.y), list[i].localPosition.z);
            x += colWidth[i % cols] + padding.x * 2f;
            if (i % cols == cols - 1)
            {
                x = 0f;
                y += rowHeight[i / cols] + padding.y * 2f;
            }
        }
    }
}
