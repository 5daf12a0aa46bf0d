/*
 * Two-state toggle that shows either the on or the off object. LoadStart sets the state and raises
 * switched; each OnClick flips it and raises switched again.
 */
using System;
using UnityEngine;

/// <summary>
/// 开关
/// </summary>
public class UISwitch : MonoBehaviour
{
    public GameObject on;
    public GameObject off;
    private bool state;
    public event Action<bool> switched;


    public void LoadStart(bool state)
    {
        this.state = state;
        UpdateState();
        switched(state);
    }


    void UpdateState()
    {
        on.SetActive(state);
        off.SetActive(!state);
    }

    public void OnClick()
    {
        state = !state;
        UpdateState();
        if (switched != null)
        {
            switched(state);
        }

    }
}
