/*
 * Turns an editor request into a new command in the dispensing program tree, after asking the user
 * to confirm in a five-language message box. AddCmd picks a command class from the DJ_Type value
 * and builds it with default settings. For most motion-type commands, it seeds the coordinates
 * from GetPosition(SelectionPosition). It then shares one sequence with the rest of the partial
 * DisEdit control: ResetTreeView, insert under treeView1.Nodes[0], write a log entry through
 * Base.AddLog, and make the new node the selected one. The state it shares is SelectionPosition,
 * treeView1, Dis and LogName.
 */
using PLC.Control.Main;
using PLC.Dispensing;
using PLC.DispensingEx;
using System;
using System.Windows.Forms;
using DJ_Type = PLC.DispensingEx.DispensingEx.DJ_Type;

namespace PLC.Dispensing.Dis
{
	public partial class DisEdit : UserControl
	{
		/// <summary>
		/// Inserts one new command of kind dJ_Type directly below the selected child of the first
		/// root node. Every case keeps the same order: construct, initialise, optionally seed
		/// coordinates, ResetTreeView, Insert, AddLog, select. A new case should keep that order,
		/// because the log and the selection read the node back by index after the insert.
		/// </summary>
		private void AddCmd(DJ_Type dJ_Type)
		{
			// CmdMessages.String is indexed by the enum's integer value, so it needs an entry for
			// every DJ_Type that can reach this method. The same text is given in five languages
			// to Language.Message. Any result other than OK, including closing the box, leaves the
			// tree as it was.
			if (Control.Main.Language.MessageBox_Show(this.FindForm(), new Control.Main.Language.Message("添加[" + CmdMessages.String[(int)dJ_Type] + "]指令",
				"A[" + CmdMessages.String[(int)dJ_Type] + "]命令に追加する", "Insert [" + CmdMessages.String[(int)dJ_Type] + "] command",
				"Aggiungi [" + CmdMessages.String[(int)dJ_Type] + "] comando", "Einfügen [" + CmdMessages.String[(int)dJ_Type] + "] Befehl"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
			{
				// On this cancel path no command object is built and nothing is logged.
				return;
			}
			// Each case ends with return or break, and both end the method because no code follows
			// the switch. A DJ_Type with no case here passes the confirmation but inserts nothing
			// and logs nothing.
			switch (dJ_Type)
			{
				// DJ_Init receives Dis in Init, unlike most cases, which call Init() with no
				// argument. It gets no coordinates from the selection.
				case DJ_Type.初始化:
					{
						DJ_Init p = new DJ_Init();
						p.Init(Dis);
						// ResetTreeView runs before the insertion in every case, so whatever it
						// resets is done before the node collection changes.
						ResetTreeView(treeView1);
						// The new node goes at SelectionPosition + 1, directly after the selected
						// command. For example, with SelectionPosition 2 the node lands at index
						// 3, and the node that was at index 3 shifts to 4.
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						// The log reads Nodes[SelectionPosition + 1] after the Insert, so the name
						// it records is the new node's name. If this line moved above the Insert,
						// it would log the neighbour that held that index before. The arguments
						// are the login name, LogName, the index, the root node's name and the new
						// node's name, in that order, to fill the placeholders of the
						// Language.Menu(51) format string.
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						// Makes the freshly inserted node the selected object, reading it back by
						// the same index used for the insert.
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_SetMoveSelect uses Init() with no argument and copies no coordinates.
				case DJ_Type.置选择:
					{
						DJ_SetMoveSelect p = new DJ_SetMoveSelect();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				case DJ_Type.移动:
					{
						DJ_Move p = new DJ_Move();
						p.Init();
						// GetPosition(SelectionPosition) gives the point the new command starts
						// with. X, Y and Z come from current.Position, while A, B and C come from
						// current itself. A new DJ_Move therefore starts on the point reported for
						// the selected position, not at whatever Init() set.
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						// The rotary values are copied separately because they sit on DJ_Position
						// directly rather than inside its Position member.
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Start is seeded the same way as DJ_Move: all six values come from the
				// selected position.
				case DJ_Type.起点:
					{
						DJ_Start p = new DJ_Start();
						p.Init();
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_End, like DJ_Init, takes Dis in Init and gets no coordinates from the
				// selection.
				case DJ_Type.终点:
					{
						DJ_End p = new DJ_End();
						p.Init(Dis);
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Line copies all six values from the selected position, so it starts at that
				// point until the user edits it.
				case DJ_Type.直线:
					{
						DJ_Line p = new DJ_Line();
						p.Init();
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// This case builds a DJ_Lines, whose points live in a Position list rather than in
				// X/Y/Z members.
				case DJ_Type.一阶贝塞尔:
					{
						DJ_Lines p = new DJ_Lines();
						p.Init();
						// A blank XYZABCPosition is added, and then index 0 is edited. That is the
						// added entry only when Position is empty after Init(). If Init() put
						// entries there, the first of those would be overwritten instead.
						p.Position.Add(new Data.Main.BaseStructure.XYZABCPosition());
						var position = p.Position[0];
						DJ_Position current = GetPosition(SelectionPosition);
						position.X = current.Position.X;
						position.Y = current.Position.Y;
						position.Z = current.Position.Z;
						position.A = current.A;
						position.B = current.B;
						position.C = current.C;
						// The edited local is stored back at index 0. If XYZABCPosition is a value
						// type, changes to the local alone would never reach the list.
						p.Position[0] = position;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_GroupLine takes only X, Y and Z from the selection for its Start. A, B and C
				// stay as Init() left them.
				case DJ_Type.直线组:
					{
						DJ_GroupLine p = new DJ_GroupLine();
						p.Init();
						var start = p.Start;
						var end = p.End;
						DJ_Position current = GetPosition(SelectionPosition);
						start.X = current.Position.X;
						start.Y = current.Position.Y;
						start.Z = current.Position.Z;
						// End is placed 10 along X from Start, with Y and Z unchanged, so the
						// group line starts with a non-zero length. For example, a current point
						// of (50, 20, 5) gives Start (50, 20, 5) and End (60, 20, 5).
						end.X = start.X + 10;
						end.Y = start.Y;
						end.Z = start.Z;
						// Start and End were read into locals, edited and now assigned back.
						// Without these two assignments, the edits would be lost if the members
						// are value types.
						p.Start = start;
						p.End = end;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Dot copies all six values from the selected position, so the dot is placed
				// where that position is.
				case DJ_Type.点:
					{
						DJ_Dot p = new DJ_Dot();
						p.Init();
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Delay uses ToNode() with no Dis and no coordinates. It leaves through break,
				// which ends the method just as return does.
				case DJ_Type.延时:
					{
						DJ_Delay p = new DJ_Delay();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
						break;
					}
				// DJ_Actuate uses Init() and ToNode(Dis). Its break sits inside the braces, with
				// the same effect as the cases that return.
				case DJ_Type.执行:
					{
						DJ_Actuate p = new DJ_Actuate();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
						break;
					}
				// DJ_Out uses Init() and ToNode(Dis) and takes no coordinates. Its break sits
				// after the closing brace.
				case DJ_Type.输出:
					{
						DJ_Out p = new DJ_Out();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					break;
				// DJ_In follows the same pattern as DJ_Out, including leaving through break.
				case DJ_Type.输入:
					{
						DJ_In p = new DJ_In();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					break;
				// DJ_AxisWait gets default settings only and no position from the selection.
				case DJ_Type.轴等待:
					{
						DJ_AxisWait p = new DJ_AxisWait();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Arc_Pass takes its start point from the selection and then derives its Pass
				// point from that start.
				case DJ_Type.圆弧中点:
					{
						DJ_Arc_Pass p = new DJ_Arc_Pass();
						p.Init();
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						// Pass is offset by 1 in X and Y and keeps the same Z, so it never
						// coincides with the start point. For example, a start of (50, 20, 5)
						// gives a Pass of (51, 21, 5).
						p.Pass.X = p.X + 1;
						p.Pass.Y = p.Y + 1;
						p.Pass.Z = p.Z + 0;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Arc_Cen takes its start point from the selection, like DJ_Arc_Pass, but
				// derives a Cen point instead.
				case DJ_Type.圆弧圆心:
					{
						DJ_Arc_Cen p = new DJ_Arc_Cen();
						p.Init();
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						// Cen is set to X + 1 and Y + 1, for example (51, 21) for a start of (50,
						// 20). Cen.Z is not assigned here, so it keeps whatever Init() gave it.
						p.Cen.X = p.X + 1;
						p.Cen.Y = p.Y + 1;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Curve seeds its first list entry exactly as the DJ_Lines case does, with the
				// same index 0 rule and the same write-back.
				case DJ_Type.曲线:
					{
						DJ_Curve p = new DJ_Curve();
						p.Init();
						p.Position.Add(new Data.Main.BaseStructure.XYZABCPosition());
						var position = p.Position[0];
						DJ_Position current = GetPosition(SelectionPosition);
						position.X = current.Position.X;
						position.Y = current.Position.Y;
						position.Z = current.Position.Z;
						position.A = current.A;
						position.B = current.B;
						position.C = current.C;
						p.Position[0] = position;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_AxisRun gets default settings only, with no coordinates from the selection.
				case DJ_Type.轴动:
					{
						DJ_AxisRun p = new DJ_AxisRun();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Vision copies all six values from the selected position.
				case DJ_Type.视觉:
					{
						DJ_Vision p = new DJ_Vision();
						p.Init();
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Calculate uses ToNode() without Dis.
				case DJ_Type.计算:
					{
						DJ_Calculate p = new DJ_Calculate();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_AOI copies all six values from the selected position, like DJ_Vision.
				case DJ_Type.区域:
					{
						DJ_AOI p = new DJ_AOI();
						p.Init();
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Altimetry also copies all six values from the selected position.
				case DJ_Type.高度:
					{
						DJ_Altimetry p = new DJ_Altimetry();
						p.Init();
						DJ_Position current = GetPosition(SelectionPosition);
						p.X = current.Position.X;
						p.Y = current.Position.Y;
						p.Z = current.Position.Z;
						p.A = current.A;
						p.B = current.B;
						p.C = current.C;
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Action uses Init() and ToNode(Dis) and takes no coordinates.
				case DJ_Type.动作:
					{
						DJ_Action p = new DJ_Action();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Array is inserted alone. This method adds no matching DJ_ArrayFollow or
				// DJ_ArrayEnd, so each of those has to be added through its own call.
				case DJ_Type.阵列起始:
					{
						DJ_Array p = new DJ_Array();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_ArrayFollow uses ToNode() without Dis and is inserted on its own.
				case DJ_Type.阵列跟随:
					{
						DJ_ArrayFollow p = new DJ_ArrayFollow();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_ArrayEnd uses ToNode() without Dis, and like DJ_Array it is added
				// independently of the other array commands.
				case DJ_Type.阵列结束:
					{
						DJ_ArrayEnd p = new DJ_ArrayEnd();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Goto uses Init() and ToNode() without Dis.
				case DJ_Type.跳转:
					{
						DJ_Goto p = new DJ_Goto();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Pause uses Init() and ToNode() without Dis.
				case DJ_Type.暂停:
					{
						DJ_Pause p = new DJ_Pause();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Sub uses Init() and ToNode(). This method adds no DJ_SubEnd with it.
				case DJ_Type.子程序段:
					{
						DJ_Sub p = new DJ_Sub();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// No Init call here. DJ_SubEnd is inserted with only the state its constructor
				// gives it.
				case DJ_Type.段返回:
					{
						DJ_SubEnd p = new DJ_SubEnd();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_CallSub passes Dis to ToNode, unlike DJ_Sub.
				case DJ_Type.子程序调用:
					{
						DJ_CallSub p = new DJ_CallSub();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_ProEnd, like DJ_SubEnd, skips Init and is inserted as constructed.
				case DJ_Type.程序返回:
					{
						DJ_ProEnd p = new DJ_ProEnd();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Clear uses Init() and ToNode() without Dis.
				case DJ_Type.量体复归:
					{
						DJ_Clear p = new DJ_Clear();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_DotParameter is one of the few commands whose Init takes Dis. It passes Dis
				// to ToNode as well.
				case DJ_Type.点胶参数:
					{
						DJ_DotParameter p = new DJ_DotParameter();
						p.Init(Dis);
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode(Dis));
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_BackParameter uses Init() and ToNode() with no Dis.
				case DJ_Type.回吸参数:
					{
						DJ_BackParameter p = new DJ_BackParameter();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_LineSpeed uses Init() and ToNode() with no Dis.
				case DJ_Type.直线速度:
					{
						DJ_LineSpeed p = new DJ_LineSpeed();
						p.Init();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
				// DJ_Label has no Init call and is inserted with its constructor state.
				case DJ_Type.标签:
					{
						DJ_Label p = new DJ_Label();
						ResetTreeView(treeView1);
						treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, p.ToNode());
						Base.AddLog(string.Format(Language.Menu(51), Base.LoginName, LogName, SelectionPosition + 1,
							treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
						treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
					}
					return;
			}
		}
	}
}
