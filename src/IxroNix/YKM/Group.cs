namespace IxroNix.YKM
{
    public partial class Group
    {
        /// <summary>
        /// 输出/动作的比较（触发）方式。从 RANG 起的三种（AXIS_COMPLETE、T_T、INV_TIME）只能跨一条线段。
        /// </summary>
        public enum GROUP_COMPARE_MODE
        {
            SET,
            START,
            STOP,
            SIGNAL,
            AXIS_COMPLETE,
            /// <summary>
            /// RANG is an alias, so counting continues from AXIS_COMPLETE (4). T_T is 5 and
            /// INV_TIME is 6.
            /// </summary>
            RANG = AXIS_COMPLETE,
            T_T,
            INV_TIME,
            ENC_TIME,
            ENC_DIST,
            CYCLONE_IO,
            YKCAT_GROUP_COMPARE_POSITION_INFLATION,
            YKCAT_GROUP_COMPARE_TIME_DIST_EX,
            YKCAT_GROUP_COMPARE_DELAY_EX,
            YKCAT_GROUP_COMPARE_ROW,
            Jog,
            JogX90,
            JogXAxis,
            Smear,
            Smear30,
            Smear30X,
            Smear30X90,
            MultiPointTrg,
            AlternatingDispensing,
            FlyUpTDDual,
            GROUP_MODE_BEFORE_SPECIAL_DIST,
            GROUP_MODE_AFTER_SPECIAL_DIST,
            GROUP_MODE_BEFORE_SPECIAL_TIME,
            GROUP_MODE_AFTER_SPECIAL_TIME,
            GROUP_MODE_SPECIAL_ALL_BEFORE,
            GROUP_MODE_SPECIAL_ALL_BEFORE_OVER,
            GROUP_MODE_SPECIAL_ALL_AFTER,
            GROUP_MODE_PERCENT,
            无颜色 = GROUP_MODE_BEFORE_SPECIAL_DIST,
            三级报警 = GROUP_MODE_AFTER_SPECIAL_DIST,
            延时 = GROUP_MODE_BEFORE_SPECIAL_TIME,
            众点之前 = GROUP_MODE_AFTER_SPECIAL_TIME,
            终点之前 = GROUP_MODE_SPECIAL_ALL_BEFORE,
            检测区前 = GROUP_MODE_SPECIAL_ALL_BEFORE_OVER,
            众点检测后 = GROUP_MODE_SPECIAL_ALL_AFTER,
            线中 = GROUP_MODE_PERCENT,
            /// <summary>
            /// NO_CHK is 32, one past 线中 (which equals GROUP_MODE_PERCENT, 31). Inserting any name
            /// before it shifts it and every later value.
            /// </summary>
            NO_CHK,
            NG_IMPORT,
            HIGH_DIFF_DIST,
            HIGH_SAME_DIST,
            HIGH_DIFF_PIXVALUE,
            HIGH_SAME_PIXVALUE,
            HIGH_DIFF_AREA,
            HIGH_DIFF_BRIGHTNESS,
            BLACK_POQUER,
            HASHIMA,
        }
    }
}
