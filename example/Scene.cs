using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// What Unity's scenes would hold, built once from Scene/Menu.json; the race scene's objects
/// (Scene/Race.json) are made while the game has a race level loaded and removed when it leaves.
/// </summary>
public static class Scene
{
    static bool built;
    static List<GameObject> race = new List<GameObject>();

    /// <summary>Builds the scene once and runs frames until the first screen shows.</summary>
    public static void Build()
    {
        if (built)
        {
            return;
        }
        built = true;
        Spawn("Menu.json");
        Host.Wait(0.12f);
    }

    /// <summary>Called after each frame: follows the level that the game loaded.</summary>
    public static void Follow()
    {
        bool inRace = (Application.loadedLevelName ?? "").StartsWith("Race");
        if (inRace && race.Count == 0)
        {
            race = Spawn("Race.json");
            CarCameraScript chase = UnityEngine.Object.FindObjectOfType<CarCameraScript>();
            Player player = PlayerManager.GetPlayer();
            if (chase != null && player != null)
            {
                chase.car = player.CarBody.transform;
            }
        }
        else if (!inRace && race.Count > 0)
        {
            foreach (GameObject go in race)
            {
                UnityEngine.Object.DestroyImmediate(go);
            }
            race.Clear();
        }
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
