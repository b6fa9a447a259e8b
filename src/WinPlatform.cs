/*
 * Implements IPlatform for desktop runs. Clipboard and device id use Unity's own APIs, and the
 * other calls do nothing or return empty, false or fixed values.
 */
using UnityEngine;

public class WinPlatform : IPlatform
{
    public void cancelVibrate()
    {
        return;
    }

    public string callFun(string funName, string args)
    {
        return "";
    }

    public void copy2Clipboard(string value)
    {
        GUIUtility.systemCopyBuffer = value;
    }

    public string pasteByClipboard()
    {
        return GUIUtility.systemCopyBuffer;
    }

    public void vibrate(int time)
    {
        return;
    }
    public string getDeviceId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public string getChannel()
    {
        return "";
    }

    public bool isAvilible(string packageName)
    {
        return false;
    }

    public void jumpApp(string uri)
    {

    }

    public int getVersionCode() {
        // int.MaxValue is greater than or equal to any version code, so a check of the form
        // version >= required always passes here.
        return int.MaxValue;
    }

    public void wechatLogin(string appid, string universalLink)
    {
        
    }

    public void wechatPay(string userName,string path)
    {
        
    }

    public void wechatShare(string picturePath, int shareType)
    {
        
    }

    public void sumPay(string appId, string originId, string path, string tokenId)
    {
    }
}
