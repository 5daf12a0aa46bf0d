/// <summary>
/// A row of Data/CarLevelData.csv: a car at one level (key CarID * 100 + Level).
/// </summary>
public class CarLevelData
{
    public int maxSpeed;
    public int acc;
    public int cornerSpeed;
}
