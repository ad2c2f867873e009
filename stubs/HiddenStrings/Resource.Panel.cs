// Stand-in for the operator panel's hidden resource strings (class Resource). Nothing here decodes
// them: each key answers a placeholder made from its name, so the same key always gives the same text.

public static class Resource
{
    private static string Of(string key) => "#" + key;

    public static string CommonA => Of(nameof(CommonA));
    public static string CommonB => Of(nameof(CommonB));
    public static string UVA => Of(nameof(UVA));
    public static string SumRear => Of(nameof(SumRear));
    public static string JogYU => Of(nameof(JogYU));
    public static string JogYD => Of(nameof(JogYD));
    public static string JogLU => Of(nameof(JogLU));
    public static string JogLD => Of(nameof(JogLD));
    public static string CmdPos => Of(nameof(CmdPos));
    public static string CompCmdValue => Of(nameof(CompCmdValue));
    public static string CompActValue => Of(nameof(CompActValue));
    public static string OrigPos => Of(nameof(OrigPos));
    public static string GripperPos => Of(nameof(GripperPos));
    public static string firMark => Of(nameof(firMark));
    public static string secMark => Of(nameof(secMark));
}
