using UnityEngine;

/// <summary>
/// A handler of a game event, given the event's arguments.
/// </summary>
public delegate void EventCallback(params object[] args);
