using System;
using static IxroNix.Control.Main.Language;
using IxroNix.Data.Main.BaseStructure;

namespace IxroNix.Dispensing.Dis
{
	public partial class Dispensing
	{
		/// <summary>指令标题的前缀与后缀（与 CmdMessages 组成指令的显示文字）。</summary>
		internal static readonly string Commandpre = App.PexiJkYfUT(101924);
		internal static readonly string CommandTail = App.PexiJkYfUT(31800);

		/// <summary>参数节点的名称与空单位。</summary>
		internal const string DataMessage = "Data";
		internal const string None = "";

		// 运行状态：路径已开始（DJ_Start 到 DJ_End 之间）、上一段为平滑段、已到主程序结束
		internal bool pathStarted, smoothMotion, programEndReached;

		// 视觉、测高结果的保存位置，AOI/动作的序号与视觉模板号，出错时所在的阵列
		internal int savePosIndex, taskIndex, templateNum, arrayIndex;

		/// <summary>子程序调用的偏移（DJ_CallSub 设定，DJ_SubEnd 清除）。</summary>
		internal XYZPosition CurrOffset;

		/// <summary>调用子程序的行，子程序结束后从其下一行继续；-1 为没有调用。</summary>
		internal int SubID = -1;

		internal int ContinueIndex, IsStop, D_S_P_Index;

		internal bool IsStepping;

		internal DJ_Position StepState;

		// 各指令计算目标点时使用的点位
		internal DJ_Position MoveDot, CurrPosition, EndDot, MoveParam, DJ, CurrDot, LastLine, lastDot;

		/// <summary>当前胶阀指令（GroupLine 取其胶阀）。</summary>
		internal DJ_Actuate CurrActuate;

		/// <summary>最后一段路径（DJ_End 的回拉沿此路径），与飞拍的拍照线段。</summary>
		internal EndObj LastSegment, FlyXY;

		// 事件 MarkChange、GroupLineStart、GroupLineEnd、FlyVisionStart、FlyVisionEnd、CalculateComplete 的委托
		private MarkChangeEventHandler markChangeHandler;
		internal GroupLineStartEventHandler groupLineStartHandler;
		internal GroupLineEndEventHandler groupLineEndHandler;
		internal FlyVisionStartEventHandler flyVisionStartHandler;
		internal FlyVisionEndEventHandler flyVisionEndHandler;
		internal CalculateCompleteEventHandler calculateCompleteHandler;

		/// <summary>
		/// 各语言的名称表（各语言同用一张）：指令名按指令序号（ImageIndex）排列；
		/// 选项表取其枚举的名称，按值排列。
		/// </summary>
		static Dispensing()
		{
			// The six language fields all hold the same array, so changing an element through any
			// one of them changes it for every language.
			CmdStr = CmdStrE = CmdStrJ = CmdStrK = CmdStrV = CmdStrT = new string[]
			{
				"INIT", "SetMove", "Move", "Start", "End", "Line", "Lines", "GroupLine", "Dot", "Delay", "Actuate", "Out", "In",
				"AxisWait", "Arc.Pass", "Arc.Cen", "Curve", "AxisRun", "Vision", "Calculate", "AOI", "Altimetry", "Action", "Array",
				"ArrayFollow", "ArrayEnd", "Goto", "Pause", "Sub", "SubEnd", "CallSub", "ProEnd", "Clear", "DotParameter",
				"BackParameter", "LineSpeed", "Label", "FlyVision"
			};
			// This runs after the assignment above so that Messages receives the filled arrays;
			// each option table below follows the same order.
			CmdMessages = new Messages(CmdStr, CmdStrE, CmdStrJ, CmdStrK, CmdStrV, CmdStrT);
			ArrayModeStr = ArrayModeStrE = ArrayModeStrJ = ArrayModeStrK = ArrayModeStrV = ArrayModeStrT = NamesByValue<ArrayMode>();
			ArrayModeMessages = new Messages(ArrayModeStr, ArrayModeStrE, ArrayModeStrJ, ArrayModeStrK, ArrayModeStrV, ArrayModeStrT);
			DataInitStr = DataInitStrE = DataInitStrJ = DataInitStrK = DataInitStrV = DataInitStrT = NamesByValue<DataInit_Type>();
			DataInitMessages = new Messages(DataInitStr, DataInitStrE, DataInitStrJ, DataInitStrK, DataInitStrV, DataInitStrT);
			BacktrackTypeStr = BacktrackTypeStrE = BacktrackTypeStrJ = BacktrackTypeStrK = BacktrackTypeStrV = BacktrackTypeStrT = NamesByValue<Main.Trajectory.BacktrackType>();
			BacktrackMessages = new Messages(BacktrackTypeStr, BacktrackTypeStrE, BacktrackTypeStrJ, BacktrackTypeStrK, BacktrackTypeStrV, BacktrackTypeStrT);
			CmpareModeStr = CmpareModeStrE = CmpareModeStrJ = CmpareModeStrK = CmpareModeStrV = CmpareModeStrT = NamesByValue<YKM.Group.GROUP_COMPARE_MODE>();
			CmpareModeMessages = new Messages(CmpareModeStr, CmpareModeStrE, CmpareModeStrJ, CmpareModeStrK, CmpareModeStrV, CmpareModeStrT);
			CalculateModeStr = CalculateModeStrE = CalculateModeStrJ = CalculateModeStrK = CalculateModeStrV = CalculateModeStrT = NamesByValue<IxroNix.Data.PLC.CalculateMode>();
			CalculateModeMessages = new Messages(CalculateModeStr, CalculateModeStrE, CalculateModeStrJ, CalculateModeStrK, CalculateModeStrV, CalculateModeStrT);
		}

		/// <summary>枚举的名称，下标为其值（同值的名称取一个）。</summary>
		private static string[] NamesByValue<T>()
		{
			int count = 0;
			foreach (object v in Enum.GetValues(typeof(T)))
			{
				// The length is the largest value plus one, so names can be indexed by value. For
				// example, values 0, 1 and 3 give a length of 4. Negative values get no slot, and
				// an enum without values gives an empty array.
				count = Math.Max(count, Convert.ToInt32(v) + 1);
			}
			string[] names = new string[count];
			for (int i = 0; i < count; i++)
			{
				// Enum.GetName returns null for a value that has no name, so gaps such as 2 in
				// that example become empty strings. For a value shared by several names, it
				// returns only one of them.
				names[i] = Enum.GetName(typeof(T), i) ?? "";
			}
			return names;
		}

		/// <summary>阵列的当前偏移之和。</summary>
		public override double GetOffsetX() => SumArrayOffsetX();

		public override double GetOffsetY() => SumArrayOffsetY();

		public override double GetOffsetZ() => SumArrayOffsetZ();

		/// <summary>
		/// 运行中的位置：当前行 Index、S[1] 从其继续的行 ResumeIndex、正在处理的视觉指令 Vision。
		/// </summary>
		internal sealed partial class RunState
		{
			public Dispensing Owner;

			public int Index;

			public int ResumeIndex;

			public DJ_Vision Vision;
		}
	}
}
