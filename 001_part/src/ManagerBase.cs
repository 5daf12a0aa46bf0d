using UnityEngine;

/// <summary>
/// Base of the game's managers: one shared instance each, set up once by Init when the game starts.
/// </summary>
public class ManagerBase
{
    public virtual void Init()
    {
    }
}
