/// <summary>
/// Base of the game's managers, set up once by Init.
/// </summary>
public class ManagerBase
{
    public virtual void Init()
    {
    }
}
