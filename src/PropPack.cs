/// <summary>
/// A row of Data/PropPack.csv: Props[i] (Prop ids) times Counts[i].
/// </summary>
public class PropPack
{
    public int[] Props;
    public int[] Counts;
}
