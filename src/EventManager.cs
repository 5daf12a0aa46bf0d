using System.Collections.Generic;

/// <summary>
/// Game events: handlers registered for a key are called with each send's arguments.
/// </summary>
public class EventManager
{
    private static readonly Dictionary<EventKey, EventCallback> handlers = new Dictionary<EventKey, EventCallback>();

    public static void RegisterEvent(EventKey key, EventCallback callback, bool unknown = false)
    {
        EventCallback old;
        handlers.TryGetValue(key, out old);
        handlers[key] = old + callback;
    }

    public static void SendEvent(EventKey key, params object[] args)
    {
        EventCallback callback;
        if (handlers.TryGetValue(key, out callback))
        {
            callback(args);
        }
    }
}
