namespace IxroNix.Control.Main
{
    /// <summary>程序树共用的节点名。</summary>
    public static partial class CommonData
    {
        /// <summary>AOI 参数节点名，与 DJ_AOI.ToNode/ToObj 的 "Data" 节点相同。</summary>
        public const string No = "Data";
    }
}
