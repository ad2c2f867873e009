// Stand-in for the operator panel's hidden resource strings (class Resource). Nothing here decodes
// them: each key answers a placeholder made from its name, so the same key always gives the same text.

public static class Resource
{
    public static string CommonA => HiddenKey.Of();
    public static string CommonB => HiddenKey.Of();
    public static string UVA => HiddenKey.Of();
    public static string SumRear => HiddenKey.Of();
    public static string JogYU => HiddenKey.Of();
    public static string JogYD => HiddenKey.Of();
    public static string JogLU => HiddenKey.Of();
    public static string JogLD => HiddenKey.Of();
    public static string CmdPos => HiddenKey.Of();
    public static string CompCmdValue => HiddenKey.Of();
    public static string CompActValue => HiddenKey.Of();
    public static string OrigPos => HiddenKey.Of();
    public static string GripperPos => HiddenKey.Of();
    public static string firMark => HiddenKey.Of();
    public static string secMark => HiddenKey.Of();
}
