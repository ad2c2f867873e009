using System.Collections.Generic;
using System.Runtime.InteropServices;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;
using YKCat2;

namespace IxroNix.DispensingEx
{
    /// <summary>
    /// 点胶工站的基类：轴组号、机型、轴与输入输出、偏移组、相机标定与工站状态。
    /// 轴组号 GroupIndex 对应运动控制卡上的轴组，也是 YK_Controler.DisBase.Bit_Base 的下标。
    /// </summary>
    public unsafe partial class DispensingEx
    {
        /// <summary>
        /// 机型（平台的轴配置）。同一种配置在各文件里有多个名称，共用一个值；
        /// 代码以 &lt; / &gt;= 比较：平面机型（XY、XYZ，点位加相机高度 CamPos_Z）在前，
        /// 其后为带 C 轴、带 A/C 轴、带 A/B/C 轴的机型。
        /// </summary>
        public enum TableMode
        {
            // 二轴平面
            XY = 0,
            /// <summary>
            /// Every alias here has the value of the first name on its line. A switch can list only
            /// one name per value, because two case labels with the same value do not compile.
            /// </summary>
            X_Y = XY, Mode213 = XY, NXY = XY, IsTWoAxis = XY, CB = XY, Cartesian = XY, CURRENT = XY, Equipment = XY,
            PlumXyDoubleVacThree = XY, 线点_2 = XY, 简易模式 = XY, X平板二维轴 = XY, Normal = XY, UV = XY, Dot = XY,
            XYTheta = XY,
            // 三轴平面
            XYZ = 1,
            X_Y_Z = XYZ, Mode213Z = XYZ, NXYZ = XYZ, IsThreeAxis = XYZ, BC = XYZ, Gantry = XYZ, QCQ = XYZ, EquipmentCycle = XYZ,
            PlumXyTrippleVacThree = XYZ, 标准模式 = XYZ, 三轴 = XYZ, Cross = XYZ, Axis = XYZ, XYZTheta = XYZ,
            // 二轴 + C
            XYC = 2,
            贴合 = XYC,
            // 三轴 + C
            XYZC = 3,
            X_Y_Z_C = XYZC, Mode216216 = XYZC, GantryYXZC = XYZC, C = XYZC, 旋转 = XYZC, 平面 = XYZC, PZ = XYZC, 老式二轴 = XYZC,
            _2_Axis_With_Rotary_Table = XYZC, ThreeXY90 = XYZC, XYZR = XYZC, DOUBLE = XYZC, EquipmentStack = XYZC,
            补光模式 = XYZC, TDRX = XYZC, E_1C = XYZC,
            /// <summary>
            /// XYZCs (4) sits between XYZC and XYZCA, so a test such as Mode &gt;= XYZC also takes
            /// it.
            /// </summary>
            XYZCs = 4,
            三轴双线 = XYZCs,
            // 三轴 + A + C
            XYZCA = 5,
            XYZAC = XYZCA, X_Y_Z_A_C = XYZCA, Mode216A = XYZCA, TableYXZAC = XYZCA, X = XYZCA, AC = XYZCA, AC_Fan = XYZCA,
            X轴焦平面 = XYZCA, PAX = XYZCA, 老式二轴带二姿 = XYZCA, _3_Axis_With_Rotary_Table = XYZCA, SCARA = XYZCA, XYZRC = XYZCA,
            DOUBLE_1 = XYZCA, TDRA = XYZCA, DoubleHeadCycle = XYZCA, E_5C = XYZCA, X平板AC转台轴 = XYZCA, XYBAC = XYZCA,
            XYZA = 6,
            MARK点模式 = XYZA,
            XYZAB = 7,
            模板模式 = XYZAB,
            // 三轴 + A + B + C
            XYZABC = 8,
            X_Y_Z_A_B_C = XYZABC, B = XYZABC, ACB = XYZABC, AC_Spiral = XYZABC, Y轴焦平面 = XYZABC, XYAC = XYZABC,
            旋转变换平面 = XYZABC, _4_Axis = XYZABC, Articulated = XYZABC, XYZTR = XYZABC, DOUBLE_2 = XYZABC, TDRAB = XYZABC,
            DoubleHeadStack = XYZABC, E_6C = XYZABC, X平板BC摆头轴 = XYZABC,
            // AOI 平台（XYZ + C，由运动学换算）
            AOIC = 9,
            DXF模式 = AOIC,
        }

        /// <summary>
        /// 指令类型（0..36 与 CmdMessages.String、节点图标序号一致），其后为点位的运动方式。
        /// </summary>
        public enum DJ_Type
        {
            Init = 0, XYZ_INIT = Init,
            SetMoveSelect = 1, XYZ_SET_MOVESELECT = SetMoveSelect,
            Move = 2, XYZ_MOVE = Move, MOVE = Move,
            Start = 3, XYZ_START = Start,
            End = 4, XYZ_END = End,
            Line = 5, XYZ_LINE = Line, L = Line,
            Lines = 6, XYZ_LINES = Lines,
            GroupLine = 7, XYZ_GROUPLINE = GroupLine,
            Dot = 8, XYZ_DOT = Dot,
            Delay = 9, XYZ_DELAY = Delay,
            Actuate = 10, XYZ_ACTUATE = Actuate,
            OUT = 11, Out = OUT, XYZ_OUT = OUT,
            IN = 12, In = IN, XYZ_IN = IN,
            AxisWait = 13, XYZ_AXISWAIT = AxisWait,
            Arc_Pass = 14, Arc_PassPoint = Arc_Pass, ARCPASS = Arc_Pass, XYZ_ARC_PASS = Arc_Pass, Arc = Arc_Pass,
            Arc_Cen = 15, Arc_CenterPoint = Arc_Cen, ARCCEN = Arc_Cen, ARC_CEN = Arc_Cen, XYZ_ARC_CEN = Arc_Cen,
            Curve = 16, CURVE = Curve, XYZ_CURVE = Curve,
            AxisRun = 17, XYZ_AXISRUN = AxisRun,
            Vision = 18, XYZ_VISION = Vision, Vision_L = Vision,
            Calculate = 19, XYZ_CALCULATE = Calculate,
            AOI = 20, XYZ_AOI = AOI,
            Altimetry = 21, ALTIMETRY = Altimetry, XYZ_ALTIMETRY = Altimetry,
            Action = 22, XYZ_ACTION = Action,
            Array = 23, XYZ_ARRAY = Array,
            ArrayFollow = 24, XYZ_ARRAYFOLLOW = ArrayFollow,
            ArrayEnd = 25, XYZ_ARRAYEND = ArrayEnd,
            Goto = 26, XYZ_GOTO = Goto,
            Pause = 27, XYZ_PAUSE = Pause,
            Sub = 28, XYZ_SUB = Sub,
            SubEnd = 29, XYZ_SUBEND = SubEnd,
            CallSub = 30, XYZ_CALL = CallSub,
            ProEnd = 31, XYZ_PROGRAMEND = ProEnd,
            Clear = 32, XYZ_CLEAR = Clear,
            DotParameter = 33, XYZ_DOTPARAMETER = DotParameter,
            BackParameter = 34, XYZ_BACK = BackParameter,
            LineSpeed = 35, XYZ_LINESPEED = LineSpeed,
            Label = 36, XYZ_LABEL = Label,
            /// <summary>
            /// FlyVision (37) lies outside the 0..36 range that the summary ties to
            /// CmdMessages.String and the node icons.
            /// </summary>
            FlyVision = 37,
            // 点位的运动方式
            NONE = -1,
            PTP = 100, G0 = PTP,
            PTP_LINE = 101,
            MoveRelativeLine = 102,
            MOVEDOTCAM = 103,
            M模组1d = 104,
            // 手动移动到选中点的方式（Go_Type）
            MOVEUP = 105, MOVETOOL = 106, MOVETO = 107, MOVES = 108, MOVETODROP = 109, FLOCATING = 110, MOVETORETRACT = 111,
            // 编辑界面按 EditStr 显示的指令项
            G1 = 200, G2, G3, G4, G5, G6, G11, G17, G18, CustomATY, CustomTb, CustomDo, CustomDelay, CustomAxisP, CustomC, CustomR,
            /// <summary>
            /// These names count up by one from G1 = 200 (G2 is 201, and so on). Inserting a name
            /// anywhere in this run shifts every later value.
            /// </summary>
            CustomG, CustomIU, CustomValueEx, CustomCmdEx, CustomWayMp, CustomCs, CustomOb, TravelCompensation, GeometricCalibration,
            DynamicZCompensation, CoolAcoustic, StaticZCompensation, ExternalTable, VisionCompensation, AbsoluteG5, MultiDispensingTask, Stable, Shine,
            // 编辑界面的工艺按钮
            DJ_DispensingTracks = 300, DJ_DispensingCircle, DJ_InWallTracks, DJ_DisDot, DJ_OutWallDirection, DJ_OutWallVerticalLines,
            /// <summary>
            /// These names count up by one from DJ_DispensingTracks = 300. Inserting a name shifts
            /// every later value.
            /// </summary>
            DJ_OutWallHorizontalLines, DJ_OutWallYLines, DJ_OutWallTrack, DJ_DropCrossLine, DJ_DropStar, DJ_AddHLines, DJ_AddHYLines, DJ_AddVLines,
            DJ_DisUShapeDot, DJ_DisShapeDot, DJ_SpotTrans, DJ_XSpotTrans, DJ_WaveTrans, DJ_XWaveTrans, DJ_DispensingHole, DJ_XDJsCombineOneDJ,
            DJ_TrackOffset, DJ_TrackReverse, DJ_DispensingRect, DJ_AddVYLines, DJ_AddGridLines, DJ_DispensingArc, DJ_InWallCircle, DJ_InWallDirection,
            DJ_JumpCoordination2, DJ_DefocusingTrack, DJ_SpotJump, DJ_FillingShape, DJ_FillingShape2, DJ_RemainingAndTailing, DJ_DJsCombineOneDJ,
            DJ_JumpCoordination,
        }

        /// <summary>工站报警码。Ready（无报警）与 NULL、Success 同值。</summary>
        public enum DJ_ALM
        {
            Ready = 0,
            NULL = Ready,
            Success = Ready,
            RunError = 1,
            RunErrorState = 2,
            Vision_Error = 3,
            Altimetry_Error = 4,
            CCD2XYCCoordinate = 5,
            M200 = 6,
            Param_Null = 7,
            Delay_End = 8,
            TimeOut = 9,
            Set_Error = 10,
        }

        /// <summary>测高结果：IsEn 为测高有效。</summary>
        public struct AltimetryStatic
        {
            public bool IsEn;
            public double Value;
        }

        /// <summary>
        /// 偏移组：X/Y/Z 各组的偏移值，Num 为当前使用的组（存于工站状态位表，各窗口共享）。
        /// </summary>
        public class MoveOffsetPosition
        {
            /// <summary>偏移组的最大数量（与偏移名称表 MoveOffsetMessages 一致）。</summary>
            public const int MaxCount = 6;

            public readonly DispensingEx Dis;
            /// <summary>
            /// The arrays always hold MaxCount entries whatever Count is. Count only limits how
            /// many groups are editable.
            /// </summary>
            public double[] X = new double[MaxCount];
            public double[] Y = new double[MaxCount];
            public double[] Z = new double[MaxCount];

            /// <summary>
            /// Count goes into the shared table, so a second MoveOffsetPosition for the same
            /// GroupIndex overwrites it. Dis.GroupIndex must already be below GroupCount, or the
            /// indexing throws.
            /// </summary>
            public MoveOffsetPosition(DispensingEx Dis, int Count)
            {
                this.Dis = Dis;
                YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetCount = Count;
            }

            /// <summary>可编辑的偏移组数。</summary>
            public int Count => YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetCount;

            /// <summary>当前使用的偏移组。</summary>
            public int Num
            {
                get => YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetNum;
                set => YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetNum = value;
            }

            /// <summary>
            /// Num is not range-checked here. A value outside 0..MaxCount-1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public double CurrentX => X[Num];

            public double CurrentY => Y[Num];
        }

        public delegate void NumChangeEventHandler();

        /// <summary>当前偏移组（MoveOffset.Num）改变时引发。</summary>
        public event NumChangeEventHandler NumChange;

        /// <summary>起始工站号：第一个工站的轴组号。</summary>
        public static int StartNum;

        /// <summary>轴组号。</summary>
        public uint GroupIndex;

        /// <summary>机型。</summary>
        public TableMode Mode = TableMode.XYZ;

        /// <summary>工站使用的相机号，-1 为没有相机。</summary>
        public int CameraNum = -1;

        /// <summary>
        /// ALM_Code starts at 0, which is Ready, NULL and Success at once.
        /// </summary>
        public DJ_ALM ALM_Code;

        /// <summary>程序数据需要重新读取。</summary>
        public bool UpDate;

        public bool Warnning;

        /// <summary>视觉、AOI 模拟：不触发相机，直接给出结果。</summary>
        public bool VisionSimulation, AoiSimulation;

        /// <summary>子程序（程序页）数量与当前使用的程序页。</summary>
        public byte SubNo = 1, UseNum;

        /// <summary>测高结果（由 GetAltimetry 事件的处理者给出）。</summary>
        public AltimetryStatic Altimetry;

        /// <summary>胶阀（YK_Y、YK_YEncoder 或 YK_Pwm）。</summary>
        public List<YK_Y> Valve = new List<YK_Y>();

        /// <summary>辅助输出与输入。</summary>
        public List<YK_Y> YOut = new List<YK_Y>();
        public List<YK_X> XIn = new List<YK_X>();

        /// <summary>外部轴。</summary>
        public List<YK_Axis> AxisExt = new List<YK_Axis>();

        /// <summary>平台轴（没有的为 null）；AxisYx 为双 Y 轴时的两个 Y 轴，AxisY_Num 选其一。</summary>
        public YK_Axis AxisX, AxisY, AxisZ, AxisA, AxisB, AxisC;
        public List<YK_Axis> AxisYx = new List<YK_Axis>();
        public int AxisY_Num;

        /// <summary>轴组的轴掩码（0 为全部轴）；IsModeAxisA 为第四轴接在 a（否则接在 b）。</summary>
        public uint AxisMask;
        public bool IsModeAxisA = true;

        /// <summary>针头（工具）偏移。</summary>
        public XYZPosition ToolOffset;

        /// <summary>高度：相机拍照高度、点胶高度、等待高度，及阵列的 Z 偏移。</summary>
        public double CamPos_Z, DisPos_Z, WaitPos_Z, ZOffset;

        /// <summary>平台实时位置（两轴、三轴机型由 WorkEx1 更新）。</summary>
        public double GroupPositionX, GroupPositionY, GroupPositionZ;

        /// <summary>AOI 的偏移组。</summary>
        public int AOI_MoveSelectNum;

        /// <summary>偏移组。</summary>
        public MoveOffsetPosition MoveOffset;

        /// <summary>平台原点（固定内存）。</summary>
        public readonly YK_Manager.PlatformPosition* OriginPos = (YK_Manager.PlatformPosition*)Marshal.AllocHGlobal(sizeof(YK_Manager.PlatformPosition));

        /// <summary>
        /// AllocHGlobal does not clear memory, so the origin is zeroed here before anything reads
        /// it.
        /// </summary>
        public DispensingEx()
        {
            *OriginPos = default(YK_Manager.PlatformPosition);
        }

        /// <summary>相机标定结果（状态位表中的固定内存）。</summary>
        public CCD_Position* CCD_Pos
        {
            get
            {
                // The fixed statement pins only the ref path. The CCD_Position itself lives in the
                // AllocHGlobal block behind YK_DisBit.ccd, so the pointer stays valid after the
                // block ends.
                fixed (CCD_Position* p = &YK_Controler.DisBase.Bit_Base[(int)GroupIndex].CCD_Pos)
                {
                    return p;
                }
            }
        }

        /// <summary>轴组状态（由 GetState 从控制卡读取）。</summary>
        public YKS_GroupStatusBase GroupStatus => YK_Controler.DisBase.Bit_Base[(int)GroupIndex].GroupStatus;

        /// <summary>从控制卡读取轴组状态。</summary>
        public void GetState()
        {
            // Card number is always 0. The status is written by ref into the shared table entry,
            // which is what GroupStatus returns.
            YKE_RESULT_CODE rs = ProCon.YKM_ReadGroupStatusBase(0, GroupIndex, ref YK_Controler.DisBase.Bit_Base[(int)GroupIndex].GroupStatus);
            Data.PLC.ErrProcess("YKM_ReadGroupStatusBase", rs);
        }

        /// <summary>程序偏移（由派生的工站给出，例如阵列的当前偏移）。</summary>
        public virtual double GetOffsetX() => 0;

        public virtual double GetOffsetY() => 0;

        public virtual double GetOffsetZ() => 0;

        /// <summary>轴组已停止（没有运动中的指令）。</summary>
        public bool IsOffline()
        {
            // This reads the card on every call. GroupStatus alone gives the value from the last
            // read.
            GetState();
            return GroupStatus.active == YKE_BOOL.YKE_BOOL_FALSE;
        }

        /// <summary>选用偏移组 MoveSelect。</summary>
        public bool Set_Inv(int MoveSelect = 0)
        {
            // NumChange is raised only on an actual change. Selecting the current group again is
            // silent.
            if (MoveOffset.Num != MoveSelect)
            {
                MoveOffset.Num = MoveSelect;
                NumChange?.Invoke();
            }
            // Always returns true.
            return true;
        }

        /// <summary>把当前偏移组重新设为物理轴偏移。</summary>
        public void Set_Inv_PhyAxis_Offset()
        {
            // Passing the current Num changes nothing and raises no NumChange.
            Set_Inv(MoveOffset.Num);
        }

        /// <summary>在轴组缓冲区中加入一个数字输出。</summary>
        public void AddGroupDo(YKS_GroupDoConfig Config)
        {
            // The output is queued in the group buffer, so it takes effect in order with the
            // queued moves.
            Data.PLC.ErrProcess("YKM_GroupDigitalOutput", ProCon.YKM_GroupDigitalOutput(0, GroupIndex, Config));
        }

        public void SetGroupDoConfig(YKS_GroupDoConfig Config) => AddGroupDo(Config);

        /// <summary>在轴组缓冲区中加入一个 PWM 输出。</summary>
        public void AddGroupPwm(YKS_GroupPwmConfig Config)
        {
            Data.PLC.ErrProcess("YKM_GroupPwmOutput", ProCon.YKM_GroupPwmOutput(0, GroupIndex, Config));
        }

        public void SetGroupPwmConfig(YKS_GroupPwmConfig Config) => AddGroupPwm(Config);
    }
}
