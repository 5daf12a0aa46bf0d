using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's commands, one line each:
/// click PATH | key NAME | tap | wait SECONDS | send OverTake |
/// send AccountInfo GRADE COINS MISSIONCOINS [CHEST:PROP:COUNT ...] | show [PATH].
/// PATH is a path of active objects, or its end (e.g. "UIMain/Store"); of active objects that share a name
/// under one parent, the second on are named NAME#2, NAME#3, ... as show prints them. Any other line answers
/// "bad command".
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
        string rest = string.Join(" ", words, 1, words.Length - 1);
        switch (words[0])
        {
            case "click":
                return Click(rest);
            case "key" when Enum.TryParse(rest, out KeyCode key):
                Engine.PressKey(key);
                break;
            case "tap":
                Engine.PressMouse(0);
                break;
            case "wait" when float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Wait(seconds);
                return "";
            case "send" when rest == "OverTake":
                EventManager.SendEvent(EventKey.OverTake);
                break;
            case "send" when Reward(words) is RewardInfo info:
                EventManager.SendEvent(EventKey.AccountInfo, info);
                break;
            case "show":
                return Show(rest.Length > 0 ? rest : null);
            default:
                return "bad command: " + line.Trim() + "\n";
        }
        Frame();
        return "";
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
        if (collider != null && collider.enabled)
        {
            go.SendMessage("OnClick");
        }
        Frame();
        return "";
    }

    /// <summary>send AccountInfo GRADE COINS MISSIONCOINS [CHEST:PROP:COUNT ...], or null when malformed.</summary>
    static RewardInfo Reward(string[] words)
    {
        RewardInfo info = new RewardInfo();
        if (words.Length < 5 || words[1] != "AccountInfo" || !Enum.TryParse(words[2], out info.RewardLevel)
            || !int.TryParse(words[3], out info.coins) || !int.TryParse(words[4], out info.missionCoins))
        {
            return null;
        }
        for (int i = 5; i < words.Length; i++)
        {
            string[] parts = words[i].Split(':');
            RewardProp chest = new RewardProp();
            PropInfo prop = new PropInfo();
            if (parts.Length != 3 || !int.TryParse(parts[0], out chest.Id)
                || !int.TryParse(parts[1], out prop.PropId) || !int.TryParse(parts[2], out prop.PropCount))
            {
                return null;
            }
            chest.PropList.Add(prop);
            info.chests.Add(chest);
        }
        return info;
    }

    /// <summary>The active object at PATH, or whose path ends with PATH.</summary>
    public static GameObject Find(string path)
    {
        foreach (GameObject root in Engine.Roots)
        {
            GameObject found = Find(root, Name(root), path);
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
            GameObject found = Find(child.gameObject, full + "/" + Name(child.gameObject), path);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>The object's name, with "#N" when it is the Nth active one of that name under its parent (N > 1).</summary>
    static string Name(GameObject go)
    {
        int place = 1;
        Transform parent = go.transform.parent;
        foreach (GameObject sibling in parent == null ? Engine.Roots : parent.Cast<Transform>().Select(t => t.gameObject))
        {
            if (sibling == go)
            {
                break;
            }
            if (sibling.activeInHierarchy && sibling.name == go.name)
            {
                place++;
            }
        }
        return place > 1 ? go.name + "#" + place : go.name;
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
        text.Append(' ', depth * 2).Append(Name(go));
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
