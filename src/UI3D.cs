using UnityEngine;

/// <summary>
/// The showroom: its halls' models, made on demand and shown at the centre where the cars stand,
/// and showroom points of the UI layout (the centre between two widgets, the off-screen sides).
/// </summary>
public class UI3D : MonoBehaviour
{
    private const float Depth = 10f;

    public static UI3D instance;

    public HallInfo[] halls;
    public Vector3 center;

    void Awake()
    {
        instance = this;
    }

    public void Preload(HallType type)
    {
        foreach (HallInfo hall in halls)
        {
            if (hall.type == type && hall.obj == null)
            {
                hall.obj = AssetManager.LoadRightNow(ModelManager.GetAssetPath(hall.modelId), -1).CreateGameObject();
                hall.trans = hall.obj.transform;
                hall.trans.parent = transform;
                hall.obj.SetActive(false);
            }
        }
    }

    public void Change(HallType type)
    {
        Preload(type);
        foreach (HallInfo hall in halls)
        {
            if (hall.obj != null)
            {
                hall.trans.position = center;
                hall.obj.SetActive(hall.type == type);
            }
        }
    }

    public void GetOutsides(out Vector3 left, out Vector3 right)
    {
        left = ToShowroom(-Screen.width * 0.5f, Screen.height * 0.5f);
        right = ToShowroom(Screen.width * 1.5f, Screen.height * 0.5f);
    }

    public static Vector3 GetCenter(Transform left, Transform right)
    {
        Camera ui = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        Vector3 screen = ui.WorldToScreenPoint((left.position + right.position) * 0.5f);
        return ToShowroom(screen.x, screen.y);
    }

    private static Vector3 ToShowroom(float x, float y)
    {
        return Camera.main.ScreenToWorldPoint(new Vector3(x, y, Depth));
    }
}
