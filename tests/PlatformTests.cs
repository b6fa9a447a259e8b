using System;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;
using Java = com.eltenor.@base.PlatformUtil;

public class PlatformTests
{
    /// <summary>The native layer stand-in's record of its calls, a line each.</summary>
    [DllImport("__Internal")]
    static extern string _record();

    static int Calls(string line) => _record().Split('\n').Count(l => l == line);

    /// <summary>
    /// Sets the platform first: an IosPlatform built under OSXEditor skips the native layer.
    /// Separate instances are expected to share one clipboard.
    /// </summary>
    static IosPlatform Device()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        return new IosPlatform();
    }

    [Fact]
    public void CallFunReachesANamedPlatformFunction()
    {
        Java.metaData["channel"] = "store";
        Assert.Equal("store", PlatformUtil.Instance.callFun("getMetaData", "channel"));
        Assert.Throws<MissingMethodException>(() => PlatformUtil.Instance.callFun("noSuchFun", ""));
        // On iOS callFun answers empty here and records its name and argument.
        Assert.Equal("", Device().callFun("getMetaData", "channel"));
        Assert.Equal(1, Calls("callFun getMetaData channel"));
    }

    [Fact]
    public void VibrateAndCancel()
    {
        PlatformUtil.Instance.vibrate(30);
        Assert.Equal(30, Java.vibration);
        PlatformUtil.Instance.cancelVibrate();
        Assert.Equal(0, Java.vibration);
        // cancelVibrate carries no argument to tell this call apart, hence the count before.
        int before = Calls("cancelVibrate");
        Device().vibrate(40);
        Device().cancelVibrate();
        Assert.Equal((1, before + 1), (Calls("vibrate 40"), Calls("cancelVibrate")));
    }

    [Fact]
    public void ClipboardRoundTripsOnEveryBackend()
    {
        PlatformUtil.Instance.copy2Clipboard("abc");
        Assert.Equal("abc", PlatformUtil.Instance.pasteByClipboard());
        Device().copy2Clipboard("ios text");
        Assert.Equal("ios text", Device().pasteByClipboard());
        var win = new WinPlatform();
        win.copy2Clipboard("win text");
        Assert.Equal(("win text", "win text"), (win.pasteByClipboard(), GUIUtility.systemCopyBuffer));
    }

    [Fact]
    public void DeviceFactsComeFromTheDevice()
    {
        (Java.deviceId, Java.channel, Java.versionCode) = ("dev-1", "official", 12);
        PlatformUtil platform = PlatformUtil.Instance;
        Assert.Equal(("dev-1", "official", 12), (platform.getDeviceId(), platform.getChannel(), platform.getVersionCode()));
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, new WinPlatform().getDeviceId());
        int before = Calls("getVersionCode");
        Device().getVersionCode();
        Assert.Equal(before + 1, Calls("getVersionCode"));
    }

    [Fact]
    public void OtherAppsAreLookedUpAndOpened()
    {
        Java.installedPackages.Add("com.tencent.mm");
        Assert.True(PlatformUtil.Instance.isAvilible("com.tencent.mm"));
        Assert.False(PlatformUtil.Instance.isAvilible("com.other.app"));
        PlatformUtil.Instance.jumpApp("weixin://");
        Assert.Equal("weixin://", Java.jumpedUri);
        Device().isAvilible("weixin://");
        Device().jumpApp("weixin://open");
        Assert.Equal((1, 1), (Calls("isAppInstalled weixin://"), Calls("jumpApp weixin://open")));
    }

    [Fact]
    public void WechatLoginOnAndroidAndOnIosHalfASecondLater()
    {
        PlatformUtil.Instance.wechatLogin("wx1", "https://link");
        Assert.Equal(new[] { "wx1", "https://link" }, Java.login);

        // iOS registers the SDK at once and schedules wxLogin: at 0.25 s nothing, at 0.5 s one
        // call, and a third frame adds none, so it runs once.
        int registered = Calls("registerWeChatSDK"), logins = Calls("wxLogin");
        Device().wechatLogin("wx1", "https://link");
        Assert.Equal(registered + 1, Calls("registerWeChatSDK"));
        Engine.RunFrame(0.25f);
        Assert.Equal(logins, Calls("wxLogin"));
        Engine.RunFrame(0.25f);
        Assert.Equal(logins + 1, Calls("wxLogin"));
        Engine.RunFrame(0.25f);
        Assert.Equal(logins + 1, Calls("wxLogin"));
    }

    [Fact]
    public void PaymentsAreAskedForAndNothingIsPaid()
    {
        PlatformUtil.Instance.wechatPay("gh_1", "pages/pay");
        PlatformUtil.Instance.sumPay("app", "origin", "pages/sum", "token");
        Assert.Equal(new[] { new[] { "gh_1", "pages/pay" }, new[] { "app", "origin", "pages/sum", "token" } }, Java.payRequests.TakeLast(2));
        Assert.False(Java.paid);
        Device().wechatPay("gh_2", "pages/pay");
        Assert.Equal(1, Calls("wechatPay gh_2 pages/pay"));
    }

    [Fact]
    public void WechatShareReachesTheDevice()
    {
        PlatformUtil.Instance.wechatShare("/tmp/shot.png", 1);
        Assert.Equal(new[] { "/tmp/shot.png", "1" }, Java.share);
        Device().wechatShare("/tmp/ios.png", 2);
        Assert.Equal(1, Calls("wechatShare /tmp/ios.png 2"));
    }

    [Fact]
    public void IosInTheEditorAnswersEmptyWithoutTheNativeLayer()
    {
        Device().copy2Clipboard("kept");
        string record = _record();
        Application.platform = RuntimePlatform.OSXEditor;
        var editor = new IosPlatform();
        editor.copy2Clipboard("lost");
        editor.vibrate(10);
        editor.wechatLogin("wx1", "https://link");
        editor.wechatPay("gh_1", "pages/pay");
        // A whole second passes, past the half-second login, yet the record stays unchanged and
        // the device clipboard still holds kept, so the editor's copy went nowhere.
        Engine.RunFrame(1f);
        Assert.Equal(("", "", "", false, 0), (editor.pasteByClipboard(), editor.callFun("f", "a"), editor.getDeviceId(), editor.isAvilible("weixin://"), editor.getVersionCode()));
        Assert.Equal(record, _record());
        Assert.Equal("kept", Device().pasteByClipboard());
    }

    [Fact]
    public void SchedulerRunsAfterDelayThenEveryIntervalAndNamesReplace()
    {
        int ticks = 0, replaced = 0;
        // With 0.25 s frames the wait drops to 0.25, then to 0 and fires, and each later frame
        // fires again until the third call removes the timer: 0, 1, 2, 3, 3, 3.
        LuaCall.SchedulerCreate("tick", 0.5f, 0.25f, 3, () => ticks++);
        LuaCall.SchedulerCreate("old", 0.25f, 0.25f, 5, () => replaced++);
        // Replaced before any frame: only the new timer runs, reaching 0 at the fourth frame and
        // firing once for 10, and none of the old +1 calls happen.
        LuaCall.SchedulerCreate("old", 1f, 1f, 1, () => replaced += 10);
        var seen = new int[6];
        for (int frame = 0; frame < 6; frame++)
        {
            Engine.RunFrame(0.25f);
            seen[frame] = ticks;
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 3, 3 }, seen);
        Assert.Equal(10, replaced);
    }
}
