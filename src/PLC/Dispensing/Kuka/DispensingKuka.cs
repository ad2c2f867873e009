/*
 * Holds the state of one dispensing workpiece group and turns its path commands into
 * point-by-point motion output. GroupIndex picks an entry in the static DisBase.Bit_Base array,
 * and ProgramNum, UnitNum, UpDate, UseNum, SubNo and ALM_Code all read and write that entry rather
 * than fields of this object. The coordinate limits feed NewPositionDot, which builds the editable
 * tree node for one position. InterpolateLine splits a straight segment into evenly spaced points,
 * and TryGetNextSpeed scans Continue_Obj forward for the next move's speed. The constructor takes
 * the next group index from the static Dis list, then opens or creates a named mutex for that
 * index.
 */
using System;
using PLC.Control.Main;
using PLC.Control.Main.Animations;
using PLC.Control.Main.HandyControl.Controls;
using PLC.Control.Main.HandyControl.Data;
using PLC.Control.Main.HandyControl.Themes;
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.DataBase;
using PLC.Dispensing.Main;
using PLC.DispensingEx.AirValve;
using PLC.YKM;
using IxroNix.Control.Main;
using IxroNix.Control.Main.TreeList;
using IxroNix.Data.Main;
using IxroNix.Dispensing;
using IxroNix.DispensingEx;
using IxroNix.Robot.Calibration;
using IxroNix.ViewPort.Events;
using SharpDX;
using System.Collections.Generic;
using System.Media;
using System.Numerics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using static PLC.YKM.YK_Controler;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        /// <summary>
        /// Set once in the constructor to Dis.Count + StartNum; it selects the Bit_Base entry and
        /// is the numeric suffix of CalibrationPath and of the mutex name.
        /// </summary>
        public uint GroupIndex;//索引

        public YK_Controler.IRobot Robot;

        /// <summary>
        /// Added to Dis.Count in the constructor, so the first group built while Dis is empty gets
        /// index StartNum.
        /// </summary>
        public static int StartNum = 0;

        /// <summary>
        /// 高度补正类
        /// </summary>
        public AltimetryStatic Altimetry;

        /// <summary>
        /// From-当前工件的Base偏移数组，根据下标从小到大的顺序偏移累加，To直接从全局的Base偏移数组中获取 ：此工件的偏移值相当于工件上点的偏移值，其影响到From的UF方向。而与To无关，因为To本来是全局偏移值
        /// </summary>
        public MoveOffsetPosition MoveOffset;//最后一个值为全局偏移值---默认使用基准工件的Base

        //标记阀序列，可编辑
        public List<int> Valve = new List<int>();
        //前后胶阀顺序反转
        public bool ReverseAB;

        public static Dis_db Dis_db;
        /// <summary>
        /// The constructor reads Dis.Count but does not add itself here, so consecutive instances
        /// only get distinct indices if each is added to this list before the next one is built.
        /// </summary>
        public static List<DispensingKuka> Dis = new List<DispensingKuka>();

        public DisFormKuka DisForm;
        public DisTreeListViewKuka TreeView;

        public event PathChangeEventHandler PathChange;

        /// <summary>
        /// Raises PathChange with this instance as the argument; with no subscribers the
        /// null-conditional call does nothing.
        /// </summary>
        internal void OnPathChange()
        {
            PathChange?.Invoke(this);
        }

        /// <summary>
        /// 校正参数的地址
        /// </summary>
        public string CalibrationPath => Base.AppDataPath + "DisCalibration" + GroupIndex.ToString();

        // 工件名称
        public string Name = "";
        public bool ImportEn = false;
        byte EditNum_Base = 0;

        /// <summary>
        /// Edit index bounded by SubNo: the setter drops values that equal the current one or are
        /// not below SubNo, e.g. with SubNo 3 a write of 2 is kept and a write of 3 is ignored.
        /// </summary>
        public byte EditNum
        {
            get => EditNum_Base;
            set
            {
                if (EditNum_Base != value && value < SubNo)
                {
                    EditNum_Base = value;
                }
            }
        }

        // 下垂点避让的点位路径
        public List<int> FollowDis = new List<int>();

        // 备注
        public string Remarks = "";

        /// <summary>
        /// Upper and lower bounds that NewPositionDot hands to the X, Y and Z child nodes; A_Max to
        /// B_Min below do the same for A and B.
        /// </summary>
        public double X_Max = 2000;
        public double X_Min = -2000;
        public double Y_Max = 2000;
        public double Y_Min = -2000;
        public double Z_Max = 2000;
        public double Z_Min = -2000;
        //正反拟合的最大、小值
        public double Z_MaxEnd = 2000;
        public double Z_MinEnd = -2000;
        public double Z_MaxDotEnd = 2000;
        public double Z_MinDotEnd = -2000;
        //强制下垂最大、小值
        public double Z_MaxDis = 2000;
        public double Z_MinDis = -2000;
        public double Z_MaxVision = 2000;
        public double Z_MinVision = -2000;
        public double A_Max = 90;
        public double A_Min = -90;
        public double B_Max = 90;
        public double B_Min = -90;
        public XYZPosition OriginOffset;//此工件的偏移值相当于工件上点的偏移值，其影响到From的UF方向。而与To无关，因为To本来是全局偏移值

        /// <summary>
        /// Storage is the Bit_Base entry at GroupIndex, so instances sharing a GroupIndex see the
        /// same value.
        /// </summary>
        public unsafe int ProgramNum
        {
            get => PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ProgramNum;
            set => PLC.YKM.YK_Controler.DisBase.Bit_Base[(int) GroupIndex].ProgramNum = value;
        }

        public unsafe int UnitNum
        {
            get => PLC.YKM.YK_Controler.DisBase.Bit_Base[(int) GroupIndex].UnitNum;
            set => PLC.YKM.YK_Controler.DisBase.Bit_Base[(int) GroupIndex].UnitNum = value;
        }

        public unsafe bool UpDate//=============刷新工件
        {
            get => PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].UpDate;
            // Writes to the shared entry only on a real change, so setting the current value
            // leaves the entry untouched.
            set
            {
                if (UpDate != value)
                {
                    PLC.YKM.YK_Controler.DisBase.Bit_Base[(int) GroupIndex].UpDate = value;
                }
            }
        }

        /// <summary>
        /// Accepts only a value below SubNo that differs from the current one; an accepted change
        /// also sets UpDate, e.g. with SubNo 4 writing 3 stores it and flags a refresh, while
        /// writing 4 does nothing.
        /// </summary>
        public unsafe byte UseNum
        {
            get => PLC.YKM.YK_Controler.DisBase.Bit_Base[(int) GroupIndex].UseNum;
            set
            {
                if (value < SubNo&& UseNum != value)
                {
                    PLC.YKM.YK_Controler.DisBase.Bit_Base[(int) GroupIndex].UseNum = value;
                    UpDate = true;
                }
            }
        }

        /// <summary>
        /// A write of 0 is ignored; while the stored SubNo is 0, EditNum and UseNum reject every
        /// value because none is below it.
        /// </summary>
        public unsafe byte SubNo
        {
            get => PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].SubNo;
            set
            {
                if (value > 0)
                PLC.YKM.YK_Controler.DisBase.Bit_Base[(int) GroupIndex].SubNo = value;
            }
        }

        /// <summary>
        /// The alarm is stored as an int in the shared entry and cast to DJ_ALM on read; the setter
        /// writes only when the int differs.
        /// </summary>
        public unsafe DJ_ALM ALM_Code
        {
            get => (DJ_ALM)PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ALM_Code;
            set
            {
                if (PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ALM_Code != (int)value)
                    PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ALM_Code = (int)value;
            }
        }
        //暂停标志
        public bool Busy;

        //框架形状数组
        public List<DJ_Array> DJArray =new List<DJ_Array>();
        readonly List<DJ_ArrayEnd> arrayEnds = new List<DJ_ArrayEnd>();
        /// <summary>
        /// Static, so the constructor of every instance overwrites it, leaving it holding the mutex
        /// of the most recently built group.
        /// </summary>
        internal static Mutex groupMutex;

        #region=================================指令相关=====================


        public DJ_Init DJINIT;
        public DJ_Position StartDot;
        /// <summary>
        /// Scratch position that InterpolateLine overwrites for each generated point before passing
        /// it to Conti_Line.
        /// </summary>
        internal DJ_Position interpDot;
        internal WyO3V7Sti4WL5TdmCA pathContext;
        internal readonly List<TreeListNode> nodeBufferA = new List<TreeListNode>();
        internal readonly List<TreeListNode> nodeBufferB = new List<TreeListNode>();

        #endregion

        #region=================测试相关

        //测试
        bool testEnabled;

        /// <summary>
        /// Ordered path command objects; InterpolateLine checks whether the item after a segment is
        /// a DJ_End, and TryGetNextSpeed looks for DJ_Line, DJ_Arc_Pass and DJ_Curve items.
        /// </summary>
        public List<object> Continue_Obj = new List<object>();
        public List<Vector3D> GTC_Obj = new List<Vector3D>();
        public List<double> GTC_Height = new List<double>();
        /// <summary>
        /// Any index at or past the end of GTC_Height yields 0 instead of throwing.
        /// </summary>
        public double GTC_Data(int index)
        {
            if (index < GTC_Height.Count)
            {
                return GTC_Height[index];
            }
            return 0;
        }

        //路径文件
        public string DisPath = Base.ExcDirectory + PLC.Data.PLC.DirName + "/" + PLC.Data.PLC.ProjectName + "/";
        public TreeListNode DataRow = new TreeListNode();
        /// <summary>
        /// Required, together with a non-empty Valve list and a Dis file type, before
        /// InterpolateLine closes the valve on a segment's last point.
        /// </summary>
        public bool ValveEN = false;
        public bool GTC_EN;

        #endregion

        /// <summary>
        /// Adds the X of QWPyAaO3fG over every DJArray entry; an empty list yields 0, and entries
        /// with X 10 and 15 yield 25.
        /// </summary>
        double GetTotalLengthX()//获取正框架的总长度
        {
            double result = 0;
            if (DJArray.Count > 0)
            {
                for (int i = 0; i < DJArray.Count; i++)
                    result += DJArray[i].QWPyAaO3fG.X;
            }
            return result;
        }


        /// <summary>
        /// Same sum as GetTotalLengthX, over the Y components.
        /// </summary>
        double GetTotalLengthY()
        {
            double result = 0;
            if (DJArray.Count > 0)
            {
                for (int i = 0; i < DJArray.Count; i++)
                    result += DJArray[i].QWPyAaO3fG.Y;
            }
            return result;
        }


        /// <summary>
        /// Same sum as GetTotalLengthX, over the Z components.
        /// </summary>
        double GetTotalLengthZ()
        {
            double result = 0;
            if (DJArray.Count > 0)
            {
                for (int i = 0; i < DJArray.Count; i++)
                    result += DJArray[i].QWPyAaO3fG.Z;
            }
            return result;
        }

        /// <summary>
        /// The node name is the index zero-padded to three digits, e.g. 7 becomes "007"; X, Y and Z
        /// use the fill keyboard and the X/Y/Z limit fields, A and B the plain keyboard with their
        /// limits, and C is fixed between 0 and 360.
        /// </summary>
        public TreeListNode NewPositionDot(int i, XYZABCPosition P)
        {
            return new TreeListNode(i.ToString("000"), i.ToString("000"), MyTreeListView.OperationType.CanImport)
            {
                IsMove = true,
                Nodes =
                {
                    new TreeListNode("X", "X", P.X, 2, X_Max, X_Min, KeyBoardDouble.KeyboardFillType),
                    new TreeListNode("Y", "Y", P.Y, 2, Y_Max, Y_Min, KeyBoardDouble.KeyboardFillType),
                    new TreeListNode("Z", "Z", P.Z, 2, Z_Max, Z_Min, KeyBoardDouble.KeyboardFillType),
                    new TreeListNode("A", "A", P.A, 2, A_Max, A_Min, KeyBoardDouble.Keyboard),
                    new TreeListNode("B", "B", P.B, 2, B_Max, B_Min, KeyBoardDouble.Keyboard),
                    new TreeListNode("C", "C", P.C, 2, 360, 0, KeyBoardDouble.Keyboard)
                }
            };
        }

        /// <summary>
        /// Copies the names Enum.GetNames returns for TEnum into a new array, in the same order.
        /// </summary>
        private static string[] GetEnumNames<TEnum>()
        {
            List<string> names = new List<string>();
            foreach (string name in Enum.GetNames(typeof(TEnum)))
                names.Add(name);
            return names.ToArray();
        }

        /// <summary>
        /// Finds the raise that brings axis 3 of the station to coorZ. It raises by 1 to measure
        /// how far axis 3 moves per unit, then scales the raise by the wanted change over that unit
        /// change. This assumes the axis moves in proportion to the raise, and the result is not
        /// usable when a unit raise leaves axis 3 unchanged. Both differences keep their sign, so
        /// the raise goes the way that moves axis 3 toward coorZ, also when coorZ is below it.
        /// </summary>
        public Garretor.Motion.TrajectoryPlanning.XYZABC AxisZ_ArriveTo(uint stationID, Garretor.Motion.TrajectoryPlanning.XYZABC startp, double coorZ)
        {
            // A raise of exactly 1 is the probe whose axis effect gives the per-unit rate used
            // below.
            Garretor.Motion.TrajectoryPlanning.XYZABC raised = Garretor.Motion.TrajectoryPlanning.AxisZ_Raise(stationID, startp, 1);
            // The C angle is passed separately because the axis conversion takes it as its own
            // argument next to the position array.
            Garretor.Motion.TrajectoryPlanning.PosAngToAxis5Dot(stationID, startp.ToArray(), out double[] startAxis, startp.C);
            Garretor.Motion.TrajectoryPlanning.PosAngToAxis5Dot(stationID, raised.ToArray(), out double[] raisedAxis, raised.C);
            double unitRise = raisedAxis[2] - startAxis[2];
            double targetRise = coorZ - startAxis[2];
            // Example: axis 3 at 100 before the probe and 100.5 after gives unitRise 0.5; with
            // coorZ 103, targetRise is 3 and the final raise is 3 / 0.5 = 6.
            raised = Garretor.Motion.TrajectoryPlanning.AxisZ_Raise(stationID, startp, targetRise / unitRise);
            return raised;
        }

        /// <summary>
        /// Places Result on the line from p1 through p2, mDistance beyond p2, and writes only
        /// Result.Position, leaving its angles as they were.
        /// </summary>
        public static void LineExtend(PLC.Data.Main.BaseStructure.XYZPosition p1, PLC.Data.Main.BaseStructure.XYZPosition p2, double mDistance, ref DJ_Position Result)
        {
            double distance = PLC.Data.Main.Calculate.GetDistance(p1, p2);
            // Example: p1 (0,0,0), p2 (10,0,0), mDistance 5 gives scale 1.5 and X 15; a negative
            // mDistance lands between p2 and p1. Coincident p1 and p2 give distance 0 and
            // coordinates that are not finite.
            double scale = 1 + mDistance / distance;
            Result.Position.X = p1.X + scale * (p2.X - p1.X);
            Result.Position.Y = p1.Y + scale * (p2.Y - p1.Y);
            Result.Position.Z = p1.Z + scale * (p2.Z - p1.Z);
        }

        /// <summary>
        /// Emits points from just after from up to to through Conti_Line; from itself is not
        /// emitted, since k starts at 1.
        /// </summary>
        private static void InterpolateLine(int index, DispensingKuka dis, FileType fileType, DJ_Position from, DJ_Position to, int endCode, int leadOffset, bool closeAtEnd)
        {
            double length = dis.Iv0TLtcYKP(from, to);
            // Example: length 100, DotDistance 2 and cFaGW0t3RM 3 give a divisor of 2 × 5 = 10, so
            // 10 + 1 = 11 steps; the +1 keeps at least one step on a very short segment.
            int steps = (int)(length / (dis.DJINIT.DotDistance * (8 - dis.DJINIT.cFaGW0t3RM))) + 1;
            if (dis.DJINIT.IsMixDelay)
                steps++;
            // Reset after use, so the value applies only to the step count of this one segment.
            dis.DJINIT.cFaGW0t3RM = 0;
            double stepLength = length / steps;
            double stepA = (to.A - from.A) / steps;
            double stepB = (to.B - from.B) / steps;
            // The C difference takes the shorter way round: from 350 to 10 the raw difference is
            // -340, which becomes 360 - 340 = 20 in total, so C rises through 360 rather than
            // falling by 340.
            double stepC = to.C - from.C;
            stepC %= 360;
            if (Math.Abs(stepC) <= 180)
                stepC /= steps;
            else
                stepC = (stepC > 0 ? stepC - 360 : 360 + stepC) / steps;

            for (int k = 1; k <= steps; k++)
            {
                Vector3D point = CS7Tj68mip(from, to, stepLength * k);
                dis.interpDot.Position.X = point.X;
                dis.interpDot.Position.Y = point.Y;
                dis.interpDot.Position.Z = point.Z;
                dis.interpDot.A = from.A + stepA * k;
                dis.interpDot.B = from.B + stepB * k;
                dis.interpDot.C = from.C + stepC * k;
                // Keeps C within one turn; C#'s % keeps the dividend's sign, so going from 10 to
                // 350 (a total of -20) yields -10, not 350.
                dis.interpDot.C %= 360;
                // Intermediate points, and every point when closeAtEnd is false, get code 0 and no
                // valve close; only the final point of a closing segment gets endCode.
                if (k < steps || !closeAtEnd)
                {
                    dis.Conti_Line(index, dis.interpDot, 0, fileType, false, dis.DJINIT.Lead + leadOffset);
                    // For Dis output an empty entry is appended to pathLines after each non-final
                    // point.
                    if (fileType == FileType.Dis)
                        dis.pathLines.Add("");
                }
                else
                {
                    // The valve is closed on the last point only when the command after this one
                    // in Continue_Obj is a DJ_End, valves exist and are enabled, and the output is
                    // a Dis file.
                    bool closeValve = closeAtEnd && dis.Valve.Count > 0 && dis.ValveEN && fileType == FileType.Dis
                        && dis.Continue_Obj.Count > index + 1 && dis.Continue_Obj[index + 1] is DJ_End;
                    dis.Conti_Line(index, dis.interpDot, endCode, fileType, closeValve, dis.DJINIT.Lead + leadOffset);
                }
            }
        }

        /// <summary>
        /// Advances index before each check, so on success index points at the item whose speed was
        /// returned; items of other types are skipped by recursing.
        /// </summary>
        private static bool TryGetNextSpeed(DispensingKuka dis, ref int index, out double speed)
        {
            index++;
            if (index < dis.Continue_Obj.Count)
            {
                object item = dis.Continue_Obj[index];
                if (item is DJ_Line line)
                {
                    // A stored speed of 0 means the DJINIT.LineSpeed default, and the same rule
                    // holds for arcs and curves below.
                    speed = line.Speed == 0 ? dis.DJINIT.LineSpeed : line.Speed;
                    return true;
                }
                if (item is DJ_Arc_Pass arc)
                {
                    speed = arc.Speed == 0 ? dis.DJINIT.LineSpeed : arc.Speed;
                    return true;
                }
                if (item is DJ_Curve curve)
                {
                    speed = curve.Speed == 0 ? dis.DJINIT.LineSpeed : curve.Speed;
                    return true;
                }
                // Example: from index 2, with item 3 a DJ_End and item 4 a DJ_Line of speed 0, the
                // call ends with index 4 and speed LineSpeed.
                return TryGetNextSpeed(dis, ref index, out speed);
            }
            // On running off the end, index is left at Continue_Obj.Count and speed is 0.
            speed = 0;
            return false;
        }

        /// <summary>
        /// Both tables are filled once when the type is first used, from the DJ_ArrayMode enum.
        /// </summary>
        public static string[] ArrayModeStr = PLC.Control.Main.Common.GetArrayModeStr<DJ_ArrayMode>();
        public static string[] ArrayModeStrE = PLC.Control.Main.Common.GetArrayModeStrE<DJ_ArrayMode>();
        public Messages MoveOffsetMessages = new Messages(
            new string[] { "Local", "全局" },
            new string[] { "Global", "Global" },
            new string[] { "Back", "返回" },
            new string[] { "Back", "返回" },
            new string[] { "G1", "G1" }
            );

        /// <summary>
        /// Built once from the Cmd enum, in the same way as the array-mode tables.
        /// </summary>
        public static string[] CmdStr = PLC.Control.Main.Common.GetArrayModeStr<Cmd>();
        public static string[] CmdStrE = PLC.Control.Main.Common.GetArrayModeStrE<Cmd>();
        /// <summary>
        /// The three hand-written command description tables each hold 43 entries and line up
        /// position by position, each entry describing the same command in a different wording.
        /// </summary>
        public static string[] CmdStrJ = new string[]
                {
                    "点胶起始",
                    "点胶位置及结点信息",
                    "直线",
                    "椭圆弧",
                    "曲线",
                    "退出点",
                    "下垂初始位置-初始状态点",
                    "开始抓胶",
                    "开始抓胶-待避让的直线的下垂点",
                    "开始抓胶-生成斜线段并避让的下垂点",
                    "开始抓胶-导点模式的拾取位置",
                    "拾取结束",
                    "预拉结束",
                    "预拉结束-下垂跟踪抓胶模式导点位置",
                    "排胶结束-导点模式的排胶位置",
                    "导点校正数据或跟踪导点数据",
                    "导点矫正组合点后续结束退出点",
                    "点动点-打点检测",
                    "点动点-点动轴定位",
                    "过度保持点-点动轴定位",
                    "跟踪检测点-跟踪点",
                    "AB相方向,65535代表AB插入位置阀无效,其他按照位置切换方向",
                    "AC相方向,65535代表AC插入位置阀无效,其他按照位置切换方向",
                    "AD相方向,65535代表AD插入位置阀无效,其他按照位置切换方向",
                    "AB相方向高度_起始，终止前使用",
                    "AB相方向高度_过程，依次使用",
                    "AB相方向高度_末尾，终止前使用",
                    "AB相方向高度_全程，AB插入位置阀无效时使用",
                    "AC相方向高度_全程",
                    "AD相方向高度_全程",
                    "跟踪点胶预估拐点3坐标",
                    "跟踪点胶预估拐点插入坐标",
                    "CleanX方向偏移到CleanY轴的偏移",
                    "CleanY方向偏移到CleanX轴的偏移",
                    "离开标记线进入AB方向的偏移点",
                    "点动检测点在标记线位置的相机坐标",
                    "强制下垂增加的Z方向偏移",
                    "取胶块里高度过程离开标记线拾取与进入标记线拾取的坐标像素差",
                    "下垂拾取位置的Z方向吸触位置校正偏移",
                    "点胶起始-位置相同-跳过点在框架中有效",
                    "点胶起始-位置相同-跳过点在框架中无效",
                    "点胶起始-位置相同-跳过点的头部有断胶点[导点矫正专用]",
                    "点胶起始-位置相同-跳过点的尾部有断胶点[导点矫正专用]"
                };

        public static string[] CmdStrK = new string[]
                {
                    "端下标准起点",
                    "端下标准位置点",
                    "直线段",
                    "椭圆弧点",
                    "曲线点",
                    "退出点",
                    "下垂初始位置-初始状态点",
                    "开始抓剂",
                    "开始抓剂-待避让的直线的下垂点",
                    "开始抓剂-生成斜线段并避让的下垂点",
                    "开始抓剂-导点模式的拾取位置",
                    "拾取结束",
                    "预拉结束",
                    "预拉结束-下垂跟踪抓剂模式导点位置",
                    "排剂结束-导点模式的排剂位置",
                    "导点校正数据或跟踪导点数据",
                    "导点矫正组合点后续结束退出点",
                    "点动点-打点检测",
                    "点动点-点动轴定位",
                    "过度保持点-点动轴定位",
                    "跟踪检测点-跟踪点",
                    "AB相方向,65535代表AB插入位置阀无效,其他按照位置切换方向",
                    "AC相方向,65535代表AC插入位置阀无效,其他按照位置切换方向",
                    "AD相方向,65535代表AD插入位置阀无效,其他按照位置切换方向",
                    "AB相方向高度_起始，终止前使用",
                    "AB相方向高度_过程，依次使用",
                    "AB相方向高度_末尾，终止前使用",
                    "AB相方向高度_全程，AB插入位置阀无效时使用",
                    "AC相方向高度_全程",
                    "AD相方向高度_全程",
                    "跟踪点剂预估拐点[1]坐标",
                    "跟踪点剂预估拐点[3]插入坐标",
                    "CleanX方向偏移到CleanY轴的偏移",
                    "CleanY方向偏移到CleanX轴的偏移",
                    "离开标记线进入AB方向的偏移点",
                    "点动检测点在标记线位置的相机坐标",
                    "强制下垂增加的Z方向偏移",
                    "取剂块里高度过程离开标记线拾取与进入标记线拾取的坐标像素差",
                    "下垂拾取位置的Z方向吸触位置校正偏移",
                    "端下标准起始点[相同-框架有效]",
                    "端下标准起始点[相同-框架无效]",
                    "端下标准起始点[相同-框架无效-矫正数据保留断点]",
                    "端下标准起始点[相同-框架无效-矫正数据保留断点]"
                };

        public static string[] CmdStrV = new string[]
                {
                    "Glue Port Start Point",
                    "Path Point",
                    "Line",
                    "Arc",
                    "Curve",
                    "Exit Point",
                    "Initial position of droop-initial state point",
                    "Start grasping glue",
                    "Start gluing-the sag point to be avoided",
                    "Start grasping glue-generating oblique line segment and avoiding sagging point",
                    "Start grasping glue-pick up position in guide mode",
                    "Picking up the end",
                    "Pre-pull end",
                    "Pre-pull end-guide guide position of droop tracking grab glue mode",
                    "End of glue discharge-discharge position in guide mode",
                    "Guide correction data or tracking guide data",
                    "Guidance correction combination point subsequent end exit point",
                    "Jog-Dispensing Detection Point",
                    "Jog point-jog axis positioning",
                    "Transition hold point-point motion axis positioning",
                    "Track detection point-track point",
                    "AB phase direction,65535 means AB insert position is invalid, others switch direction according to position",
                    "AC phase direction,65535 means AC insert position is invalid, others switch direction according to position",
                    "AD phase direction,65535 means AD insert position is invalid, others switch direction according to position",
                    "AB phase direction height _ start, used before termination",
                    "AB phase direction height-process, used in turn",
                    "AB phase direction height_end, used before termination",
                    "Height in AB direction _ Whole process, invalid when AB is inserted into this position",
                    "AC direction height _ whole process",
                    "AD direction height _ whole process",
                    "Track the inflection point 3 coordinates of dispensing estimation",
                    "Track dispensing estimation inflection points to insert coordinates",
                    "Offset from CleanX direction to CleanY axis",
                    "Offset from CleanY direction to CleanX axis",
                    "Offset point of leaving the marking line and entering AB direction",
                    "Photographic coordinates of the jog point detection point at the marking line",
                    "Z-direction offset increased by forced droop",
                    "Pixel difference in coordinate between height process of reciprocating agent block leaving marking line and entering marking line pickup",
                    "Z direction adsorption position correction offset of pickup position under sag",
                    "Glue starting point-the jump point at the same position is valid in the frame",
                    "Glue start point-the jumping point at the same position is invalid in the frame",
                    "Dispensing starting point-same position-skip point at the head has broken glue point [special for guide match]",
                    "Dispensing start-same position-skip point with glue breaking point in the tail [special for directional correction]"
                };
        public static Messages CmdMessages = new Messages(
            new string[] { "点胶起始点", "点胶点", "直线", "椭圆弧", "曲线", "退出点" },
            new string[] { "Standard starting point of end", "Standard underlying point of end", "Straight line segment", "Elliptical arc point", "Curve point", "Exit point" },
            new string[] { "表示阀关闭", "表示阀开启" },
            new string[] { "Closed", "Open" },
            new string[] { "", "" },
            new string[] { "", "" },
            new string[] { "", "" },

            new string[] { "下垂初始位置-初始状态点", "Initial position of droop-the initial state point" },
            new string[] { "预拉结束", "Pre-pull end" },
            new string[] { "预拉结束-下垂操作气缸退回状态点", "Pre-pull end - the cylinder is retracted state point under drooping" },
            new string[] { "预拉结束-下垂操作气缸固定状态点", "Pre-pull end - the cylinder is a fixed state point under drooping" },
            new string[] { "预拉结束-下垂操作气缸退回状态点", "Pre-pulling end - vertical operation of cylinder backing state point" },

            new string[] { "拾取结束", "Pickup End" },
            new string[] { "", "" },
            new string[] { "拾取结束-稳定状态点", "Pick up end - stable state point" },
            new string[] { "开始抓剂-拾取位置", "Start grasping agent - picking position" },
            new string[] { "开始抓剂-待避让的直线的下垂点", "Start gluing - the sag point to be avoided" },
            new string[] { "开始抓剂-生成斜线段并避让的下垂点", "Start grasping glue - generating oblique line segments and avoiding sag points" }
            );
        #region 端下框架建模属性

        //伺服电机
        public BoolClass 单元启用HR = new BoolClass();
        /// <summary>
        /// Each flag and value in this region is a separate object created per instance, so every
        /// workpiece group has its own set.
        /// </summary>
        public BoolClass 定位启用HR = new BoolClass();
        public BoolClass 出胶有效HR = new BoolClass();
        public BoolClass 检测1X = new BoolClass();
        public BoolClass 检测2X = new BoolClass();
        public BoolClass 定位测试X = new BoolClass();
        public BoolClass 起点X = new BoolClass();
        public BoolClass 终点X = new BoolClass();
        public BoolClass GTC测试X = new BoolClass();
        public BoolClass 擦胶X = new BoolClass();
        public BoolClass 胶阀X = new BoolClass();
        public BoolClass 点胶测试X = new BoolClass();
        //工件信息
        public DoubleClass L起点X = new DoubleClass();
        public DoubleClass L起点Y = new DoubleClass();
        public DoubleClass L起点Z = new DoubleClass();
        public DoubleClass L终点X = new DoubleClass();
        public DoubleClass L终点Y = new DoubleClass();
        public DoubleClass L终点Z = new DoubleClass();
        public DoubleClass LGTC速度 = new DoubleClass();
        //机器人显示
        public DoubleClass LA1Show = new DoubleClass();
        public DoubleClass LA2Show = new DoubleClass();
        public DoubleClass LA3Show = new DoubleClass();
        public DoubleClass LA4Show = new DoubleClass();
        public DoubleClass LA5Show = new DoubleClass();
        public DoubleClass LA6Show = new DoubleClass();
        public DoubleClass LXShow = new DoubleClass();
        public DoubleClass LYShow = new DoubleClass();
        public DoubleClass LZShow = new DoubleClass();
        public DoubleClass LAShow = new DoubleClass();
        public DoubleClass LBShow = new DoubleClass();
        public DoubleClass LCShow = new DoubleClass();
        #endregion

        internal double auxValueA;
        internal double auxValueB;
        int auxCounter;

        /// <summary>
        /// Filled in the constructor from entry 1 of MoveOffset's X, Y and Z.
        /// </summary>
        PLC.Data.Main.BaseStructure.XYZPosition globalOffset;
        /// <summary>
        /// Receives an empty entry from InterpolateLine after each non-final Dis point.
        /// </summary>
        internal List<string> pathLines = new List<string>();
        readonly Random random = new Random();

        public DispensingKuka()
        {
            // The index has to be assigned first, because the mutex name below is built from it.
            GroupIndex = (uint)(Dis.Count + StartNum);
            MoveOffset = new MoveOffsetPosition(this, 2);
            // A named mutex is visible across processes, so a group with the same index elsewhere
            // shares this mutex; it is created unowned only when none exists yet.
            if (!Mutex.TryOpenExisting("DispensingEx_Group" + GroupIndex.ToString(), out groupMutex))
            {
                groupMutex = new Mutex(false, "DispensingEx_Group" + GroupIndex.ToString());
            }
            globalOffset.X = MoveOffset.X[1];
            globalOffset.Y = MoveOffset.Y[1];
            globalOffset.Z = MoveOffset.Z[1];
            // Sets the refresh flag in this group's shared Bit_Base entry; the setter writes only
            // when the flag is not already set.
            UpDate = true;
        }
    }
}
