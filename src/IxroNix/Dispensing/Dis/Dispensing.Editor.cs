using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using IxroNix.YKM;
using YKCat2;

namespace IxroNix.Dispensing.Dis;

/// <summary>
/// 工站上由编辑界面使用的成员：撤消/重做记录、数据库锁、
/// 手动移动到选中点（Go）的目标，以及界面显示用的数值。
/// </summary>
public partial class Dispensing
{
	/// <summary>编辑界面读写程序库时互斥（各工站共用一个库）。</summary>
	public static readonly Mutex db_lock = new Mutex();

	/// <summary>撤消、重做记录：编辑前的整棵程序树（最多 100 条）。</summary>
	public List<TreeListNode> UndoList = new List<TreeListNode>();

	public List<TreeListNode> RedoList = new List<TreeListNode>();

	/// <summary>工站对应的 PLC 程序号（PLC.Manual 等状态表的下标）与单元号。</summary>
	public int ProgramNum;

	public int UnitNum;

	/// <summary>PWM 输出。</summary>
	public List<YK_Pwm> YPdo = new List<YK_Pwm>();

	/// <summary>按步骤记录的标记号表：每步一行，第 0 列为该步开始的标记号。</summary>
	public uint[] MarkData = new uint[0];

	/// <summary>标记号表的列（ColumnCount 为每行的列数）。</summary>
	public DataGridView dataGridView1 = new DataGridView();

	/// <summary>手动移动的目标点（程序坐标）、方式与使用的偏移组。</summary>
	public double Go_X, Go_Y, Go_Z, Go_A, Go_B, Go_C;

	public DJ_Type Go_Type = DJ_Type.NONE;

	public int Go_MoveOffsetSelect;

	private bool go;

	/// <summary>
	/// 按住移动：置真时轴组以最高速度点到点移到目标点（没有目标，即 Go_Type 为 NONE，或工站忙时不动），
	/// 置假时停止轴组。
	/// </summary>
	public bool Go
	{
		get
		{
			return go;
		}
		set
		{
			// Writing the current value again does nothing, so start and stop are sent to the
			// group only on a change.
			if (go == value)
			{
				return;
			}
			if (!value)
			{
				go = false;
				YKE_RESULT_CODE stop = ProCon.YKM_StopGroup(0, GroupIndex, (YKE_STOP_DEC)2);
				IxroNix.Data.PLC.ErrProcess("YKM_StopGroup", stop);
				return;
			}
			// A refused start leaves go false, so the matching release later sends no stop
			// command.
			if (Go_Type == DJ_Type.NONE || Busy)
			{
				return;
			}
			// go is set before the start call and stays true whatever StartGroup returns, so a
			// later release still stops the group.
			go = true;
			DJ_Position target = new DJ_Position();
			target.Position.X = Go_X;
			target.Position.Y = Go_Y;
			target.Position.Z = Go_Z;
			target.A = Go_A;
			target.B = Go_B;
			target.C = Go_C;
			target.Vel = MaxSpeed;
			target.Type = DJ_Type.PTP;
			target.MoveSelect = Go_MoveOffsetSelect;
			Conti_PTP(target, false, 0);
			YKE_RESULT_CODE start = ProCon.YKM_StartGroup(0, GroupIndex);
			IxroNix.Data.PLC.ErrProcess("YKM_StartGroup", start);
		}
	}

	/// <summary>
	/// 点位方向箭头按机型显示的分界：有 C 轴（XYC）起显示方向箭头，有 A 轴（XYZCA）起再显示 Y、Z 方向。
	/// </summary>
	public static class PointMode
	{
		public const TableMode Y = TableMode.XYC;
		public const TableMode Z = TableMode.XYZCA;
	}

	public partial struct DJ_Actuate
	{
		/// <summary>预览计时：剩余的时间（毫秒）或距离，随经过的线段递减。</summary>
		internal double Period;

		/// <summary>预览计时：该动作开始时点胶阀的状态。</summary>
		internal double InitialState;
	}
}
