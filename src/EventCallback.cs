/// <summary>
/// Handler signature for EventManager events, taking the sent arguments as one array.
/// </summary>
public delegate void EventCallback(params object[] args);
