using System;

/// <summary>
/// Lua调用的C#方法
/// </summary>
class LuaCall
{
    /// <summary>
    /// 创建定时器: func runs once delay seconds of frames have passed, then every interval
    /// seconds, times times in all. A timer under a name in use replaces the old one.
    /// </summary>
    public static void SchedulerCreate(string name, float delay, float interval, int times, Action func)
    {
        Scheduler.Instance.Create(name, delay, interval, times, func);
    }
}
