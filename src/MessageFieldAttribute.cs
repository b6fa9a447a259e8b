using System;

/// <summary>
/// 消息体属性修饰
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class MessageFieldAttribute : Attribute
{
    /// <summary>
    /// 消息体字段注解构造1  描述4 #对象类<param name="MsgId">对象编号</param>
    /// </summary>
    public MessageFieldAttribute(int index, int fieldTag, int defaultIVal = 0, string defaultSVal = "", int msgId = 0)
    {
        // This constructor stores every argument as given; the overloads below pass zeros and an
        // empty string and then set one value afterwards.
        Index = index;
        FieldTag = fieldTag;
        DefaultIVal = defaultIVal;
        DefaultSVal = defaultSVal;
        MsgId = msgId;
    }

    /// <summary>
    /// 消息体字段注解构造1  描述2
    /// </summary>
    public MessageFieldAttribute(int index, int fieldTag, string defaultSVal = "") : this(index, fieldTag, 0, "", 0)
    {
        // The chained call passes an empty string, so the caller's string default is only applied
        // here.
        DefaultSVal = defaultSVal;
    }

    /// <summary>
    /// 消息体字段注解构造1  描述1  #对象类4,5<param name="MsgId">对象编号</param>
    /// </summary>
    public MessageFieldAttribute(int index, int fieldTag, int msgIdOrDefaultVal) : this(index, fieldTag, 0, "", 0)
    {
        // The third int means two different things. For OBJECT and LIST tags it is the nested
        // message id. For any other tag it becomes the int default.
        if (fieldTag == WireFormat.OBJECT || fieldTag == WireFormat.LIST)
            MsgId = msgIdOrDefaultVal;
        else
            DefaultIVal = msgIdOrDefaultVal;
    }

    /// <summary>
    /// 对象类的编号
    /// </summary>
    public int MsgId { get; set; }

    /// <summary>
    /// 数据类型
    /// </summary>
    public int FieldTag { get; set; }

    /// <summary>
    /// protobuffer的下标
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// 缺省值  默认0
    /// </summary>
    public int DefaultIVal { get; set; }

    /// <summary>
    /// 缺省值
    /// </summary>
    public string DefaultSVal { get; set; }
}
