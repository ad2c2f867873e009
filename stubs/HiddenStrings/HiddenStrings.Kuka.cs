// More aliases of the obfuscator's hidden string store, called by the KUKA module: a second decryptor
// class, a string table read by index, and texts the code names by key. Each answers a placeholder.

public static class xZMjU52vJpB9NZ02WaN
{
    public static string Cwy3sL1zcFNw6ENDQdo(int id) => HiddenString.Of(id);
}

/// <summary>Hidden string table read by index (DontTranslate.String[i]).</summary>
public static class DontTranslate
{
    public sealed class Table
    {
        public string this[int i] => HiddenString.Of(i);
    }

    public static Table String { get; } = new Table();
}

/// <summary>A hidden text the code names by key (DisLanguage.&lt;Key&gt;.DisLanguage); answers "#Key".</summary>
public sealed class HiddenText
{
    private readonly string key;

    public HiddenText(string key) { this.key = key; }

    public string DisLanguage => "#" + key;

    public string Enter => DisLanguage;

    public override string ToString() => DisLanguage;
}
