// Stand-in for NGUI (the UI toolkit): widgets (UIWidget, UISprite, UILabel) and UIRoot.
using UnityEngine;

/// <summary>A rectangle of UI (public fields: prefabs set them, copies carry them).</summary>
public class UIWidget : MonoBehaviour
{
    // Row by row from the top left (localCenter relies on the order).
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public int width = 100, height = 100, depth;
    public Pivot pivot = Pivot.Center;
    public Color color = Color.white;

    public float alpha
    {
        get => color.a;
        set => color.a = value;
    }

    public Vector3 localCenter => new Vector3((1 - (int)pivot % 3) * 0.5f * width, ((int)pivot / 3 - 1) * 0.5f * height, 0f);

    public void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition, scale = transform.localScale;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
        transform.localScale = new Vector3(scale.x < 0f ? -1f : 1f, scale.y < 0f ? -1f : 1f, 1f);
    }

    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box != null)
        {
            box.center = localCenter;
            box.size = new Vector3(width, height, box.size.z);
        }
    }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 16;
}

/// <summary>The root of a UI hierarchy (a marker here).</summary>
public class UIRoot : MonoBehaviour
{
}
