using UnityEngine;

/// <summary>
/// Keeps the player's car of the race, built from PlayerInfo (the car chosen on the pre-race screen;
/// the selected car when none was chosen yet).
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
            if (car != null)
            {
                PlayerInfo.carModelId = car.ModelID;
                PlayerInfo.carTransormID = car.TransformID;
            }
        }
        if (player != null && player.CarBody != null && builtModelId != PlayerInfo.carModelId)
        {
            Release();
        }
        if (player == null || player.CarBody == null)
        {
            builtModelId = PlayerInfo.carModelId;
            player = new Player(PlayerInfo.carModelId, PlayerInfo.carTransormID);
        }
        return player;
    }

    internal static void Release()
    {
        if (player != null && player.CarBody != null)
        {
            Object.DestroyImmediate(player.CarBody);
        }
        player = null;
    }
}
