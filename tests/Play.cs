using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scene as a player would, for every test: one scene for the whole run.
/// </summary>
public static class Play
{
    /// <summary>A click on an object that must be showing.</summary>
    public static void Click(string path)
    {
        Assert.Equal("", Host.Click(path));
    }

    /// <summary>Whether the showing object's collider takes touches.</summary>
    public static bool Enabled(string path)
    {
        return Host.Find(path).GetComponent<Collider>().enabled;
    }

    /// <summary>What the object shows: its label's text or its sprite's name; null when it is not showing.</summary>
    public static string Text(string path)
    {
        GameObject go = Host.Find(path);
        return go == null ? null : go.GetComponent<UILabel>()?.text ?? go.GetComponent<UISprite>().spriteName;
    }

    /// <summary>Asserts what the objects show, in pairs: path, then text or sprite name.</summary>
    public static void Shows(params string[] pairs)
    {
        for (int i = 0; i < pairs.Length; i += 2)
        {
            Assert.Equal(pairs[i + 1], Text(pairs[i]));
        }
    }

    /// <summary>A private field's value, a static one when o is a type.</summary>
    public static dynamic Private(object o, string field)
    {
        System.Type type = o as System.Type ?? o.GetType();
        return type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).GetValue(o is System.Type ? null : o);
    }

    /// <summary>Takes ids out of a car or girl save's owned set, or a CarUnlock's unlocked one.</summary>
    public static void Drop(object save, params int[] ids)
    {
        foreach (int id in ids)
        {
            Private(save, save is CarUnlock ? "unlocked" : "owned").Remove(id);
        }
    }

    /// <summary>Runs act with the billing service answering paid.</summary>
    public static void Paid(System.Action act)
    {
        Billing.BillingService.answerPaid = true;
        try
        {
            act();
        }
        finally
        {
            Billing.BillingService.answerPaid = false;
        }
    }

    /// <summary>Whether the sound clip is playing.</summary>
    public static bool Sound(string clip)
    {
        return System.Array.Exists(Object.FindObjectsOfType<AudioSource>(), s => s.clip.name == clip && s.isPlaying);
    }

    /// <summary>
    /// Back to the main screen with no popup and no tutorial running: a running story is ended step
    /// by step, as its clicks would.
    /// </summary>
    public static void Home()
    {
        Scene.Build();
        for (int i = 0; i < 20 && Story("running") >= 0; i++)
        {
            StoryManager.FinishAction(Story("running"), Story("runningStep"), 0);
            Host.Frame();
        }
        for (int i = 0; i < 20 && Private(WindowPop.instance, "windows").Count > 0; i++)
        {
            WindowPop.instance.PopOut();
            Host.Frame();
        }
        UIChange.instance.JumpTo("Main");
        Host.Wait(0.1f);
    }

    static int Story(string field)
    {
        return Private(typeof(StoryManager), field);
    }
}
