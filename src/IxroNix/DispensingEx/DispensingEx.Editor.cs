namespace IxroNix.DispensingEx
{
    public partial class DispensingEx
    {
        /// <summary>
        /// 手动移动方式（Go_Type）的分界：RunAxis 以上为有目标点的移动，RunPoint 为点位运行。
        /// </summary>
        public static class RunType
        {
            /// <summary>
            /// These are const so they can serve as switch case labels.
            /// </summary>
            public const DJ_Type RunAxis = DJ_Type.NONE;
            public const DJ_Type RunPoint = DJ_Type.PTP;
        }
    }
}
