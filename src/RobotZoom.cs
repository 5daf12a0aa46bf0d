/*
 * Moves the main camera between its starting pose and a target ObjectSet chosen by InMain, InReady
 * or InBuyAndUpgrade. It lerps position and Euler angles by t. ZoomOut drives t up toward 1 (the
 * target) and ZoomIn down toward 0 (the start). The component enables itself while moving and
 * disables itself at the end. The starting pose is taken from Camera.main on the first Begin.
 */
using UnityEngine;

public class RobotZoom : MonoBehaviour
{
    public static RobotZoom instance = null;
    ObjectSet origin;
    ObjectSet end;
    public ObjectSet main;
    public ObjectSet buyAndupgrade;
    public ObjectSet ready;

    Camera cam;
    Transform camTrans;
    /// <summary>
    /// 摄像机初始位置
    /// </summary>
    Vector3 srcPos;
    /// <summary>
    /// 摄像机初始欧拉角
    /// </summary>
    Vector3 euler;
    float t;

    int dir;
    float duration = 1;

    public void InMain()
    {
        end = main;
    }
    public void InReady()
    {
        end = ready;
    }
    public void InBuyAndUpgrade()
    {
        end = buyAndupgrade;
    }
    void Awake()
    {
        instance = this;
        this.enabled = false;
    }
    void OnLoad(Camera cam)
    {
        this.cam = cam;
        camTrans = cam.transform;
        origin = new ObjectSet();
        origin.pos = camTrans.position;
        origin.rotation = camTrans.eulerAngles;
    }
    void Begin(float duration)
    {
        if (cam == null)
        {
            OnLoad(Camera.main);
        }
        // Clamping keeps t within 0..1, so reversing mid-move continues from the current point.
        t = Mathf.Clamp01(t);
        // Duration is floored at 0.1 seconds. With 0.5, t changes by 2 per second and covers 0..1
        // in 0.5 seconds.
        this.duration = duration < 0.1f ? 0.1f : duration;
        this.enabled = true;
    }
    /// <summary>
    /// 拉近
    /// </summary>
    public void ZoomOut(float duration = 0.5f)
    {
        Begin(duration);
        dir = 1;
    }
    /// <summary>
    /// 拉远
    /// </summary>
    public void ZoomIn(float duration = 0.3f)
    {
        Begin(duration);
        dir = -1;
    }
    void Update()
    {
        t += dir * Time.deltaTime / duration;
        if (dir > 0 && t >= 1)
        {
            this.enabled = false;
        }
        if (dir < 0 && t <= 0)
        {
            this.enabled = false;
        }
        // Vector3.Lerp clamps t, so an overshoot on the final frame still lands exactly on the end
        // pose.
        camTrans.position = Vector3.Lerp(origin.pos, end.pos, t);
        camTrans.eulerAngles = Vector3.Lerp(origin.rotation, end.rotation, t);
    }
    public void Reset()
    {
        camTrans.position = origin.pos;
        camTrans.eulerAngles = origin.rotation;
    }
}
