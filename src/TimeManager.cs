/*
 * Runs repeating timers off one driver object. AddTimeBack queues a TimeBack. The Driver's Update
 * counts each timer down by frame time, refills it and calls its handler, and removes it once its
 * repeats run out.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timed callbacks: a hidden object's Update calls each handler when its time is up, as many
/// times as asked, from the next frame on.
/// </summary>
public class TimeManager
{
    private static readonly List<TimeBack> timers = new List<TimeBack>();
    private static GameObject driver;

    /// <summary>
    /// time is the period, left the time until the next call, times the calls still due, and frame
    /// the frame the timer was added in.
    /// </summary>
    private class TimeBack
    {
        public TimerEndHandle handler;
        public float time;
        public float left;
        public int times;
        public int frame;
    }

    public static void AddTimeBack(TimerEndHandle handler, float time, int times)
    {
        if (driver == null)
        {
            // The driver is made once and kept across scene loads, so timers keep running after a
            // scene change.
            driver = new GameObject("TimeManager");
            Object.DontDestroyOnLoad(driver);
            driver.AddComponent<Driver>();
        }
        TimeBack back = new TimeBack();
        back.handler = handler;
        back.time = back.left = time;
        back.times = times;
        back.frame = Time.frameCount;
        timers.Add(back);
    }

    private class Driver : MonoBehaviour
    {
        void Update()
        {
            // Iterates over a copy so that handlers may add timers and finished timers can be
            // removed during the loop.
            foreach (TimeBack back in timers.ToArray())
            {
                // Skips the frame a timer was added in; after that, left drops by deltaTime and
                // the timer fires at zero or below.
                if (back.frame == Time.frameCount || (back.left -= Time.deltaTime) > 0f)
                {
                    continue;
                }
                // Adding the period keeps the overshoot, e.g. time 1 and left -0.1 become 0.9; a
                // times of 0 or less still fires once.
                back.left += back.time;
                if (--back.times <= 0)
                {
                    timers.Remove(back);
                }
                back.handler();
            }
        }
    }
}
