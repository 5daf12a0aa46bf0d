/// <summary>
/// One option of a choice: its text and the number it reports.
/// </summary>
public struct OptionData
{
    public string content;
    public int choice;
}
