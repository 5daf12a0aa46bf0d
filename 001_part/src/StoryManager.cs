using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the tutorial stories (Data/StoryStep.csv) on the scene's Tutorial: when a screen shows, its
/// first story not done yet starts; each finished step shows the next, and after the last the story
/// ends and is kept as done. One story runs at a time.
/// </summary>
public class StoryManager
{
    private const char PathSeparator = ';';

    private static readonly HashSet<int> done = new HashSet<int>();
    private static int running = -1;
    private static int runningStep = -1;
    private static string runningUI;

    public static bool NoticeUIShow(string ui)
    {
        if (running >= 0)
        {
            return runningUI == ui;
        }
        Tutorial tutorial = Tutorial.instance;
        if (tutorial == null)
        {
            return false;
        }
        StoryStep first = FirstUnfinished(ui);
        if (first == null)
        {
            return false;
        }
        running = first.StoryId;
        runningStep = first.Step;
        runningUI = ui;
        tutorial.OnBegin(running);
        ShowStep(tutorial, first);
        return true;
    }

    public static void FinishAction(int storyId, int actionIndex, int unknown)
    {
        if (storyId != running || actionIndex != runningStep)
        {
            return;
        }
        Tutorial tutorial = Tutorial.instance;
        StoryStep next = Find(storyId, actionIndex + 1);
        if (next != null && tutorial != null)
        {
            runningStep = next.Step;
            ShowStep(tutorial, next);
            return;
        }
        done.Add(storyId);
        running = -1;
        runningStep = -1;
        runningUI = null;
        if (tutorial != null)
        {
            tutorial.OnFinished(storyId);
        }
    }

    private static void ShowStep(Tutorial tutorial, StoryStep step)
    {
        ActUI act = new ActUI();
        act.path = step.Path;
        act.arrowDir = step.ArrowDir;
        act.offset = new Vector2(step.OffsetX, step.OffsetY);
        act.msg = (step.Msg ?? string.Empty).Replace("\\n", "\n");
        act.isClickedOnce = step.ClickedOnce;
        act.isClickEnable = step.ClickEnable;
        act.storyId = step.StoryId;
        act.actionIndex = step.Step;
        tutorial.OnShow(act);

        List<string> hide = Paths(step.Hide);
        if (hide.Count > 0)
        {
            tutorial.HideWidgets(hide);
        }
        List<string> enable = Paths(step.Enable);
        if (enable.Count > 0)
        {
            tutorial.SetEnableBtns(enable);
        }
    }

    private static StoryStep FirstUnfinished(string ui)
    {
        StoryStep first = null;
        foreach (StoryStep step in CsvTable<StoryStep>.GetTable().Values)
        {
            if (step.UI != ui || done.Contains(step.StoryId))
            {
                continue;
            }
            if (first == null || step.StoryId < first.StoryId
                || (step.StoryId == first.StoryId && step.Step < first.Step))
            {
                first = step;
            }
        }
        return first;
    }

    private static StoryStep Find(int storyId, int index)
    {
        foreach (StoryStep step in CsvTable<StoryStep>.GetTable().Values)
        {
            if (step.StoryId == storyId && step.Step == index)
            {
                return step;
            }
        }
        return null;
    }

    private static List<string> Paths(string cell)
    {
        List<string> paths = new List<string>();
        if (string.IsNullOrEmpty(cell))
        {
            return paths;
        }
        string[] parts = cell.Split(PathSeparator);
        for (int i = 0; i < parts.Length; i++)
        {
            string path = parts[i].Trim();
            if (path.Length > 0)
            {
                paths.Add(path);
            }
        }
        return paths;
    }
}
