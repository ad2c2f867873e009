// Stand-in for the EHelper library's EnumHelper<T>: gives the text shown for an enum value (here the
// value's member name, or its number when the enum has no such member).
using System;

namespace EHelper
{
    public class EnumHelper<T> where T : struct, Enum
    {
        public string GetResultMsg(T value)
        {
            return Enum.IsDefined(typeof(T), value) ? value.ToString() : Convert.ToInt64(value).ToString();
        }
    }
}
