/*
 * Implements IPlatform on iOS by calling native functions linked into the app binary. Every public
 * method first checks for the macOS editor, where those native symbols are not available. In the
 * editor it returns a neutral value: false, an empty string, 0, or nothing. Otherwise it passes
 * its arguments straight to the matching extern function, except wechatLogin, which registers the
 * WeChat SDK and then defers the login call through a scheduler.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class IosPlatform : IPlatform
{
    /// <summary>
    /// "__Internal" binds these externs to functions compiled into the same iOS executable rather
    /// than to a separate library, so each name must match an exported native symbol.
    /// </summary>
    [DllImport("__Internal")]
    private static extern bool _isAppInstalled(string urlSchemes);

    [DllImport("__Internal")]
    private static extern string _callFun(string funName, string args);

    [DllImport("__Internal")]
    private static extern void _vibrate(int time);

    [DllImport("__Internal")]
    private static extern bool _cancelVibrate();

    [DllImport("__Internal")]
    private static extern bool _copy2Clipboard(string value);

    [DllImport("__Internal")]
    private static extern String _pasteByClipboard();

    [DllImport("__Internal")]
    private static extern String _getDeviceId();

    [DllImport("__Internal")]
    private static extern String _getChannel();

    [DllImport("__Internal")]
    private static extern void _jumpApp(string uri);

    [DllImport("__Internal")]
    private static extern int _getVersionCode();

    /// <summary>
    /// Takes no arguments; wechatLogin calls it right before scheduling _wxLogin.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _registerWeChatSDK();

    [DllImport("__Internal")]
    private static extern void _wxLogin();

    [DllImport("__Internal")]
    private static extern void _wechatPay(string userName,string path);

    [DllImport("__Internal")]
    private static extern void _wechatShare(string picturePath, int shareType);

    public bool isAvilible(string urlSchemes)
    {
        // In the macOS editor the native code is absent, so instead of calling it this reports the
        // app as not installed.
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return false;
        }
        return _isAppInstalled(urlSchemes);
    }

    public string callFun(string funName, string args)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return "";
        }
        return _callFun(funName, args);
    }

    public void vibrate(int time)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        _vibrate(time);
    }

    public void cancelVibrate()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        _cancelVibrate();
    }

    public void copy2Clipboard(string value)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        _copy2Clipboard(value);
    }

    public string pasteByClipboard()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return "";
        }
        return _pasteByClipboard();
    }

    public string getDeviceId()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return "";
        }
        return _getDeviceId();
    }

    public string getChannel()
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return "";
        }
        return _getChannel();
    }
    public void jumpApp(string uri)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        _jumpApp(uri);
    }

    public int getVersionCode() {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return 0;
        }
        return _getVersionCode();
    }

    /// <summary>
    /// The appid and universalLink arguments are not passed to native code here; _registerWeChatSDK
    /// and _wxLogin take no parameters.
    /// </summary>
    public void wechatLogin(string appid, string universalLink)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        _registerWeChatSDK();
        // The _wxLogin call is deferred by 0.5 seconds under the name WeChatLoginDelay, so it runs
        // after _registerWeChatSDK has returned.
        LuaCall.SchedulerCreate("WeChatLoginDelay", 0.5f, 1, 1, ()=>_wxLogin());
    }

    public void wechatPay(string userName,string path)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        _wechatPay(userName,path);
    }

    public void wechatShare(string picturePath, int shareType)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
        _wechatShare(picturePath, shareType);
    }

    public void sumPay(string appId,string originId, string path,string tokenId)
    {
        
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }
    }
}
