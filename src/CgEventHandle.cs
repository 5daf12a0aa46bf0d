/// <summary>
/// A callback with no arguments that CgAnim calls when its step starts.
/// </summary>
public delegate void CgEventHandle();
