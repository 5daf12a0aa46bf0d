using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// What Unity's scenes would hold, built once from Scene/Menu.json; each level load removes the race
/// scene's objects, and a race level's load makes them afresh (Scene/Race.json).
/// </summary>
public static class Scene
{
    static bool built;
    static string loaded;
    static List<GameObject> race = new List<GameObject>();

    /// <summary>Builds the scene once and runs frames until the first screen shows.</summary>
    public static void Build()
    {
        if (built)
        {
            return;
        }
        built = true;
        Application.levelLoaded += level => loaded = level;
        Spawn("Menu.json");
        Host.Wait(0.12f);
    }

    /// <summary>Called after each frame: makes the scene of the level that the game loaded in it.</summary>
    public static void Follow()
    {
        if (loaded == null)
        {
            return;
        }
        foreach (GameObject go in race)
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
        race.Clear();
        if (loaded.StartsWith("Race"))
        {
            race = Spawn("Race.json");
            CarCameraScript chase = UnityEngine.Object.FindObjectOfType<CarCameraScript>();
            Player player = PlayerManager.GetPlayer();
            if (chase != null && player != null)
            {
                chase.car = player.CarBody.transform;
            }
        }
        loaded = null;
    }

    static List<GameObject> Spawn(string file)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Scene", file);
        List<GameObject> roots = new List<GameObject>();
        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
        {
            foreach (JsonElement root in doc.RootElement.EnumerateArray())
            {
                roots.Add(Engine.Spawn(root.GetRawText()));
            }
        }
        return roots;
    }
}
