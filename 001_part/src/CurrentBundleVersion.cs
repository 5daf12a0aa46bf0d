using UnityEngine;

/// <summary>
/// The game's version, shown in the About text.
/// </summary>
public class CurrentBundleVersion
{
    public const string version = "1.0.0";
}
