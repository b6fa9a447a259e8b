/// <summary>
/// 消息体基类: every message carries its id and version
/// </summary>
class Message
{
    /// <summary>
    /// 消息编号
    /// </summary>
    public int msgId { get; private set; }

    /// <summary>
    /// 版本
    /// </summary>
    public int version { get; private set; }

    #region 构造

    public Message(int msgId, int version)
    {
        init(msgId, version);
    }

    #endregion 构造

    #region 方法

    /// <summary>
    /// Stamps the message with its id and version
    /// </summary>
    public void init(int msgId, int version)
    {
        this.msgId = msgId;
        this.version = version;
    }

    #endregion 方法
}
