/*
 * Tracks in static state which tutorial story runs, on which screen and at which step.
 * NoticeUIShow starts a story, ShowStep turns a row into an ActUI for Tutorial, and FinishAction
 * advances or completes the story. A completed story is marked done and is not started again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the tutorial stories (Data/StoryStep.csv) on the scene's Tutorial, one at a time: a shown
/// screen starts its first story not done; each finished step shows the next, the last ends it.
/// </summary>
public class StoryManager
{
    private static readonly HashSet<int> done = new HashSet<int>();
    private static int running = -1;
    private static int runningStep = -1;
    private static string runningUI;

    public static bool NoticeUIShow(string ui)
    {
        // While a story runs, no other story starts; the result only tells whether ui is the
        // running story's screen.
        if (running >= 0)
        {
            return runningUI == ui;
        }
        StoryStep first = null;
        foreach (StoryStep step in CsvTable<StoryStep>.GetTable().Values)
        {
            // Picks the lowest StoryId not yet done on this screen, then that story's lowest Step;
            // e.g. rows (2,0), (1,1) and (1,0) give story 1, step 0.
            if (step.UI == ui && !done.Contains(step.StoryId)
                && (first == null || step.StoryId < first.StoryId || step.StoryId == first.StoryId && step.Step < first.Step))
            {
                first = step;
            }
        }
        if (first == null)
        {
            return false;
        }
        running = first.StoryId;
        runningUI = ui;
        Tutorial.instance.OnBegin(running);
        ShowStep(first);
        return true;
    }

    public static void FinishAction(int storyId, int actionIndex, int unknown)
    {
        // Reports from another story or a stale step are ignored, so a step cannot advance twice.
        if (storyId != running || actionIndex != runningStep)
        {
            return;
        }
        foreach (StoryStep step in CsvTable<StoryStep>.GetTable().Values)
        {
            // The next step is Step + 1 in the same story; a gap in the step numbers ends the
            // story here.
            if (step.StoryId == storyId && step.Step == actionIndex + 1)
            {
                ShowStep(step);
                return;
            }
        }
        // With no next step, the story is marked done and the running state is cleared so another
        // story can start.
        done.Add(storyId);
        running = -1;
        runningStep = -1;
        runningUI = null;
        Tutorial.instance.OnFinished(storyId);
    }

    private static void ShowStep(StoryStep step)
    {
        runningStep = step.Step;
        ActUI act = new ActUI();
        act.path = step.Path;
        act.arrowDir = step.ArrowDir;
        act.offset = new Vector2(step.OffsetX, step.OffsetY);
        // A literal backslash-n in the table text becomes a line break, and a null message shows
        // as empty.
        act.msg = step.Msg == null ? "" : step.Msg.Replace("\\n", "\n");
        act.isClickedOnce = step.ClickedOnce;
        act.isClickEnable = step.ClickEnable;
        act.storyId = step.StoryId;
        act.actionIndex = step.Step;
        Tutorial.instance.OnShow(act);
        // The Hide and Enable lists apply only when present; each ';'-separated entry is one
        // widget path.
        if (!string.IsNullOrEmpty(step.Hide))
        {
            Tutorial.instance.HideWidgets(new List<string>(step.Hide.Split(';')));
        }
        if (!string.IsNullOrEmpty(step.Enable))
        {
            Tutorial.instance.SetEnableBtns(new List<string>(step.Enable.Split(';')));
        }
    }
}
