/*
 * Sets up an object that drives two dispensing heads. The constructor allocates paired state:
 * arrays of length two, indexed by head number 0 or 1. It also creates one worker thread per head
 * without starting it, opens or creates a named mutex for the group, and subscribes to static save
 * and PLC work events. The public members read each head's state from controller bit slot
 * GroupIndex plus head number, report marks, offsets and dispensing progress through events, and
 * stop a busy head through the motion controller. Static string tables supply command and light
 * names to Messages for every language slot.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Main.Camera;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using YKCat2;

namespace IxroNix.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {
        /// <summary>
        /// Builds every per-head array with exactly two entries, so any later Num argument must be
        /// 0 or 1. The lastMoveOffset snapshot reads MoveOffset, which this constructor never
        /// assigns, so MoveOffset must already be populated when this body runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispensingArc(string ProcessName, BoolClass InterlockLinkUnLock, InterlockArcClass InterlockLink, InterlockArcClass.DisNo DisNo) : base(ProcessName)
        {
            // Both heads start with mark -1, so a later CurMark(Num, -1) call finds no change and
            // raises no MarkChange.
            this.curMark = new int[]
            {
                -1,
                -1
            };
            this.Name = "";
            this.Obj_UpdateEN = true;
            this.FollowDis = new List<int>();
            this.Remarks = "";
            this.AOI = new List<Work_Class>();
            this.Action = new List<Work_Class>();
            this.X_Max = 8.0;
            this.X_Min = -8.0;
            this.Y_Max = 8.0;
            this.Y_Min = -8.0;
            this.Z_Max = 1.0;
            this.Z_Min = -1.0;
            this.A_Max = 50.0;
            this.maxSpeed = 500.0;
            this.OriginOffset = new XYZPosition[2];
            this.Continue_Obj = new List<object>[]
            {
                new List<object>(),
                new List<object>()
            };
            this.lastPosition = new XYZCPosition[2];
            this.S = new bool[2][];
            this.DJINIT = new DJ_Init[2];
            this.StartDot = new DJ_Position[2];
            this.lastDot = new DJ_Position[2];
            this.dotIndex = new int[2];
            this.pendingNodes = new List<TreeListNode>();
            this.doneNodes = new List<TreeListNode>();
            this.rowIndex = new int[2];
            this.rowCount = new int[2];
            // Thread slots are filled just below, after MoveOffsetMessages, with one delegate per
            // head; a Thread object can be started only once.
            this.workThread = new Thread[2];
            this.DataRow = new TreeListNode[]
            {
                new TreeListNode(),
                new TreeListNode()
            };
            this.stopFlag = new bool[2];
            this.MoveOffsetMessages = new Messages(new string[]
            {
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_1()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_2())
            }, new string[]
            {
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_3()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_4()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_5())
            }, new string[]
            {
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_6()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_7()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_8())
            }, new string[]
            {
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_9()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_10()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_11())
            }, new string[]
            {
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_12()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_13()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_14())
            }, new string[]
            {
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_15()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_16()),
                Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_Obj_17())
            });
            this.lastMoveOffset = new XYZPosition[2];
            // The threads are only constructed here; nothing in this constructor starts them, so
            // Busy reports them as not alive until they are started.
            this.workThread[0] = new Thread(new ThreadStart(this.MoveStateHead0));
            this.workThread[1] = new Thread(new ThreadStart(this.MoveStateHead1));
            // Each head gets its own 15-entry flag array, all false by default.
            this.S[0] = new bool[15];
            this.S[1] = new bool[15];
            // The mutex name is "Cat1" followed by GroupIndex, for example "Cat1" plus "2" for
            // group 2. An existing mutex of that name is reused, otherwise one is created without
            // initial ownership; the handle is stored in a static field shared by all instances.
            if (!Mutex.TryOpenExisting("Cat1" + this.GroupIndex, out DispensingArc.groupMutex))
            {
                DispensingArc.groupMutex = new Mutex(false, "Cat1" + this.GroupIndex);
            }
            // These are static events, so the instance stays referenced by them and receives save
            // and work callbacks for the rest of the process unless it unsubscribes.
            IxroNix.Control.Main.Base.SaveWork += this.OnSaveWork;
            IxroNix.Data.PLC.Work += this.OnWork0;
            IxroNix.Data.PLC.Work += this.OnWork1;
            // Takes element 1 of each axis array of MoveOffset as the starting value for both
            // heads.
            this.lastMoveOffset[0].X = this.MoveOffset[0].X[1];
            this.lastMoveOffset[0].Y = this.MoveOffset[0].Y[1];
            this.lastMoveOffset[0].Z = this.MoveOffset[0].Z[1];
            this.lastMoveOffset[1].X = this.MoveOffset[1].X[1];
            this.lastMoveOffset[1].Y = this.MoveOffset[1].Y[1];
            this.lastMoveOffset[1].Z = this.MoveOffset[1].Z[1];
            this.DefaultValue.R_Offset = new XYPosition[2];
            this.InterlockLinkUnLock = InterlockLinkUnLock;
            this.InterlockLink = InterlockLink;
            this.DisNo = DisNo;
            this.UpDate = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveWork()
        {
            // Writes the calibration position list of both heads whenever the shared save event
            // fires.
            this.CCD_Pos_List[0].WriteFile();
            this.CCD_Pos_List[1].WriteFile();
        }

        public event DispensingArc.PathChangeEventHandler PathChange;

        public event DispensingArc.MoveOffsetChangeEventHandler MoveOffsetChange;

        public event DispensingArc.GetAltimetryEventHandler GetAltimetry;

        public event DispensingArc.DisStartEventHandler DisStart;

        public event DispensingArc.DisCompleteEventHandler DisComplete;

        public event DispensingArc.MarkChangeEventHandler MarkChange;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void OnPathChange()
        {
            // Raisers that check for null do nothing when no handler is attached.
            if (this.PathChange != null)
            {
                this.PathChange(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMoveOffsetChange()
        {
            if (this.MoveOffsetChange != null)
            {
                this.MoveOffsetChange(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestAltimetry(bool a, double b, double c)
        {
            // Altimetry is the one request that needs a handler: without one it throws, because
            // the measured value comes only from the subscriber's return value.
            if (this.GetAltimetry == null)
            {
                throw new ArgumentException(Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_lR2NySIVIK()));
            }
            this.Altimetry = this.GetAltimetry(this, a, b, c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDisStart()
        {
            if (this.DisStart != null)
            {
                this.DisStart(this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDisComplete(DispensingArcEx.DJ_ALM a)
        {
            if (this.DisComplete != null)
            {
                this.DisComplete(this, a);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMarkChange(int a)
        {
            if (this.MarkChange != null)
            {
                // Passes the head's current mark value rather than the head index, so a subscriber
                // receives the new mark but not which head changed.
                this.MarkChange(this, this.curMark[a]);
            }
        }

        public string CalibrationPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Example: with GroupIndex 3 the path is AppDataPath followed by "\QV\CG3".
                return Base.AppDataPath + "\\QV\\CG" + this.GroupIndex.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CurMark(int Num)
        {
            return this.curMark[Num];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CurMark(int Num, int value)
        {
            // Assigns and notifies only on a real change, so repeating the same value raises no
            // event.
            if (this.curMark[Num] != value)
            {
                this.curMark[Num] = value;
                this.OnMarkChange(Num);
            }
        }


        public double MaxSpeed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.maxSpeed;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Values below 10.0 are silently ignored and the previous speed, 500.0 by default,
                // is kept.
                if (value >= 10.0)
                {
                    this.maxSpeed = value;
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe bool Busy(int Num)
        {
            // Head Num maps to controller slot GroupIndex + Num; for example group 2, head 1 reads
            // slot 3. A head counts as busy while its thread runs or while the controller flag is
            // set, and it is never busy before a thread object exists.
            return this.workThread[Num] != null && (this.workThread[Num].IsAlive || YK_Controler.DisBase.Bit_Base[(int)this.GroupIndex + Num].Busy);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe void RstBusy(int Num)
        {
            // Only acts while the worker thread is alive or the controller bit for this head
            // reports busy; otherwise the controller bits are left untouched.
            if (this.workThread[Num] != null && (this.workThread[Num].IsAlive || YK_Controler.DisBase.Bit_Base[(int)this.GroupIndex + Num].Busy))
            {
                // Clears both the busy and run-enable flags before asking the controller to stop
                // group GroupIndex + Num in ready mode. The stop result goes to ErrProcess, and
                // the worker thread itself is not interrupted.
                YK_Controler.DisBase.Bit_Base[(int)this.GroupIndex + Num].Busy = false;
                YK_Controler.DisBase.Bit_Base[(int)this.GroupIndex + Num].RunEn = false;
                YKE_RESULT_CODE result = ProCon.YKM_StopGroup(0U, this.GroupIndex + (uint)Num, YKE_STOP_DEC.YKE_STOP_READY);
                IxroNix.Data.PLC.ErrProcess(Encoding.UTF8.GetString(Resources.DisArc_DispensingArc_RstBusy()), result, true, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe bool ValveEN(int Num)
        {
            return YK_Controler.DisBase.Bit_Base[(int)this.GroupIndex + Num].ValveEN;
        }

        public unsafe bool VisionMan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads only slot GroupIndex, the slot of head 0, so this flag is shared by the
                // group and not read separately for head 1.
                return YK_Controler.DisBase.Bit_Base[(int)this.GroupIndex].VisionMan;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string[] GetEnumNames<TEnum>()
        {
            // Returns a fresh array in the order Enum.GetNames gives, which is sorted by the
            // underlying enum value.
            List<string> list = new List<string>();
            foreach (string item in Enum.GetNames(typeof(TEnum)))
            {
                list.Add(item);
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LineExtend(XYZPosition p1, XYZPosition p2, double mDistance, ref DJ_Position Result)
        {
            // The scale is 1 + mDistance / length, which moves the point past p2 by mDistance
            // along the direction from p1 to p2 when GetDistance returns the straight-line length.
            // Example: p1 = (0,0,0), p2 = (3,4,0), length 5 and mDistance 5 give a scale of 2 and
            // a result of (6,8,0). A negative mDistance stops short of p2. If p1 equals p2 the
            // length is zero and the division yields infinity or NaN.
            double num = IxroNix.Data.Main.Calculate.GetDistance(p1, p2);
            double num2 = 1 + mDistance / num;
            // Only Position.X, Y and Z of Result are written; its other members keep the values
            // passed in.
            Result.Position.X = p1.X + num2 * (p2.X - p1.X);
            Result.Position.Y = p1.Y + num2 * (p2.Y - p1.Y);
            Result.Position.Z = p1.Z + num2 * (p2.Z - p1.Z);
        }

        public static Main.Dis_db Dis_db;
        /// <summary>
        /// A static list shared by every instance in the process.
        /// </summary>
        public static List<DispensingArc> Dis = new List<DispensingArc>();
        public DisArcTreeListView TreeView;

        public DispensingArc.My_Default DefaultValue;

        private int stateCode;

        private int[] curMark;

        public string Name;

        public bool IsRetry;

        public bool ImportEn;

        public bool Obj_UpdateEN;

        public List<int> FollowDis;

        public string Remarks;

        public List<Work_Class> AOI;

        public List<Work_Class> Action;

        public bool Man_AxisX_Negate;

        public bool Man_AxisY_Negate;

        public double X_Max;

        public double X_Min;

        public double Y_Max;

        public double Y_Min;

        public double Z_Max;

        public double Z_Min;

        public double A_Max;

        public double A_Min;

        private double maxSpeed;

        public XYZPosition[] OriginOffset;

        /// <summary>
        /// One list of objects per head, indexed by head number.
        /// </summary>
        public List<object>[] Continue_Obj;

        internal XYZCPosition[] lastPosition;

        internal static Mutex groupMutex;

        public readonly bool[][] S;

        public DJ_Init[] DJINIT;

        public DJ_Circular DJCircular;

        public static YKE_AXIS_COMPARE_TYPE CmpType;

        public DJ_Position[] StartDot;

        internal DJ_Position[] lastDot;

        private int[] dotIndex;

        /// <summary>
        /// Unlike most state here, these two node lists are shared by both heads. Being readonly
        /// fixes only the list references, not their contents.
        /// </summary>
        internal readonly List<TreeListNode> pendingNodes;

        internal readonly List<TreeListNode> doneNodes;

        private int[] rowIndex;

        private int[] rowCount;

        private Thread[] workThread;

        public TreeListNode[] DataRow;

        private bool[] stopFlag;

        public Messages MoveOffsetMessages;

        /// <summary>
        /// Static initializers in this file run in textual order, so LightSelectStr is filled
        /// before the language aliases below copy its reference.
        /// </summary>
        public static string[] LightSelectStr = GetEnumNames<LightSelect>();

        /// <summary>
        /// Every language slot refers to the same array, so changing an entry in one alias changes
        /// the names shown for all languages.
        /// </summary>
        public static string[] LightSelectStrE = LightSelectStr;

        public static string[] LightSelectStrJ = LightSelectStr;

        public static string[] LightSelectStrK = LightSelectStr;

        public static string[] LightSelectStrV = LightSelectStr;

        public static string[] LightSelectStrT = LightSelectStr;

        /// <summary>
        /// The same array is passed six times, so this Messages object returns identical light
        /// names in every language.
        /// </summary>
        public static Messages LightSelectMessages = new Messages(LightSelectStr, LightSelectStrE, LightSelectStrJ, LightSelectStrK, LightSelectStrV, LightSelectStrT);

        /// <summary>
        /// The position of each entry is its index in the command name table passed to CmdMessages.
        /// </summary>
        public static string[] CmdStr = { "Init", "Circular", "Line", "Vision", "Calculate", "AOI", "Altimetry", "ThkMeas", "Action", "Move", "AOI_Light", "T相机拍照", "ScanTip", "Delay", "RotationPush", "AOICustomAction", "Unknown", "None" };

        public static string[] CmdStrE = CmdStr;

        public static string[] CmdStrJ = CmdStr;

        public static string[] CmdStrK = CmdStr;

        public static string[] CmdStrV = CmdStr;

        public static string[] CmdStrT = CmdStr;

        /// <summary>
        /// As with the light names, one shared array serves all six language slots.
        /// </summary>
        public static Messages CmdMessages = new Messages(CmdStr, CmdStrE, CmdStrJ, CmdStrK, CmdStrV, CmdStrT);

        /// <summary>
        /// One entry per head, set in the constructor from element 1 of each MoveOffset axis.
        /// </summary>
        private XYZPosition[] lastMoveOffset;
    }
}
