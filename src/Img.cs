/// <summary>
/// A row of Data/Img.csv: the sprite name of an image id.
/// </summary>
public class Img
{
    public string Name;
}
