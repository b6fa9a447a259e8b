// Stand-in for the Android device's side: the Java class com.eltenor.base.PlatformUtil, under its
// Java method names. Plain: it keeps what it is asked, answers what the host sets, and its billing
// calls keep the request and never pay.
using System.Collections.Generic;

namespace com.eltenor.@base
{
    public static class PlatformUtil
    {
        public static string clipboard = "";
        /// <summary>The vibration asked for, in ms; 0 once cancelled.</summary>
        public static int vibration;
        public static string deviceId = "";
        public static string channel = "";
        public static int versionCode;
        public static HashSet<string> installedPackages = new HashSet<string>();
        public static Dictionary<string, string> metaData = new Dictionary<string, string>();
        public static string jumpedUri;
        public static string[] login;
        public static string[] share;
        public static List<string[]> payRequests = new List<string[]>();
        /// <summary>Billing: never set here.</summary>
        public static bool paid;

        public static void copy2Clipboard(string value) { clipboard = value; }
        public static string pasteByClipboard() { return clipboard; }
        public static void vibrate(int time) { vibration = time; }
        public static void cancelVibrate() { vibration = 0; }
        public static string getDeviceId() { return deviceId; }
        public static string getChannel() { return channel; }
        public static int getVersionCode() { return versionCode; }
        public static bool isAvilible(string packageName) { return installedPackages.Contains(packageName); }
        public static void jumpApp(string uri) { jumpedUri = uri; }
        public static void wxLogin(string appid, string universalLink) { login = new[] { appid, universalLink }; }
        public static void wechatShare(string picturePath, int shareType) { share = new[] { picturePath, shareType.ToString() }; }
        public static void wechatPay(string userName, string path) { payRequests.Add(new[] { userName, path }); }
        public static void sumPay(string appId, string originId, string path, string tokenId) { payRequests.Add(new[] { appId, originId, path, tokenId }); }

        /// <summary>The application's meta-data value of that name, the string function callFun reaches.</summary>
        public static string getMetaData(string name) { return metaData.TryGetValue(name, out string value) ? value : null; }
    }
}
