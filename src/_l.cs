/*
 * Static logging helpers: l logs any object, w and e format a warning or error from arguments, and
 * the other e logs an exception.
 */
using System;
using UnityEngine;

/// <summary>
/// 日志: writes through UnityEngine.Debug
/// </summary>
class _l
{
    public static void l(object msg)
    {
        Debug.Log(msg);
    }

    public static void w(string format, params object[] args)
    {
        Debug.LogWarningFormat(format, args);
    }

    public static void e(string format, params object[] args)
    {
        Debug.LogErrorFormat(format, args);
    }

    public static void e(Exception e)
    {
        Debug.LogException(e);
    }
}
