using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 校验
/// </summary>
class _v
{
    public static bool isNull(object obj)
    {
        return obj == null;
    }

    public static bool isNotNull(object obj)
    {
        return obj != null;
    }

    /// <summary>
    /// A null collection counts as empty
    /// </summary>
    public static bool isEmpty<T>(IEnumerable<T> collection)
    {
        return collection == null || !collection.Any();
    }
}
