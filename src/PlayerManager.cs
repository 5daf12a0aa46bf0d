using UnityEngine;

/// <summary>
/// The player's car of the race, built from PlayerInfo.
/// </summary>
public class PlayerManager
{
    private static Player player;

    public static Player GetPlayer()
    {
        if (player == null)
        {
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
