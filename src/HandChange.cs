using System;
using UnityEngine;

/// <summary>
/// The race controls' hand mode: right hand has the steering at the right edge, the pedals left.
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
        get { return mode; }
        set
        {
            mode = value;
            float x = UIManager.activeWidth / 2f - EdgeGap;
            if (mode == OperateMode.Left)
            {
                x = -x;
            }
            steer.localPosition = new Vector3(x, steer.localPosition.y, steer.localPosition.z);
            pedal.localPosition = new Vector3(-x, pedal.localPosition.y, pedal.localPosition.z);
        }
    }
}
