using UnityEngine;

/// <summary>
/// Loads the menu scene or a level's race scene, and starts and ends the race's own parts.
/// </summary>
public class SceneManager
{
    public static void LeaveScene()
    {
        if (BuffManager.MyBuffList.Count > 0)
        {
            BuffManager.Instance.BuffListRelease();
        }
        BuffManager.BuffAddCoDict.Clear();
        PlayerManager.Release();
        Application.LoadLevel("Menu");
    }

    public static void EnterScene(int id)
    {
        Application.LoadLevel("Race" + id);
        GirlDispose.Instance.Init();
        PlayerManager.GetPlayer();
    }
}
