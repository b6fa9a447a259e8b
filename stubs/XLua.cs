// Stand-in for xLua's code-generation markers: the attribute that lists a class for Lua and its
// flag. They only mark; nothing here generates code.
using System;

namespace XLua
{
    public enum GenFlag
    {
        No
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { }
    }
}
