using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chapter screen: a button per level (Data/ChapterLevel.csv, in order) with its number and a
/// lock while it is locked (the first level is open). A click on an open level chooses it as
/// RaceLevel.instance and pops its UILevelDetail.
/// </summary>
public class UIChapters : UIBase
{
    private const string ItemPrefix = "Level";
    private const string LabelPath = "Label";
    private const string LockPath = "Lock";
    private const string LockedText = "关卡未解锁";

    public UIGrid grid;
    public GameObject levelPrefab;

    private readonly List<ChapterLevel> levels = new List<ChapterLevel>();
    private readonly HashSet<int> unlocked = new HashSet<int>();
    private readonly Dictionary<int, GameObject> items = new Dictionary<int, GameObject>();

    public override void OnLoad()
    {
        base.OnLoad();
        levels.AddRange(CsvTable<ChapterLevel>.GetTable().Values);
        if (levels.Count == 0)
        {
            return;
        }
        unlocked.Add(levels[0].ID);
        for (int i = 0; i < levels.Count; i++)
        {
            ChapterLevel level = levels[i];
            GameObject item = NGUITools.AddChild(grid.gameObject, levelPrefab);
            item.name = ItemPrefix + level.ID;
            UIGlobal.GetChildWidget<UILabel>(item.transform, LabelPath).text = level.Seq;
            int id = level.ID;
            EventDelegate.Add(item.GetComponent<UIButton>().onClick, () => OnClickLevel(id));
            items.Add(level.ID, item);
        }
        grid.repositionNow = true;

        ChapterLevel chosen = Find(RaceLevel.instance.id);
        Select(chosen != null ? chosen : levels[0]);
    }

    public override void OnShow()
    {
        base.OnShow();
        foreach (var item in items)
        {
            item.Value.transform.Find(LockPath).gameObject.SetActive(!unlocked.Contains(item.Key));
        }
    }

    public bool UnlockAndSelectNext()
    {
        ChapterLevel next = Next();
        if (next == null)
        {
            return false;
        }
        unlocked.Add(next.ID);
        Select(next);
        return true;
    }

    public GKType SelectNextLevel()
    {
        ChapterLevel cur = Find(RaceLevel.instance.id);
        ChapterLevel next = Next();
        if (next == null)
        {
            return GKType.NextLevel;
        }
        unlocked.Add(next.ID);
        if (cur != null && next.Chapter != cur.Chapter)
        {
            return GKType.NextLevel;
        }
        Select(next);
        return GKType.Race;
    }

    private void OnClickLevel(int id)
    {
        if (!unlocked.Contains(id))
        {
            UINotify.Show(LockedText);
            return;
        }
        Select(Find(id));
        WindowPop.instance.PopIn(UIManager.GetUI<UILevelDetail>().gameObject);
    }

    private void Select(ChapterLevel level)
    {
        RaceLevel race = RaceLevel.instance;
        race.id = level.ID;
        race.seq = level.Seq;
        race.raceImg = level.RaceImg;
        race.goal = level.Goal;
        race.suggestSpeed = level.SuggestSpeed;
        race.uiChapter = this;
        UILevelDetail.isRace = level.IsRace;
    }

    private ChapterLevel Next()
    {
        int id = RaceLevel.instance.id;
        for (int i = 0; i < levels.Count - 1; i++)
        {
            if (levels[i].ID == id)
            {
                return levels[i + 1];
            }
        }
        return null;
    }

    private ChapterLevel Find(int id)
    {
        for (int i = 0; i < levels.Count; i++)
        {
            if (levels[i].ID == id)
            {
                return levels[i];
            }
        }
        return null;
    }
}
