/*
 * Keeps one current screen, found as the object named UI plus the screen name, and a list of names
 * to go back through. ChangeTo pushes the screen it leaves, or trims the list back to an earlier
 * entry when the target is already in it. Back pops the last name, or goes to Main when the list
 * is empty. The race screen is swapped in without touching the list, and the name it replaced is
 * kept for LeaveRace.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Shows one screen (UI&lt;name&gt;) at a time under the top bar. ChangeTo remembers the way back for
/// the back button, JumpTo starts afresh; ReadyToRace swaps the screens for UIGame, LeaveRace back
/// to the menu scene and the screen before.
/// </summary>
public class UIChange
{
    public static UIChange instance = new UIChange();

    public static UIBase top
    {
        get { return UIManager.GetUI<UITop>(); }
    }

    private UIBase current;
    private string currentName;
    private string beforeRace;
    private readonly List<string> history = new List<string>();

    public void ChangeTo(string name)
    {
        // Going to a screen already in the history cuts it and everything after it, so with
        // history [A, B] and C current, ChangeTo("A") leaves the history empty rather than making
        // a loop.
        int back = history.IndexOf(name);
        if (back >= 0)
        {
            history.RemoveRange(back, history.Count - back);
        }
        else if (current != null && currentName != name)
        {
            history.Add(currentName);
        }
        Switch(name);
    }

    public void JumpTo(string name)
    {
        history.Clear();
        Switch(name);
    }

    internal void Back()
    {
        string name = "Main";
        if (history.Count > 0)
        {
            name = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
        }
        Switch(name);
    }

    public static void DirectShow(string name, bool value)
    {
        Find(name).SetShown(value);
    }

    public void LoadAys(Action done)
    {
        TimeManager.AddTimeBack(delegate { done(); }, 0f, 1);
    }

    public void ReadyToRace()
    {
        if (currentName == "Game")
        {
            return;
        }
        beforeRace = currentName;
        // The top bar is hidden for the race too; Switch shows it again when LeaveRace returns.
        current.SetShown(false);
        top.SetShown(false);
        current = Find("Game");
        currentName = "Game";
        current.Show();
    }

    public void LeaveRace()
    {
        if (currentName == "Game")
        {
            Camera3DSwitch.instance.ForUI();
            SceneManager.LeaveScene();
            // If no screen was recorded before the race, beforeRace is null and Main is shown.
            Switch(beforeRace ?? "Main");
        }
    }

    private void Switch(string name)
    {
        UIBase next = Find(name);
        if (current != null && current != next)
        {
            current.SetShown(false);
        }
        current = next;
        currentName = name;
        top.SetShown(true);
        next.SetShown(true);
    }

    private static UIBase Find(string name)
    {
        return UIManager.GetUIObject("UI" + name).GetComponent<UIBase>();
    }
}
