using UnityEngine;

/// <summary>
/// Placed in the scene: sets up what the rest expects to exist and shows the main screen.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        new ModelManager();
        BuffManager.Instance.Init();
        UIPreload.instance.Load();
        // Made now, so that its Start hears the race's end.
        ResultControl result = ResultControl.instance;
        UIChange.instance.JumpTo("Main");
    }
}
