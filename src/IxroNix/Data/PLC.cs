namespace IxroNix.Data
{
    /// <summary>
    /// 设备的运行数据：登录权限、当前程序号与周期扫描事件。
    /// 各功能区的其余成员在 PLC.&lt;功能区&gt;.cs 中。
    /// </summary>
    public static partial class PLC
    {
        /// <summary>
        /// 用户权限，由低到高（代码以 &lt; / &gt;= 比较）。同义的名称共用一个值。
        /// </summary>
        public enum UserClass
        {
            /// <summary>
            /// Values must stay in rising order because access checks compare them. Aliases share
            /// one value, so a switch can list only one name per level.
            /// </summary>
            Automatic = 0,
            Auto = Automatic,
            Initial = Automatic,
            Operator = 1,
            OPERATOR = Operator,
            User = Operator,
            用户 = Operator,
            Programmer = 2,
            Engineer = 3,
            工程师 = Engineer,
            设备工程师 = Engineer,
            Administrators = 4,
            System = 5
        }

        /// <summary>当前登录用户的权限。</summary>
        public static UserClass User;

        /// <summary>当前打开的程序（产品）编号，0 表示没有。</summary>
        public static long CurrentID;

        public delegate void WorkEventHandler();

        /// <summary>周期扫描事件：每个扫描周期引发一次。</summary>
        public static event WorkEventHandler Work;

        /// <summary>执行一个扫描周期（引发 Work）。</summary>
        public static void Scan()
        {
            // This does nothing when there are no subscribers. Handlers run on the caller's thread
            // in subscription order, and one that throws stops the rest.
            Work?.Invoke();
        }
    }
}
