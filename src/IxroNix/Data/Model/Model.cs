namespace IxroNix.Data.Model
{
    /// <summary>指令参数节点的名称（按名称查找指令的子节点）。</summary>
    public static class Param
    {
        /// <summary>速度。</summary>
        public const string Speed = "Speed";
    }

    /// <summary>运动点位的坐标节点名称。</summary>
    public static class Motion
    {
        /// <summary>
        /// Child nodes are looked up by these strings, so they must match the names in the tree
        /// exactly.
        /// </summary>
        public const string PTP_X = "X";
        public const string PTP_Y = "Y";
        public const string PTP_Z = "Z";
        public const string PTP_A = "A";
        public const string PTP_B = "B";
        public const string PTP_C = "C";
    }

    /// <summary>检测指令的参数节点名称。</summary>
    public static class Packet
    {
        /// <summary>
        /// This is separate from the top-level Param; name it by its full path.
        /// </summary>
        public static class Param
        {
            /// <summary>阀值。</summary>
            public const string Threshold = "Threshold";
        }
    }
}
