// The start: plays the engine's part and Lua's part, calling the game's scripts as a Lua script
// would, and prints what comes back.
using System;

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
