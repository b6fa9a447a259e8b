using System;
using System.Collections.Generic;

/// <summary>
/// Server定义的消息体: its fields are kept in <see cref="values"/> by name, and read and written
/// through <see cref="MessageFieldInfo"/>
/// </summary>
class DefMessage : Message
{
    /// <summary>
    /// 字段值, keyed by field name
    /// </summary>
    public Dictionary<string, Object> values = new Dictionary<string, Object>();

    /// <summary>
    /// The id and version are given later through init
    /// </summary>
    public DefMessage() : base(0, 0) { }
}
