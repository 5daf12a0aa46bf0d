using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game events by key: handlers register for a key and every send calls them with the event's
/// arguments (the race sends OverTake and AccountInfo).
/// </summary>
public class EventManager
{
    private static readonly Dictionary<EventKey, List<Handler>> handlers = new Dictionary<EventKey, List<Handler>>();

    private class Handler
    {
        public EventCallback callback;
        public bool once;
    }

    public static void RegisterEvent(EventKey key, EventCallback callback, bool once = false)
    {
        if (callback == null)
        {
            return;
        }
        List<Handler> list;
        if (!handlers.TryGetValue(key, out list))
        {
            list = new List<Handler>();
            handlers.Add(key, list);
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].callback == callback)
            {
                list[i].once = once;
                return;
            }
        }
        list.Add(new Handler { callback = callback, once = once });
    }

    public static void SendEvent(EventKey key, params object[] args)
    {
        List<Handler> list;
        if (!handlers.TryGetValue(key, out list) || list.Count == 0)
        {
            return;
        }
        Handler[] current = list.ToArray();
        for (int i = 0; i < current.Length; i++)
        {
            if (current[i].once)
            {
                list.Remove(current[i]);
            }
            current[i].callback(args);
        }
    }
}
