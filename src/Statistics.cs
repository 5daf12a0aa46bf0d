/// <summary>
/// A row of Data/Statistics.csv: the key sent when a car is bought (id = the car's ModelID).
/// </summary>
public class Statistics
{
    public string EventKey;
}
