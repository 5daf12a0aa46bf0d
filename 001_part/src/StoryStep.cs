using UnityEngine;

/// <summary>
/// A row of Data/StoryStep.csv: one step of a tutorial story. Stories run on the screen named by UI
/// (its class name); Step counts from 0. Path is the widget under the screen, Hide and Enable hold
/// paths split by ';' (widgets to hide, buttons to leave working).
/// </summary>
public class StoryStep
{
    public int ID;
    public int StoryId;
    public int Step;
    public string UI;
    public string Path;
    public int ArrowDir;
    public float OffsetX;
    public float OffsetY;
    public string Msg;
    public bool ClickEnable;
    public bool ClickedOnce;
    public string Hide;
    public string Enable;
}
