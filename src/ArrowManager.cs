/// <summary>
/// The number of items listed in the store.
/// </summary>
public class ArrowManager
{
    public static int StoreItemNum;
}
