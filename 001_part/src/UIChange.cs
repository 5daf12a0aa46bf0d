using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches between the game's screens (UI&lt;name&gt;, e.g. "Main" is UIMain): one screen shows at a
/// time under the top bar. ChangeTo remembers the way back for the top bar's back button, JumpTo
/// starts afresh; ReadyToRace swaps the screens for the race's UIGame and LeaveRace brings them back.
/// </summary>
public class UIChange
{
    private const string Prefix = "UI";
    private const string MainName = "Main";
    private const string GameName = "Game";

    private static UIChange mInstance;
    private static UIBase mTop;

    public static UIChange instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UIChange();
            }
            return mInstance;
        }
    }

    public static UIBase top
    {
        get
        {
            if (mTop == null)
            {
                mTop = UIManager.GetUI<UITop>();
            }
            return mTop;
        }
    }

    private UIBase current;
    private string currentName;
    private readonly List<string> history = new List<string>();
    private string beforeRace;

    public void ChangeTo(string name)
    {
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
        string name = MainName;
        if (history.Count > 0)
        {
            name = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
        }
        Switch(name);
    }

    public static void DirectShow(string name, bool value)
    {
        UIBase ui = Find(name);
        if (ui == null)
        {
            return;
        }
        if (value && !ui.InShowing())
        {
            ui.Show();
        }
        else if (!value && ui.InShowing())
        {
            ui.Hide();
        }
    }

    public void LoadAys(Action done)
    {
        if (done == null)
        {
            return;
        }
        TimeManager.AddTimeBack(delegate(object[] args) { done(); }, 0f, 1);
    }

    public void ReadyToRace()
    {
        UIBase game = Find(GameName);
        if (game == null || current == game)
        {
            return;
        }
        beforeRace = currentName;
        if (current != null && current.InShowing())
        {
            current.Hide();
        }
        if (top.InShowing())
        {
            top.Hide();
        }
        current = game;
        currentName = GameName;
        game.Show();
    }

    public void LeaveRace()
    {
        if (currentName != GameName)
        {
            return;
        }
        string back = beforeRace ?? MainName;
        beforeRace = null;
        Switch(back);
    }

    private void Switch(string name)
    {
        UIBase next = Find(name);
        if (next == null)
        {
            return;
        }
        if (current != null && current != next && current.InShowing())
        {
            current.Hide();
        }
        current = next;
        currentName = name;
        if (!top.InShowing())
        {
            top.Show();
        }
        if (!next.InShowing())
        {
            next.Show();
        }
    }

    private static UIBase Find(string name)
    {
        GameObject go = UIManager.GetUIObject(Prefix + name);
        if (go == null)
        {
            return null;
        }
        UIBase ui = go.GetComponent<UIBase>();
        if (ui == null)
        {
            Debug.LogError("UIChange: " + Prefix + name + " is not a screen");
        }
        return ui;
    }
}
