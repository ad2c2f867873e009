// Stand-in for more aliases of the obfuscator's hidden string store, called by the KUKA module: a second decryptor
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

    public string DisLanguage => HiddenKey.Of(key);

    public string Enter => DisLanguage;

    public override string ToString() => DisLanguage;
}

/// <summary>The KUKA editor's hidden message table (MultiLanguage.&lt;Key&gt;); each key answers "#Key".</summary>
public static class MultiLanguage
{
    public static string CheckDJ_CheckError => "#CheckDJ_CheckError";
    public static string CheckDJ_DJ0_DataFormatError => "#CheckDJ_DJ0_DataFormatError";
    public static string CheckDJ_DJ0_DataFormatError_en => "#CheckDJ_DJ0_DataFormatError_en";
    public static string CheckDJ_DJ0_DataFormatError_fr => "#CheckDJ_DJ0_DataFormatError_fr";
    public static string CheckDJ_DJ0_DataFormatError_hi => "#CheckDJ_DJ0_DataFormatError_hi";
    public static string CheckDJ_DJ0_DataFormatError_jp => "#CheckDJ_DJ0_DataFormatError_jp";
    public static string CheckDJ_DJ0_DataFormatError_ko => "#CheckDJ_DJ0_DataFormatError_ko";
    public static string CheckDJ_DJ_DataArray => "#CheckDJ_DJ_DataArray";
    public static string CheckDJ_DJ_DataArrayEnd => "#CheckDJ_DJ_DataArrayEnd";
    public static string CheckDJ_DJ_DataArrayEndM => "#CheckDJ_DJ_DataArrayEndM";
    public static string CheckDJ_DJ_DataArrayEndM_en => "#CheckDJ_DJ_DataArrayEndM_en";
    public static string CheckDJ_DJ_DataArrayEndM_fr => "#CheckDJ_DJ_DataArrayEndM_fr";
    public static string CheckDJ_DJ_DataArrayEndM_hi => "#CheckDJ_DJ_DataArrayEndM_hi";
    public static string CheckDJ_DJ_DataArrayEndM_jp => "#CheckDJ_DJ_DataArrayEndM_jp";
    public static string CheckDJ_DJ_DataArrayEndM_ko => "#CheckDJ_DJ_DataArrayEndM_ko";
    public static string CheckDJ_DJ_DataArrayEnd_en => "#CheckDJ_DJ_DataArrayEnd_en";
    public static string CheckDJ_DJ_DataArrayEnd_fr => "#CheckDJ_DJ_DataArrayEnd_fr";
    public static string CheckDJ_DJ_DataArrayEnd_hi => "#CheckDJ_DJ_DataArrayEnd_hi";
    public static string CheckDJ_DJ_DataArrayEnd_jp => "#CheckDJ_DJ_DataArrayEnd_jp";
    public static string CheckDJ_DJ_DataArrayEnd_ko => "#CheckDJ_DJ_DataArrayEnd_ko";
    public static string CheckDJ_DJ_DataArrayLnM => "#CheckDJ_DJ_DataArrayLnM";
    public static string CheckDJ_DJ_DataArrayLnM_en => "#CheckDJ_DJ_DataArrayLnM_en";
    public static string CheckDJ_DJ_DataArrayLnM_fr => "#CheckDJ_DJ_DataArrayLnM_fr";
    public static string CheckDJ_DJ_DataArrayLnM_hi => "#CheckDJ_DJ_DataArrayLnM_hi";
    public static string CheckDJ_DJ_DataArrayLnM_jp => "#CheckDJ_DJ_DataArrayLnM_jp";
    public static string CheckDJ_DJ_DataArrayLnM_ko => "#CheckDJ_DJ_DataArrayLnM_ko";
    public static string CheckDJ_DJ_DataArrayNoInclude => "#CheckDJ_DJ_DataArrayNoInclude";
    public static string CheckDJ_DJ_DataArrayNoInclude_en => "#CheckDJ_DJ_DataArrayNoInclude_en";
    public static string CheckDJ_DJ_DataArrayNoInclude_fr => "#CheckDJ_DJ_DataArrayNoInclude_fr";
    public static string CheckDJ_DJ_DataArrayNoInclude_hi => "#CheckDJ_DJ_DataArrayNoInclude_hi";
    public static string CheckDJ_DJ_DataArrayNoInclude_jp => "#CheckDJ_DJ_DataArrayNoInclude_jp";
    public static string CheckDJ_DJ_DataArrayNoInclude_ko => "#CheckDJ_DJ_DataArrayNoInclude_ko";
    public static string CheckDJ_DJ_DataArrayNumM => "#CheckDJ_DJ_DataArrayNumM";
    public static string CheckDJ_DJ_DataArrayNumM_en => "#CheckDJ_DJ_DataArrayNumM_en";
    public static string CheckDJ_DJ_DataArrayNumM_fr => "#CheckDJ_DJ_DataArrayNumM_fr";
    public static string CheckDJ_DJ_DataArrayNumM_hi => "#CheckDJ_DJ_DataArrayNumM_hi";
    public static string CheckDJ_DJ_DataArrayNumM_jp => "#CheckDJ_DJ_DataArrayNumM_jp";
    public static string CheckDJ_DJ_DataArrayNumM_ko => "#CheckDJ_DJ_DataArrayNumM_ko";
    public static string CheckDJ_DJ_DataArraySame => "#CheckDJ_DJ_DataArraySame";
    public static string CheckDJ_DJ_DataArraySame_en => "#CheckDJ_DJ_DataArraySame_en";
    public static string CheckDJ_DJ_DataArraySame_fr => "#CheckDJ_DJ_DataArraySame_fr";
    public static string CheckDJ_DJ_DataArraySame_hi => "#CheckDJ_DJ_DataArraySame_hi";
    public static string CheckDJ_DJ_DataArraySame_jp => "#CheckDJ_DJ_DataArraySame_jp";
    public static string CheckDJ_DJ_DataArraySame_ko => "#CheckDJ_DJ_DataArraySame_ko";
    public static string CheckDJ_DJ_DataArray_en => "#CheckDJ_DJ_DataArray_en";
    public static string CheckDJ_DJ_DataArray_fr => "#CheckDJ_DJ_DataArray_fr";
    public static string CheckDJ_DJ_DataArray_hi => "#CheckDJ_DJ_DataArray_hi";
    public static string CheckDJ_DJ_DataArray_jp => "#CheckDJ_DJ_DataArray_jp";
    public static string CheckDJ_DJ_DataArray_ko => "#CheckDJ_DJ_DataArray_ko";
    public static string CheckDJ_DJ_DataErrorEnd => "#CheckDJ_DJ_DataErrorEnd";
    public static string CheckDJ_DJ_DataErrorEnd_en => "#CheckDJ_DJ_DataErrorEnd_en";
    public static string CheckDJ_DJ_DataErrorEnd_fr => "#CheckDJ_DJ_DataErrorEnd_fr";
    public static string CheckDJ_DJ_DataErrorEnd_hi => "#CheckDJ_DJ_DataErrorEnd_hi";
    public static string CheckDJ_DJ_DataErrorEnd_jp => "#CheckDJ_DJ_DataErrorEnd_jp";
    public static string CheckDJ_DJ_DataErrorEnd_ko => "#CheckDJ_DJ_DataErrorEnd_ko";
    public static string CheckDJ_DJ_DataReinitiate => "#CheckDJ_DJ_DataReinitiate";
    public static string CheckDJ_DJ_DataReinitiate_en => "#CheckDJ_DJ_DataReinitiate_en";
    public static string CheckDJ_DJ_DataReinitiate_fr => "#CheckDJ_DJ_DataReinitiate_fr";
    public static string CheckDJ_DJ_DataReinitiate_hi => "#CheckDJ_DJ_DataReinitiate_hi";
    public static string CheckDJ_DJ_DataReinitiate_jp => "#CheckDJ_DJ_DataReinitiate_jp";
    public static string CheckDJ_DJ_DataReinitiate_ko => "#CheckDJ_DJ_DataReinitiate_ko";
    public static string CheckDJ_DJ_DataSYNBEGIN => "#CheckDJ_DJ_DataSYNBEGIN";
    public static string CheckDJ_DJ_DataSYNBEGIN_en => "#CheckDJ_DJ_DataSYNBEGIN_en";
    public static string CheckDJ_DJ_DataSYNBEGIN_fr => "#CheckDJ_DJ_DataSYNBEGIN_fr";
    public static string CheckDJ_DJ_DataSYNBEGIN_hi => "#CheckDJ_DJ_DataSYNBEGIN_hi";
    public static string CheckDJ_DJ_DataSYNBEGIN_jp => "#CheckDJ_DJ_DataSYNBEGIN_jp";
    public static string CheckDJ_DJ_DataSYNBEGIN_ko => "#CheckDJ_DJ_DataSYNBEGIN_ko";
    public static string CheckDJ_DJ_DataSYNBgEnd => "#CheckDJ_DJ_DataSYNBgEnd";
    public static string CheckDJ_DJ_DataSYNBgEnd_en => "#CheckDJ_DJ_DataSYNBgEnd_en";
    public static string CheckDJ_DJ_DataSYNBgEnd_fr => "#CheckDJ_DJ_DataSYNBgEnd_fr";
    public static string CheckDJ_DJ_DataSYNBgEnd_hi => "#CheckDJ_DJ_DataSYNBgEnd_hi";
    public static string CheckDJ_DJ_DataSYNBgEnd_jp => "#CheckDJ_DJ_DataSYNBgEnd_jp";
    public static string CheckDJ_DJ_DataSYNBgEnd_ko => "#CheckDJ_DJ_DataSYNBgEnd_ko";
    public static string CheckDJ_DJ_DataSYNBgNoStart => "#CheckDJ_DJ_DataSYNBgNoStart";
    public static string CheckDJ_DJ_DataSYNBgNoStart_en => "#CheckDJ_DJ_DataSYNBgNoStart_en";
    public static string CheckDJ_DJ_DataSYNBgNoStart_fr => "#CheckDJ_DJ_DataSYNBgNoStart_fr";
    public static string CheckDJ_DJ_DataSYNBgNoStart_hi => "#CheckDJ_DJ_DataSYNBgNoStart_hi";
    public static string CheckDJ_DJ_DataSYNBgNoStart_jp => "#CheckDJ_DJ_DataSYNBgNoStart_jp";
    public static string CheckDJ_DJ_DataSYNBgNoStart_ko => "#CheckDJ_DJ_DataSYNBgNoStart_ko";
    public static string CheckDJ_DJ_DataSYNBgVelSame => "#CheckDJ_DJ_DataSYNBgVelSame";
    public static string CheckDJ_DJ_DataSYNBgVelSame_en => "#CheckDJ_DJ_DataSYNBgVelSame_en";
    public static string CheckDJ_DJ_DataSYNBgVelSame_fr => "#CheckDJ_DJ_DataSYNBgVelSame_fr";
    public static string CheckDJ_DJ_DataSYNBgVelSame_hi => "#CheckDJ_DJ_DataSYNBgVelSame_hi";
    public static string CheckDJ_DJ_DataSYNBgVelSame_jp => "#CheckDJ_DJ_DataSYNBgVelSame_jp";
    public static string CheckDJ_DJ_DataSYNBgVelSame_ko => "#CheckDJ_DJ_DataSYNBgVelSame_ko";
    public static string CheckDJ_TreeViewIsEmpty => "#CheckDJ_TreeViewIsEmpty";
    public static string CheckDJ_TreeViewIsEmpty_en => "#CheckDJ_TreeViewIsEmpty_en";
    public static string CheckDJ_TreeViewIsEmpty_fr => "#CheckDJ_TreeViewIsEmpty_fr";
    public static string CheckDJ_TreeViewIsEmpty_hi => "#CheckDJ_TreeViewIsEmpty_hi";
    public static string CheckDJ_TreeViewIsEmpty_jp => "#CheckDJ_TreeViewIsEmpty_jp";
    public static string CheckDJ_TreeViewIsEmpty_ko => "#CheckDJ_TreeViewIsEmpty_ko";
}
