/// <summary>
/// A row of Data/StoryStep.csv: a step (from 0) of a tutorial story on the screen UI. Path is the
/// widget to point at; Hide and Enable hold ';'-separated paths of widgets to hide and buttons to
/// leave working.
/// </summary>
public class StoryStep
{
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
