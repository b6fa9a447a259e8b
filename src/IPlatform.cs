/// <summary>
/// 平台接口: what the game asks of the device it runs on, one backend a platform
/// </summary>
public interface IPlatform
{
    /// <summary>
    /// 调用平台方法 by name with one string argument, returning its string answer
    /// </summary>
    string callFun(string funName, string args);

    void vibrate(int time);

    void cancelVibrate();

    void copy2Clipboard(string value);

    string pasteByClipboard();

    string getDeviceId();

    string getChannel();

    int getVersionCode();

    /// <summary>
    /// Whether another app is installed
    /// </summary>
    bool isAvilible(string packageName);

    void jumpApp(string uri);

    void wechatLogin(string appid, string universalLink);

    void wechatPay(string userName, string path);

    void sumPay(string appId, string originId, string path, string tokenId);

    void wechatShare(string picturePath, int shareType);
}
