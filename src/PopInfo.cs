/// <summary>
/// The title and text of a bulletin.
/// </summary>
public class PopInfo
{
    public string title;
    public string content;
}
