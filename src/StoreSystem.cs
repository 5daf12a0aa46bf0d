/// <summary>
/// Holds one shared StoreAnalysis, built with its StoreItem list when the class is first used.
/// </summary>
public class StoreSystem
{
    public static StoreAnalysis analysis = new StoreAnalysis();
}
