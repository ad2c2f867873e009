// Stand-in for the obfuscator's hidden string store. The program's own strings were encrypted into a
// resource that this build does not have; nothing here decodes them. Every alias the decompiled code
// calls answers a placeholder made from the id it is given, so the same id always gives the same text
// and code that writes and later matches a name by the same id still agrees with itself.

/// <summary>Placeholder text for a hidden string id.</summary>
internal static class HiddenString
{
    internal static string Of(int id) => "#" + id;
}

namespace zrluAIiaeaj9HtxkrEs
{
    public static class Wbb3BEirQsg0FePrL0T
    {
        public static string PexiJkYfUT(int id) => HiddenString.Of(id);
    }
}

public static class StringTable
{
    public static string Get(int id) => HiddenString.Of(id);
}

public static class StringResource
{
    public static string Get(int id) => HiddenString.Of(id);
}

public static class EncodedStrings
{
    public static string Get(int id) => HiddenString.Of(id);
}

public static partial class R
{
    public static string Get(int id) => HiddenString.Of(id);
}

public static class EXcultStr
{
    public static string GetValue(int id) => HiddenString.Of(id);
}

public static class ResourceStrings
{
    public static class Table
    {
        public static string Get(int id) => HiddenString.Of(id);
    }
}
