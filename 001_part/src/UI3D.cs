using UnityEngine;

/// <summary>
/// The showroom in the 3D scene: its halls (a model each, from the Model table) are made on demand
/// and the one asked for is shown at the showroom's centre, where the cars stand; it also turns the
/// UI's layout into showroom points (the centre between two widgets, the off-screen sides).
/// </summary>
public class UI3D : MonoBehaviour
{
    public static UI3D instance = null;

    public HallInfo[] halls;
    [SerializeField]
    private float depth = 10f;
    public Vector3 center;

    void Awake()
    {
        instance = this;
    }

    public void Preload(HallType type)
    {
        HallInfo hall = Find(type);
        if (hall == null)
        {
            ToolLog.LogError(LogUser.All, "no hall ", type);
            return;
        }
        if (hall.obj != null)
        {
            return;
        }
        Model row = CsvTable<Model>.GetRow(hall.modelId);
        if (row == null)
        {
            ToolLog.LogError(LogUser.All, "no model ", hall.modelId);
            return;
        }
        hall.obj = AssetManager.LoadRightNow(row.AssetPath, -1).CreateGameObject();
        if (hall.obj == null)
        {
            return;
        }
        hall.trans = hall.obj.transform;
        hall.trans.parent = transform;
        hall.trans.localRotation = Quaternion.identity;
        hall.trans.localScale = Vector3.one;
        hall.trans.position = center;
        hall.obj.SetActive(false);
    }

    public void Change(HallType type)
    {
        Preload(type);
        for (int i = 0; i < halls.Length; i++)
        {
            HallInfo hall = halls[i];
            if (hall == null || hall.obj == null)
            {
                continue;
            }
            bool shown = hall.type == type;
            if (shown)
            {
                hall.trans.position = center;
            }
            hall.obj.SetActive(shown);
        }
    }

    public void GetOutsides(out Vector3 left, out Vector3 right)
    {
        left = ToShowroom(new Vector2(-Screen.width * 0.5f, Screen.height * 0.5f));
        right = ToShowroom(new Vector2(Screen.width * 1.5f, Screen.height * 0.5f));
    }

    public static Vector3 GetCenter(Transform left, Transform right)
    {
        Vector3 middle = (left.position + right.position) * 0.5f;
        Vector3 screen;
        GameObject uiCameraObj = GameObject.Find("UI Root/Camera");
        Camera uiCamera = uiCameraObj != null ? uiCameraObj.GetComponent<Camera>() : null;
        if (uiCamera != null)
        {
            screen = uiCamera.WorldToScreenPoint(middle);
        }
        else
        {
            screen = new Vector3(middle.x + Screen.width * 0.5f, middle.y + Screen.height * 0.5f, 0f);
        }
        return ToShowroom(new Vector2(screen.x, screen.y));
    }

    private static Vector3 ToShowroom(Vector2 screen)
    {
        float z = instance != null ? instance.depth : 10f;
        Camera cam = Camera.main;
        if (cam == null)
        {
            // No camera: 100 screen pixels to a unit, the screen's middle straight ahead.
            return new Vector3((screen.x - Screen.width * 0.5f) / 100f, (screen.y - Screen.height * 0.5f) / 100f, z);
        }
        return cam.ScreenToWorldPoint(new Vector3(screen.x, screen.y, z));
    }

    private HallInfo Find(HallType type)
    {
        if (halls == null)
        {
            return null;
        }
        for (int i = 0; i < halls.Length; i++)
        {
            if (halls[i] != null && halls[i].type == type)
            {
                return halls[i];
            }
        }
        return null;
    }
}
