using UnityEngine;

/// <summary>
/// The player's data, kept in memory: one object of each kind, made on first use for a new player
/// (car 1 owned at level 1 and selected, 5000 coins, 100 diamonds, 3 of each common prop, no girl,
/// nothing bought).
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
        if (car == null)
        {
            car = new CarSave();
        }
        return car;
    }

    public static PackData GetPackData()
    {
        if (pack == null)
        {
            pack = new PackData();
        }
        return pack;
    }

    public static GirlSave GetGirlData()
    {
        if (girl == null)
        {
            girl = new GirlSave();
        }
        return girl;
    }

    public static Settings GetSettingsData()
    {
        if (settings == null)
        {
            settings = new Settings();
        }
        return settings;
    }

    public static StoreSave GetStoreData()
    {
        if (store == null)
        {
            store = new StoreSave();
        }
        return store;
    }
}
