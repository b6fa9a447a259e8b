/*
 * Describes one field of a message and reads, writes and filters its value for encoding. A
 * DefMessage keeps its values in a name-keyed dictionary, while any other message class stores
 * them in a real C# field reached through the FieldInfo set by MessageMgr. GetValue supplies
 * defaults for dictionary entries that are missing. NeedGen uses it to decide whether a value
 * differs from its default and must be written.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// BufferField字段 用于具体结构 与<see cref="MessageFieldAttribute"/>对应
/// </summary>
class MessageFieldInfo
{
    /// <summary>
    /// 字段的名称
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 对象字段需要关联对象ID
    /// </summary>
    public Int32 msgId { get; set; }

    /// <summary>
    /// 协议的下标
    /// </summary>
    public Int32 index { get; set; }

    /// <summary>
    /// 数据类型
    /// </summary>
    public Int32 fieldTag { get; set; }
    /// <summary>
    /// 缺省值  默认0
    /// </summary>
    public Int32 defaultIVal { get; set; }
    /// <summary>
    /// 缺省值
    /// </summary>
    public String defaultSVal { get; set; }

    /// <summary>
    /// C#的字段
    /// </summary>
    public FieldInfo field { private get; set; }

    #region 构造

    public MessageFieldInfo()
    {
        name = "";
        msgId = 0;
        index = 0;
        defaultIVal = 0;
        defaultSVal = "";
    }

    #endregion 构造

    #region 方法

    /// <summary>
    /// 获取本对象的值
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public object GetValue(object obj)
    {
        if (_v.isNotNull(obj))
        {
            try
            {
                // The check is on the exact type, so a subclass of DefMessage takes the reflection
                // branch below.
                if (typeof(DefMessage) == obj.GetType())
                {
                    var dic = (obj as DefMessage).values;
                    // A name absent from the dictionary yields the field's default; scalar
                    // defaults are returned without being stored.
                    if (dic.ContainsKey(name))
                        return dic[name];
                    else if (fieldTag == WireFormat.INT || fieldTag == WireFormat.SYINT)
                        return defaultIVal;
                    else if (fieldTag == WireFormat.STRING)
                        return defaultSVal;
                    else if (fieldTag == WireFormat.OBJECT)
                    {

                        // Object, list and array defaults are created and stored in the
                        // dictionary, so filling the returned container changes the message itself
                        // and later calls see the same instance.
                        DefMessage v = new DefMessage();
                        v.init(msgId, 1);
                        dic[name] = v;
                        return v;

                    }
                    else if (fieldTag == WireFormat.LIST)
                    {
                        List<DefMessage> v = new List<DefMessage>();
                        dic[name] = v;
                        return v;
                    }
                    else if (fieldTag == WireFormat.LONG)
                    {
                        return (long)defaultIVal;
                    }
                    else if (fieldTag == WireFormat.INT_ARRAY)
                    {
                        List<Int32> v = new List<Int32>();
                        dic[name] = v;
                        return v;
                    }
                    else if (fieldTag == WireFormat.STRING_ARRAY)
                    {
                        List<String> v = new List<string>();
                        dic[name] = v;
                        return v;
                    }
                    else
                        return null;
                }
                else
                {
                    return field.GetValue(obj);
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a failed cast, is logged and the method returns null.
                _l.e(e);
            }
        }
        return null;
    }

    /// <summary>
    /// 设置本对象的值
    /// </summary>
    public void SetValue(object obj, object value)
    {
        if (_v.isNotNull(obj))
        {
            if (typeof(DefMessage) == obj.GetType())
            {
                // For a DefMessage, field must be its values dictionary field, as bound by
                // MessageMgr.AddMessageFieldInfo; the value is stored under this field's name.
                var dic = (field.GetValue(obj) as Dictionary<string, Object>);

                dic[name] = value;
            }
            else
                field.SetValue(obj, value);
        }
    }
    /// <summary>
    /// if message field is need send
    /// </summary>
    /// <param name="obj"></param>
    public int NeedGen(object obj, ref object val)
    {
        if (_v.isNotNull(obj))
        {
            try
            {
                // val is assigned before the default checks, so the caller receives the value even
                // when 0 is returned.
                val = GetValue(obj); // 获取属性值
                if (_v.isNull(val)) {
                    return 0;
                } else {
                    // A value equal to its default returns 0: an INT field with default 0 holding
                    // 0 is skipped, while one holding 5 returns 1. LONG compares against
                    // defaultIVal widened to long.
                    if ((fieldTag == WireFormat.INT || fieldTag == WireFormat.SYINT) && (int)val == defaultIVal)
                           return 0;
                    if (fieldTag == WireFormat.STRING && ((string)val).Equals(defaultSVal))
                           return 0;
                    // Empty lists and arrays count as default and are not sent.
                    if (fieldTag == WireFormat.LIST && _v.isEmpty((IEnumerable<Message>)val))
                           return 0;
                    if (fieldTag == WireFormat.LONG && (long)val == defaultIVal)
                        return 0;
                    if (fieldTag == WireFormat.INT_ARRAY && _v.isEmpty((ICollection<int>)val))
                        return 0;
                    if (fieldTag == WireFormat.STRING_ARRAY && _v.isEmpty((ICollection<string>)val))
                        return 0;
                }
                return 1;
            }
            catch (Exception e)
            {
                // A value of the wrong type for fieldTag fails its cast, is logged, and is treated
                // as not needing to be sent.
                _l.e(e);
            }
        }
        return 0;
    }

    #endregion 方法
}
