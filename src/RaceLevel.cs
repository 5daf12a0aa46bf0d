using System.Collections.Generic;

/// <summary>
/// The level chosen for the next race (its ChapterLevel row) and the best grade won per level.
/// </summary>
public class RaceLevel
{
    public static RaceLevel instance = new RaceLevel();

    private static readonly Dictionary<int, GKRewardLevel> cups = new Dictionary<int, GKRewardLevel>();

    public int id = 1;

    private ChapterLevel row
    {
        get { return CsvTable<ChapterLevel>.GetRow(id); }
    }

    public string seq
    {
        get { return row.Seq; }
    }

    public string raceImg
    {
        get { return row.RaceImg; }
    }

    public string goal
    {
        get { return row.Goal; }
    }

    public string suggestSpeed
    {
        get { return row.SuggestSpeed; }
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
