/*
 * Checks the message layer through the MessageMgr singleton: typed classes registered from
 * attributes, server-defined DefMessage types, field defaults and NeedGen, aliases and WireFormat.
 * Each test begins with NewMgr, after which the built-in ids 1001 and 1002 are expected back and
 * nothing else.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The engine, the device stand-ins and the singletons are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MessageTests
{
    /// <summary>
    /// Its three fields cover the third attribute number both ways: 7 as the INT field's default,
    /// and 2001 as the nested message id of the OBJECT and LIST fields.
    /// </summary>
    [Message(3001, 1)]
    class RewardMessage : Message
    {
        [MessageField(1, WireFormat.INT, 7)]
        public int level = 7;
        [MessageField(2, WireFormat.OBJECT, 2001)]
        public LoginRequest login = null;
        [MessageField(3, WireFormat.LIST, 2001)]
        public List<LoginRequest> logins = new List<LoginRequest>();

        public RewardMessage() : base(3001, 1) { }
    }

    static MessageMgr NewMgr()
    {
        MessageMgr.Instance.Dispose();
        return MessageMgr.Instance;
    }

    /// <summary>
    /// Returns the registered field so tests can set defaultIVal or msgId on it afterwards and
    /// expect the manager to see the change.
    /// </summary>
    static MessageFieldInfo AddField(MessageMgr mgr, int msgId, string name, int index, int fieldTag)
    {
        var field = new MessageFieldInfo { name = name, index = index, fieldTag = fieldTag };
        mgr.AddMessageFieldInfo(msgId, field);
        return field;
    }

    [Fact]
    public void AddProtocolRegistersTypedMessagesBesideTheBuiltIns()
    {
        MessageMgr mgr = NewMgr();
        Assert.Equal(new[] { "HeartRequest", "NoticeMssage" }, new[] { mgr.Get(1001).name, mgr.Get(1002).name });
        mgr.AddProtocol(typeof(LoginRequest));
        MessageInfo login = mgr.Get(2001);
        Assert.Equal(("LoginRequest", 1), (login.name, login.version));
        // Fields are listed in index order; tag 2 is the one ConvFieldName names string.
        Assert.Equal(new[] { (1, "token", 2), (2, "platform", 2) }, login.fields.Values.Select(f => (f.index, f.name, f.fieldTag)));

        mgr.AddProtocol(typeof(LoginRequest));
        Assert.Same(login, mgr.Get(2001));
        Assert.Null(mgr.Get(4242));

        mgr.Dispose();
        Assert.Null(MessageMgr.Instance.Get(2001));
        Assert.NotNull(MessageMgr.Instance.Get(1001));
    }

    [Fact]
    public void ThirdAttributeNumberIsTheDefaultOrTheNestedMsgId()
    {
        MessageMgr mgr = NewMgr();
        mgr.AddProtocol(typeof(TestRespone));
        mgr.AddProtocol(typeof(RewardMessage));
        Assert.Equal((0, 0), (mgr.Get(902).fields[1].defaultIVal, mgr.Get(902).fields[1].msgId));
        Assert.Equal(new[] { (7, 0), (0, 2001), (0, 2001) }, mgr.Get(3001).fields.Values.Select(f => (f.defaultIVal, f.msgId)));
    }

    [Fact]
    public void CreateMsgStampsIdAndVersionOrGivesNull()
    {
        MessageMgr mgr = NewMgr();
        mgr.AddProtocol(typeof(LoginRequest));
        Message login = mgr.Get(2001).CreateMsg();
        Assert.IsType<LoginRequest>(login);
        Assert.Equal((2001, 1), (login.msgId, login.version));
        Assert.Null(new MessageInfo { msgId = 9, type = typeof(object) }.CreateMsg());
    }

    [Fact]
    public void ServerDefinedMessageKeepsItsValuesByName()
    {
        MessageMgr mgr = NewMgr();
        Assert.True(mgr.AddMessageInfo(new MessageInfo { name = "Rank", msgId = 5001, version = 3, type = typeof(DefMessage) }));
        // A second MessageInfo under an id already taken is refused, even with another name.
        Assert.False(mgr.AddMessageInfo(new MessageInfo { name = "Rank2", msgId = 5001, type = typeof(DefMessage) }));
        MessageFieldInfo score = AddField(mgr, 5001, "score", 1, WireFormat.INT);
        MessageFieldInfo title = AddField(mgr, 5001, "title", 2, WireFormat.STRING);
        MessageFieldInfo owner = AddField(mgr, 5001, "owner", 3, WireFormat.OBJECT);
        score.defaultIVal = 5;
        owner.msgId = 2001;
        // A field for an id with no MessageInfo is expected to be dropped without creating that
        // message.
        AddField(mgr, 4242, "lost", 1, WireFormat.INT);
        Assert.Equal(3, mgr.Get(5001).fields.Count);
        Assert.Null(mgr.Get(4242));

        var msg = Assert.IsType<DefMessage>(mgr.Get(5001).CreateMsg());
        Assert.Equal((5001, 3), (msg.msgId, msg.version));
        // Unset fields read as their defaults: 5 for the INT score, an empty string for the STRING
        // title.
        Assert.Equal(5, score.GetValue(msg));
        Assert.Equal("", title.GetValue(msg));
        // The OBJECT field makes a DefMessage stamped with its msgId 2001 on first read and
        // returns that same instance afterwards.
        var nested = Assert.IsType<DefMessage>(owner.GetValue(msg));
        Assert.Equal(2001, nested.msgId);
        Assert.Same(nested, owner.GetValue(msg));

        title.SetValue(msg, "king");
        Assert.Equal("king", title.GetValue(msg));
    }

    [Fact]
    public void NeedGenSendsOnlyFieldsThatDifferFromTheirDefaults()
    {
        MessageMgr mgr = NewMgr();
        mgr.AddProtocol(typeof(TestRespone));
        mgr.AddProtocol(typeof(RewardMessage));
        object val = null;
        var respone = new TestRespone { sessionId = "s1" };
        // Field 1 still at its default gives 0; field 2, set to s1, gives 1 and hands its value
        // back through val.
        Assert.Equal(0, mgr.Get(902).fields[1].NeedGen(respone, ref val));
        Assert.Equal(1, mgr.Get(902).fields[2].NeedGen(respone, ref val));
        Assert.Equal("s1", val);

        var reward = new RewardMessage();
        MessageFieldInfo logins = mgr.Get(3001).fields[3];
        Assert.Equal(0, logins.NeedGen(reward, ref val));
        reward.logins.Add(new LoginRequest());
        Assert.Equal(1, logins.NeedGen(reward, ref val));

        // On a DefMessage the empty LIST field gives 0 yet puts its list in val; adding to that
        // list makes the next call give 1.
        mgr.AddMessageInfo(new MessageInfo { msgId = 5002, type = typeof(DefMessage) });
        MessageFieldInfo items = AddField(mgr, 5002, "items", 1, WireFormat.LIST);
        MessageFieldInfo count = AddField(mgr, 5002, "count", 2, WireFormat.INT);
        Message msg = mgr.Get(5002).CreateMsg();
        Assert.Equal(0, count.NeedGen(msg, ref val));
        Assert.Equal(0, items.NeedGen(msg, ref val));
        ((List<DefMessage>)val).Add(new DefMessage());
        Assert.Equal(1, items.NeedGen(msg, ref val));
    }

    [Fact]
    public void AliasesAndModAliasesFallBackToTheirKey()
    {
        MessageMgr mgr = NewMgr();
        mgr.AddAlias(7, "gold");
        // A second alias for key 7 is expected to leave gold in place; a key without one falls
        // back to its digits.
        mgr.AddAlias(7, "silver");
        mgr.AddModAlias(7, "guild");
        Assert.Equal(new[] { "gold", "8", "guild", "100008" }, new[] { mgr.GetAlias(7), mgr.GetAlias(8), mgr.GetModAlias(7), mgr.GetModAlias(8) });
        // Mod aliases sit 100000 above their key: GetModAlias(8) falls back to 100008, and
        // GetAlias(100007) finds guild.
        Assert.Equal("guild", mgr.GetAlias(100007));
    }

    [Fact]
    public void WireFormatTagsTypeNamesBigEndianAndClientTime()
    {
        byte tag = WireFormat.MakeTag(2, WireFormat.STRING);
        // 18 is field 2 times 8 plus wire type 2, and both read back from the tag.
        Assert.Equal((18, 2, 2), (tag, WireFormat.GetTagWireType(tag), WireFormat.GetTagFieldNumber(tag)));
        Assert.Equal(31, WireFormat.GetTagFieldNumber(WireFormat.MakeTag(31, WireFormat.LONG)));
        // Big-endian from offset 1: bytes 0, 0, 1, 2 give 1 × 256 + 2 = 258, and two 0xFF bytes
        // read as signed −1.
        Assert.Equal(258, WireFormat.GetInt32(new byte[] { 9, 0, 0, 1, 2 }, 1));
        Assert.Equal(-1, WireFormat.GetInt16(new byte[] { 0xFF, 0xFF }, 0));
        Assert.Equal(new[] { "string[]", "int", "string", "syint", "object", "list", "long", "int[]", "8" },
            Enumerable.Range(0, 9).Select(WireFormat.ConvFieldName));
        int first = WireFormat.GetClientTime();
        Assert.True(WireFormat.GetClientTime() >= first);
    }
}
