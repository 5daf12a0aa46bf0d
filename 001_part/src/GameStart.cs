using UnityEngine;

/// <summary>
/// The game's start, placed in the scene: its Start sets up what the rest expects to exist (the
/// model table, the buff manager, the preloaded screens, the race result flow) and shows the main
/// screen.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        new ModelManager();
        BuffManager.Instance.Init();
        UIPreload.instance.Load();
        // Made now: its Start registers the race's end, which must be heard before a race ends.
        ResultControl result = ResultControl.instance;
        UIChange.instance.JumpTo("Main");
    }
}
