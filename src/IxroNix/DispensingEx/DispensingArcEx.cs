using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Data.SerializerTool;
using IxroNix.Dispensing.DisArc;
using IxroNix.YKM;
using System.IO;
using YKCat2;

namespace IxroNix.DispensingEx
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 圆弧点胶工站的基类：两个胶头（Num 0/1）各占一个轴组（GroupIndex + Num），
    /// 轴、偏移、视觉/测高结果表、报警与示教移动（Go）。
    /// X/Z 轴按 Cam_Dis 取（0 相机侧，1 胶阀侧），Y/A/C/X1/Y1 按胶头取。
    /// 工站按创建顺序自最后的轴组向前占用（30-31, 28-29 ...），轴也自卡的末尾向前每个工站占 14 个。
    /// </summary>
    public unsafe class DispensingArcEx
    {
        /// <summary>
        /// This counter is shared by all instances. Each new station wraps over the available
        /// 14-axis blocks.
        /// </summary>
        static int Count;
        public readonly string ProcessName;
        public readonly uint GroupIndex;
        public readonly YK_Axis[] AxisX, AxisY, AxisZ, AxisA, AxisC, AxisX1, AxisY1;
        /// <summary>各胶头的移动偏移：0 视觉，1 点胶，2 测高。</summary>
        public readonly MoveOffsetClass[] MoveOffset = { new MoveOffsetClass(3), new MoveOffsetClass(3) };
        public XYZPosition[] PosOffset = new XYZPosition[2];
        public DispensingArc.DJ_Position[] CurrentDot = new DispensingArc.DJ_Position[2], DJ_Line = new DispensingArc.DJ_Position[2];
        /// <summary>视觉与测高结果，按保存位。</summary>
        public readonly CCD_PosList[] CCD_Pos_List;
        /// <summary>程序原点与相机、等待、测高高度（程序坐标为相对原点的值）。</summary>
        public XYZCPosition[] Origin = new XYZCPosition[2];
        public double[] CamPosZ = new double[2], WaitPosZ = new double[2], AltimetryPosZ = new double[2];
        public YK_Y[] Valve;
        public double[] ZOffset = new double[2];
        public int[] CurrentIndex = new int[2], Aoi_Num = new int[2], OldAction = new int[2];
        public AltimetryStatic Altimetry;
        public bool VisionSimulation, AoiSimulation;
        public int CameraNum;
        public int ProgramNum, UnitNum;
        /// <summary>编辑中的程序段号、示教移动的胶头。</summary>
        public byte EditNum;
        public int GoNum;
        /// <summary>示教目标与类型（编辑器选中指令时设置）。</summary>
        public double Go_X, Go_Y, Go_Z, Go_X1, Go_Y1, Go_A, Go_C;
        public DJ_Type Go_Type = DJ_Type.None;
        /// <summary>同轴光源、背光光源。</summary>
        public BoolClass 同轴光源HR, 背光光源HR;
        /// <summary>A 轴旋转中心（X, Z），按胶头。</summary>
        public DoubleClass[] L轴线偏移X, L轴线偏移Z;
        /// <summary>胶水剩余时间、预热时间（秒）。</summary>
        public DoubleClass L胶剩余时间Show, L胶预热时间Show;
        public BoolClass InterlockLinkUnLock;
        public InterlockArcClass InterlockLink;
        public InterlockArcClass.DisNo DisNo;
        /// <summary>各胶头轴组的当前位置（X, Y, Z, A, C）。</summary>
        public XYZABCPosition[] GroupPosition = new XYZABCPosition[2];

        public DispensingArcEx(string ProcessName)
        {
            this.ProcessName = ProcessName;
            // With 56 axes there are 4 blocks. The fifth station gets Index 0 again and shares the
            // first station's groups and axes.
            int Index = Count++ % (YK_Controler.Card.Axis.Length / 14);
            // With 32 groups, Index 0 uses groups 30/31 and Index 1 uses 28/29.
            GroupIndex = (uint)(YK_Controler.GroupCount - 2 - Index * 2);
            // With 56 axes, Index 0 starts at axis 42 (42 to 55) and Index 1 starts at axis 28.
            int Base = YK_Controler.Card.Axis.Length - 14 * (Index + 1);
            // Each axis kind is a consecutive pair, head 0 then head 1. X uses 0-1, Z 2-3, Y 4-5,
            // A 6-7, C 8-9, X1 10-11 and Y1 12-13.
            YK_Axis[] Axis(int First) => new[] { YK_Controler.Card.Axis[Base + First], YK_Controler.Card.Axis[Base + First + 1] };
            AxisX = Axis(0); AxisZ = Axis(2); AxisY = Axis(4); AxisA = Axis(6); AxisC = Axis(8); AxisX1 = Axis(10); AxisY1 = Axis(12);
            // Each head's valve is output 0 on the module numbered after that head's group.
            Valve = new[] { new YK_Y((byte)GroupIndex, 0), new YK_Y((byte)(GroupIndex + 1), 0) };
            // Each head's file is named after its own group number and has 10000 slots.
            CCD_PosList PosList(int Num) => new CCD_PosList(Path.Combine(Control.Main.Base.AppDataPath, "CCD_Pos", "DispensingArc" + (GroupIndex + Num) + ".bin"), 10000);
            CCD_Pos_List = new[] { PosList(0), PosList(1) };
            // 寄存器：保持位区第 1000 + GroupIndex 字；数据寄存器区自 2000 + GroupIndex * 20 起，每个实数两字。
            同轴光源HR = new BoolClass(PLC.WHRBase, 1000 + GroupIndex);
            背光光源HR = new BoolClass(PLC.WHRBase, 1000 + GroupIndex + 0.01);
            // Each group has 20 words. For group 30 the block starts at 2600: X at 2600/2602, Z at
            // 2604/2606, remaining time at 2608 and preheat at 2610.
            DoubleClass Real(int Offset) => new DoubleClass(PLC.DTBase, PLC.DT_Type.REAL, (ushort)(2000 + GroupIndex * 20 + Offset), 3);
            L轴线偏移X = new[] { Real(0), Real(2) };
            L轴线偏移Z = new[] { Real(4), Real(6) };
            L胶剩余时间Show = Real(8);
            L胶预热时间Show = Real(10);
        }

        /// <summary>
        /// Num is expected to be 0 or 1. Other values reach the bits of another group.
        /// </summary>
        ref YK_DisBit Bit(int Num) => ref YK_Controler.DisBase.Bit_Base[GroupIndex + Num];
        /// <summary>
        /// Only head 0's bit is used.
        /// </summary>
        public bool UpDate { get => Bit(0).UpDate; set => Bit(0).UpDate = value; }
        /// <summary>胶头运行的程序段号（PLC 设定）。</summary>
        public byte UseNum(int Num) => Bit(Num).UseNum;
        /// <summary>本胶头轴组的视觉换算结果。</summary>
        public ref CCD_Position CCD_Pos(int Num) => ref Bit(Num).CCD_Pos;
        public XYZCPosition OriginPos(int Num) => Origin[Num];
        public double CamPos_Z(int Num) => CamPosZ[Num];
        public double WaitPos_Z(int Num) => WaitPosZ[Num];
        public double AltimetryPos_Z(int Num) => AltimetryPosZ[Num];

        public void ALM_Code(int Num, DJ_ALM Code) => Bit(Num).ALM_Code = (int)Code;
        public DJ_ALM ALM_Code(int Num) => (DJ_ALM)Bit(Num).ALM_Code;

        /// <summary>轴组有报警。</summary>
        public bool Warnning(int Num)
        {
            YKS_GroupStatusBase Status = default;
            PLC.ErrProcess("YKM_ReadGroupStatusBase", ProCon.YKM_ReadGroupStatusBase(0, GroupIndex + (uint)Num, ref Status));
            return Status.warn_id != YKE_MC_ERROR.YK_MC_ERROR_NONE;
        }

        public void RstWarnning(int Num)
        {
            PLC.ErrProcess("YKM_ClearGroupWarn", ProCon.YKM_ClearGroupWarn(0, GroupIndex + (uint)Num));
        }

        /// <summary>轴组的 x, y, z, a, c 取胶头 Num 的 Y/A/C 轴与 Cam_Dis 侧的 X/Z 轴（b 不参与插补）。</summary>
        public void SetMask(int Num, int Cam_Dis, DispensingArc.MoveMode Mode)
        {
            // Array order gives group slots x, y, z, a, b, c. X1 fills slot b.
            uint[] Axes = { AxisX[Cam_Dis].Num, AxisY[Num].Num, AxisZ[Cam_Dis].Num, AxisA[Num].Num, AxisX1[Num].Num, AxisC[Num].Num };
            PLC.ErrProcess("YKM_GroupSetAxis", ProCon.YKM_GroupSetAxis(0, GroupIndex + (uint)Num, Axes));
        }

        /// <summary>选偏移 MoveSelect。圆弧工站没有点阵表模式，无标定表可载入。</summary>
        public bool Set_Inv(int MoveSelect = 0)
        {
            MoveOffset[0].Num = MoveSelect;
            MoveOffset[1].Num = MoveSelect;
            return true;
        }

        public void GroupPositionX(int Num, double Value) => GroupPosition[Num].X = Value;
        public void GroupPositionY(int Num, double Value) => GroupPosition[Num].Y = Value;
        public void GroupPositionZ(int Num, double Value) => GroupPosition[Num].Z = Value;
        public void GroupPositionA(int Num, double Value) => GroupPosition[Num].A = Value;
        public void GroupPositionC(int Num, double Value) => GroupPosition[Num].C = Value;

        /// <summary>
        /// 示教移动：按下时胶头 Num 移动到 Go_X..Go_C（相对原点，Z 加相机高度，X1/Y1 取反，与运行时相同），
        /// 松开时停止。运行中或无目标（None）时不移动。
        /// </summary>
        public void Go(int Num, bool Value)
        {
            if (!Value)
            {
                PLC.ErrProcess("YKM_StopGroup", ProCon.YKM_StopGroup(0, GroupIndex + (uint)Num, YKE_STOP_DEC.dec7));
                return;
            }
            if (Go_Type == DJ_Type.None || Bit(Num).Busy) { return; }
            // Edit segments 1 and 2 move the valve-side X/Z. All others use the camera side.
            int Cam_Dis = EditNum == 1 || EditNum == 2 ? 1 : 0;
            MoveOffsetClass Offset = MoveOffset[Num];
            SetMask(Num, Cam_Dis, DispensingArc.MoveMode.XYZCA);
            YKS_GroupVelConfig Vel = new YKS_GroupVelConfig { velocity = *AxisX[Cam_Dis].DotMaxVel, acceleration = AxisX[Cam_Dis].Acc, deceleration = AxisX[Cam_Dis].Acc, jerk = AxisX[Cam_Dis].Acc * 30 };
            PLC.ErrProcess("YKM_GroupWriteVelConfig", ProCon.YKM_GroupWriteVelConfig(0, GroupIndex + (uint)Num, Vel));
            // 47 is 0x2F (X, Y, Z, A, C). Aborting mode replaces any move the group is running.
            YKS_MoveLinearAbsoluteConfig Move = new YKS_MoveLinearAbsoluteConfig { axis_mask = 47, buffer_mode = YKE_BUFFER_MODE.YK_ABORTING, trans_mode = YKE_TRANSITION_MODE.YK_NONE };
            // The offset slot is the current one chosen by Set_Inv, not one derived from Go_Type.
            Move.position.x = Go_X + Origin[Num].X + Offset.X[Offset.Num];
            Move.position.y = Go_Y + Origin[Num].Y + Offset.Y[Offset.Num];
            Move.position.z = Go_Z + Origin[Num].Z + Offset.Z[Offset.Num] + CamPosZ[Num];
            Move.position.a = Go_A;
            Move.position.c = Go_C;
            PLC.ErrProcess("YKM_MoveLinearAbsolute", ProCon.YKM_MoveLinearAbsolute(0, GroupIndex + (uint)Num, Move));
            PLC.ErrProcess("YKM_StartGroup", ProCon.YKM_StartGroup(0, GroupIndex + (uint)Num));
            // X1/Y1 are moved outside the group, with negated targets, after the group has
            // started.
            YK_Controler.Line2(AxisX1[Num], AxisY1[Num], -Go_X1, -Go_Y1, *AxisX1[Num].DotMaxVel, YK_Controler.Posi_Mode.Absolute);
        }

        /// <summary>胶头 Num 的相机侧移到原点上方的相机高度（激光测距位置）。</summary>
        public void LaserCamPos_Operate(int Num, int Cam_Dis)
        {
            AxisZ[Cam_Dis].MoveTo(Origin[Num].Z + CamPosZ[Num], *AxisZ[Cam_Dis].DotMaxVel);
            // X1/Y1 go to the negated origin X/Y, with the same sign rule as Go.
            YK_Controler.Line2(AxisX1[Num], AxisY1[Num], -Origin[Num].X, -Origin[Num].Y, *AxisX1[Num].DotMaxVel, YK_Controler.Posi_Mode.Absolute);
        }

        /// <summary>指令类型。同义的名称共用一个值；值即 CmdMessages 的下标。</summary>
        public enum DJ_Type
        {
            /// <summary>
            /// Aliases share a value, so a switch can use only one name per value.
            /// </summary>
            Init = 0,
            IsCoordinate = Init,
            Circular = 1,
            Graph = Circular,
            IsCircular = Circular,
            Line = 2,
            IsRunway = Line,
            Vision = 3,
            IsVision = Vision,
            Calculate = 4,
            AOI = 5,
            IsAOI = AOI,
            Altimetry = 6,
            IsDistanceMeasure = Altimetry,
            ThkMeas = 7,
            THK = ThkMeas,
            isThickMeasure = ThkMeas,
            Action = 8,
            IsAction = Action,
            Move = 9,
            AOI_Light = 10,
            T相机拍照 = 11,
            ScanTip = 12,
            Delay = 13,
            RotationPush = 14,
            AOICustomAction = 15,
            Unknown = 16,
            None = 17
        }

        public enum DJ_ALM
        {
            无报警 = 0,
            None = 无报警,
            视觉出错,
            外部条件异常,
            运行出错,
            PLC出错,
            高度超限
        }

        public struct AltimetryStatic
        {
            public bool IsEn;
            public double Value;
        }

    }

    /// <summary>各偏移位的 X/Y/Z；Num 为当前位（圆弧与弧形 AOI 工站共用）。</summary>
    public class MoveOffsetClass
    {
        public readonly double[] X, Y, Z;
        public int Num;
        /// <summary>
        /// Num must stay below Count, or the Current properties throw.
        /// </summary>
        public MoveOffsetClass(int Count) { X = new double[Count]; Y = new double[Count]; Z = new double[Count]; }
        public double CurrentX => X[Num];
        public double CurrentY => Y[Num];
        public double CurrentZ => Z[Num];
    }

    /// <summary>视觉与测高的结果表（Count 个保存位），WriteFile 存入文件，创建时读回（圆弧与弧形 AOI 工站共用）。</summary>
    public class CCD_PosList
    {
        public XYZ_XpYpZpCp_Position[] Bit_Base;
        readonly string FileName;

        public CCD_PosList(string FileName, int Count)
        {
            this.FileName = FileName;
            // When the file exists, its array length is used and Count is ignored.
            Bit_Base = File.Exists(FileName) ? File.ReadAllBytes(FileName).Deserialize<XYZ_XpYpZpCp_Position[]>() : new XYZ_XpYpZpCp_Position[Count];
        }

        public void WriteFile()
        {
            // The directory is created first because WriteAllBytes does not create missing
            // folders.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllBytes(FileName, Bit_Base.Serialize());
        }
    }
}
