namespace IxroNix.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        // ==================== 节点名称 ====================
        // 命令节点名与 GetObject 的类名一致；子节点名取所填的字段名
        internal const string CmdObjID_Start = nameof(DJ_Start), CmdObjID_End = nameof(DJ_End), CmdObjID_Command = "Command";
        /// <summary>
        /// nameof keeps only the last member name, so StartDelayID is "Delay" and DurationID is
        /// "Value". Renaming a DJ_Start or DJ_End field renames its node without any other error.
        /// </summary>
        internal const string StartDelayID = nameof(DJ_Start.Delay), ValveNumID = nameof(DJ_Start.Num), DurationID = nameof(DJ_Start.Value), DistID = nameof(DJ_Start.Dist), ValveDelayID = nameof(DJ_Start.ValveDelay);
        internal const string LiftDistanceID = nameof(DJ_End.LiftDistance), SlowID = nameof(DJ_End.Slow), Slow_LID = nameof(DJ_End.Slow_L), Up_DelayID = nameof(DJ_End.Up_Delay);

        // ==================== 单位 ====================
        internal const string Unit_mm = "mm", Unit_mmS = "mm/s", Unit_Degree = "°", Unit_Millisecond = "ms";

        internal static class FieldName
        {
            /// <summary>
            /// Each value is only the nested type's simple name, for example "DJ_ArrayEnd", so
            /// renaming one of those types changes the key text.
            /// </summary>
            internal const string DJ_ArrayFollow = nameof(DispensingKuka.DJ_ArrayFollow), DJ_ArrayEnd = nameof(DispensingKuka.DJ_ArrayEnd), DJ_DotParameter = nameof(DispensingKuka.DJ_DotParameter), DJ_BackParameter = nameof(DispensingKuka.DJ_BackParameter);
        }

        internal static class KCK
        {
            /// <summary>
            /// Every key equals its own identifier, so renaming a constant also changes the text it
            /// stands for.
            /// </summary>
            internal const string Num = nameof(Num), FollowNum = nameof(FollowNum), FirstDelay = nameof(FirstDelay), Delay = nameof(Delay);
            internal const string OnTime = nameof(OnTime), OffTime = nameof(OffTime), DotCount = nameof(DotCount), ON_Delay = nameof(ON_Delay), Up_Delay = nameof(Up_Delay), Slow = nameof(Slow), Slow_L = nameof(Slow_L), StartDistance = nameof(StartDistance), LiftDistance = nameof(LiftDistance);
            internal const string FwdLength = nameof(FwdLength), FwdHeight = nameof(FwdHeight), FwdSpeed = nameof(FwdSpeed), BackLength = nameof(BackLength), BackHeight = nameof(BackHeight), BackSpeed = nameof(BackSpeed), BacktrackType = nameof(BacktrackType);
        }

        /// <summary>
        /// 点位文本末尾的计算方式键
        /// </summary>
        internal static class TrajectoryOptions
        {
            internal const string CalculateMode = nameof(CalculateMode);
        }
    }
}
