/// <summary>
/// Looks up the unlock conditions of the game's goods.
/// </summary>
public class UnlockSearch
{
    public static UnlockSearch instance = new UnlockSearch();

    public CarUnlockSearch car = new CarUnlockSearch();
}
