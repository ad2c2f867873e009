/*
 * Represents one dispensing group tied to a motion-controller group, numbered when the instance is
 * built, and passes its state to the UI through events. The constructor creates the work thread,
 * opens or creates a system-wide named mutex for the group, and subscribes WorkEx1 to the PLC's
 * periodic Work event. On each tick WorkEx1 publishes the thread's liveness and updates CurMark
 * from Busy. It calls Run when RunEn is set, raises MoveOffsetChange when the second offset slot
 * moves, and copies the axis positions into the group fields. Busy, ValveEN, OnlyVision and
 * VisionMan all read this group's entry in the controller's Bit_Base, not fields of this object.
 */
using Garretor.Consts.Capsule;
using Garretor.Core;
using Garretor.DXFParser;
using Garretor.LogPage;
using Garretor.Motion.TrajectoryPlanning;
using kintaidotnet;
using Garretor.Repository;
using Garretor.Repository.Dto.Dispensing;
using Garretor.VisionCore;
using Garretor.VisionCore.CAM;
using GarretorViewer.ViewModels.Dialogs;
using KT_Viewer;
using netDxf;
using netDxf.Entities;
using ObjectListView;
using PLC.Control.Main;
using PLC.Control.Main.Language;
using PLC.Control.Main.Macro;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Dispensing.Main.Camera.Custom_Settings;
using PLC.Dispensing.Main.Custom;
using PLC.Dispensing.Main.Custom_LI;
using PLC.Dispensing.Main.Page;
using PLC.DispensingEx;
using PLC.YKM;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using IxroNix.YKM.Custom;
using IxroNix.YKM.Custom_LI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Window = System.Windows.Window;

namespace PLC.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {
        #region 实例
        public static Main.Dis_db Dis_db = null;
        /// <summary>
        /// Must be assigned before any instance is built, because the constructor reads Dis.Count
        /// to number the new group. If StartNum were 1 and two groups were already listed, the new
        /// group would get GroupIndex 3.
        /// </summary>
        public static List<DispensingArc> Dis;
        public DisArcTreeListView TreeView;
        #endregion
        #region 取得轨迹事件
        /// <summary>
        /// Raised by OnPathChange with this group as sender. This raiser and the ones below check
        /// for null first, so raising an event with no subscribers does nothing.
        /// </summary>
        public event PathChangeEventHandler PathChange;
        internal void OnPathChange()
        {
            if (PathChange != null)
            {
                PathChange(this);
            }
        }
        #endregion
        #region 偏移坐标变化事件
        public event MoveOffsetChangeEventHandler MoveOffsetChange;
        private void OnMoveOffsetChange()
        {
            if (MoveOffsetChange != null)
            {
                MoveOffsetChange(this);
            }
        }
        #endregion
        #region 取得高度事件
        public event GetAltimetryEventHandler GetAltimetry;

        /// <summary>
        /// 初始化高度
        /// 初始化高度将会影响到您主界面的高度补正偏移值Z
        /// </summary>
        private void InitAltimetry()
        {
            // A handler is required here: with none attached, initialization throws instead of
            // leaving Altimetry unchanged. With several handlers attached, the delegate call
            // returns only the last handler's value.
            if (GetAltimetry == null)
            {
                throw new ArgumentException("高度获取事件异常");
            }
            Altimetry = GetAltimetry(this);
        }

       
        #endregion
        #region 点胶开始事件
        public event DisStartEventHandler DisStart;
        private void OnDisStart()
        {
            if (DisStart != null)
            {
                DisStart(this);
            }
        }
        #endregion
        #region 运行开始事件
        public event RunStartEventHandler RunStart;
        private void OnRunStart(object err)
        {
            if (RunStart != null)
            {
                RunStart(this, err);
            }
        }
        #endregion
        #region 点胶结束事件
        public event RunCompleteEventHandler RunComplete;
        private void OnRunComplete()
        {
            if (RunComplete != null)
            {
                // The alarm code inherited from the base class is passed along, so subscribers
                // learn whether the run ended with an alarm.
                RunComplete(this, ALM_Code);
            }
        }
        #endregion
        #region Mark变化事件
        public event MarkChangeEventHandler MarkChange;
        private void OnMarkChange()
        {
            if (MarkChange != null)
            {
                // Fires only from the CurMark setter, and only when the value actually changes.
                MarkChange(this, CurMark);
            }
        }
        #endregion

        /// <summary>
        /// 校正文件夹地址
        /// </summary>
        public string CalibrationPath
        {
            get
            {
                // The group number is appended to "CalibrationPath" with no separator, so group 3
                // gives a folder name ending in "CalibrationPath3". Each group therefore keeps its
                // own calibration folder.
                return PLC.Control.Main.Base.AppDataPath + "CalibrationPath" + GroupIndex.ToString();
            }
        }
        /// <summary>
        /// 当前Mark
        /// </summary>
        public int CurMark
        {
            get => curMark;
            // WorkEx1 assigns this on every tick, but the equality check means MarkChange fires
            // only on transitions, such as from -1 to a running mark and back.
            private set
            {
                if (curMark != value)
                {
                    curMark = value;
                    OnMarkChange();
                }
            }
        }

        public My_Default DefaultValue;
        public bool IsRetry = false;
        public bool ImportEn = false;
        public int ClearCount = 0;
        public bool ClearRun = false;
        /// <summary>
        /// -1 stands for "not busy"; WorkEx1 writes it whenever Busy is false.
        /// </summary>
        private int curMark = -1;
        public string Name = "";
        public bool Obj_UpdateEN = true;
        public List<int> FollowDis = new List<int>();
        public string Remarks = "";
        public List<PLC.Dispensing.Main.Camera.Work_Class> AOI = new List<Main.Camera.Work_Class>();
        public List<PLC.Dispensing.Main.Camera.Work_Class> Action = new List<Main.Camera.Work_Class>();

        public bool Man_AxisX_Negate = false;
        public bool Man_AxisY_Negate = false;
        public double X_Max = 8;
        public double X_Min = -8;
        public double Y_Max = 8;
        public double Y_Min = -8;
        public double Z_Max = 1;
        public double Z_Min = -1;
        public double A_Max = 50;
        /// <summary>
        /// Has no initializer, so it starts at 0, while the other minimums start negative.
        /// </summary>
        public double A_Min;
        public PLC.Data.Main.BaseStructure.XYZPosition OriginOffset;
        /// <summary>
        /// Starts at 500. The MaxSpeed setter ignores any value below 10, so the field never drops
        /// under 10 through that property.
        /// </summary>
        private double maxSpeed = 500;
        public List<object> Continue_Obj = new List<object>();
        public static YKCat2.YKE_AXIS_COMPARE_TYPE CmpType;
        /// <summary>
        /// 繼續資料值
        /// </summary>

        private int continueIndex;
        public List<int> ContinueData = new List<int>();
        internal PLC.Data.Main.BaseStructure.XYZCPosition savedPosition;

        /// <summary>
        /// Static, so all instances share this one field, and it holds the mutex of the most
        /// recently constructed group.
        /// </summary>
        internal static Mutex groupMutex;
        public readonly bool[] S = new bool[15];
        public DJ_Init DJINIT;
        public DJ_Position StartDot;
        internal DJ_Position runDot;
        private int stepIndex;
        public XYZABC InitAxisPos;
        /// <summary>
        /// Fixed capacity of 100 entries, and it is readonly, so the array itself is never
        /// replaced.
        /// </summary>
        internal readonly int[] stepBuffer = new int[100];
        internal readonly List<TreeListNode> nodeBuffer = new List<TreeListNode>();
        internal readonly List<TreeListNode> nodeBackup = new List<TreeListNode>();
        private int runIndex;
        private int lastIndex;
        private Thread workThread;
        /// <summary>
        /// Copies the names from Enum.GetNames into a list and back into a new array, so the result
        /// has the same entries in the same order as Enum.GetNames.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string[] GetEnumNames<TEnum>()
        {
            List<string> list = new List<string>();
            string[] names = Enum.GetNames(typeof(TEnum));
            foreach (string valueName in names)
            {
                list.Add(valueName);
            }
            string[] namelist = list.ToArray();
            return namelist;
        }
        public TreeListNode DataRow = new TreeListNode();
        /// <summary>
        /// Preallocated with a fixed capacity of 10000 entries.
        /// </summary>
        public PLC.Data.Main.BaseStructure.XYZ_XpYpZpCp_Position[] CCD_Pos_List = new PLC.Data.Main.BaseStructure.XYZ_XpYpZpCp_Position[10000];
        private bool stateFlag = false;
        public PLC.Control.Main.Language.Messages MoveOffsetMessages = new Control.Main.Language.Messages
        (
           new string[] { "輪胎:", "Tyre:" },
           new string[] { "相機:", "Camera:" },
           new string[] { "高度:", "Altimetry:" },
           new string[] { "橋接補:", "Gap Offset:" },
           new string[] { "示教補:", "Teaching offset:" }
        );
        /// <summary>
        /// Returns the point lying mDistance beyond p2 on the line from p1 through p2, or short of
        /// p2 if mDistance is negative. For example, p1=(0,0,0), p2=(10,0,0) and mDistance 5 give
        /// Unit 0.5, prg 1.5 and X 15. Only the X, Y and Z of Result.Position are written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LineExtend(PLC.Data.Main.BaseStructure.XYZPosition p1, PLC.Data.Main.BaseStructure.XYZPosition p2, double mDistance, ref DJ_Position Result)
        {
            dynamic Unit = mDistance / PLC.Data.Main.Calculate.GetDistance(p1, p2);
            double prg = 1 + Unit;

            Result.Position.X = p1.X + prg * (p2.X - p1.X);
            Result.Position.Y = p1.Y + prg * (p2.Y - p1.Y);
            Result.Position.Z = p1.Z + prg * (p2.Z - p1.Z);
        }
        /// <summary>
        /// 名称显示多国语-Start
        /// </summary>

        public static string[] LightSelectStr = new string[] { "光源" };

        public static string[] LightSelectStrE = new string[] { "Light source" };

        public static string[] LightSelectStrJ = new string[] { "光源" };

        public static string[] LightSelectStrK = new string[] { "光源" };

        public static string[] LightSelectStrV = new string[] { "光源" };

        /// <summary>
        /// The five arrays are passed in this order: default, E, J, K, V. Each holds a single
        /// label, so index 0 is its only entry.
        /// </summary>
        public static PLC.Control.Main.Language.Messages LightSelectMessages =
        new PLC.Control.Main.Language.Messages(LightSelectStr, LightSelectStrE, LightSelectStrJ, LightSelectStrK, LightSelectStrV);

        /// <summary>
        /// The five command arrays are parallel: entry i names the same pattern in every language.
        /// A new pattern must therefore go at the same index in all five.
        /// </summary>
        public static string[] CmdStr = new String[] { "均匀", "螺线", "三角", "方波" };

        public static string[] CmdStrE = new String[] { "Equal", "Spiro", "Triangle", "Square" };

        public static string[] CmdStrJ = new String[] { "均匀", "螺線", "三角", "方波" };

        public static string[] CmdStrK = new String[] { "均勻", "螺線", "三角", "方波" };

        public static string[] CmdStrV = new String[] { "均匀", "螺线", "三角", "方波" };

        public static PLC.Control.Main.Language.Messages CmdMessages =
        new PLC.Control.Main.Language.Messages(CmdStr, CmdStrE, CmdStrJ, CmdStrK, CmdStrV);
        // 名称显示多国语-End
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispensingArc(PLC.Data.Main.BaseStructure.BoolClass InterlockLinkUnLock, PLC.DispensingEx.InterlockArcClass InterlockLink,PLC.DispensingEx.InterlockArcClass.DisNo DisNo)
        {
            // The thread is only created here, not started. Busy depends on it being non-null.
            workThread = new Thread(Xb7RePMEti);
            GroupIndex = (uint)(Dis.Count + PLC.DispensingEx.DispensingArcEx.StartNum);
            // Must come before the lastMoveOffset copies below, which read MoveOffset's second
            // slot.
            MoveOffset = new MoveOffsetPosition(this, 3);

            // The Global\ prefix makes the name visible across sessions. If another process
            // already created this group's mutex, it is opened; otherwise a new one is created
            // without taking ownership.
            if (!Mutex.TryOpenExisting(@"Global\DispensingArc" + GroupIndex.ToString(), out groupMutex))
            {
                groupMutex = new Mutex(false, @"Global\DispensingArc" + GroupIndex.ToString());
            }
            // From this point WorkEx1 runs each time the PLC Work event fires.
            PLC.Data.PLC.Work += WorkEx1;
            // Seeding lastMoveOffset with the current values keeps the first WorkEx1 tick from
            // raising MoveOffsetChange for offsets that have not changed.
            lastMoveOffset.X = MoveOffset.X[1];
            lastMoveOffset.Y = MoveOffset.Y[1];
            lastMoveOffset.Z = MoveOffset.Z[1];
            this.InterlockLinkUnLock = InterlockLinkUnLock;
            this.InterlockLink = InterlockLink;
            this.DisNo = DisNo;
            //不加这样会造成TreeListView显示第一项始终为空，而且不能刷新
            UpDate = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WorkEx1()
        {
            // Publishes the thread's liveness into the shared bit block on every tick, so the
            // controller-side record follows the thread.
            YK_Controler.DisBase.Bit_Base[(int)GroupIndex].IsAlive = workThread.IsAlive;
            GetState();
            if (Busy)
            {
                CurMark = (int)GroupStatus.running_mark;
            }
            else
            {
                CurMark = -1;
            }

            // RunEn works as a request flag. It is cleared only when Run returns true, so a false
            // return leaves it set and Run is tried again on the next tick.
            if (YK_Controler.DisBase.Bit_Base[(int)GroupIndex].RunEn)
            {
                if (Run())
                {
                    YK_Controler.DisBase.Bit_Base[(int)GroupIndex].RunEn = false;
                }
            }
            // Only slot [1] of each offset array is compared. Changes in the other slots do not
            // raise MoveOffsetChange.
            if (MoveOffset.X[1] != lastMoveOffset.X || MoveOffset.Y[1] != lastMoveOffset.Y || MoveOffset.Z[1] != lastMoveOffset.Z)
            {
                lastMoveOffset.X = MoveOffset.X[1];
                lastMoveOffset.Y = MoveOffset.Y[1];
                lastMoveOffset.Z = MoveOffset.Z[1];
                OnMoveOffsetChange();
            }
            // Axis positions are copied into the group fields on every tick, whether or not the
            // group is busy.
            GroupPositionX = AxisX.Position;
            GroupPositionY = AxisY.Position;
            GroupPositionZ = AxisZ.Position;
            GroupPositionA = AxisA.Position;
            GroupPositionC = AxisC.Position;
            DefaultValue.R_Offset.X = L轴线偏移X.Value;
            DefaultValue.R_Offset.Y = L轴线偏移Z.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            // When the group is already idle this returns without touching the controller.
            // Otherwise the Busy setter clears the flags and issues the group stop.
            if (Busy == false) return;
            Busy = false;
        }
        private XYZPosition lastMoveOffset;
        /// <summary>
        /// 最大速度
        /// </summary>
        public double MaxSpeed
        {
            get => maxSpeed;
            set
            {
                // Values below 10 are silently dropped, so maxSpeed keeps its previous value.
                if (value < 10) return;
                maxSpeed = value;
            }
        }
        /// <summary>
        /// 是否忙碌
        /// </summary>
        public bool Busy
        {
            get
            {
                // Before the work thread exists the group reports idle.
                if (workThread == null) return false;
                // Either condition alone makes the group busy: a live thread, or the controller's
                // Busy bit.
                return workThread.IsAlive ||
                    YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy;
            }

            set
            {
                // Stopping only acts while the work thread is alive or the controller reports the
                // group busy. The bit flags are cleared before the group stop so a pending RunEn
                // cannot restart it. Setting true does nothing.
                if (workThread != null && value == false && (workThread.IsAlive || YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy))
                {
                    YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                    YK_Controler.DisBase.Bit_Base[(int)GroupIndex].RunEn = false;
                    YKCat2.YKE_RESULT_CODE err = YKCat2.ProCon.YKM_StopGroup(0, GroupIndex, YKCat2.YKE_STOP_DEC.YKE_STOP_DEC_REMOVE);
                    PLC.Data.PLC.ErrProcess("点胶机中止:", err);
                }

            }
        }
        /// <summary>
        /// 胶阀是否已开
        /// </summary>
        public bool ValveEN
        {
            // Has no setter; the valve state is only read from this group's entry in the
            // controller's bit block.
            get => YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ValveEN;
        }

        /// <summary>
        /// 画面用，表示是否已启动视觉
        /// </summary>
        public bool OnlyVision
        {
            get => YK_Controler.DisBase.Bit_Base[(int)GroupIndex].OnlyVision;
        }
        /// <summary>
        /// 画面用，表示是否为手动点灰，不会修改SYS_DATA
        /// </summary>
        public bool VisionMan
        {
            get => YK_Controler.DisBase.Bit_Base[(int)GroupIndex].VisionMan;
        }
    }

}
