// The start: plays the engine's part and Lua's part, calling the game's scripts as a Lua script
// would, and prints what comes back.
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Java = com.eltenor.@base.PlatformUtil;

// Message layer: a typed message and one the server defines at run time.
MessageMgr mgr = MessageMgr.Instance;
mgr.AddProtocol(typeof(LoginRequest));
var login = (LoginRequest)mgr.Get(2001).CreateMsg();
login.token = "t-123";
mgr.AddMessageInfo(new MessageInfo { name = "RankInfo", msgId = 5001, version = 1, type = typeof(DefMessage) });
mgr.AddMessageFieldInfo(5001, new MessageFieldInfo { name = "rank", index = 1, fieldTag = WireFormat.INT });
mgr.AddMessageFieldInfo(5001, new MessageFieldInfo { name = "title", index = 2, fieldTag = WireFormat.STRING });
Message rank = mgr.Get(5001).CreateMsg();
mgr.Get(5001).fields[1].SetValue(rank, 3);
foreach (Message msg in new[] { login, rank })
{
    MessageInfo info = mgr.Get(msg.msgId);
    foreach (MessageFieldInfo field in info.fields.Values)
    {
        object val = null;
        int needGen = field.NeedGen(msg, ref val);
        Console.WriteLine($"{info.name} v{msg.version} {field.name} ({WireFormat.ConvFieldName(field.fieldTag)}) = \"{val}\": NeedGen {needGen}");
    }
}
mgr.AddAlias(7, "gold");
Console.WriteLine($"alias 7: {mgr.GetAlias(7)}, alias 8: {mgr.GetAlias(8)}");

// Scene: the engine's part. The camera follows the player, the bar turns toward the camera, the
// effect goes after 0.5 s and the model hears an animation event.
Transform player = new GameObject("player").transform;
var cameraObject = new GameObject("camera");
cameraObject.transform.position = new Vector3(0, 5, -10);
Camera camera = cameraObject.AddComponent<Camera>();
cameraObject.AddComponent<CameraFollow>().Init(player);
var bar = new GameObject("blood bar").AddComponent<BloodLookAt>();
bar.lookCamera = camera;
var effect = new GameObject("effect");
effect.AddComponent<AutoDestroy>().lifeTime = 0.25f;
var model = new GameObject("model");
string animEvent = "";
model.AddComponent<AnimEventListener>().animEventFun = s => animEvent = s;
for (int frame = 1; frame <= 4; frame++)
{
    player.position = new Vector3(frame, 0, frame * 2);
    if (frame == 2)
        model.SendMessage("onAnimEvent", "attack");
    Engine.RunFrame(0.1f);
    Console.WriteLine($"frame {frame}: camera {camera.transform.position}, bar {bar.transform.rotation}, event \"{animEvent}\", effect {(effect ? "alive" : "gone")}");
}

// Platform layer, as Lua calls it. Android goes through PlatformUtil to the device's Java side,
// whose facts the host sets here.
(Java.deviceId, Java.channel, Java.versionCode) = ("android-0001", "official", 42);
PlatformUtil platform = PlatformUtil.Instance;
platform.copy2Clipboard("invite code 8848");
Console.WriteLine($"Android clipboard: \"{platform.pasteByClipboard()}\"; device {platform.getDeviceId()}, channel {platform.getChannel()}, version {platform.getVersionCode()}");
platform.vibrate(200);
Console.WriteLine($"Android vibrating: {Java.vibration} ms");
platform.wechatLogin("wx-app", "https://game.example.com/wx/");
Console.WriteLine($"Android wxLogin asked with: {string.Join(", ", Java.login)}");
platform.wechatPay("gh_shop", "pages/pay?item=1");
Console.WriteLine($"Android pay requests: {Java.payRequests.Count}, paid: {Java.paid}");

// iOS on a device: the app's native layer, and the WeChat login the scheduler runs 0.5 s later.
Application.platform = RuntimePlatform.IPhonePlayer;
var ios = new IosPlatform();
ios.copy2Clipboard("from iOS");
Console.WriteLine($"iOS clipboard: \"{ios.pasteByClipboard()}\"");
ios.wechatLogin("wx-app", "https://game.example.com/wx/");
for (int frame = 1; frame <= 3; frame++)
{
    Engine.RunFrame(0.25f);
    Console.WriteLine($"iOS frame {frame} ({frame * 0.25f:F2} s): native calls {_record().Trim().Replace("\n", ", ")}");
}

[DllImport("__Internal")]
static extern string _record();
