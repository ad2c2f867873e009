// Stand-in for two more aliases of the obfuscator's hidden string store (App, Smoothing); like the
// others they answer a placeholder made from the id and decode nothing.

public static class App
{
    public static string PexiJkYfUT(int id) => HiddenString.Of(id);
}

public static class Smoothing
{
    public static string Smooth(int id) => HiddenString.Of(id);
}

namespace IxroNix.Dispensing
{
    /// <summary>Hidden strings the Dis commands read by name (formats, captions, units): placeholders made from the name.</summary>
    public static class _Common
    {
        public static readonly string DJ_Out_Format = "#DJ_Out_Format";
        public static readonly string DJ_In_Format = "#DJ_In_Format";
        public static readonly string DJ_Out_Japanese = "#DJ_Out_Japanese";
        public static readonly string AuxilControlEn = "#AuxilControlEn";
        public static readonly string CmdEn = "#CmdEn";
        public static readonly string mmSec = "#mmSec";
        public static readonly string Sec = "#Sec";
        public static readonly string Msec = "#Msec";
        public static readonly string GS_Cmd = "#GS_Cmd";
        public static readonly string GS_Point = "#GS_Point";
    }
}
