/// <summary>
/// Fixed ids (all present in the tables) and the main screen's banners.
/// </summary>
public class Config
{
    public const int OverTakeBuff = 1001;
    public const int SpeedFxId = 2001;
    public const int TransFx = 2002;
    public const int TransformAudio = 225;
    public const int BgMusic = 201;
    public const int ReviveRmb = 2;
    public const int ReviveBillID = 9;

    public const string HuoDongJason =
        @"[{""imgID"":501,""storeID"":5},{""imgID"":502,""storeID"":7},{""imgID"":503,""storeID"":9},{""imgID"":504,""storeID"":1}]";
}
