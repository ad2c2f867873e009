using IxroNix.Control.Main;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;
using System.IO;
using YKCat2;

namespace IxroNix.DispensingEx
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 弧形 AOI 检测工站的基类：轴组与轴、偏移、视觉/测高结果表、运行参数与示教移动（Go）。
    /// 工站按创建顺序占用轴组 0, 1, 2 ...（与 DispensingArcAoi.Dis 的下标相同）。
    /// </summary>
    public unsafe class DispensingArcAoiEx
    {
        /// <summary>
        /// This counter is shared by all instances and never reset, so each new station takes the
        /// next group.
        /// </summary>
        static uint Count;
        public readonly string ProcessName;
        public readonly uint GroupIndex;
        /// <summary>轴组的 X, Y, Z, A, C 轴。</summary>
        public readonly YK_Axis AxisX, AxisY, AxisZ, AxisA, AxisC;
        /// <summary>偏移：0 图像采集，1 碰高（与 MoveOffsetMessages 同序）。</summary>
        public readonly MoveOffsetClass MoveOffset = new MoveOffsetClass(3);
        /// <summary>程序原点（程序坐标为相对原点的值）。</summary>
        public XYZCPosition OriginPos;
        /// <summary>相机高度（加到 Z）。</summary>
        public double CamPos_Z;
        public double ZOffset;
        /// <summary>视觉与测高结果，按保存位。</summary>
        public readonly CCD_PosList CCD_Pos_List;
        /// <summary>最近一次测高结果。</summary>
        public AltimetryStatic Altimetry;
        public int CameraNum;
        public bool VisionSimulation, AoiSimulation;
        /// <summary>同轴光源、背光光源（保持位区第 1100 + GroupIndex 字）。</summary>
        public readonly BoolClass 同轴光源HR, 背光光源HR;
        /// <summary>A 轴旋转中心 X、Z（数据寄存器 3000 + GroupIndex * 4 起，实数）。</summary>
        public readonly DoubleClass L轴线偏移X, L轴线偏移Z;
        /// <summary>编辑中的程序段号、示教移动的段号。</summary>
        public int EditNum, GoNum;
        /// <summary>示教目标与类型（编辑器选中指令时设置）。</summary>
        public double Go_X, Go_Y, Go_Z, Go_A, Go_C;
        public DJ_Type Go_Type = DJ_Type.NONE;
        /// <summary>插补轴（SetGroupInterAxis 设置）。</summary>
        public MoveMode InterAxis = MoveMode.XYZAC;
        bool go;

        public DispensingArcAoiEx(string ProcessName)
        {
            this.ProcessName = ProcessName;
            // The first station created uses group 0, the second uses group 1, and so on.
            GroupIndex = Count++;
            uint[] axes = YK_Controler.Groups[GroupIndex].Axiss;
            AxisX = YK_Controler.Card.Axis[axes[0]];
            AxisY = YK_Controler.Card.Axis[axes[1]];
            AxisZ = YK_Controler.Card.Axis[axes[2]];
            AxisA = YK_Controler.Card.Axis[axes[3]];
            // C is taken from axes[5]. Slot 4 (B) is skipped, which matches bit 4 being absent
            // from the XYZAC mask.
            AxisC = YK_Controler.Card.Axis[axes[5]];
            同轴光源HR = new BoolClass(PLC.WHRBase, 1100 + GroupIndex);
            // The address is word + bit / 100. For group 2 these are 1102.00 (coaxial light) and
            // 1102.01 (backlight).
            背光光源HR = new BoolClass(PLC.WHRBase, 1100 + GroupIndex + 0.01);
            // Each group has four words: two REALs of two words each. Group 1 uses X at 3004 and Z
            // at 3006.
            L轴线偏移X = new DoubleClass(PLC.DTBase, PLC.DT_Type.REAL, (ushort)(3000 + GroupIndex * 4), 3);
            L轴线偏移Z = new DoubleClass(PLC.DTBase, PLC.DT_Type.REAL, (ushort)(3002 + GroupIndex * 4), 3);
            // Each group has its own file with 1000 slots.
            CCD_Pos_List = new CCD_PosList(Path.Combine(Base.AppDataPath, "CCD_Pos", "DispensingArcAoi" + GroupIndex + ".bin"), 1000);
        }

        /// <summary>
        /// This is a ref return, so the setters below write into the shared array element rather
        /// than a copy.
        /// </summary>
        ref YK_DisBit Bit => ref YK_Controler.DisBase.Bit_Base[GroupIndex];
        public bool UpDate { get => Bit.UpDate; set => Bit.UpDate = value; }
        public byte UseNum { get => Bit.UseNum; set => Bit.UseNum = value; }
        public int ProgramNum { get => Bit.ProgramNum; set => Bit.ProgramNum = value; }
        public int UnitNum { get => Bit.UnitNum; set => Bit.UnitNum = value; }
        public DJ_ALM ALM_Code { get => (DJ_ALM)Bit.ALM_Code; set => Bit.ALM_Code = (int)value; }
        /// <summary>本轴组的视觉换算结果（固定内存）。</summary>
        public CCD_Position* CCD_Pos => (CCD_Position*)Bit.ccd;

        /// <summary>轴组有报警；置 false 清除报警。</summary>
        public bool Warnning
        {
            get
            {
                YKS_GroupStatusBase Status = default;
                PLC.ErrProcess("轴组状态读取", ProCon.YKM_ReadGroupStatusBase(0, GroupIndex, ref Status));
                return Status.warn_id != YKE_MC_ERROR.YK_MC_ERROR_NONE;
            }
            set
            {
                // Assigning true does nothing.
                if (!value) { PLC.ErrProcess("轴组清除报警", ProCon.YKM_ClearGroupWarn(0, GroupIndex)); }
            }
        }

        /// <summary>选偏移 MoveSelect（程序开始时为 0）。</summary>
        public bool Set_Inv(int MoveSelect = 0)
        {
            MoveOffset.Num = MoveSelect;
            return true;
        }

        /// <summary>下发轴组的最高速度与停止减速度（取 X 轴参数）。</summary>
        public void SetGroupProfile()
        {
            // Emergency stop uses 10 times Dec and jerk uses 30 times. For example, Dec 500 gives
            // emg 5000 and jerk 15000.
            YKS_GroupProfile Profile = new YKS_GroupProfile { max_velocity = AxisX.MaxVelocity, stop_dec_emg = AxisX.Dec * 10, stop_dec_smooth = AxisX.Dec, stop_dec_jerk = AxisX.Dec * 30 };
            PLC.ErrProcess("轴组参数下发", ProCon.YKM_SetGroupProfile(0, GroupIndex, Profile));
        }

        /// <summary>选择插补轴，移动的 axis_mask 同值。</summary>
        public void SetGroupInterAxis(MoveMode Mode)
        {
            InterAxis = Mode;
        }

        /// <summary>
        /// 示教移动：置 true 时按 Go_Type 的偏移移动到 Go_X..Go_C（相对原点），置 false 时停止轴组。
        /// 运行中或无目标（NONE）时不移动。
        /// </summary>
        public bool Go
        {
            get => go;
            set
            {
                // Repeating the same value is ignored, so holding the button does not issue the
                // move again.
                if (go == value) { return; }
                // The flag is stored before the NONE/Busy check. A skipped move still leaves it
                // true, so the next true is ignored until false is set.
                go = value;
                if (!value)
                {
                    PLC.ErrProcess("轴组停止", ProCon.YKM_StopGroup(0, GroupIndex, YKE_STOP_DEC.dec7));
                    return;
                }
                if (Go_Type == DJ_Type.NONE || Bit.Busy) { return; }
                // 精点 and 测高 use offset slot 1. Every other type uses slot 0.
                int Select = Go_Type == DJ_Type.精点 || Go_Type == DJ_Type.测高 ? 1 : 0;
                SetGroupInterAxis(MoveMode.XYZAC);
                // Deceleration equals acceleration, and jerk is 30 times acceleration.
                YKS_GroupVelConfig Vel = new YKS_GroupVelConfig { velocity = *AxisX.DotMaxVel, acceleration = AxisX.Acc, deceleration = AxisX.Acc, jerk = AxisX.Acc * 30 };
                PLC.ErrProcess("轴组速度下发", ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, Vel));
                YKS_MoveLinearAbsoluteConfig Move = new YKS_MoveLinearAbsoluteConfig { axis_mask = (uint)InterAxis, buffer_mode = YKE_BUFFER_MODE.buffered, trans_mode = YKE_TRANSITION_MODE.none };
                Move.position.x = Go_X + OriginPos.X + MoveOffset.X[Select];
                Move.position.y = Go_Y + OriginPos.Y + MoveOffset.Y[Select];
                // Only Z adds the camera height. A and C below are absolute, with no origin or
                // offset.
                Move.position.z = Go_Z + OriginPos.Z + MoveOffset.Z[Select] + CamPos_Z;
                Move.position.a = Go_A;
                Move.position.c = Go_C;
                PLC.ErrProcess("轴组移动", ProCon.YKM_MoveLinearAbsolute(0, GroupIndex, Move));
                PLC.ErrProcess("轴组启动", ProCon.YKM_StartGroup(0, GroupIndex));
            }
        }

        /// <summary>指令类型。同义的名称共用一个值；值即 CmdMessages 的下标。</summary>
        public enum DJ_Type
        {
            Init = 0,
            起始指令 = Init,
            Vision = 1,
            视觉检测 = Vision,
            AOI = 2,
            AOI计算 = AOI,
            Altimetry = 3,
            测高 = Altimetry,
            Calculate = 4,
            定位计算 = Calculate,
            LineAOI = 5,
            精点 = LineAOI,
            NONE = 6
        }

        public enum DJ_ALM
        {
            无报警,
            机械坐标计算,
            视觉失败,
            碰高失败,
            图像处理失败,
            运行中断
        }

        /// <summary>参与移动的轴（axis_mask：bit0 X ... bit5 C）。</summary>
        public enum MoveMode : uint
        {
            /// <summary>
            /// 0x07 is bits 0 to 2 (X, Y, Z). 0x2F is X, Y, Z plus bit 3 (A) and bit 5 (C).
            /// </summary>
            XYZ = 0x07,
            XYZAC = 0x2F
        }

        /// <summary>光源选择，值为 LightSelectStr 的下标（1 为关闭）。</summary>
        public enum LightSelect
        {
            /// <summary>
            /// Value 1 (off) has no member.
            /// </summary>
            All = 0,
            Backlight = 2,
            Coaxial = 3
        }

        public struct AltimetryStatic
        {
            public bool IsEn;
            public double Value;
        }

    }
}
