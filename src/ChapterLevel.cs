/// <summary>
/// A row of Data/ChapterLevel.csv: a level, in play order; IsRace is false for a story level.
/// </summary>
public class ChapterLevel
{
    public int ID;
    public int Chapter;
    public string Seq;
    public string RaceImg;
    public string Goal;
    public string SuggestSpeed;
    public bool IsRace;
}
