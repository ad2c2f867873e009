/*
 * Builds and reads tree-list editing nodes for three dispensing program commands, and runs two of
 * them against the owning Dispensing controller. DJ_Altimetry turns its axes and parameters into
 * child nodes bounded by the controller's limits. It also clamps its own coordinates back into
 * those bounds while refreshing the node, and queues straight-line moves plus a delay into a
 * numbered buffer section. DJ_Action maps an action number and ten integer parameters to and from
 * nodes, and on execution selects an entry of Dis.Action. DJ_Array holds grid corner points and
 * counts, and derives per-step increments whose pairing depends on the A-to-B deltas.
 */
using Garretor.Motion.TrajectoryPlanning;
using Garretor.QuintinVision;
using PLC.Control.Main.Language;
using PLC.Data.Main.BaseStructure;
using PLC.DispensingEx;
using PLC.Viewport.Main.Viewport.Chart;
using IxroNix.Control;
using IxroNix.DispensingEx;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using static PLC.DispensingEx.DispensingEx;
using State = PLC.Data.Main.ResPon.State;

namespace PLC.Dispensing.Dis
{
	public partial class Dispensing : PLC.DispensingEx.DispensingEx
	{
		/// <summary>
		/// 高度数据流程指令
		/// </summary>
		public partial struct DJ_Altimetry
		{
			/// <summary>
			/// 转换为 ObjectListView 节点
			/// </summary>
			/// <param name="Dis"></param>
			/// <returns></returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public readonly System.Windows.Forms.TreeListNode ToNode(Dispensing Dis)
			{
				// The parent text shows X, Y and Z rounded to 3 decimals, but the child nodes
				// added below keep the unrounded values.
				System.Windows.Forms.TreeListNode node = new(mR4956lYcE(38398), string.Format(mR4956lYcE(68092),
					mR4956lYcE(63286) + PLC.Dispensing.Dis.Dispensing.CmdMessages.String[21] + mR4956lYcE(12704),
					Math.Round(this.X, 3),
					Math.Round(this.Y, 3),
					Math.Round(this.Z, 3)
				), MyTreeListView.OperationType.CanImport)
				{
					ImageIndex = 21,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
				};
				// X, Y and Z become children 0, 1 and 2, and NodePositionUpdate reads them back by
				// these positions, so this order must not change. Each child gets its value,
				// decimals, maximum and minimum in that argument order. X and Y use the
				// controller's axis limits, while Z uses the altimetry Z limits.
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(8766), mR4956lYcE(8766), this.X, 3, Dis.X_Max, Dis.X_Min, mR4956lYcE(3438)));
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(8728), mR4956lYcE(8728), this.Y, 3, Dis.Y_Max, Dis.Y_Min, mR4956lYcE(3438)));
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(25754), mR4956lYcE(25754), this.Z, 3, Dis.Z_MaxAltimetry, Dis.Z_MinAltimetry, mR4956lYcE(3438)));

				// The rotary children depend on Dis.Mode. XY_A adds A and C at indexes 3 and 4,
				// and XY_AB adds A, B and C at 3, 4 and 5. Any other mode adds none, so the
				// parameter children then follow Z directly. C is bounded 0 to 360 instead of by
				// controller limits.
				switch (Dis.Mode)
				{
					case TableMode.XY_A:
						node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(25760), mR4956lYcE(25760), this.A, 3, Dis.A_Max, Dis.A_Min, mR4956lYcE(25766)));
						node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(8722), mR4956lYcE(8722), this.C, 3, 360, 0, mR4956lYcE(25766)));
						break;
					case TableMode.XY_AB:
						node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(25760), mR4956lYcE(25760), this.A, 3, Dis.A_Max, Dis.A_Min, mR4956lYcE(25766)));
						node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(25776), mR4956lYcE(25776), this.B, 3, Dis.B_Max, Dis.B_Min, mR4956lYcE(25766)));
						node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(8722), mR4956lYcE(8722), this.C, 3, 360, 0, mR4956lYcE(25766)));
						break;
				}
				// The parameter children come after the axis children, so their indexes shift with
				// Mode. Delay takes 0 decimals and a range of 0 to 100000.
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(25848), new Message(mR4956lYcE(2180), mR4956lYcE(25848), mR4956lYcE(29958), mR4956lYcE(30190), mR4956lYcE(30548)).String, this.Delay, 0, 100000, 0, mR4956lYcE(58666)));
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(74084), new Message(mR4956lYcE(74438), mR4956lYcE(74084), mR4956lYcE(74450), mR4956lYcE(74462), mR4956lYcE(74476)).String, this.SavePos, 0, 9999, 0, ""));
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(74102), new Message(mR4956lYcE(74492), mR4956lYcE(74504), mR4956lYcE(74522), mR4956lYcE(74540), mR4956lYcE(74554)).String, this.NG_Goto, 0, 999, 0, ""));
				// FollowArray allows a minimum of -1, which is the value Init assigns.
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(74136), new Message(mR4956lYcE(74642), mR4956lYcE(74654), mR4956lYcE(74682), mR4956lYcE(74702), mR4956lYcE(74718)).String, this.FollowArray, 0, 99, -1, ""));

				// Tolerance keeps 3 decimals within 0.01 to 100, so the 0.2 default set by Init
				// fits.
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(75562), new Message(mR4956lYcE(75584), mR4956lYcE(75562), mR4956lYcE(75592), mR4956lYcE(75604), mR4956lYcE(75612)).String, this.Tolerance, 3, 100, 0.01, mR4956lYcE(3438)));
				return node;
			}

			/// <summary>
			/// 节点位置范围检查
			/// </summary>
			/// <param name="Node"></param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void NodePositionUpdate(System.Windows.Forms.TreeListNode Node, Dispensing Dis)
			{
				// Each coordinate is clamped into the Maximum and Minimum stored on its child,
				// then written to both the struct and the child. Example: X = 250 with a maximum
				// of 200 becomes 200 in both places. The child indexes assume the node was built
				// by ToNode under the same Mode. Because this is a struct method, only the
				// instance it is called on changes.
				if (this.X > Node.Nodes[0].Maximum)
				{
					this.X = Node.Nodes[0].Maximum;
				}
				else if (this.X < Node.Nodes[0].Minimum)
				{
					this.X = Node.Nodes[0].Minimum;
				}
				Node.Nodes[0].Value = this.X;
				if (this.Y > Node.Nodes[1].Maximum)
				{
					this.Y = Node.Nodes[1].Maximum;
				}
				else if (this.Y < Node.Nodes[1].Minimum)
				{
					this.Y = Node.Nodes[1].Minimum;
				}
				Node.Nodes[1].Value = this.Y;
				if (this.Z > Node.Nodes[2].Maximum)
				{
					this.Z = Node.Nodes[2].Maximum;
				}
				else if (this.Z < Node.Nodes[2].Minimum)
				{
					this.Z = Node.Nodes[2].Minimum;
				}
				Node.Nodes[2].Value = this.Z;
				// Only XY_A and XY_AB touch indexes 3 and up; other modes leave the rotary fields
				// and any later children as they are.
				switch (Dis.Mode)
				{
					case TableMode.XY_A:
						if (this.A > Node.Nodes[3].Maximum)
						{
							this.A = Node.Nodes[3].Maximum;
						}
						else if (this.A < Node.Nodes[3].Minimum)
						{
							this.A = Node.Nodes[3].Minimum;
						}
						Node.Nodes[3].Value = this.A;
						// C is copied to its child without clamping, so a value outside 0 to 360
						// passes through unchanged.
						Node.Nodes[4].Value = this.C;
						break;
					case TableMode.XY_AB:
						if (this.A > Node.Nodes[3].Maximum)
						{
							this.A = Node.Nodes[3].Maximum;
						}
						else if (this.A < Node.Nodes[3].Minimum)
						{
							this.A = Node.Nodes[3].Minimum;
						}
						Node.Nodes[3].Value = this.A;
						if (this.B > Node.Nodes[4].Maximum)
						{
							this.B = Node.Nodes[4].Maximum;
						}
						else if (this.B < Node.Nodes[4].Minimum)
						{
							this.B = Node.Nodes[4].Minimum;
						}
						Node.Nodes[4].Value = this.B;
						Node.Nodes[5].Value = this.C;
						break;
				}
				((BrightIdeasSoftware.ObjectListView)Node.TreeView)?.RefreshObject(Node);
			}

			/// <summary>
			/// 初始化
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				// Resets to the defaults ToNode displays: all axes 0, Delay 100, Tolerance 0.2,
				// SavePos and NG_Goto 0, and FollowArray -1.
				this.X = 0;
				this.Y = 0;
				this.Z = 0;
				this.A = 0;
				this.B = 0;
				this.C = 0;
				this.Delay = 100;
				this.NG_Goto = 0;
				this.Tolerance = 0.2;
				this.SavePos = 0;
				this.NG_Goto = 0;
				this.FollowArray = -1;
			}

			/// <summary>
			/// 执行
			/// </summary>
			/// <param name="Section">缓存 ID</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly void Execute(int Section, Dispensing Dis)
			{
				// The target is the stored point plus Dis.GetOffset* and Dis.PositionOffset, with
				// CamPos_Z added to Z only. Example: X = 10, GetOffsetX = 1 and PositionOffset.X =
				// 0.5 give pos.X = 11.5. Calculate.OperationPos then converts it with CCD_Pos[0]
				// into pos1.
				PLC.Data.Main.BaseStructure.XYZPosition pos = default;
				PLC.Data.Main.BaseStructure.XYZPosition pos1 = default;

				pos.X = this.X + Dis.GetOffsetX() + Dis.PositionOffset.X;
				pos.Y = this.Y + Dis.GetOffsetY() + Dis.PositionOffset.Y;
				pos.Z = this.Z + Dis.GetOffsetZ() + Dis.PositionOffset.Z + Dis.CamPos_Z;

				PLC.Data.Main.Calculate.OperationPos(pos, Dis.CCD_Pos[0], ref pos1, default(XYPosition));

				// Dis.LineCmd is a shared controller field that is reused for every queued move.
				// Each Conti_Line call takes its current contents, so fields not set before the
				// first move, such as A, B and C, keep their earlier values.
				Dis.LineCmd.Type = DJ_Type.Line;
				// When the start dot was taught under a different MoveOffset entry than the
				// current one, a move to the start dot is queued first. Its XY is shifted by the
				// start dot's own offset minus the current offset. Example: StartDot X = 50, its
				// offset 5 and the current offset 2 give 53. Z already uses pos1.Z.
				if (Dis.StartDot.MoveSelect != Dis.MoveOffset.Num)
				{
					Dis.LineCmd.Position.X = Dis.StartDot.Position.X + Dis.MoveOffset.X[Dis.StartDot.MoveSelect] - Dis.MoveOffset.X[Dis.MoveOffset.Num];
					Dis.LineCmd.Position.Y = Dis.StartDot.Position.Y + Dis.MoveOffset.Y[Dis.StartDot.MoveSelect] - Dis.MoveOffset.Y[Dis.MoveOffset.Num];
					Dis.LineCmd.Position.Z = pos1.Z;
					// Speed is MoveSpeed taken as a percentage of MaxSpeed; for example, 50 and
					// 400 give 200.
					Dis.LineCmd.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
					Dis.LineCmd.MoveSelect = Dis.MoveOffset.Num;
					Dis.Conti_Line(Dis.LineCmd, false, (uint)Section);
				}
				// The main move reaches the converted target with the stored A, B and C. BufDelay
				// then queues Delay in the same Section, so the pause comes after the moves in
				// that buffer.
				Dis.LineCmd.Position.X = pos1.X;
				Dis.LineCmd.Position.Y = pos1.Y;
				Dis.LineCmd.Position.Z = pos1.Z;
				Dis.LineCmd.A = this.A;
				Dis.LineCmd.B = this.B;
				Dis.LineCmd.C = this.C;
				Dis.LineCmd.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
				Dis.LineCmd.MoveSelect = Dis.MoveOffset.Num;
				Dis.Conti_Line(Dis.LineCmd, false, (uint)Section);

				Dis.BufDelay(this.Delay, (uint)Section);
			}
		}

		/// <summary>
		/// 动作流程指令
		/// </summary>
		public struct DJ_Action
		{
			/// <summary>
			/// 动作编号
			/// </summary>
			public int Num;

			/// <summary>
			/// 参数
			/// </summary>
			public int[] Data;

			/// <summary>
			/// OLV节点转结构体
			/// </summary>
			/// <param name="Node"></param>
			/// <returns></returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(System.Windows.Forms.TreeListNode Node, Dispensing Dis)
			{
				// Data is allocated on first use with 10 slots. The node is read only when its
				// name matches the action node name used by ToNode and it has children; otherwise
				// false is returned and the struct is left as it was.
				if (this.Data == null) this.Data = new int[10];
				if (Node.Name == mR4956lYcE(50384) && Node.Nodes.Count > 0)
				{
					// Init zeroes Num and Data first, so any value whose child is missing reads as
					// 0.
					this.Init();
					foreach (System.Windows.Forms.TreeListNode subNode in Node.Nodes)
					{
						string subName = subNode.Name;
						if (subName == mR4956lYcE(68276))
						{
							this.Num = (int)subNode.Value;
						}
						else if (subName == mR4956lYcE(75406))
						{
							// i counts every child by position. A child is copied only when its
							// name equals the prefix plus that position, so a renamed or reordered
							// child leaves its slot at 0.
							int i = 0;
							foreach (System.Windows.Forms.TreeListNode childNode in subNode.Nodes)
							{
								string childName = mR4956lYcE(75406) + i.ToString();
								if (childNode.Name == childName)
								{
									this.Data[i] = (int)childNode.Value;
								}
								i++;
							}
						}
					}
					// The node text is rebuilt from the new Num. With no ActionMessages strings it
					// uses a formatted generic label with the number; otherwise it appends
					// ActionMessages.String[Num] to the command label.
					if (Dis.ActionMessages.String == null) Node.Text = string.Format(mR4956lYcE(69958), mR4956lYcE(63286) + PLC.Dispensing.Dis.Dispensing.CmdMessages.String[22] + mR4956lYcE(12704), new PLC.Control.Main.Language.Message(mR4956lYcE(69728), mR4956lYcE(69738), mR4956lYcE(69750), mR4956lYcE(69760), mR4956lYcE(69770)).String, this.Num);
					else Node.Text = mR4956lYcE(63286) + PLC.Dispensing.Dis.Dispensing.CmdMessages.String[22] + mR4956lYcE(67972) + Dis.ActionMessages.String[this.Num];
					return true;
				}
				return false;
			}

			/// <summary>
			/// 转换为 ObjectListView 节点
			/// </summary>
			/// <param name="Dis"></param>
			/// <returns></returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public System.Windows.Forms.TreeListNode ToNode(Dispensing Dis)
			{
				if (this.Data == null) this.Data = new int[10];
				// Unlike the altimetry node, this node uses OperationType.None, and its text is
				// formatted from Num the same way ToObj does.
				var node = new System.Windows.Forms.TreeListNode(mR4956lYcE(50384), string.Format(mR4956lYcE(69958), mR4956lYcE(63286) + PLC.Dispensing.Dis.Dispensing.CmdMessages.String[22] + mR4956lYcE(12704), new PLC.Control.Main.Language.Message(mR4956lYcE(69728), mR4956lYcE(69738), mR4956lYcE(69750), mR4956lYcE(69760), mR4956lYcE(69770)).String, this.Num), MyTreeListView.OperationType.None)
				{
					ImageIndex = 22,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
				};
				// Num's child is bounded 0 to Action.Count - 1, so an empty Action list gives a
				// maximum of -1.
				node.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(68276), new PLC.Control.Main.Language.Message(mR4956lYcE(68428), mR4956lYcE(68276), mR4956lYcE(68436), mR4956lYcE(68444), mR4956lYcE(68452)).String, this.Num, 0, Dis.Action.Count - 1, 0, ""));
				var dataNode = new System.Windows.Forms.TreeListNode(mR4956lYcE(75406), new PLC.Control.Main.Language.Message(mR4956lYcE(75516), mR4956lYcE(75406), mR4956lYcE(75524), mR4956lYcE(75534), mR4956lYcE(75544)).String, MyTreeListView.OperationType.None)
				{
					IsNotData = true,
				};
				// Ten children are named with the prefix plus the index, which are the names ToObj
				// matches. Their captions come from ActionDataMessages when it has strings,
				// otherwise from the generic caption plus the index. Each accepts the full int
				// range.
				for (int i = 0; i < 10; i++)
				{
					if (Dis.ActionDataMessages.String == null) dataNode.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(75406) + i.ToString(), new PLC.Control.Main.Language.Message(mR4956lYcE(75516), mR4956lYcE(75406), mR4956lYcE(75524), mR4956lYcE(75534), mR4956lYcE(75544)).String + i.ToString(), this.Data[i], 0, int.MaxValue, int.MinValue, ""));
					else dataNode.Nodes.Add(new System.Windows.Forms.TreeListNode(mR4956lYcE(75406) + i.ToString(), Dis.ActionDataMessages.String[i], this.Data[i], 0, int.MaxValue, int.MinValue, ""));
				}
				node.Nodes.Add(dataNode);
				return node;
			}

			/// <summary>
			/// 初始化
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				// Array.Clear zeroes the existing array in place and keeps its length.
				if (this.Data == null) this.Data = new int[10];
				this.Num = 0;
				Array.Clear(this.Data, 0, this.Data.Length);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly bool Execute(Dispensing Dis)
			{
				// Only a Num within Dis.Action is accepted. That entry becomes CurrentAction and
				// its Flag is set to State.无效. Otherwise nothing changes and false is returned.
				if (Num >= 0 && Num < Dis.Action.Count)
				{
					Dis.CurrentAction = this.Num;
					Dis.Action[this.Num].Flag = Dispensing.State.无效;
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// 多点点胶指令
		/// </summary>
		public partial struct DJ_Array
		{
			/// <summary>
			/// 启用状态
			/// </summary>
			public bool[,] Enables;

			/// <summary>
			/// 点胶程序相对顶点补偿
			/// </summary>
			public XYZ[,] Offset;

			/// <summary>
			/// 编号
			/// </summary>
			public int Num;

			/// <summary>
			/// 弓字型
			/// </summary>
			public bool IsBowShape;

			/// <summary>
			/// X方向数量
			/// </summary>
			public int X_Count;

			/// <summary>
			/// Y方向数量
			/// </summary>
			public int Y_Count;

			/// <summary>
			/// Z方向数量
			/// </summary>
			public int Z_Count;

			/// <summary>
			/// Z方向上升距离
			/// </summary>
			public double Z_Offset;

			/// <summary>
			/// 胶水再启动延时
			/// </summary>
			public int FirstDelay;

			/// <summary>
			/// 胶水停止延时
			/// </summary>
			public int Delay;

			/// <summary>
			/// X方向最后点
			/// </summary>
			public XYPosition A;

			/// <summary>
			/// Y方向起始点
			/// </summary>
			public XYPosition B;

			/// <summary>
			/// 对角线另一点
			/// </summary>
			public XYPosition C;

			/// <summary>
			/// 视觉程序号
			/// </summary>
			public int VisionInt;

			/// <summary>
			/// 测高程序号
			/// </summary>
			public int AltimetryInt;

			/// <summary>
			/// 视觉相机标定程序号
			/// </summary>
			public int VisionCalInt;

			/// <summary>
			/// 高度范围修正标定视觉(2D相机)程序号
			/// </summary>
			public int AltimetryCalInt;

			/// <summary>
			/// X方向计数
			/// </summary>
			internal int X_Index;

			/// <summary>
			/// Y方向计数
			/// </summary>
			internal int Y_Index;

			/// <summary>
			/// Z方向计数
			/// </summary>
			internal int Z_Index;

			internal int ProcessIndex;

			internal int ProcessCount;

			internal XYZPosition ProcessPosition;

			internal bool ProcessFlag;

			/// <summary>
			/// X方向每次递增长度
			/// </summary>
			public readonly XYPosition X_Offset
			{
				// Per-step increment along the first grid direction. In XY_Sort this is (B - A) /
				// X_Count; otherwise it is (C - A) / X_Count. A count of zero or less yields (0,
				// 0). Example: A = (0, 0), B = (100, 2) and X_Count = 4 give XY_Sort and an
				// increment of (25, 0.5).
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					XYPosition result = default;
					if (this.Mode == ArrayMode.XY_Sort)
					{
						if (this.X_Count > 0)
						{
							result.X = (this.B.X - this.A.X) / this.X_Count;
							result.Y = (this.B.Y - this.A.Y) / this.X_Count;
						}
					}
					else if (this.X_Count > 0)
					{
						result.X = (this.C.X - this.A.X) / this.X_Count;
						result.Y = (this.C.Y - this.A.Y) / this.X_Count;
					}
					return result;
				}
			}

			/// <summary>
			/// Y方向每次递增长度
			/// </summary>
			public readonly XYPosition Y_Offset
			{
				// Mirrors X_Offset with the corners swapped: XY_Sort uses (C - A) / Y_Count,
				// otherwise (B - A) / Y_Count. A count of zero or less yields (0, 0).
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					XYPosition result = default;
					if (this.Mode == ArrayMode.XY_Sort)
					{
						if (this.Y_Count > 0)
						{
							result.X = (this.C.X - this.A.X) / this.Y_Count;
							result.Y = (this.C.Y - this.A.Y) / this.Y_Count;
						}
					}
					else if (this.Y_Count > 0)
					{
						result.X = (this.B.X - this.A.X) / this.Y_Count;
						result.Y = (this.B.Y - this.A.Y) / this.Y_Count;
					}
					return result;
				}
			}

			/// <summary>
			/// Mode is XY_Sort when the A-to-B X distance is at least the Y distance, so ties go to
			/// XY_Sort. Example: A = (0, 0) and B = (3, -5) give 3 &lt; 5, so YX_Sort.
			/// </summary>
			public readonly ArrayMode Mode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (Math.Abs(this.B.X - this.A.X) >= Math.Abs(this.B.Y - this.A.Y))
					{
						return ArrayMode.XY_Sort;
					}
					return ArrayMode.YX_Sort;
				}
			}
		}
	}
}
