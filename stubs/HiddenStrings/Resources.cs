// Stand-in for the arc module's hidden resources: the byte-array resources named after obfuscated members
// (Resources.DisArc_DispensingArc_*), the string aliases L84vNH5Fot.H0uSRK2Fqk and Conversion.MessageLine, and
// the resource text classes. Nothing is decoded: each answers a placeholder made from its id or key name.
using System.Runtime.CompilerServices;
using System.Text;

/// <summary>Placeholder text for a hidden resource key.</summary>
internal static class HiddenKey
{
    internal static string Of([CallerMemberName] string key = "") => "#" + key;

    internal static byte[] Bytes([CallerMemberName] string key = "") => Encoding.UTF8.GetBytes(Of(key));
}

namespace IxroNix.Dispensing.DisArc
{
    public static class Resources
    {
        public static byte[] DisArc_DispensingArc_Obj() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_1() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_2() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_3() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_4() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_5() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_6() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_7() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_8() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_9() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_10() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_11() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_12() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_13() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_14() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_15() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_16() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_Obj_17() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_lR2NySIVIK() => HiddenKey.Bytes();
        public static byte[] DisArc_DispensingArc_RstBusy() => HiddenKey.Bytes();
    }
}

public static class L84vNH5Fot
{
    public static string H0uSRK2Fqk(int id) => HiddenString.Of(id);
}

public static class Conversion
{
    public static string MessageLine(int id) => HiddenString.Of(id);
}

namespace IxroNix.Data
{
    public static class Resources_Data
    {
        public static string HoverToChange => HiddenKey.Of();
        public static string User_Ln_LogName_Ln_VariableName_Ln_Cause_Ln_原本_改变 => HiddenKey.Of();
        public static string XYZPoint水平点位个数 => HiddenKey.Of();
        public static string XYZPoint竖直点位个数 => HiddenKey.Of();
        public static string 出胶片轨迹规划 => HiddenKey.Of();
        public static string 系统 => HiddenKey.Of();
        public static string 胶水列表 => HiddenKey.Of();
        public static string 配方列表 => HiddenKey.Of();
        public static string 配方名字 => HiddenKey.Of();
    }
}

namespace IxroNix.Dispensing
{
    public static class Resources_Dispensing
    {
        public static string 不在用的配方 => HiddenKey.Of();
    }

    public static class ResourceLanguage
    {
        public static string FuntionEnablesLog => HiddenKey.Of();
        public static string Undo2 => HiddenKey.Of();
        public static string Undo2_ => HiddenKey.Of();
        public static string Redo2_ => HiddenKey.Of();
    }
}

namespace IxroNix.Control.Main
{
    public static class Resources_Common
    {
        public static string Cancel => HiddenKey.Of();
        public static string Confirm => HiddenKey.Of();
        public static string InsufficientPermissions => HiddenKey.Of();
        public static string InsufficientPermissionsTip_ReferToProcurementManagement => HiddenKey.Of();
        public static string ShowName => HiddenKey.Of();
    }
}
