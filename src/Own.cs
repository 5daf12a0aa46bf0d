/// <summary>
/// An owned car: its level.
/// </summary>
public class Own
{
    public int lv = 1;
}
