/*
 * Singleton exposed to Lua through XLua that implements IPlatform by forwarding every call
 * unchanged to one inner IPlatform. That inner platform is chosen when the singleton is first
 * created. The constructor creates AndroidPlatform, so all calls go through the Java bridge.
 */
using XLua;
/// <summary>
/// 平台工具
/// </summary>
[LuaCallCSharp(GenFlag.No)]
public class PlatformUtil : IPlatform
{

    /// <summary>
    /// 上下文
    /// </summary>
    private IPlatform platform;

    /// <summary>
    /// 单例
    /// </summary>
    private static PlatformUtil s_instance;

    #region 构造
    private PlatformUtil()
    {
        _l.l("Platform:Android");
        // The inner platform is created once and kept for the singleton's lifetime; no method
        // replaces it.
        platform = new AndroidPlatform();
    }

    /// <summary>
    /// 返回单例
    /// </summary>
    public static PlatformUtil Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new PlatformUtil();
            return s_instance;
        }
    }
    #endregion

    #region 方法
    
    /// <summary>
    /// 调用android方法
    /// </summary>
    /// <param name="funName"></param>
    /// <param name="args"></param>
    public string callFun(string funName, string args)
    {
        // Passes funName and args through unchanged; the result is whatever the inner platform
        // returns.
        return platform.callFun(funName, args);
    }

    public void cancelVibrate()
    {
        platform.cancelVibrate();
    }

    public void copy2Clipboard(string value)
    {
        platform.copy2Clipboard(value);
    }

    public string pasteByClipboard()
    {
        return platform.pasteByClipboard();
    }

    public void vibrate(int time)
    {
        platform.vibrate(time);
    }

    public string getDeviceId()
    {
        return platform.getDeviceId();
    }

    public string getChannel()
    {
        return platform.getChannel();
    }

    public bool isAvilible(string packageName)
    {
        return platform.isAvilible(packageName);
    }

    public void jumpApp(string uri)
    {
        platform.jumpApp(uri);
    }

    public int getVersionCode() {
        return platform.getVersionCode();
    }

    /// <summary>
    /// Forwards both arguments; what happens to them depends on the inner platform, for example the
    /// Java method wxLogin on Android.
    /// </summary>
    public void wechatLogin(string appid, string universalLink)
    {
        platform.wechatLogin(appid, universalLink);
    }

    public void wechatPay(string userName,string path)
    {
        platform.wechatPay(userName,path);
    }

    public void sumPay(string appId, string originId, string path, string tokenId)
    {
        platform.sumPay(appId, originId, path, tokenId);
    }

    public void wechatShare(string picturePath, int shareType)
    {
        platform.wechatShare(picturePath, shareType);
    }
    #endregion

}
