public class Settings : SaveBase
{
    /// <summary>
    /// Read by UISettings to set the listener volume at load.
    /// </summary>
    public bool isVoiceOn = true;
    /// <summary>
    /// 0 左手模式,1 右手模式
    /// </summary>
    public int operateMode = 1;
}
