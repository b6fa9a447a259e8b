/*
 * Implements IPlatform on Android by forwarding each call through JNI to static methods of one
 * Java class, which is resolved once in the constructor and shared by every method. Results come
 * back typed by the generic argument of CallStatic, as string, bool or int.
 */
using UnityEngine;

public class AndroidPlatform : IPlatform
{
    private AndroidJavaClass jc;

    public  AndroidPlatform(){
        jc = new AndroidJavaClass("com.eltenor.base.PlatformUtil");
    }

    /// <summary>
    /// Generic bridge that invokes the static Java method named funName with one string argument
    /// and returns its string result.
    /// </summary>
    public string callFun(string funName, string args)
    {
        return jc.CallStatic<string>(funName, args);
    }

    public void cancelVibrate()
    {
        jc.CallStatic("cancelVibrate");
    }

    public void copy2Clipboard(string value)
    {
        jc.CallStatic("copy2Clipboard", value);
    }

    public string getDeviceId()
    {
        return jc.CallStatic<string>("getDeviceId");
    }

    public string pasteByClipboard()
    {
       return jc.CallStatic<string>("pasteByClipboard");
    }

    public void vibrate(int time)
    {
        jc.CallStatic("vibrate", time);
    }

    public string getChannel()
    {
        return jc.CallStatic<string>("getChannel");
    }

    public bool isAvilible(string packageName)
    {
        return jc.CallStatic<bool>("isAvilible", packageName);
    }

    public void jumpApp(string uri)
    {
        jc.CallStatic("jumpApp", uri);
    }

    public int getVersionCode() {
        return  jc.CallStatic<int>("getVersionCode");
    }

    public void wechatLogin(string appid, string universalLink)
    {
        // The Java method called here is named wxLogin, not wechatLogin; every other method uses
        // the same name on both sides.
        jc.CallStatic("wxLogin", appid, universalLink);
    }

    public void wechatPay(string userName,string path)
    {
        jc.CallStatic("wechatPay", userName,path);
    }

    public void wechatShare(string picturePath, int shareType)
    {
        jc.CallStatic("wechatShare", picturePath, shareType);
    }

    public void sumPay(string appId,string originId, string path,string tokenId)
    {
        jc.CallStatic("sumPay", appId,originId,path,tokenId);
    }
}
