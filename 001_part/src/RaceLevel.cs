using System.Collections.Generic;

/// <summary>
/// The level chosen for the next race (its ChapterLevel row) and the best grade won per level.
/// </summary>
public class RaceLevel
{
    public static RaceLevel instance = new RaceLevel();

    private static readonly Dictionary<int, GKRewardLevel> cups = new Dictionary<int, GKRewardLevel>();

    public int id = 1;

    public string seq
    {
        get { return CsvTable<ChapterLevel>.GetRow(id).Seq; }
    }

    public string raceImg
    {
        get { return CsvTable<ChapterLevel>.GetRow(id).RaceImg; }
    }

    public string goal
    {
        get { return CsvTable<ChapterLevel>.GetRow(id).Goal; }
    }

    public string suggestSpeed
    {
        get { return CsvTable<ChapterLevel>.GetRow(id).SuggestSpeed; }
    }

    public UIChapters uiChapter
    {
        get { return UIManager.GetUI<UIChapters>(); }
    }

    // The level is passed: the cars it unlocks are unlocked.
    public void Unlock()
    {
        foreach (KeyValuePair<int, Car> car in CarDataLoader.instance.table)
        {
            if (car.Value.UnlockLevel == id)
            {
                Save.GetCarData().unlock.Now(car.Key);
            }
        }
    }

    // Keeps the best grade; true when the level was not passed before.
    public bool RefreshCupsAndUnlockGoods(GKRewardLevel level)
    {
        GKRewardLevel best;
        bool passed = cups.TryGetValue(id, out best);
        if (!passed || level > best)
        {
            cups[id] = level;
        }
        Unlock();
        return !passed;
    }
}
