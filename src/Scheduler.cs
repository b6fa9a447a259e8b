using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器管理: the timers behind LuaCall.SchedulerCreate, ticked by the engine's frames
/// </summary>
public class Scheduler : MonoBehaviour
{
    #region 属性

    private class Timer
    {
        public float wait;
        public float interval;
        public int times;
        public Action func;
    }

    /// <summary>
    /// 生成单例
    /// </summary>
    private static Scheduler s_instance;

    /// <summary>
    /// 定时器, keyed by name
    /// </summary>
    private Dictionary<string, Timer> timers = new Dictionary<string, Timer>();

    #endregion 属性

    #region 构造

    /// <summary>
    /// 返回单例, on a GameObject of its own so that every frame ticks it
    /// </summary>
    public static Scheduler Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new GameObject("Scheduler").AddComponent<Scheduler>();
            return s_instance;
        }
    }

    #endregion 构造

    #region 方法

    public void Create(string name, float delay, float interval, int times, Action func)
    {
        timers[name] = new Timer { wait = delay, interval = interval, times = times, func = func };
    }

    void Update()
    {
        foreach (KeyValuePair<string, Timer> pair in new List<KeyValuePair<string, Timer>>(timers))
        {
            Timer timer = pair.Value;
            timer.wait -= Time.deltaTime;
            // A timer that is done, or replaced in the meantime, stops here.
            while (timer.wait <= 0 && timers.TryGetValue(pair.Key, out Timer current) && current == timer)
            {
                if (--timer.times <= 0)
                    timers.Remove(pair.Key);
                timer.wait += timer.interval;
                timer.func();
            }
        }
    }

    #endregion 方法
}
