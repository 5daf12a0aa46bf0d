/// <summary>
/// An owned girl: her level.
/// </summary>
public class OwnGirl
{
    public int lv = 1;
}
