/// <summary>
/// A row of Data/Girl.csv.
/// </summary>
public class Girl
{
    public int ID;
    public string Name;
    public int GirlHead;
    public bool IsShow;
}
