/// <summary>
/// Sends the game's statistics; with no statistics service here, to the log.
/// </summary>
public class UIseLoader
{
    public static void SendTongJi(string key)
    {
        ToolLog.Log(LogUser.All, "TongJi: ", key);
    }
}
