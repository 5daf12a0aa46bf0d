// Stand-in for NGUI (the UI toolkit): EventDelegate, the callback lists of buttons.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A callback list entry: a code callback, or a target and a method name wired in a prefab.</summary>
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public GameObject target;
    public string method;

    Callback callback;

    public void Execute()
    {
        if (callback != null)
        {
            callback();
            return;
        }
        if (target == null || string.IsNullOrEmpty(method))
        {
            return;
        }
        foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = Engine.FindMessage(mb.GetType(), method);
            if (m != null)
            {
                m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
        Debug.LogWarning("EventDelegate: no " + method + "() on " + target.name);
    }

    // Entries removed meanwhile are skipped, ones added wait for the next run.
    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray())
        {
            if (del != null && list.Contains(del))
            {
                del.Execute();
            }
        }
    }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (!list.Exists(d => d != null && d.callback == callback))
        {
            list.Add(new EventDelegate { callback = callback });
        }
    }

    public static void Remove(List<EventDelegate> list, Callback callback)
    {
        list.RemoveAll(d => d != null && callback != null && d.callback == callback);
    }
}
