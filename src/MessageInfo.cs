/*
 * Holds one message type's id, version, CLR type and fields keyed by protocol index, and creates
 * initialised message instances from them.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// Message 的属性类
/// </summary>
class MessageInfo
{
    #region Property

    /// <summary>
    /// name索引
    /// </summary>
    public String name { get; set; }

    /// <summary>
    /// 对象编号
    /// </summary>
    public int msgId { get; set; }

    public int version { get; set; }

    /// <summary>
    /// class 类型
    /// </summary>
    public Type type { get; set; }

    /// <summary>
    /// 字段列表
    /// </summary>
    public Dictionary<int, MessageFieldInfo> fields { get; set; }

    #endregion Property

    #region 构造

    public MessageInfo()
    {
        name = "";
        msgId = 0;
        version = 0;
    }

    #endregion 构造

    #region 方法
    public Message CreateMsg()
    {
        try
        {
            // Requires a parameterless constructor on type; the new instance is initialised with
            // this id and version, and any failure is logged and yields null.
            Message msg = Activator.CreateInstance(type) as Message;
            msg.init(msgId, version);
            return msg;
        }
        catch (Exception e)
        {
            _l.e(e);
        }

        return null;



    }


    #endregion 方法
}
