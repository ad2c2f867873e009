namespace IxroNix.Data
{
    public static partial class PLC
    {
        /// <summary>当前项目所在目录名与项目名（点胶程序文件按此分目录存放）。</summary>
        public static string DirName = "", ProjectName = "";

        /// <summary>日志各段之间的分隔符（与其它操作日志相同，为制表符）。</summary>
        public static readonly string HZhKv8irFxXiWfle = "\t";
    }
}
