/*
 * Holds the state of one dispensing group: travel limits, array and subroutine bookkeeping, run
 * flags, and the run thread and controller group it drives. The constructor numbers each instance
 * from the static Dis list, opens or creates a named mutex for that group, hooks the PLC Work
 * event and records a starting offset. Busy and the valve and vision flags read the controller's
 * Bit_Base entry at GroupIndex, so they reflect live hardware state. Writing false to Busy clears
 * those bits and, when Mode's value is at most 1, stops the group on the controller. CurMark
 * drives OnRunStart and OnMarkChange as the run advances.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using static IxroNix.Control.Main.Language;
using IxroNix.Data;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Dispensing;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Main.Camera;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using YKCat2;

namespace IxroNix.Dispensing.Dis;

public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
{
	public static IxroNix.Dispensing.Main.Dis_db Dis_db = new IxroNix.Dispensing.Main.Dis_db("Dis_DB", 1);

	/// <summary>
	/// A new instance takes its GroupIndex from this list's count at construction, so indices run
	/// consecutively only if each instance is added here before the next is built.
	/// </summary>
	public static List<Dispensing> Dis = new List<Dispensing>();

	public DisForm DisForm;

	public DisTreeListView TreeView;

	/// <summary>
	/// Mark at which OnRunStart should fire; -1 disarms it, and only values above 0 arm it (see
	/// CurMark).
	/// </summary>
	private int _runStartMark = -1;

	public My_Default DefaultValue;

	private int _curMark = -1;

	public string Name = "";

	public bool IsRetry;

	public bool ImportEn;

	public int ClearCount;

	public bool ClearRun;

	public bool Obj_UpdateEN = true;

	private byte _editNum;

	public List<int> FollowDis = new List<int>();

	public string Remarks = "";

	public List<Work_Class> AOI = new List<Work_Class>();

	public List<Work_Class> Action = new List<Work_Class>();

	public bool Man_AxisX_Negate;

	public bool Man_AxisY_Negate;

	/// <summary>
	/// X, Y and each Z pair below default to ±2000, while A and B default to the range 0 to 90.
	/// </summary>
	public double X_Max = 2000.0;

	public double X_Min = -2000.0;

	public double Y_Max = 2000.0;

	public double Y_Min = -2000.0;

	public double Z_Max = 2000.0;

	public double Z_Min = -2000.0;

	public double Z_MaxEnd = 2000.0;

	public double Z_MinEnd = -2000.0;

	public double Z_MaxDotEnd = 2000.0;

	public double Z_MinDotEnd = -2000.0;

	public double Z_MaxDis = 2000.0;

	public double Z_MinDis = -2000.0;

	public double Z_MaxVision = 2000.0;

	public double Z_MinVision = -2000.0;

	public double Z_MaxAOI = 2000.0;

	public double Z_MinAOI = -2000.0;

	public double Z_MaxAltimetry = 2000.0;

	public double Z_MinAltimetry = -2000.0;

	public double A_Max = 90.0;

	public double A_Min;

	public double B_Max = 90.0;

	public double B_Min;

	private double _maxSpeed = 500.0;

	public double NeedleLength;

	public double AxisC_StartAngle;

	private double _machinePrecision;

	public XYZPosition OriginOffset;

	public List<object> Continue_Obj = new List<object>();

	internal XYZCPosition CurrentXYZC;

	public List<DJ_Array> DJArray = new List<DJ_Array>();

	public List<DJ_Sub> DJSub = new List<DJ_Sub>();

	private int _runIndex;

	public Barrier Barrier;

	public static YKE_AXIS_COMPARE_TYPE CmpType;

	public static YKE_GROUP_PWM_MODE PwmType;

	/// <summary>
	/// Static, so each constructor overwrites it and it holds the mutex of the most recently built
	/// group.
	/// </summary>
	internal static Mutex GroupMutex;

	public readonly bool[] S = new bool[15];

	private bool _flagRun;

	private bool _flagPause;

	private bool _flagStop;

	public DJ_Init DJINIT;

	public DJ_Position StartDot;

	internal DJ_Position CurrentDot;

	internal RunState RunContext;

	private int _dotIndex;

	internal readonly List<DJ_ArrayEnd> _arrayEnds = new List<DJ_ArrayEnd>();

	internal readonly List<DJ_SubEnd> _subEnds = new List<DJ_SubEnd>();

	/// <summary>
	/// Fixed at 100 entries, so loop indexes outside 0 to 99 throw.
	/// </summary>
	internal readonly int[] LoopCounts = new int[100];

	internal readonly List<TreeListNode> ArrayNodes = new List<TreeListNode>();

	internal readonly List<TreeListNode> SubNodes = new List<TreeListNode>();

	private XYZPosition _savedPosition;

	private ushort _commandCount;

	private int _startIndex;

	private int _endIndex;

	private DJ_Actuate _actuate;

	private Thread _runThread;

	public TreeListNode DataRow = new TreeListNode();

	/// <summary>
	/// Fixed capacity of 10000 entries, allocated with each instance.
	/// </summary>
	public XYZ_XpYpZpCp_Position[] CCD_Pos_List = new XYZ_XpYpZpCp_Position[10000];

	public XYPosition RotateCenPos;

	internal bool[] _outputStates;

	public int CurrIndex;

	public Messages MoveOffsetMessages = new Messages(new string[2] { "手动偏移", "Man.Offset" }, new string[2] { "运动偏移", "Run.Offset" }, new string[2] { "整体偏移", "Whole.Offset" }, new string[2] { "Null", "Null" }, new string[2] { "视觉偏移", "Vision.Offset" }, new string[2] { "指定位置对齐偏移", "Offset Align the Specified Position" });

	public static string[] ArrayModeStr;

	public static string[] ArrayModeStrE;

	public static string[] ArrayModeStrJ;

	public static string[] ArrayModeStrK;

	public static string[] ArrayModeStrV;

	public static string[] ArrayModeStrT;

	public static Messages ArrayModeMessages;

	public static string[] DataInitStr;

	public static string[] DataInitStrE;

	public static string[] DataInitStrJ;

	public static string[] DataInitStrK;

	public static string[] DataInitStrV;

	public static string[] DataInitStrT;

	public static Messages DataInitMessages;

	public static string[] CmdStr;

	public static string[] CmdStrE;

	public static string[] CmdStrJ;

	public static string[] CmdStrK;

	public static string[] CmdStrV;

	public static string[] CmdStrT;

	public static Messages CmdMessages;

	public static string[] BacktrackTypeStr;

	public static string[] BacktrackTypeStrE;

	public static string[] BacktrackTypeStrJ;

	public static string[] BacktrackTypeStrK;

	public static string[] BacktrackTypeStrV;

	public static string[] BacktrackTypeStrT;

	public static Messages BacktrackMessages;

	public static string[] CmpareModeStr;

	public static string[] CmpareModeStrE;

	public static string[] CmpareModeStrJ;

	public static string[] CmpareModeStrK;

	public static string[] CmpareModeStrV;

	public static string[] CmpareModeStrT;

	public static Messages CmpareModeMessages;

	public static string[] CalculateModeStr;

	public static string[] CalculateModeStrE;

	public static string[] CalculateModeStrJ;

	public static string[] CalculateModeStrK;

	public static string[] CalculateModeStrV;

	public static string[] CalculateModeStrT;

	public static Messages CalculateModeMessages;

	private XYZPosition _initialRunOffset;

	public int CurMark
	{
		get
		{
			return _curMark;
		}
		private set
		{
			// Assigning the current value is a no-op, so neither handler runs.
			if (_curMark != value)
			{
				_curMark = value;
				// One-shot trigger: with _runStartMark 5, moving CurMark from 3 to 5 disarms it to
				// -1 before calling OnRunStart once, then OnMarkChange runs; later changes call
				// only OnMarkChange.
				if (_runStartMark > 0 && CurMark >= _runStartMark)
				{
					_runStartMark = -1;
					OnRunStart();
				}
				OnMarkChange();
			}
		}
	}

	public byte EditNum
	{
		get
		{
			return _editNum;
		}
		set
		{
			// Values not below base.SubNo are ignored silently; with SubNo 4, 3 is stored and 4
			// leaves EditNum unchanged.
			if (_editNum != value && value < base.SubNo)
			{
				_editNum = value;
			}
		}
	}

	public double MaxSpeed
	{
		get
		{
			return _maxSpeed;
		}
		set
		{
			// Speeds under 10 are dropped without error, keeping the previous value (500 by
			// default).
			if (value >= 10.0)
			{
				_maxSpeed = value;
			}
		}
	}

	public double MachinePrecision => _machinePrecision;

	public unsafe bool Busy
	{
		get
		{
			// Without a run thread the group counts as idle, whatever the controller bits say.
			if (_runThread == null)
			{
				return false;
			}
			// True while the run thread lives or the controller still flags the group Busy or
			// RunEn, so it can stay true after the thread ends.
			return _runThread.IsAlive || IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy || IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].RunEn;
		}
		set
		{
			// Only a write of false while the run thread is alive or the controller reports the
			// group busy has an effect; writing true, or false with neither, does nothing.
			if (_runThread == null || value || !(_runThread.IsAlive || IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy))
			{
				return;
			}
			// RunEn is cleared with Busy because the getter also reports busy on RunEn; the guard
			// above, though, tests only thread liveness and Busy, so a group flagged by RunEn
			// alone is left as is.
			IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
			IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].RunEn = false;
			if ((int)base.Mode <= 1)
			{
				// The result code is handed to ErrProcess rather than checked here.
				YKE_RESULT_CODE resultCode = YKCat2.ProCon.YKM_StopGroup(0, GroupIndex, (YKE_STOP_DEC)2);
				IxroNix.Data.PLC.ErrProcess("YKM_StopGroup", resultCode, true, null);
			}
		}
	}

	/// <summary>
	/// Sums CurrOffset.X over every nested array, e.g. offsets 10 and 2.5 give 12.5; an empty
	/// DJArray gives 0. The Y and Z sums below work the same way.
	/// </summary>
	private double SumArrayOffsetX()
	{
		double num = 0.0;
		if (DJArray.Count > 0)
		{
			for (int i = 0; i < DJArray.Count; i++)
			{
				num += DJArray[i].CurrOffset.X;
			}
		}
		return num;
	}

	private double SumArrayOffsetY()
	{
		double num = 0.0;
		if (DJArray.Count > 0)
		{
			for (int i = 0; i < DJArray.Count; i++)
			{
				num += DJArray[i].CurrOffset.Y;
			}
		}
		return num;
	}

	private double SumArrayOffsetZ()
	{
		double num = 0.0;
		if (DJArray.Count > 0)
		{
			for (int i = 0; i < DJArray.Count; i++)
			{
				num += DJArray[i].CurrOffset.Z;
			}
		}
		return num;
	}

	public unsafe bool ValveEN
	{
		get
		{
			// Read from the controller table on each access, not cached; OnlyVision and VisionMan
			// below do the same.
			return IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].ValveEN;
		}
	}

	public unsafe bool OnlyVision
	{
		get
		{
			return IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].OnlyVision;
		}
	}

	public unsafe bool VisionMan
	{
		get
		{
			return IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].VisionMan;
		}
	}

	public event VisionCompleteEventHandler VisionComplete;

	public event PathChangeEventHandler PathChange;

	public event MoveOffsetChangeEventHandler MoveOffsetChange;

	public event GetAltimetryEventHandler GetAltimetry;

	public event DisStartEventHandler DisStart;

	public event DisCompleteEventHandler DisComplete;

	public event RunStartEventHandler RunStart;

	public event RunStopEventHandler RunStop;

	public Dispensing()
	{
		// Example: with Dis.Count 2 and StartNum 1 this group gets index 3.
		base.GroupIndex = (uint)(Dis.Count + StartNum);
		// The thread is created but not started here, so IsAlive stays false until it is started.
		_runThread = new Thread(RunProgram);
		MoveOffset = new MoveOffsetPosition((IxroNix.DispensingEx.DispensingEx)this, 2);
		// The name embeds the group index, so every instance or process using that index shares
		// one system mutex; a new unowned one is created only when none exists yet.
		if (!Mutex.TryOpenExisting("IXRONIX.DISPENSING.DIS.DIS.GROUP." + base.GroupIndex, out GroupMutex))
		{
			GroupMutex = new Mutex(false, "IXRONIX.DISPENSING.DIS.DIS.GROUP." + base.GroupIndex);
		}
		// A static event, so the PLC keeps a reference to this instance while it stays subscribed.
		IxroNix.Data.PLC.Work += WorkEx1;
		// Captures index 1 of MoveOffset's X, Y and Z as they stand right after MoveOffset is
		// built.
		_initialRunOffset.X = MoveOffset.X[1];
		_initialRunOffset.Y = MoveOffset.Y[1];
		_initialRunOffset.Z = MoveOffset.Z[1];
		base.NumChange += delegate
		{
			// Physical axis offsets are reapplied on each NumChange only when Mode's value exceeds
			// 1.
			if ((int)base.Mode > 1)
			{
				base.Set_Inv_PhyAxis_Offset();
			}
		};
		// Set last, after the handlers and offsets are in place.
		base.UpDate = true;
	}
}
