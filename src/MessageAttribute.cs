using System;

/// <summary>
/// 消息体注解: the id and version MessageMgr registers a message class under
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class MessageAttribute : Attribute
{
    public MessageAttribute(int msgId, int version)
    {
        MsgId = msgId;
        Version = version;
    }

    /// <summary>
    /// 消息编号
    /// </summary>
    public int MsgId { get; set; }

    /// <summary>
    /// 版本
    /// </summary>
    public int Version { get; set; }
}
