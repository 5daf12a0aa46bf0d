using UnityEngine;

/// <summary>
/// One tutorial step: the widget to point at, the arrow and the text.
/// </summary>
public class ActUI
{
    public string path;
    public int arrowDir;
    public Vector2 offset;
    public string msg;
    public bool isClickedOnce;
    public bool isClickEnable;
    public int storyId;
    public int actionIndex;
}
