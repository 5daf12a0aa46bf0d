using System.Text;
using UnityEngine;

/// <summary>
/// The game's log: a line to the engine's log naming the developer it is for.
/// </summary>
public class ToolLog
{
    public static void Log(LogUser user, params object[] args)
    {
        Debug.Log(Line(user, args));
    }

    public static void LogError(LogUser user, params object[] args)
    {
        Debug.LogError(Line(user, args));
    }

    private static string Line(LogUser user, object[] args)
    {
        StringBuilder text = new StringBuilder();
        text.Append('[').Append(user).Append("] ");
        if (args != null)
        {
            for (int i = 0; i < args.Length; i++)
            {
                text.Append(args[i]);
            }
        }
        return text.ToString();
    }
}
