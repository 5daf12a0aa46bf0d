/// <summary>
/// The values of one enhancement of a girl level.
/// </summary>
public class EnhanceField
{
    public float[] values;
}
