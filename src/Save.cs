/// <summary>
/// The player's data, kept in memory, made on first use for a new player.
/// </summary>
public class Save
{
    private static CarSave car;
    private static PackData pack;
    private static GirlSave girl;
    private static Settings settings;
    private static StoreSave store;

    public static CarSave GetCarData()
    {
        return car ?? (car = new CarSave());
    }

    public static PackData GetPackData()
    {
        return pack ?? (pack = new PackData());
    }

    public static GirlSave GetGirlData()
    {
        return girl ?? (girl = new GirlSave());
    }

    public static Settings GetSettingsData()
    {
        return settings ?? (settings = new Settings());
    }

    public static StoreSave GetStoreData()
    {
        return store ?? (store = new StoreSave());
    }
}
