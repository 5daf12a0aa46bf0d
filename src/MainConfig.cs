/// <summary>
/// A row of Data/MainConfig.csv: a titled text (ids are InfoPopType values).
/// </summary>
public class MainConfig
{
    public string Des;
    public string StrValue;
}
