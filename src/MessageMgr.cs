/*
 * Lazily created registry that maps message ids to MessageInfo and integer keys to display names.
 * Message classes are registered by reading their MessageAttribute and the MessageFieldAttribute
 * on each public field. Definitions can also be added at run time with AddMessageInfo followed by
 * AddMessageFieldInfo, which binds each field to the type's values field. Aliases share one
 * dictionary, with module aliases kept at key plus 100000.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 消息体的管理
/// </summary>
class MessageMgr
{
    #region 属性

    /// <summary>
    /// 生成单例
    /// </summary>
    private static MessageMgr s_instance;

    /// <summary>
    /// Message对象
    /// </summary>
    private Dictionary<int, MessageInfo> messageProtocols = new Dictionary<int, MessageInfo>();

    /// <summary>
    /// key 对应的名称
    /// </summary>
    private Dictionary<int, String> alias = new Dictionary<int, String>();

    #endregion 属性

    #region init dispose

    private MessageMgr()
    {
        // Built-in messages are registered as soon as the singleton is created, including after
        // Dispose.
        AddProtocol(typeof(HeartRequest));
        AddProtocol(typeof(NoticeMssage));

    }

    /// <summary>
    /// 返回单例
    /// </summary>
    public static MessageMgr Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new MessageMgr();
            return s_instance;
        }
    }

    /// <summary>
    /// 销毁单例
    /// </summary>
    public void Dispose()
    {
        messageProtocols.Clear();
        alias.Clear();
        // Clearing the instance means the next Instance access builds a fresh registry and
        // registers the built-in messages again.
        s_instance = null;
    }

    #endregion init dispose

    #region 方法

    public void AddProtocol(Type msgType)
    {
        if (msgType.IsDefined(typeof(MessageAttribute), false))
        {
            MessageAttribute msgAtt = (MessageAttribute)msgType.GetCustomAttributes(typeof(MessageAttribute), false)[0];

            if (_v.isNotNull(msgAtt))
            {
                // A second registration of the same message id is ignored with a warning, and the
                // first type is kept.
                if(_v.isNotNull(Get(msgAtt.MsgId)))
                {
                    _l.w("消息体[{0}]已添加", msgAtt.MsgId);
                    return;
                }

                MessageInfo info = new MessageInfo();
                info.name = msgType.Name;
                info.msgId = msgAtt.MsgId;
                info.version = msgAtt.Version;
                info.type = msgType;
                info.fields = new Dictionary<int, MessageFieldInfo>();

                // GetFields returns public fields only, so a non-public field carrying
                // MessageFieldAttribute is not registered.
                FieldInfo[] fields = msgType.GetFields();

                foreach (FieldInfo field in fields)
                {
                    if (field.IsDefined(typeof(MessageFieldAttribute), false))
                    {
                        MessageFieldAttribute att = (MessageFieldAttribute)field.GetCustomAttributes(typeof(MessageFieldAttribute), false)[0];
                        if (!_v.isNull(att))
                        {
                            MessageFieldInfo msgField = new MessageFieldInfo();
                            msgField.name = field.Name;
                            msgField.index = att.Index;
                            msgField.fieldTag = att.FieldTag;
                            msgField.defaultIVal = att.DefaultIVal;
                            msgField.defaultSVal = att.DefaultSVal;
                            msgField.msgId = att.MsgId;

                            msgField.field = field;

                            // Fields are keyed by protocol index; two fields with the same Index
                            // make Dictionary.Add throw.
                            info.fields.Add(msgField.index, msgField);
                        }
                    }
                }

                messageProtocols.Add(info.msgId, info);
            }
        }
    }

    /// <summary>
    /// 根据message的id获取其信息
    /// </summary>
    /// <param name="msgId"></param>
    /// <returns></returns>
    public MessageInfo Get(int msgId)
    {
        if (messageProtocols.ContainsKey(msgId))
        {
            return messageProtocols[msgId];
        }
        return null;
    }

    /// <summary>
    /// 从Server定义中获取json 增加定义
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public bool AddMessageInfo(MessageInfo msg)
    {
        if (!messageProtocols.ContainsKey(msg.msgId))
        {
            // Any fields on the incoming info are discarded; they are added afterwards one by one
            // with AddMessageFieldInfo.
            msg.fields = new Dictionary<int, MessageFieldInfo>();
            messageProtocols.Add(msg.msgId, msg);
            return true;
        }
        _l.e("消息体[{0}] 标识 {1} 已存在", msg.name,msg.msgId);

        return false;
    }

    public void AddMessageFieldInfo(int msgId, MessageFieldInfo msgField)
    {
        MessageInfo msgInfo = Get(msgId);
        if (_v.isNotNull(msgInfo))
        {
            // Every field of such a message is bound to the type's values field, which
            // MessageFieldInfo.SetValue reads as the name-keyed dictionary.
            FieldInfo field =  msgInfo.type.GetField("values");
            msgField.field = field;
            msgInfo.fields.Add(msgField.index, msgField);
        } else
        {
            _l.e("未找到消息体[{0}] ",msgId);
        }
        
    }


    public void AddAlias(int key,String value)
    {
        if (alias.ContainsKey(key))
        {
            _l.w("alias name exist:key:" + key + ",name:" + value);
            return;
        }
        alias.Add(key, value);
    }

    public void AddModAlias(int key, String value)
    {
        // Module aliases live in the same dictionary offset by 100000, so AddModAlias(5, name)
        // uses key 100005 and collides with AddAlias(100005, name).
        key = key + 100000;

        if (alias.ContainsKey(key))
        {
            _l.w("alias name exist:key:" + key + ",name:" + value);
            return;
        }
        alias.Add(key, value);
    }

    public String GetAlias(int key)
    {
        if (alias.ContainsKey(key))
        {
            return alias[key];
        }
        // An unknown key falls back to its number as text, for example 42 gives "42".
        return key + "";
    }

    public String GetModAlias(int key)
    {
        key = key + 100000;
        if (alias.ContainsKey(key))
        {
            return alias[key];
        }
        // The fallback uses the offset key, so an unknown module key 5 returns "100005".
        return key + "";
    }
    #endregion 方法
}
