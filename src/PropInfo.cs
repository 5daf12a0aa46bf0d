/// <summary>
/// A number of one prop.
/// </summary>
public class PropInfo
{
    public int PropId;
    public int PropCount;
}
