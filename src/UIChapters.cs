/*
 * Builds one button per row of the ChapterLevel table once, in the order the table gives its
 * values. The unlocked level IDs are kept only in memory, and each show toggles every button's
 * Lock child from that set. Choosing a level writes its ID into RaceLevel.instance.id and its race
 * flag into UILevelDetail.isRace. Next finds the level after the current RaceLevel id in that
 * list, and both unlock methods use it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chapter screen: a button per level (Data/ChapterLevel.csv), locked ones with a lock (the
/// first is open); a click on an open level chooses it and pops UILevelDetail.
/// </summary>
public class UIChapters : UIBase
{
    public UIGrid grid;
    public GameObject levelPrefab;

    private readonly List<ChapterLevel> levels = new List<ChapterLevel>();
    private readonly HashSet<int> unlocked = new HashSet<int>();

    public override void OnLoad()
    {
        base.OnLoad();
        levels.AddRange(CsvTable<ChapterLevel>.GetTable().Values);
        // The first level is always open; with an empty table this index throws.
        unlocked.Add(levels[0].ID);
        foreach (ChapterLevel level in levels)
        {
            GameObject item = NGUITools.AddChild(grid.gameObject, levelPrefab);
            item.name = "Level" + level.ID;
            UIGlobal.GetChildWidget<UILabel>(item.transform, "Label").text = level.Seq;
            // A separate copy per pass is captured so each button's handler keeps its own level.
            ChapterLevel clicked = level;
            EventDelegate.Add(item.GetComponent<UIButton>().onClick, () => OnClickLevel(clicked));
        }
        grid.repositionNow = true;
    }

    public override void OnShow()
    {
        base.OnShow();
        foreach (ChapterLevel level in levels)
        {
            // The path depends on the names given in OnLoad and on a Lock child in the level
            // prefab.
            grid.transform.Find("Level" + level.ID + "/Lock").gameObject.SetActive(!unlocked.Contains(level.ID));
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

    // Race when the next level is in the same chapter (it is chosen), else NextLevel.
    public GKType SelectNextLevel()
    {
        ChapterLevel next = Next();
        if (next == null)
        {
            return GKType.NextLevel;
        }
        unlocked.Add(next.ID);
        // The next level is unlocked even when it lies in another chapter, but then it isn't
        // chosen. The chapter is compared with the current id, which Select has not yet changed.
        if (next.Chapter != CsvTable<ChapterLevel>.GetRow(RaceLevel.instance.id).Chapter)
        {
            return GKType.NextLevel;
        }
        Select(next);
        return GKType.Race;
    }

    private void OnClickLevel(ChapterLevel level)
    {
        if (!unlocked.Contains(level.ID))
        {
            UINotify.Show("关卡未解锁");
            return;
        }
        Select(level);
        WindowPop.instance.PopIn(UIManager.GetUI<UILevelDetail>().gameObject);
    }

    private void Select(ChapterLevel level)
    {
        RaceLevel.instance.id = level.ID;
        UILevelDetail.isRace = level.IsRace;
    }

    private ChapterLevel Next()
    {
        int i = levels.FindIndex(l => l.ID == RaceLevel.instance.id);
        // Null when the current id is not in the list or is the last level.
        return i >= 0 && i + 1 < levels.Count ? levels[i + 1] : null;
    }
}
