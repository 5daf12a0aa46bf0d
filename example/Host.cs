using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's commands, one line each:
/// click PATH | key NAME | tap | wait SECONDS | send OverTake |
/// send AccountInfo GRADE COINS MISSIONCOINS [CHESTPROP:PROP:COUNT ...] | show [PATH].
/// PATH is a path of active objects, or its end (e.g. "UIMain/Store").
/// </summary>
public static class Host
{
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        switch (words[0])
        {
            case "click":
                return Click(string.Join(" ", words, 1, words.Length - 1));
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                Frame();
                return "";
            case "tap":
                Engine.PressMouse(0);
                Frame();
                return "";
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return "";
            case "send":
                return Send(words);
            case "show":
                return Show(words.Length > 1 ? string.Join(" ", words, 1, words.Length - 1) : null);
            default:
                return "unknown command: " + words[0] + "\n";
        }
    }

    /// <summary>Runs one frame, and the race scene's objects when the game has just loaded it.</summary>
    public static void Frame()
    {
        Engine.Tick(0.02f);
        Scene.Follow();
    }

    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 0.001f; t += 0.02f)
        {
            Frame();
        }
    }

    /// <summary>What NGUI does on a touch: OnClick to the object under it, if its collider is on.</summary>
    public static string Click(string path)
    {
        GameObject go = Find(path);
        if (go == null)
        {
            return "no active object " + path + "\n";
        }
        Collider collider = go.GetComponent<Collider>();
        if (collider == null || !collider.enabled)
        {
            Frame();
            return "";
        }
        go.SendMessage("OnClick");
        Frame();
        return "";
    }

    static string Send(string[] words)
    {
        if (words[1] == "OverTake")
        {
            EventManager.SendEvent(EventKey.OverTake);
        }
        else if (words[1] == "AccountInfo")
        {
            RewardInfo info = new RewardInfo();
            info.RewardLevel = Enum.Parse<GKRewardLevel>(words[2]);
            info.coins = int.Parse(words[3]);
            info.missionCoins = int.Parse(words[4]);
            for (int i = 5; i < words.Length; i++)
            {
                string[] parts = words[i].Split(':');
                RewardProp chest = new RewardProp();
                chest.Id = int.Parse(parts[0]);
                PropInfo prop = new PropInfo();
                prop.PropId = int.Parse(parts[1]);
                prop.PropCount = int.Parse(parts[2]);
                chest.PropList = new List<PropInfo> { prop };
                info.chests.Add(chest);
            }
            EventManager.SendEvent(EventKey.AccountInfo, info);
        }
        else
        {
            return "unknown event: " + words[1] + "\n";
        }
        Frame();
        return "";
    }

    /// <summary>The active object at PATH, or whose path ends with PATH.</summary>
    public static GameObject Find(string path)
    {
        foreach (GameObject root in Engine.Roots)
        {
            GameObject found = Find(root, root.name, path);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    static GameObject Find(GameObject go, string full, string path)
    {
        if (!go.activeInHierarchy)
        {
            return null;
        }
        if (full == path || full.EndsWith("/" + path))
        {
            return go;
        }
        foreach (Transform child in go.transform)
        {
            GameObject found = Find(child.gameObject, full + "/" + child.name, path);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>The screen: active objects with their labels' text and sprites' names.</summary>
    public static string Show(string path)
    {
        StringBuilder text = new StringBuilder();
        if (path == null)
        {
            foreach (GameObject root in Engine.Roots)
            {
                Show(root, 0, text);
            }
        }
        else
        {
            GameObject go = Find(path);
            if (go == null)
            {
                return "no active object " + path + "\n";
            }
            Show(go, 0, text);
        }
        return text.ToString();
    }

    static void Show(GameObject go, int depth, StringBuilder text)
    {
        if (!go.activeInHierarchy)
        {
            return;
        }
        text.Append(' ', depth * 2).Append(go.name);
        UILabel label = go.GetComponent<UILabel>();
        if (label != null && label.enabled)
        {
            text.Append(" \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
        }
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled)
        {
            text.Append(" [").Append(sprite.spriteName).Append(']');
        }
        text.Append('\n');
        foreach (Transform child in go.transform)
        {
            Show(child.gameObject, depth + 1, text);
        }
    }
}
