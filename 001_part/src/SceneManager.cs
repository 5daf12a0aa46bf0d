using UnityEngine;

/// <summary>
/// Loads the game's scenes through the engine: the menu scene ("Menu") and a level's race scene
/// ("Race" followed by the level id), and starts and ends the race's own parts (the girl's
/// enhancements, the player's car, the buffs).
/// </summary>
public class SceneManager
{
    private const string MenuScene = "Menu";
    private const string RaceScene = "Race";

    public static void LevelScene()
    {
        if (BuffManager.MyBuffList.Count > 0 && BuffManager.SpeedFxObj != null && HUDRoot.BuffIcon != null)
        {
            BuffManager.Instance.BuffListRelease();
        }
        PlayerManager.Release();
        Application.LoadLevel(MenuScene);
    }

    public static void EnterScene(int id)
    {
        Application.LoadLevel(RaceScene + id);
        GirlDispose.Instance.Init();
        PlayerManager.GetPlayer();
    }
}
