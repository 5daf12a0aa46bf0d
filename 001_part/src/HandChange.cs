using System;
using UnityEngine;

/// <summary>
/// The race controls' hand mode: in right-hand mode the steering sits at the right edge and the
/// pedals at the left, in left-hand mode the other way round.
/// </summary>
[Serializable]
public class HandChange
{
    private const float EdgeGap = 160f;

    public Transform steer;
    public Transform pedal;

    private OperateMode mode = OperateMode.Right;

    public OperateMode curMode
    {
        get
        {
            return mode;
        }
        set
        {
            mode = value;
            float side = UIManager.activeWidth / 2f - EdgeGap;
            float steerX = mode == OperateMode.Right ? side : -side;
            Place(steer, steerX);
            Place(pedal, -steerX);
        }
    }

    private static void Place(Transform t, float x)
    {
        if (t == null)
        {
            return;
        }
        Vector3 pos = t.localPosition;
        pos.x = x;
        t.localPosition = pos;
    }
}
