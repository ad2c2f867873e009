/*
 * Represents one dispensing group and its settings, keyed by GroupIndex. The constructor derives
 * GroupIndex from the static Dis list, then opens or creates a named mutex for that index. Most
 * numeric and flag properties store nothing in the object. They read and write the
 * YK_Controler.DisBase.Bit_Base slot at GroupIndex, and changes to UseNum raise the UpDate flag
 * there. SplitLine breaks a straight move into evenly spaced points and sends each one to
 * Conti_Line. TryGetNextSpeed scans Continue_Obj forward for the next segment that carries a
 * speed.
 */
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Dispensing.Main;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using MyTreeListView = IxroNix.Dispensing.MyTreeListView;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        // ==================== 静态集合 ====================
        public static int StartNum = 20;
        public static IxroNix.Dispensing.Main.Dis_db Dis_db = null;
        /// <summary>
        /// The constructor reads this list's Count to derive GroupIndex but never adds itself.
        /// Whoever creates an instance must add it here, or the next instance gets the same index.
        /// </summary>
        public static List<DispensingKuka> Dis = new List<DispensingKuka>();

        // ==================== 字段 ====================
        public DisFormKuka DisForm = null;
        public DisTreeListViewKuka TreeView = null;
        public AltimetryStatic Altimetry;
        public MoveOffsetPosition MoveOffset;
        public List<int> Valve = new List<int>();
        public bool ReverseAB = false;

        // ==================== PathChange 事件 ====================
        public event PathChangeEventHandler PathChange;

        /// <summary>
        /// Raises PathChange with this instance as the argument; with no subscribers the
        /// null-conditional call does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void D3ObjectUpdata() { PathChange?.Invoke(this); }

        // ==================== 属性 ====================
        public unsafe int ProgramNum
        {
            // The value lives in the shared Bit_Base slot selected by GroupIndex, so GroupIndex
            // must already be set; the constructor assigns it before touching any of these
            // properties.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ProgramNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ProgramNum = value; }
        }

        public unsafe int UnitNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return YK_Controler.DisBase.Bit_Base[(int)GroupIndex].UnitNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { YK_Controler.DisBase.Bit_Base[(int)GroupIndex].UnitNum = value; }
        }

        public unsafe bool UpDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return YK_Controler.DisBase.Bit_Base[(int)GroupIndex].UpDate; }
            // Writes to the shared slot only when the value actually changes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (UpDate != value) { YK_Controler.DisBase.Bit_Base[(int)GroupIndex].UpDate = value; } }
        }

        public unsafe byte UseNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return YK_Controler.DisBase.Bit_Base[(int)GroupIndex].UseNum; }
            // Accepts only a new value below SubNo and marks the slot with UpDate. For example,
            // with SubNo 4 the values 0 to 3 are stored, while 4 or more is silently ignored.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value < SubNo && UseNum != value) { YK_Controler.DisBase.Bit_Base[(int)GroupIndex].UseNum = value; UpDate = true; } }
        }

        public unsafe byte SubNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return YK_Controler.DisBase.Bit_Base[(int)GroupIndex].SubNo; }
            // A zero is ignored, so this setter can never set the sub-count to zero.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value > 0) { YK_Controler.DisBase.Bit_Base[(int)GroupIndex].SubNo = value; } }
        }

        public unsafe DJ_ALM ALM_Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (DJ_ALM)YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ALM_Code; }
            // The alarm is kept as an int in the slot and cast to DJ_ALM on read; the write is
            // skipped when the code is unchanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ALM_Code != (int)value) { YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ALM_Code = (int)value; } }
        }

        public string CalibrationPath
        {
            // Builds a folder per group, for example AppDataPath + \Calibration\YKM\20 for
            // GroupIndex 20.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return IxroNix.Control.Main.Base.AppDataPath + @"\Calibration\YKM\" + GroupIndex.ToString(); }
        }

        public string Name = "";
        public bool ImportEn = false;
        private byte editNum = 0;

        public byte EditNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return editNum; }
            // Uses the same SubNo bound as UseNum, but the value is kept only in this object and
            // does not set UpDate.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (editNum != value && value < SubNo) { editNum = value; } }
        }

        public List<int> FollowDis = new List<int>();
        public string Remarks = "";

        /// <summary>
        /// These limits become the max and min of the X, Y, Z, A and B editor nodes that
        /// NewPositionDot creates.
        /// </summary>
        public double X_Max = 2000, X_Min = -2000;
        public double Y_Max = 2000, Y_Min = -2000;
        public double Z_Max = 2000, Z_Min = -2000;
        public double Z_MaxEnd = 2000, Z_MinEnd = -2000;
        public double Z_MaxDotEnd = 2000, Z_MinDotEnd = -2000;
        public double Z_MaxDis = 2000, Z_MinDis = -2000;
        public double Z_MaxVision = 2000, Z_MinVision = -2000;
        public double A_Max = 90, A_Min = -90;
        public double B_Max = 90, B_Min = -90;
        public XYZPosition OriginOffset;

        public List<object> Continue_Obj = new List<object>();
        public List<System.Windows.Media.Media3D.Vector3D> GTC_Obj = new List<System.Windows.Media.Media3D.Vector3D>();
        public List<double> GTC_Height = new List<double>();
        internal List<string> CommandList = new List<string>();

        /// <summary>
        /// Indexes at or past the end of GTC_Height return 0 instead of throwing.
        /// </summary>
        public double GTC_Data(int index)
        {
            if (index < GTC_Height.Count) { return GTC_Height[index]; }
            return 0;
        }

        internal double SpeedBuf = 0, ValveBuf = 0;
        private int GTC_index = 0;
        public bool Busy = false;
        public List<DJ_Array> DJArray = new List<DJ_Array>();
        private readonly List<DJ_ArrayEnd> ArrayEnds = new List<DJ_ArrayEnd>();

        // ==================== 互斥 ====================
        internal static Mutex GroupMutex;

        // ==================== 构造 ====================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispensingKuka()
        {
            // Indexes start at StartNum and follow the list size; with two entries in Dis and
            // StartNum 20, this instance gets 22.
            GroupIndex = (uint)(Dis.Count + StartNum);
            MoveOffset = new MoveOffsetPosition(this, 2);
            // The mutex name is a fixed prefix plus GroupIndex, so every opener of the same index
            // shares one lock. GroupMutex is static, so each new instance replaces the mutex held
            // there.
            if (!Mutex.TryOpenExisting("vPmYY1ezNWPgDa8MLb" + GroupIndex.ToString(), out GroupMutex))
            {
                GroupMutex = new Mutex(false, "vPmYY1ezNWPgDa8MLb" + GroupIndex.ToString());
            }
            // Copies element 1 of the MoveOffset axis arrays as the starting offset.
            initialOffset.X = MoveOffset.X[1];
            initialOffset.Y = MoveOffset.Y[1];
            initialOffset.Z = MoveOffset.Z[1];
            // Flags the group's shared slot as changed once construction is done.
            UpDate = true;
        }

        public uint GroupIndex;

        /// <summary>
        /// 本组的相机标定结果（工站共享表中的固定内存）
        /// </summary>
        internal unsafe CCD_Position* CCD_Pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (CCD_Position*)YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ccd; }
        }

        public IRobot Robot;

        // ==================== DJ 字段 ====================
        private bool stateFlag = false;
        public DJ_Init DJINIT;
        public DJ_Position StartDot;
        internal DJ_Position TempPosition;
        internal XjgcLAZmXCUedjkroG InternalData;
        internal class XjgcLAZmXCUedjkroG { }
        internal TrajectorySegment EndObj;
        internal readonly List<TreeListNode> NodeListA = new List<TreeListNode>(), NodeListB = new List<TreeListNode>();
        public string DisPath = @"\Dispensing\" + IxroNix.Data.PLC.DirName + @"\" + IxroNix.Data.PLC.ProjectName + @"\";
        public TreeListNode DataRow = new TreeListNode();
        public bool ValveEN = false, GTC_EN = false;

        /// <summary>
        /// The Chinese names and ArrayModeStrE are matched by index, eight entries each in the same
        /// order.
        /// </summary>
        public static string[] ArrayModeStr =
        {
            "方形布胶","渐变方形布胶","扇形布胶","渐变扇形布胶","图样布胶","渐变图样布胶","调用图片布胶","渐变调用图片布胶"
        };
        public static string[] ArrayModeStrE =
        {
            "Square Array","Square Array Continue","Fan Array","Fan Array Continue","Spline Array","Spline Array Continue","Image Array","Image Array Continue"
        };
        public Messages MoveOffsetMessages = new Messages(new string[] { "取消", "确认" }, new string[] { "Cancel", "Ok" }, new string[] { "取消", "确认" }, new string[] { "Cancel", "Ok" }, new string[] { "移动偏移", "失败" }, new string[] { "TCP Offset", "Failure" });

        public static string[] CmdStr = new string[1] { "线性插补" };
        public static string[] CmdStrE = new string[1] { "Line" };
        public static string[] CmdStrJ = new string[3] { "Pause()", "ExLine", "Display_Camera" };
        public static string[] CmdStrK = new string[2] { "Break()", "Display_Camera" };
        public static string[] CmdStrV = new string[2] { "Delay(", "Next()" };
        public static string[] CmdStrT = new string[6] { "Step()", "Print_Start()", "Print_End()", "DataCollection()", "GTC_FOV_Width(", "CommandLine(" };
        /// <summary>
        /// The Chinese and English label arrays are aligned by index, 19 entries each.
        /// </summary>
        public static Messages CmdMessages = new Messages(new string[] { "初始化", "移动选择", "移动", "起始点", "结束点", "直线", "多段线", "点涂", "延时", "驱动", "三点圆弧", "曲线", "阵列", "阵列跟随", "阵列结束", "点涂参数", "回拉参数", "线段速度", "标签" }, new string[] { "Init", "SetMoveSelect", "Move", "Start", "End", "Line", "Lines", "Dot", "Delay", "Actuate", "Arc_Pass", "Curve", "Array", "ArrayFollow", "ArrayEnd", "DotParameter", "BackParameter", "LineSpeed", "Label" });

        // ==================== 信号 ====================
        public BoolClass 单元启用HR;
        public BoolClass 定位启用HR;
        public BoolClass 出胶有效HR;
        public BoolClass 检测1X, 检测2X, 定位测试X;
        public BoolClass 起点X, 终点X, GTC测试X;
        public BoolClass 擦胶X, 胶阀X;
        public BoolClass 点胶测试X;
        public DoubleClass L起点X, L起点Y, L起点Z;
        public DoubleClass L终点X, L终点Y, L终点Z;
        public DoubleClass LGTC速度;
        public DoubleClass LA1Show, LA2Show, LA3Show, LA4Show, LA5Show, LA6Show;
        public DoubleClass LXShow, LYShow, LZShow, LAShow, LBShow, LCShow;
        private XYZPosition initialOffset;
        private readonly Random random = new Random();
        // ==================== 方法 ====================
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string[] GetEnumNames<TEnum>()
        {
            // Copies the names in the order Enum.GetNames returns them, so the choice index
            // matches that order.
            List<string> list = new List<string>();
            foreach (var item in Enum.GetNames(typeof(TEnum)))
            {
                list.Add(item);
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeListNode NewPositionDot(int i, XYZABCPosition P)
        {
            // The index serves as both the node key and its text. Each child holds two decimals
            // and takes its limits from the fields above, except C, which is fixed to 0 through
            // 359.999 degrees.
            return new TreeListNode(i.ToString("D"), i.ToString("D"), MyTreeListView.OperationType.CanImport) { IsMove = true, Nodes = { new TreeListNode("X", "X", P.X, 2, X_Max, X_Min, "mm"), new TreeListNode("Y", "Y", P.Y, 2, Y_Max, Y_Min, "mm"), new TreeListNode("Z", "Z", P.Z, 2, Z_Max, Z_Min, "mm"), new TreeListNode("A", "A", P.A, 2, A_Max, A_Min, "°"), new TreeListNode("B", "B", P.B, 2, B_Max, B_Min, "°"), new TreeListNode("C", "C", P.C, 2, 359.999, 0, "°") } };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeListNode NewPositionDot(int i, CurvePosition P)
        {
            // Adds a Type choice built from the CurvePositionType names and a Vel node starting at
            // 0. TryGetNextSpeed treats a zero Vel on a curve's first position as a request to use
            // DJINIT.LineSpeed.
            return new TreeListNode(i.ToString("D"), i.ToString("D"), MyTreeListView.OperationType.CanImport) { IsMove = true, Nodes = { new TreeListNode("Type", "查点方式", (int)P.Type, P.Type.GetType(), GetEnumNames<CurvePositionType>()), new TreeListNode("Vel", DisLanguage.SpeedMessage.String, 0d, 2, 1000, 0, "mm/sec"), new TreeListNode("X", "X", P.X, 2, X_Max, X_Min, "mm"), new TreeListNode("Y", "Y", P.Y, 2, Y_Max, Y_Min, "mm"), new TreeListNode("Z", "Z", P.Z, 2, Z_Max, Z_Min, "mm"), new TreeListNode("A", "A", P.A, 2, A_Max, A_Min, "°"), new TreeListNode("B", "B", P.B, 2, B_Max, B_Min, "°"), new TreeListNode("C", "C", P.C, 2, 359.999, 0, "°") } };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double SumArrayOffsetX()
        {
            // Adds up CurrentOffset.X over every nested array entry; an empty DJArray gives 0.
            double num = 0;
            if (DJArray.Count > 0)
            {
                for (int c = 0; c < DJArray.Count; ++c)
                {
                    num += DJArray[c].CurrentOffset.X;
                }
            }
            return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double SumArrayOffsetY()
        {
            // Same sum as SumArrayOffsetX, taken over the Y component.
            double num = 0;
            if (DJArray.Count > 0)
            {
                for (int c = 0; c < DJArray.Count; ++c)
                {
                    num += DJArray[c].CurrentOffset.Y;
                }
            }
            return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double SumArrayOffsetZ()
        {
            // Same sum as SumArrayOffsetX, taken over the Z component.
            double num = 0;
            if (DJArray.Count > 0)
            {
                for (int c = 0; c < DJArray.Count; ++c)
                {
                    num += DJArray[c].CurrentOffset.Z;
                }
            }
            return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LineExtend(XYZPosition p1, XYZPosition p2, double mDistance, ref DJ_Position Result)
        {
            // Moves the end point mDistance beyond p2 along the line from p1. For p1 (0,0,0), p2
            // (10,0,0) and mDistance 5, the factor num is 1.5 and X becomes 15; a negative
            // mDistance shortens the line. Only X, Y and Z of Result are written, and if
            // GetDistance returns 0 the double division gives infinite or NaN coordinates.
            var distance = IxroNix.Data.Main.Calculate.GetDistance(p1, p2);
            var num = 1 + mDistance / distance;
            Result.Position.X = p1.X + num * (p2.X - p1.X);
            Result.Position.Y = p1.Y + num * (p2.Y - p1.Y);
            Result.Position.Z = p1.Z + num * (p2.Z - p1.Z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SplitLine(int n, DispensingKuka Q, FileType K, DJ_Position S, DJ_Position E, int Re, int D, bool b)
        {
            double dis = Q.Distance(S, E);
            // The point count is the distance divided by DotDistance times (8 - ActuateIndex), plus
            // one, so even a short move gives at least one point. Example: dis 100, DotDistance 2,
            // ActuateIndex 3 gives 100 / (2 * 5) = 10, then 11 points spaced 100 / 11 ≈ 9.09 apart.
            var count = (int)(dis / (Q.DJINIT.DotDistance * (8 - Q.DJINIT.ActuateIndex))) + 1;
            // ActuateIndex is cleared right after use, so its effect on spacing applies only to this
            // one split; later calls fall back to DotDistance * 8.
            Q.DJINIT.ActuateIndex = 0;
            // Step length between points; d * i grows to the full distance at i == count.
            var d = dis / count;
            // A and B step linearly. C is handled apart because its difference must take the
            // shorter way round the circle.
            double a = (E.A - S.A) / count, c = (E.B - S.B) / count, f = E.C - S.C;
            f = f % 360;
            // A difference over 180 degrees is folded the other way. For S.C 350 and E.C 10, f is
            // -340, which becomes +20 in total, or +5 per step with count 4.
            if (Math.Abs(f) <= 180) { f = f / count; } else if (f > 0) { f = (f - 360) / count; } else { f = (360 + f) / count; }
            for (int i = 1; i <= count; i++)
            {
                var T = PointAlong(S, E, d * i);
                Q.TempPosition.Position.X = T.X;
                Q.TempPosition.Position.Y = T.Y;
                Q.TempPosition.Position.Z = T.Z;
                Q.TempPosition.A = S.A + a * i;
                Q.TempPosition.B = S.B + c * i;
                Q.TempPosition.C = S.C + f * i;
                // The wrap keeps C below 360, but C# % keeps the sign. For S.C 10 to E.C 350, f
                // folds to -20, so C ends at -10.
                Q.TempPosition.C %= 360;
                // Points before the last, or every point when b is false, go out with Re 0 and a
                // false fifth argument.
                if (i < count || !b)
                {
                    Q.Conti_Line(n, Q.TempPosition, 0, K, false, Q.DJINIT.Lead + D);
                    // The "Line" command is recorded only for the Dis file type, and the final
                    // point in the other branch adds none.
                    if (K == FileType.Dis) { Q.CommandList.Add("Line"); }
                }
                else
                {
                    // The fifth argument is true only when b holds, valves exist, ValveEN is set,
                    // the file type is Dis, and the next Continue_Obj item exists and is a DJ_End.
                    Q.Conti_Line(n, Q.TempPosition, Re, K, b && Q.Valve.Count > 0 && Q.ValveEN && K == FileType.Dis && Q.Continue_Obj.Count > (n + 1) && Q.Continue_Obj[n + 1] is DJ_End, Q.DJINIT.Lead + D);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TryGetNextSpeed(DispensingKuka r, ref int P, out double S)
        {
            // P is advanced before checking, so the search starts just after the caller's index.
            // The caller's P ends on the item found, or at or past Count when nothing is found.
            P = P + 1;
            if (P < r.Continue_Obj.Count)
            {
                object N = r.Continue_Obj[P];
                if (N is DJ_Line)
                {
                    DJ_Line n = (DJ_Line)N;
                    // A zero speed on the segment means inherit DJINIT.LineSpeed; for example,
                    // Speed 0 with LineSpeed 50 returns 50.
                    if (n.Speed == 0) { S = r.DJINIT.LineSpeed; } else { S = n.Speed; }
                    return true;
                }
                N = r.Continue_Obj[P];
                if (N is DJ_Arc_Pass)
                {
                    DJ_Arc_Pass n = (DJ_Arc_Pass)N;
                    if (n.Speed == 0) { S = r.DJINIT.LineSpeed; } else { S = n.Speed; }
                    return true;
                }
                N = r.Continue_Obj[P];
                if (N is DJ_Curve)
                {
                    DJ_Curve n = (DJ_Curve)N;
                    // A curve with no positions carries no speed and is skipped like any other
                    // item.
                    if (n.Position.Count > 0)
                    {
                        if (n.Position[0].Vel == 0) { S = r.DJINIT.LineSpeed; } else { S = n.Position[0].Vel; }
                        return true;
                    }
                }
                // Each skipped item adds one level of recursion until a speed-bearing segment or
                // the end of the list is reached.
                return TryGetNextSpeed(r, ref P, out S);
            }
            // Reaching the end reports no speed, with S set to 0.
            S = 0;
            return false;
        }
    }
}
