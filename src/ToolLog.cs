/*
 * Writes to the Unity console with the user tag in brackets and the arguments joined without
 * separators.
 */
using UnityEngine;

public class ToolLog
{
    public static void Log(LogUser user, params object[] args)
    {
        Debug.Log("[" + user + "] " + string.Concat(args));
    }

    public static void LogError(LogUser user, params object[] args)
    {
        Debug.LogError("[" + user + "] " + string.Concat(args));
    }
}
