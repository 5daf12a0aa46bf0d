/*
 * Caches one GameObject per screen name and builds each one on its first request. The cache entry
 * is written before OnLoad runs, so a screen whose OnLoad asks for itself gets the cached object
 * instead of a second OnLoad. GetUI uses the class name as the key, so the prefab or placed object
 * must carry that exact name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes each screen once from its prefab UI/&lt;class name&gt;, inactive under "UI Root" (or takes
/// the one placed inside another screen), calls its OnLoad and keeps it.
/// </summary>
public class UIManager
{
    public static int activeWidth = 1280;

    public static UIManager Instance = new UIManager();

    private readonly Dictionary<string, GameObject> uis = new Dictionary<string, GameObject>();

    public static T GetUI<T>() where T : UIBase
    {
        return GetUIObject(typeof(T).Name).GetComponent<T>();
    }

    public static GameObject GetUIObject(string name)
    {
        GameObject go;
        // A destroyed cached object compares equal to null in Unity, so it is looked up or made
        // again.
        if (Instance.uis.TryGetValue(name, out go) && go != null)
        {
            return go;
        }
        Transform root = GameObject.Find("UI Root").transform;
        Transform placed = ToolDispose.GetChild(root, name);
        if (placed != null)
        {
            go = placed.gameObject;
        }
        else
        {
            GameObject prefab = Resources.Load<GameObject>("UI/" + name);
            // The prefab is made inactive during Instantiate so the copy starts inactive and its
            // Awake and OnEnable wait until it is shown; afterwards the prefab's own flag is
            // restored.
            bool active = prefab.activeSelf;
            prefab.SetActive(false);
            go = Object.Instantiate(prefab);
            prefab.SetActive(active);
            go.name = name;
            go.transform.SetParent(root, false);
            go.layer = root.gameObject.layer;
        }
        Instance.uis[name] = go;
        UIBase ui = go.GetComponent<UIBase>();
        if (ui != null)
        {
            ui.OnLoad();
        }
        return go;
    }

    public void LoadUI(string name, bool show)
    {
        GameObject go = GetUIObject(name);
        if (show)
        {
            go.SetActive(true);
        }
    }
}
