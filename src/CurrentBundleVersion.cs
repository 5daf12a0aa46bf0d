/// <summary>
/// Holds the bundle version string as a compile-time constant.
/// </summary>
public class CurrentBundleVersion
{
    public const string version = "1.0.0";
}
