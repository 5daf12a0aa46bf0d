/// <summary>
/// Handler that TimeManager calls when a timer's time is up; it passes no arguments.
/// </summary>
public delegate void TimerEndHandle(params object[] args);
