using UnityEngine;

/// <summary>
/// A row of Data/Statistics.csv: the statistics key sent when a car is bought (key = the car's
/// ModelID).
/// </summary>
public class Statistics
{
    public int ID;
    public string EventKey;
}
