using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level chosen for the next race: its id, the texts the pre-race screen shows and the chapter
/// screen it was chosen on; the levels unlocked and the best grade (cups) won on each level so far.
/// </summary>
public class RaceLevel
{
    public static RaceLevel instance = new RaceLevel();

    private static readonly HashSet<int> unlocked = new HashSet<int>();
    private static readonly Dictionary<int, GKRewardLevel> cups = new Dictionary<int, GKRewardLevel>();

    public int id = 1;
    public string seq = "1";
    public string raceImg = string.Empty;
    public string goal = string.Empty;
    public string suggestSpeed = string.Empty;
    private UIChapters chapter;

    private RaceLevel()
    {
        ChapterLevel first = CsvTable<ChapterLevel>.GetRow(id);
        if (first != null)
        {
            seq = first.Seq;
            raceImg = first.RaceImg;
            goal = first.Goal;
            suggestSpeed = first.SuggestSpeed;
        }
    }

    public UIChapters uiChapter
    {
        get
        {
            if (chapter == null)
            {
                chapter = UIManager.GetUI<UIChapters>();
            }
            return chapter;
        }
        set
        {
            chapter = value;
        }
    }

    public void Unlock()
    {
        unlocked.Add(id);
    }

    public bool RefreshCupsAndUnlockGoods(GKRewardLevel level)
    {
        if (level == GKRewardLevel.notPass)
        {
            return false;
        }
        GKRewardLevel best;
        bool passedBefore = cups.TryGetValue(id, out best) && best != GKRewardLevel.notPass;
        if (!passedBefore || (int)level > (int)best)
        {
            cups[id] = level;
        }
        Unlock();
        return !passedBefore;
    }
}
