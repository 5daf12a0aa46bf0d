using UnityEngine;

/// <summary>
/// The player's car of the race, built from PlayerInfo (the selected car when none was chosen).
/// </summary>
public class PlayerManager
{
    private static Player player;
    private static int builtModelId;

    public static Player GetPlayer()
    {
        if (PlayerInfo.carModelId == 0)
        {
            Car car = CarDataLoader.instance.GetTable(Save.GetCarData().selected);
            PlayerInfo.carModelId = car.ModelID;
            PlayerInfo.carTransormID = car.TransformID;
        }
        if (player != null && (player.CarBody == null || builtModelId != PlayerInfo.carModelId))
        {
            Release();
        }
        if (player == null)
        {
            builtModelId = PlayerInfo.carModelId;
            player = new Player(PlayerInfo.carModelId, PlayerInfo.carTransormID);
        }
        return player;
    }

    internal static void Release()
    {
        if (player != null)
        {
            Object.DestroyImmediate(player.CarBody);
        }
        player = null;
    }
}
