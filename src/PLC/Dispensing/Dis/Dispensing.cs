/*
 * Holds the per-group state of one dispensing table and the events that report its progress. It
 * keeps axis and Z limits, run and continue bookkeeping, and localized text tables. Events are
 * stored in private delegate fields, changed through lock-free add/remove accessors, and raised by
 * private On* helpers. The CurMark setter raises RunStart once the mark reaches an armed start
 * mark, then raises MarkChange. Busy combines the run thread's liveness with controller bit flags,
 * and assigning false stops the group on the controller. The constructor takes GroupIndex from the
 * size of the static Dis list, then opens a named mutex built from that index and subscribes to
 * the global Work event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using HelixToolkit.Wpf.SharpDX;
using PLC.Control;
using PLC.Control.Main;
using PLC.Control.Main.Controls;
using PLC.Control.Main.Dialog;
using PLC.Control.Main.Info;
using PLC.Control.Main.Language;
using PLC.Data;
using PLC.Data.Design_Ws;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Model_Data;
using PLC.Data.Windowing.Forms;
using PLC.DispensingEx;
using PLC.DispensingEx.Main.DXF3D.DXF3D;
using PLC.Dispensing.Main;
using PLC.Dispensing.Main.Camera;
using PLC.Dispensing.Main.DXF3D;
using PLC.Dispensing.Main.FuncExPath;
using PLC.Dispensing.Main.FuncPath;
using PLC.Dispensing.Main.FuncTrack;
using PLC.YKM;
using PLC.YKM.DXFLibrary;
using Repository;
using YKCat2;

namespace PLC.Dispensing.Dis
{
		public partial class Dispensing : PLC.DispensingEx.DispensingEx
		{
		/// <summary>
		/// Static, so every Dispensing instance shares this one database object.
		/// </summary>
		public static PLC.Dispensing.Main.Dis_db Dis_db;
		/// <summary>
		/// Static registry of tables. The constructor reads Dis.Count, so this list must be
		/// assigned before the first instance is built, or construction throws a
		/// NullReferenceException.
		/// </summary>
		public static List<Dispensing> Dis;
		public DisForm DisForm;
		public DisTreeListView TreeView;

		/// <summary>
		/// Backing delegate for PathChange. It is null while nobody is subscribed, which is why
		/// OnPathChange uses the null-conditional call.
		/// </summary>
		private PathChangeEventHandler pathChangeHandler;

		public event PathChangeEventHandler PathChange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free subscribe: snapshot the field, build the combined delegate, and
				// install it only if the field still equals the snapshot. If another thread
				// changed it first, CompareExchange returns the newer value and the loop retries
				// with it, so no concurrent subscription is lost. Every accessor below uses the
				// same pattern.
				PathChangeEventHandler pathChangeEventHandler = pathChangeHandler;
				PathChangeEventHandler pathChangeEventHandler2;
				do
				{
					pathChangeEventHandler2 = pathChangeEventHandler;
					PathChangeEventHandler value2 = (PathChangeEventHandler)Delegate.Combine(pathChangeEventHandler2, value);
					pathChangeEventHandler = Interlocked.CompareExchange(ref pathChangeHandler, value2, pathChangeEventHandler2);
				}
				while (pathChangeEventHandler != pathChangeEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Delegate.Remove returns null when the last subscriber leaves, so the field goes
				// back to null rather than an empty delegate.
				PathChangeEventHandler pathChangeEventHandler = pathChangeHandler;
				PathChangeEventHandler pathChangeEventHandler2;
				do
				{
					pathChangeEventHandler2 = pathChangeEventHandler;
					PathChangeEventHandler value2 = (PathChangeEventHandler)Delegate.Remove(pathChangeEventHandler2, value);
					pathChangeEventHandler = Interlocked.CompareExchange(ref pathChangeHandler, value2, pathChangeEventHandler2);
				}
				while (pathChangeEventHandler != pathChangeEventHandler2);
			}
		}

		private MoveOffsetChangeEventHandler moveOffsetChangeHandler;

		public event MoveOffsetChangeEventHandler MoveOffsetChange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				MoveOffsetChangeEventHandler moveOffsetChangeEventHandler = moveOffsetChangeHandler;
				MoveOffsetChangeEventHandler moveOffsetChangeEventHandler2;
				do
				{
					moveOffsetChangeEventHandler2 = moveOffsetChangeEventHandler;
					MoveOffsetChangeEventHandler value2 = (MoveOffsetChangeEventHandler)Delegate.Combine(moveOffsetChangeEventHandler2, value);
					moveOffsetChangeEventHandler = Interlocked.CompareExchange(ref moveOffsetChangeHandler, value2, moveOffsetChangeEventHandler2);
				}
				while (moveOffsetChangeEventHandler != moveOffsetChangeEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				MoveOffsetChangeEventHandler moveOffsetChangeEventHandler = moveOffsetChangeHandler;
				MoveOffsetChangeEventHandler moveOffsetChangeEventHandler2;
				do
				{
					moveOffsetChangeEventHandler2 = moveOffsetChangeEventHandler;
					MoveOffsetChangeEventHandler value2 = (MoveOffsetChangeEventHandler)Delegate.Remove(moveOffsetChangeEventHandler2, value);
					moveOffsetChangeEventHandler = Interlocked.CompareExchange(ref moveOffsetChangeHandler, value2, moveOffsetChangeEventHandler2);
				}
				while (moveOffsetChangeEventHandler != moveOffsetChangeEventHandler2);
			}
		}

		/// <summary>
		/// GetAltimetry is required, not optional: UpdateAltimetry throws when it has no
		/// subscriber. Its handlers return a value, and with several subscribers a multicast
		/// invocation yields only the last handler's result.
		/// </summary>
		private GetAltimetryEventHandler getAltimetryHandler;

		public event GetAltimetryEventHandler GetAltimetry
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				GetAltimetryEventHandler getAltimetryEventHandler = getAltimetryHandler;
				GetAltimetryEventHandler getAltimetryEventHandler2;
				do
				{
					getAltimetryEventHandler2 = getAltimetryEventHandler;
					GetAltimetryEventHandler value2 = (GetAltimetryEventHandler)Delegate.Combine(getAltimetryEventHandler2, value);
					getAltimetryEventHandler = Interlocked.CompareExchange(ref getAltimetryHandler, value2, getAltimetryEventHandler2);
				}
				while (getAltimetryEventHandler != getAltimetryEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				GetAltimetryEventHandler getAltimetryEventHandler = getAltimetryHandler;
				GetAltimetryEventHandler getAltimetryEventHandler2;
				do
				{
					getAltimetryEventHandler2 = getAltimetryEventHandler;
					GetAltimetryEventHandler value2 = (GetAltimetryEventHandler)Delegate.Remove(getAltimetryEventHandler2, value);
					getAltimetryEventHandler = Interlocked.CompareExchange(ref getAltimetryHandler, value2, getAltimetryEventHandler2);
				}
				while (getAltimetryEventHandler != getAltimetryEventHandler2);
			}
		}

		/// <summary>
		/// The constructor subscribes its own handler FIv9cy41GC, so this event always has at least
		/// that subscriber on a freshly built instance.
		/// </summary>
		private DisStartEventHandler disStartHandler;

		public event DisStartEventHandler DisStart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				DisStartEventHandler disStartEventHandler = disStartHandler;
				DisStartEventHandler disStartEventHandler2;
				do
				{
					disStartEventHandler2 = disStartEventHandler;
					DisStartEventHandler value2 = (DisStartEventHandler)Delegate.Combine(disStartEventHandler2, value);
					disStartEventHandler = Interlocked.CompareExchange(ref disStartHandler, value2, disStartEventHandler2);
				}
				while (disStartEventHandler != disStartEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				DisStartEventHandler disStartEventHandler = disStartHandler;
				DisStartEventHandler disStartEventHandler2;
				do
				{
					disStartEventHandler2 = disStartEventHandler;
					DisStartEventHandler value2 = (DisStartEventHandler)Delegate.Remove(disStartEventHandler2, value);
					disStartEventHandler = Interlocked.CompareExchange(ref disStartHandler, value2, disStartEventHandler2);
				}
				while (disStartEventHandler != disStartEventHandler2);
			}
		}

		private RunStartEventHandler runStartHandler;

		public event RunStartEventHandler RunStart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				RunStartEventHandler runStartEventHandler = runStartHandler;
				RunStartEventHandler runStartEventHandler2;
				do
				{
					runStartEventHandler2 = runStartEventHandler;
					RunStartEventHandler value2 = (RunStartEventHandler)Delegate.Combine(runStartEventHandler2, value);
					runStartEventHandler = Interlocked.CompareExchange(ref runStartHandler, value2, runStartEventHandler2);
				}
				while (runStartEventHandler != runStartEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				RunStartEventHandler runStartEventHandler = runStartHandler;
				RunStartEventHandler runStartEventHandler2;
				do
				{
					runStartEventHandler2 = runStartEventHandler;
					RunStartEventHandler value2 = (RunStartEventHandler)Delegate.Remove(runStartEventHandler2, value);
					runStartEventHandler = Interlocked.CompareExchange(ref runStartHandler, value2, runStartEventHandler2);
				}
				while (runStartEventHandler != runStartEventHandler2);
			}
		}

		private RunStopEventHandler runStopHandler;

		public event RunStopEventHandler RunStop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				RunStopEventHandler runStopEventHandler = runStopHandler;
				RunStopEventHandler runStopEventHandler2;
				do
				{
					runStopEventHandler2 = runStopEventHandler;
					RunStopEventHandler value2 = (RunStopEventHandler)Delegate.Combine(runStopEventHandler2, value);
					runStopEventHandler = Interlocked.CompareExchange(ref runStopHandler, value2, runStopEventHandler2);
				}
				while (runStopEventHandler != runStopEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				RunStopEventHandler runStopEventHandler = runStopHandler;
				RunStopEventHandler runStopEventHandler2;
				do
				{
					runStopEventHandler2 = runStopEventHandler;
					RunStopEventHandler value2 = (RunStopEventHandler)Delegate.Remove(runStopEventHandler2, value);
					runStopEventHandler = Interlocked.CompareExchange(ref runStopHandler, value2, runStopEventHandler2);
				}
				while (runStopEventHandler != runStopEventHandler2);
			}
		}

		/// <summary>
		/// The constructor subscribes TQr9qRiKqU here. The event is raised with the base class's
		/// ALM_Code as its second argument.
		/// </summary>
		private RunCompleteEventHandler runCompleteHandler;

		public event RunCompleteEventHandler RunComplete
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				RunCompleteEventHandler runCompleteEventHandler = runCompleteHandler;
				RunCompleteEventHandler runCompleteEventHandler2;
				do
				{
					runCompleteEventHandler2 = runCompleteEventHandler;
					RunCompleteEventHandler value2 = (RunCompleteEventHandler)Delegate.Combine(runCompleteEventHandler2, value);
					runCompleteEventHandler = Interlocked.CompareExchange(ref runCompleteHandler, value2, runCompleteEventHandler2);
				}
				while (runCompleteEventHandler != runCompleteEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				RunCompleteEventHandler runCompleteEventHandler = runCompleteHandler;
				RunCompleteEventHandler runCompleteEventHandler2;
				do
				{
					runCompleteEventHandler2 = runCompleteEventHandler;
					RunCompleteEventHandler value2 = (RunCompleteEventHandler)Delegate.Remove(runCompleteEventHandler2, value);
					runCompleteEventHandler = Interlocked.CompareExchange(ref runCompleteHandler, value2, runCompleteEventHandler2);
				}
				while (runCompleteEventHandler != runCompleteEventHandler2);
			}
		}

		private MarkChangeEventHandler markChangeHandler;

		public event MarkChangeEventHandler MarkChange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				MarkChangeEventHandler markChangeEventHandler = markChangeHandler;
				MarkChangeEventHandler markChangeEventHandler2;
				do
				{
					markChangeEventHandler2 = markChangeEventHandler;
					MarkChangeEventHandler value2 = (MarkChangeEventHandler)Delegate.Combine(markChangeEventHandler2, value);
					markChangeEventHandler = Interlocked.CompareExchange(ref markChangeHandler, value2, markChangeEventHandler2);
				}
				while (markChangeEventHandler != markChangeEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				MarkChangeEventHandler markChangeEventHandler = markChangeHandler;
				MarkChangeEventHandler markChangeEventHandler2;
				do
				{
					markChangeEventHandler2 = markChangeEventHandler;
					MarkChangeEventHandler value2 = (MarkChangeEventHandler)Delegate.Remove(markChangeEventHandler2, value);
					markChangeEventHandler = Interlocked.CompareExchange(ref markChangeHandler, value2, markChangeEventHandler2);
				}
				while (markChangeEventHandler != markChangeEventHandler2);
			}
		}

		/// <summary>
		/// Internal rather than private, so other types in the assembly can announce a path change
		/// for this table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnPathChange()
		{
			pathChangeHandler?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMoveOffsetChange()
		{
			moveOffsetChangeHandler?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateAltimetry()
		{
			if (getAltimetryHandler == null)
			{
				// The exception text comes from the localized command table at index 42. No
				// altimetry value is stored when this throws.
				throw new ArgumentException(Dispensing.CmdStr[42]);
			}

			// Altimetry takes whatever the handler returns; this method does no range checking.
			Altimetry = getAltimetryHandler(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDisStart()
		{
			disStartHandler?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRunComplete()
		{
			runCompleteHandler?.Invoke(this, base.ALM_Code);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRunStart()
		{
			runStartHandler?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRunStop()
		{
			// The pending start mark is disarmed before listeners run. Without this, a later
			// CurMark change could still raise RunStart after the run was stopped.
			runStartMark = -1;
			runStopHandler?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMarkChange()
		{
			markChangeHandler?.Invoke(this, CurMark);
		}

		/// <summary>
		/// A mark that, once reached by CurMark, raises RunStart a single time. The value -1 means
		/// disarmed, and only values above zero arm it, so 0 never triggers.
		/// </summary>
		private int runStartMark;

		public My_Default DefaultValue;

		public string CalibrationPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// For example, GroupIndex 2 gives AppDataPath, then the platform separator, then
				// "CCD2"; each group gets its own calibration folder.
				return Base.AppDataPath + Path.DirectorySeparatorChar + "CCD" + GroupIndex;
			}
		}

		public int CurMark
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return curMark;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				// Assigning the current value raises nothing, so listeners see only real changes.
				if (curMark == value)
				{
					return;
				}

				curMark = value;
				// Example: runStartMark 5 and the mark moving from 3 to 6 satisfies 6 >= 5, so
				// RunStart fires and the mark is disarmed. Later changes then skip this branch.
				// RunStart is always raised before the MarkChange for the same step.
				if (runStartMark > 0 && CurMark >= runStartMark)
				{
					runStartMark = -1;
					OnRunStart();
				}

				OnMarkChange();
			}
		}

		private int curMark;

		public string Name;

		public bool IsRetry;

		public bool ImportEn;

		public int ClearCount;

		public bool ClearRun;

		public bool Obj_UpdateEN;

		private byte editNum;

		public byte EditNum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return editNum;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Values at or above SubNo are dropped silently. With SubNo 3, the values 0 to 2
				// are accepted and 3 leaves editNum unchanged.
				if (editNum != value && value < base.SubNo)
				{
					editNum = value;
				}
			}
		}

		public List<int> FollowDis;

		public string Remarks;

		public List<Work_Class> AOI;

		public List<Work_Class> Action;

		public bool Man_AxisX_Negate;

		public bool Man_AxisY_Negate;

		/// <summary>
		/// The constructor defaults every X, Y and Z bound pair to plus or minus 2000. The paired Z
		/// fields hold separate limits for end, dot-end, dispensing, vision, AOI and altimetry
		/// moves.
		/// </summary>
		public double X_Max;

		public double X_Min;

		public double Y_Max;

		public double Y_Min;

		public double Z_Max;

		public double Z_Min;

		public double Z_MaxEnd;

		public double Z_MinEnd;

		public double Z_MaxDotEnd;

		public double Z_MinDotEnd;

		public double Z_MaxDis;

		public double Z_MinDis;

		public double Z_MaxVision;

		public double Z_MinVision;

		public double Z_MaxAOI;

		public double Z_MinAOI;

		public double Z_MaxAltimetry;

		public double Z_MinAltimetry;

		/// <summary>
		/// The A and B tilt limits default to plus or minus 90.
		/// </summary>
		public double A_Max;

		public double A_Min;

		public double B_Max;

		public double B_Min;

		private double maxSpeed;

		public double MaxSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return maxSpeed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Speeds below 10.0 are ignored without error, and the previous value (500 by
				// default) is kept.
				if (value >= 10.0)
				{
					maxSpeed = value;
				}
			}
		}

		public YKM_GroupConfigEx FiveConfig;

		public YKM_GroupProfile FiveProfile;

		public List<XYZABC> NpiontsDot;

		public double[] Axis_MaxPos;

		public double[] Axis_MinPos;

		public double NeedleLength;

		public double AxisC_StartAngle;

		private double machinePrecision;

		public double MachinePrecision
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return machinePrecision;
			}
		}

		public XYZPosition OriginOffset;

		public List<object> Continue_Obj;

		private int continueIndex;

		public List<int> ContinueData;

		internal XYZCPosition continuePosition;

		public unsafe bool Busy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// With no thread object the table reports idle, whatever the controller bits say.
				if (runThread == null)
				{
					return false;
				}

				// The table counts as busy while the run thread is alive or while the controller's
				// Busy or RunEn bit for this group is set. The thread alone is not enough, because
				// the controller can still be executing after the thread ends.
				return runThread.IsAlive || YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy || YK_Controler.DisBase.Bit_Base[(int)GroupIndex].RunEn;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Only a false value while the run thread is alive or the controller reports the
				// group busy has an effect; assigning true, or false with neither, changes nothing.
				if (runThread != null && !value && (runThread.IsAlive || YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy))
				{
					// Both controller flags are cleared before the stop command, so Busy reads
					// false even if the stop call reports an error.
					YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
					YK_Controler.DisBase.Bit_Base[(int)GroupIndex].RunEn = false;
					YKE_RESULT_CODE resultCode;
					// Only Dis and Work modes send a stop to the controller; in other modes only
					// the two flags are cleared. The group is stopped with maximum-rate
					// deceleration, and the result code goes to ErrProcess with message 48.
					switch (base.Mode)
					{
						case TableMode.Dis:
						case TableMode.Work:
							resultCode = ProCon.YKM_StopGroup(0u, (uint)GroupIndex, YKE_STOP_DEC.MAX_RATE);
							PLC.Data.PLC.ErrProcess(Dispensing.CmdStr[48], resultCode, true, null);
							break;
					}
				}
			}
		}

		public List<DJ_Array> DJArray;

		public List<DJ_Sub> DJSub;

		public static YKE_AXIS_COMPARE_TYPE CmpType;

		public static YKE_GROUP_PWM_MODE PwmType;

		private int stepIndex;

		/// <summary>
		/// Static, yet each constructor assigns it the mutex named for its own GroupIndex. The
		/// field therefore holds the mutex of the most recently constructed table. Named mutexes
		/// are system-wide, so other processes that use the same name share it.
		/// </summary>
		internal static Mutex saveCcdMutex;

		public Barrier Barrier;

		/// <summary>
		/// Fixed set of 15 flags, allocated by the constructor; the array reference cannot be
		/// replaced.
		/// </summary>
		public readonly bool[] S;

		private bool runFlag;

		public DJ_Init DJINIT;

		public DJ_Position StartDot;

		internal DJ_Position lastDot;

		internal CJKIDdXfT2QKuY6vie runState;

		private int dotIndex;

		/// <summary>
		/// Both lists are readonly references created once in the constructor. Their contents can
		/// change, but the lists themselves are never swapped.
		/// </summary>
		private readonly List<DJ_ArrayEnd> arrayEnds;

		private readonly List<DJ_SubEnd> subEnds;

		private bool arrayFlag;

		public XYZABC InitAxisPos;

		/// <summary>
		/// Fixed capacity of 100 loop counters.
		/// </summary>
		internal readonly int[] loopCounts;

		/// <summary>
		/// Two node lists created once at construction and exposed only inside the assembly.
		/// </summary>
		internal readonly List<TreeListNode> pendingNodes;

		internal readonly List<TreeListNode> doneNodes;

		private XYZPosition lastPosition;

		private ushort statusWord;

		private int arrayIndex;

		private int subIndex;

		/// <summary>
		/// Adds the X component of A9cVPdAx31 over every DJArray entry. An empty list returns 0.0,
		/// and entries with X of 1.5 and 2.0 give 3.5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private double SumArrayOffsetX()
		{
			var result = 0.0;
			if (DJArray.Count > 0)
			{
				for (var i = 0; i < DJArray.Count; i++)
				{
					result += DJArray[i].A9cVPdAx31.X;
				}
			}

			return result;
		}

		private DJ_Actuate actuate;

		private Thread runThread;

		public TreeListNode DataRow;

		/// <summary>
		/// Preallocated with 10000 slots in the constructor, so indexes 0 to 9999 are valid without
		/// growing the array.
		/// </summary>
		public XYZ_XpYpZpCp_Position[] CCD_Pos_List;

		public XYPosition RotateCenPos;

		private bool[] axisFlags;

		public Messages MoveOffsetMessages;

		/// <summary>
		/// Each text table comes as a base array and four suffixed variants, plus a Messages
		/// instance for that group.
		/// </summary>
		public static string[] ArrayModeStr;

		public static string[] ArrayModeStrE;

		public static string[] ArrayModeStrJ;

		public static string[] ArrayModeStrK;

		public static string[] ArrayModeStrV;

		public static Messages ArrayModeMessages;

		public static string[] DataInitStr;

		public static string[] DataInitStrE;

		public static string[] DataInitStrJ;

		public static string[] DataInitStrK;

		public static string[] DataInitStrV;

		public static Messages DataInitMessages;

		public static string[] CmdStr;

		public static string[] CmdStrE;

		public static string[] CmdStrJ;

		public static string[] CmdStrK;

		public static string[] CmdStrV;

		public static Messages CmdMessages;

		public static string[] BacktrackTypeStr;

		public static string[] BacktrackTypeStrE;

		public static string[] BacktrackTypeStrJ;

		public static string[] BacktrackTypeStrK;

		public static string[] BacktrackTypeStrV;

		public static Messages BacktrackMessages;

		public static string[] CmpareModeStr;

		public static string[] CmpareModeStrE;

		public static string[] CmpareModeStrJ;

		public static string[] CmpareModeStrK;

		public static string[] CmpareModeStrV;

		public static Messages CmpareModeMessages;

		public static string[] CalculateModeStr;

		public static string[] CalculateModeStrE;

		public static string[] CalculateModeStrJ;

		public static string[] CalculateModeStrK;

		public static string[] CalculateModeStrV;

		public static Messages CalculateModeMessages;

		public Messages ActionMessages;

		public Messages ActionDataMessages;

		public Messages AOIMessages;

		public Messages AOIDataMessages;

		/// <summary>
		/// A snapshot of MoveOffset element 1 (X, Y, Z) taken at the end of construction, kept
		/// apart from later offset edits.
		/// </summary>
		private XYZPosition initialMoveOffset;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dispensing()
		{
			runStartMark = -1;
			curMark = -1;
			Name = "";
			Obj_UpdateEN = true;
			FollowDis = new List<int>();
			Remarks = "";
			AOI = new List<Work_Class>();
			Action = new List<Work_Class>();
			X_Max = 2000.0;
			X_Min = -2000.0;
			Y_Max = 2000.0;
			Y_Min = -2000.0;
			Z_Max = 2000.0;
			Z_Min = -2000.0;
			Z_MaxEnd = 2000.0;
			Z_MinEnd = -2000.0;
			Z_MaxDotEnd = 2000.0;
			Z_MinDotEnd = -2000.0;
			Z_MaxDis = 2000.0;
			Z_MinDis = -2000.0;
			Z_MaxVision = 2000.0;
			Z_MinVision = -2000.0;
			Z_MaxAOI = 2000.0;
			Z_MinAOI = -2000.0;
			Z_MaxAltimetry = 2000.0;
			Z_MinAltimetry = -2000.0;
			A_Max = 90.0;
			A_Min = -90.0;
			B_Max = 90.0;
			B_Min = -90.0;
			maxSpeed = 500.0;
			NpiontsDot = new List<XYZABC>();
			Axis_MaxPos = new double[6];
			Axis_MinPos = new double[6];
			Continue_Obj = new List<object>();
			ContinueData = new List<int>();
			DJArray = new List<DJ_Array>();
			DJSub = new List<DJ_Sub>();
			S = new bool[15];
			arrayEnds = new List<DJ_ArrayEnd>();
			subEnds = new List<DJ_SubEnd>();
			loopCounts = new int[100];
			pendingNodes = new List<TreeListNode>();
			doneNodes = new List<TreeListNode>();
			// The thread is created but not started here, with iOS92BIjre as its body. Until it is
			// started, IsAlive is false and Busy depends only on the controller bits.
			runThread = new Thread(iOS92BIjre);
			DataRow = new TreeListNode();
			CCD_Pos_List = new XYZ_XpYpZpCp_Position[10000];
			// Default name/value pairs for move-offset settings, such as speed 200, filter value
			// -20, width limit 30 and alarm count 100. A CCD limit of 0 means the limit is not
			// used.
			MoveOffsetMessages = new Messages(new[] { "Person", "Vision3" }, new[] { "Speed", "200" }, new[] { "Filter Value", "-20" }, new[] { "CCD Filter Width Limit", "30" }, new[] { "AlarmCount", "100" }, new[] { "CCD Limit Value(0:Do not use)", "0" });
			// Self-subscriptions go through the lock-free add accessors, so they are combined with
			// any handlers added later instead of being replaced.
			RunComplete += TQr9qRiKqU;
			DisStart += FIv9cy41GC;
			// Axes 0 to 2 default to plus or minus 2000 and axes 3 and 4 to plus or minus 100.
			// Axis 5 uses the full double range, so it is effectively unbounded.
			Axis_MinPos[0] = -2000.0;
			Axis_MaxPos[0] = 2000.0;
			Axis_MinPos[1] = -2000.0;
			Axis_MaxPos[1] = 2000.0;
			Axis_MinPos[2] = -2000.0;
			Axis_MaxPos[2] = 2000.0;
			Axis_MinPos[3] = -100.0;
			Axis_MaxPos[3] = 100.0;
			Axis_MinPos[4] = -100.0;
			Axis_MaxPos[4] = 100.0;
			Axis_MinPos[5] = double.MinValue;
			Axis_MaxPos[5] = double.MaxValue;
			// Seeds five zero-valued points, so indexes 0 to 4 exist before any data is loaded.
			for (var i = 0; i < 5; i++)
			{
				NpiontsDot.Add(default(XYZABC));
			}

			// The index depends on how many tables are already in Dis. For example, 2 existing
			// entries and a StartNum of 1 give group 3. If two instances are built before either
			// is added to Dis, both get the same index.
			GroupIndex = (uint)(Dis.Count + PLC.DispensingEx.DispensingEx.StartNum);
			MoveOffset = new MoveOffsetPosition(this, 2);
			// The mutex name depends on GroupIndex, so it must be computed after the line above.
			// An existing mutex with this name is reused; otherwise a new one is created without
			// initial ownership.
			if (!Mutex.TryOpenExisting("HwMutexSaveCCDStart" + GroupIndex, out saveCcdMutex))
			{
				saveCcdMutex = new Mutex(false, "HwMutexSaveCCDStart" + GroupIndex);
			}

			// A static event now references this instance, which keeps it reachable while the
			// subscription remains.
			PLC.Data.PLC.Work += WorkEx1;
			// Reads MoveOffset right after it is created above; moving these lines before that
			// assignment would read a null reference.
			initialMoveOffset.X = MoveOffset.X[1];
			initialMoveOffset.Y = MoveOffset.Y[1];
			initialMoveOffset.Z = MoveOffset.Z[1];
			// Set last, after every field above has its default value.
			UpDate = true;
		}
}
}
