/*
 * Counts a buff down once per second and calls its BuffEnd at zero; PauseCount stops the
 * coroutine, so that end call never happens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuffTimer : MonoBehaviour {

    private BuffBase buffbase;
    public float mbuffTime;
    

    public void StartCount( BuffBase buff,float mTime)
    {
        buffbase = buff;
        StartCoroutine(Timer(mTime));
    }
    public void PauseCount()
    {
        this.StopAllCoroutines();
    }
	IEnumerator Timer( float mTime)
    {
        while (mTime > 0)
        {
            // Set before each wait, so it holds the seconds left at the start of the tick: 3 gives
            // 3, 2, 1, then BuffEnd.
            mbuffTime = mTime;
            yield return new WaitForSeconds(1);
            mTime--;
        }
        buffbase.BuffEnd();
	}
}
