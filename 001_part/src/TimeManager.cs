using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timed callbacks driven by the frame loop: a hidden object's Update counts game time down and calls
/// each handler when its time is up, as many times as asked.
/// </summary>
public class TimeManager
{
    private static readonly List<TimeBack> timers = new List<TimeBack>();
    private static Driver driver;

    private class TimeBack
    {
        public TimerEndHandle handler;
        public float interval;
        public float left;
        public int times;
        public int frame;
    }

    public static void AddTimeBack(TimerEndHandle handler, float time, int times)
    {
        if (handler == null)
        {
            return;
        }
        EnsureDriver();
        TimeBack back = new TimeBack();
        back.handler = handler;
        back.interval = Mathf.Max(0f, time);
        back.left = back.interval;
        back.times = Mathf.Max(1, times);
        back.frame = Time.frameCount;
        timers.Add(back);
    }

    private static void EnsureDriver()
    {
        if (driver == null)
        {
            GameObject go = new GameObject("TimeManager");
            Object.DontDestroyOnLoad(go);
            driver = go.AddComponent<Driver>();
        }
    }

    private static void Tick(float delta)
    {
        TimeBack[] current = timers.ToArray();
        for (int i = 0; i < current.Length; i++)
        {
            TimeBack back = current[i];
            if (back.frame >= Time.frameCount || !timers.Contains(back))
            {
                continue;
            }
            back.left -= delta;
            if (back.left > 0f)
            {
                continue;
            }
            back.times--;
            if (back.times <= 0)
            {
                timers.Remove(back);
            }
            else
            {
                back.left += back.interval;
            }
            back.handler();
        }
    }

    private class Driver : MonoBehaviour
    {
        void Update()
        {
            Tick(Time.deltaTime);
        }
    }
}
