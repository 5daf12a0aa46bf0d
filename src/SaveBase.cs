/// <summary>
/// Base of the player's saved data.
/// </summary>
public abstract class SaveBase
{
}
