using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the screens: the prefab UI/&lt;class name&gt; is instantiated once, inactive, under the scene's
/// "UI Root", its UIBase gets OnLoad, and the object is kept by that name.
/// </summary>
public class UIManager
{
    private const string RootName = "UI Root";
    private const string Folder = "UI/";

    public static int activeWidth = 1280;

    private static UIManager mInstance;

    public static UIManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UIManager();
            }
            return mInstance;
        }
    }

    private readonly Dictionary<string, GameObject> uis = new Dictionary<string, GameObject>();

    public static T GetUI<T>() where T : UIBase
    {
        GameObject go = Instance.Get(typeof(T).Name);
        if (go == null)
        {
            return null;
        }
        T ui = go.GetComponent<T>();
        if (ui == null)
        {
            Debug.LogError("UIManager: UI/" + typeof(T).Name + " has no " + typeof(T).Name);
        }
        return ui;
    }

    public static GameObject GetUIObject(string name)
    {
        return Instance.Get(name);
    }

    public void LoadUI(string name, bool show)
    {
        GameObject go = Get(name);
        if (go == null || !show)
        {
            return;
        }
        UIBase ui = go.GetComponent<UIBase>();
        if (ui != null)
        {
            ui.Show();
        }
        else
        {
            go.SetActive(true);
        }
    }

    private GameObject Get(string name)
    {
        GameObject go;
        if (uis.TryGetValue(name, out go) && go != null)
        {
            return go;
        }
        // A UI placed inside another screen's prefab (e.g. UICarIntro in UICarPurchase) is used as it is.
        GameObject root = GameObject.Find(RootName);
        Transform placed = root != null ? ToolDispose.GetChild(root.transform, name) : null;
        go = placed != null ? placed.gameObject : Make(name);
        if (go != null)
        {
            uis[name] = go;
            UIBase ui = go.GetComponent<UIBase>();
            if (ui != null)
            {
                ui.OnLoad();
            }
        }
        return go;
    }

    private static GameObject Make(string name)
    {
        GameObject prefab = Resources.Load<GameObject>(Folder + name);
        if (prefab == null)
        {
            Debug.LogError("UIManager: no prefab " + Folder + name);
            return null;
        }
        bool prefabActive = prefab.activeSelf;
        prefab.SetActive(false);
        GameObject go = (GameObject)Object.Instantiate(prefab);
        prefab.SetActive(prefabActive);
        go.name = name;

        GameObject root = GameObject.Find(RootName);
        if (root != null)
        {
            Transform t = go.transform;
            t.SetParent(root.transform, false);
            go.layer = root.layer;
        }
        else
        {
            Debug.LogWarning("UIManager: no " + RootName + " in the scene for " + name);
        }
        return go;
    }
}
