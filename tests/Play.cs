using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scene as a player would, for every test: one scene for the whole run.
/// </summary>
public static class Play
{
    /// <summary>Builds the scene once and runs frames until the first screen shows.</summary>
    public static void Start()
    {
        Scene.Build();
        Host.Wait(0.1f);
    }

    public static void Click(string path)
    {
        Assert.NotNull(Host.Find(path));
        Host.Click(path);
    }

    public static void Wait(float seconds)
    {
        Host.Wait(seconds);
    }

    public static string Show(string path = null)
    {
        return Host.Show(path);
    }

    public static GameObject Find(string path)
    {
        return Host.Find(path);
    }

    /// <summary>The label's text, or null when the object is not showing.</summary>
    public static string Text(string path)
    {
        GameObject go = Host.Find(path);
        return go == null ? null : go.GetComponent<UILabel>().text;
    }

    /// <summary>The sprite's name, or null when the object is not showing.</summary>
    public static string Sprite(string path)
    {
        GameObject go = Host.Find(path);
        return go == null ? null : go.GetComponent<UISprite>().spriteName;
    }

    /// <summary>
    /// Back to the main screen with no popup and no tutorial running: finishes a running story by
    /// clicking where its arrow points.
    /// </summary>
    public static void Home()
    {
        Start();
        FinishStory();
        for (int i = 0; i < 20 && WindowPopCount() > 0; i++)
        {
            WindowPop.instance.PopOut();
            Host.Frame();
        }
        UIChange.instance.JumpTo("Main");
        Host.Wait(0.1f);
    }

    /// <summary>Ends a running tutorial story step by step, as its clicks would.</summary>
    public static void FinishStory()
    {
        for (int i = 0; i < 20 && Story("running") >= 0; i++)
        {
            StoryManager.FinishAction(Story("running"), Story("runningStep"), 0);
            Host.Frame();
        }
    }

    static int Story(string field)
    {
        return (int)typeof(StoryManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    static int WindowPopCount()
    {
        FieldInfo stack = typeof(WindowPop).GetField("windows", BindingFlags.NonPublic | BindingFlags.Instance);
        object value = stack == null ? null : stack.GetValue(WindowPop.instance);
        return value is System.Collections.ICollection c ? c.Count : 0;
    }
}
