/*
 * Defines the field type codes used by MessageFieldAttribute and MessageFieldInfo, and packs a
 * field number and type into one tag byte. Also reads big-endian 16 and 32 bit integers from a
 * byte buffer and gives a client time counted from local midnight.
 */
using System;

/// <summary>
/// 大小端转换以及数据类型
/// </summary>
class WireFormat
{
    private const byte TAG_TYPE_BITS = 3;
    private const byte TAG_TYPE_MASK = 7; //(1 << TAG_TYPE_BITS) - 1

    /// <summary>
    /// 1: int 1
    /// </summary>
    public const byte INT = 1;

    /// <summary>
    /// 2 : string 2
    /// </summary>
    public const byte STRING = 2;

    public const byte SYINT = 3; // sy int

    /// <summary>
    /// 4 : object 4
    /// </summary>
    public const byte OBJECT = 4; // object

    /// <summary>
    /// 5 : list 5
    /// </summary>
    public const byte LIST = 5; // object array

    public const byte LONG = 6;


    public const byte INT_ARRAY = 7; 

    /// <summary>
    /// Type codes fill 0 to 7, exactly the range the three low tag bits can hold.
    /// </summary>
    public const byte STRING_ARRAY  = 0; 

    /// <summary>
    /// 当天零点的时间刻度
    /// </summary>
    private static long today = 0;

    public static byte GetTagWireType(byte tag)
    {
        return (byte)(tag & TAG_TYPE_MASK);
    }

    public static byte GetTagFieldNumber(byte tag)
    {
        return RightMove(tag, TAG_TYPE_BITS);
    }

    public static byte MakeTag(byte fieldNumber, byte wireType)
    {
        // The field number goes in the high five bits and the type in the low three. Field 1 of
        // type STRING gives (1 << 3) | 2 = 10, and GetTagWireType(10) = 2, GetTagFieldNumber(10) =
        // 1. Field numbers above 31 lose bits in the byte cast.
        return (byte)((fieldNumber << TAG_TYPE_BITS) | wireType);
    }



    /// <summary>
    /// 字段类型转字符串
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string ConvFieldName(int type)
    {
        switch (type)
        {
            case INT:
                return "int";
            case SYINT:
                return "syint";
            case STRING:
                return "string";
            case LIST:
                return "list";
            case OBJECT:
                return "object";
            case LONG:
                return "long";
            case INT_ARRAY:
                return "int[]";
            case STRING_ARRAY:
                return "string[]";
        }
        return type + "";
    }

    /// <summary>
    /// C#<code>&gt;&gt;</code>
    /// </summary>
    /// <param name="value"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    private static byte RightMove(int value, byte pos)
    {
        if (pos != 0)
        {
            int mask = 0xff;
            // Shifting by one and masking to 0xff keeps the value within a byte before the
            // remaining pos - 1 shift; for a byte input the result equals value >> pos.
            value >>= 1;
            value &= mask;
            value >>= pos - 1;
        }
        return (byte)value;
    }

    /// <summary>
    /// 4个byte 转换成int 大端
    /// </summary>
    /// <param name="data"></param>
    /// <param name="offset"></param>
    /// <returns></returns>
    public static int GetInt32(byte[] data, int offset)
    {
        // offset is a local copy, so the caller's position is not advanced; bytes 00 00 01 02 give
        // 258.
        return (int)((data[offset++] << 24) & 0xff000000)
                                | ((data[offset++] << 16) & 0xff0000)
                                | ((data[offset++] << 8) & 0xff00)
                                | ((data[offset++] << 0) & 0xff);
    }

    /// <summary>
    /// 2个byte 转换成short  大端
    /// </summary>
    /// <param name="data"></param>
    /// <param name="offset"></param>
    /// <returns></returns>
    public static short GetInt16(byte[] data, int offset)
    {
        return (short)(((data[offset++] << 8) & 0xff00)
                                | ((data[offset++] << 0) & 0xff));
    }

    /// <summary>
    /// 获取当前客户端时间, 方便服务器端的时间计算
    /// </summary>
    /// <returns></returns>
    public static int GetClientTime()
    {

        DateTime time = DateTime.Now;
        if (today == 0)
            today = new DateTime(time.Year, time.Month, time.Day, 0, 0, 0, 0).Ticks;

        // Ticks are 100 ns, so dividing by 1000 counts in 100 microsecond steps: one second after
        // midnight gives 10,000. Midnight is taken from the first call and cached in today.
        return (int)((time.Ticks - today) / 1000);
    }
}
