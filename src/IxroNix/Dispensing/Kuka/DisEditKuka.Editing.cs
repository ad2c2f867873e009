/*
 * Edits the instruction rows held under the root node Nodes[0] of treeView1: it builds new
 * commands, and it copies, cuts, inserts and pastes rows. AddEditDis asks the user to confirm,
 * then creates a command of the chosen type and calls Init on it. For point-based types it fills
 * the pose from the live robot or from the selected row, then turns the command into a node with
 * ToNode. It inserts that node just after SelectionPosition, logs the change and selects the new
 * node. Copy and cut fill the shared clipboardNodes buffer, and insert and paste put clones of
 * that buffer into the tree. Each method that changes the tree calls treeView1.BeginUpdate first
 * and writes a Base.AddLog entry after the change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BrightIdeasSoftware;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Data.Main;
using MessageBox = IxroNix.Control.Main.Language.MessageBox;
using Message = IxroNix.Control.Main.Language.Message;

namespace IxroNix.Dispensing.Kuka {
    public partial class DisEditKuka : UserControl {

        /// <summary>
        /// Builds a new command of the given type and puts it right after the selected row. The six
        /// confirmation texts index DispensingKuka.CmdMessages.String by (int)type, so the enum
        /// value must fall inside that array. Any dialog result other than OK returns before the
        /// tree is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddEditDis(DispensingKuka.DJ_Type type) {
            if (MessageBox.Show(this.FindForm(), new Message($"确定要在当前位置之后新建{DispensingKuka.CmdMessages.String[(int)type]}指令?",
                $"新建{DispensingKuka.CmdMessages.String[(int)type]}指令",
                $"新建{DispensingKuka.CmdMessages.String[(int)type]}指令将在当前位置之后插入，默认执行初始化参数，不包括第一行！",
                $"KUKA{DispensingKuka.CmdMessages.String[(int)type]}指令",
                $"KUKA新建{DispensingKuka.CmdMessages.String[(int)type]}指令",
                $"确定新建{DispensingKuka.CmdMessages.String[(int)type]}指令?"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                return;
            // Every case runs the same steps: create the command, Init it, fill any pose, insert
            // it at SelectionPosition + 1, log, then select it. With SelectionPosition 3, the new
            // node lands at index 4 and the old index-4 row moves to 5. A type with no matching
            // case changes nothing, even after the user confirms.
            switch (type) {
                case DispensingKuka.DJ_Type.初始化: {
                    DispensingKuka.DJ_Init cmd = new DispensingKuka.DJ_Init(); cmd.Init();
                    // Inserting at SelectionPosition + 1 puts the node after the selected row. If
                    // the selected row is the last child, the node goes at the end. Some command
                    // types build their node with ToNode(Dis) and others with ToNode() and no
                    // argument.
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    // The log reads the new node's Name back from index SelectionPosition + 1, so
                    // this line has to run after the Insert above.
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.移动选择: {
                    DispensingKuka.DJ_SetMoveSelect cmd = new DispensingKuka.DJ_SetMoveSelect(); cmd.Init();
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.移动: {
                    DispensingKuka.DJ_Move cmd = new DispensingKuka.DJ_Move(); cmd.Init();
                    // The point comes from the live robot pose R_Point when toolStripRobotPose is checked.
                    // Otherwise it comes from GetPosition of the selected row.
                    var pos = toolStripRobotPose.Checked ? Dis.Robot.R_Point : GetPosition(SelectionPosition);
                    // Each of the six pose values is rounded to two decimals with Math.Round's
                    // default midpoint-to-even rule. For example, 123.456 becomes 123.46 and 0.125
                    // becomes 0.12.
                    cmd.X = Math.Round(pos.X, 2);
                    cmd.Y = Math.Round(pos.Y, 2);
                    cmd.Z = Math.Round(pos.Z, 2);
                    cmd.A = Math.Round(pos.A, 2);
                    cmd.B = Math.Round(pos.B, 2);
                    cmd.C = Math.Round(pos.C, 2);
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.起始点: {
                    DispensingKuka.DJ_Start cmd = new DispensingKuka.DJ_Start(); cmd.Init();
                    // Takes the same pose source as the 移动 case: the live robot point when
                    // toolStripRobotPose is checked, otherwise GetPosition of the selected row.
                    var pos = toolStripRobotPose.Checked ? Dis.Robot.R_Point : GetPosition(SelectionPosition);
                    cmd.X = Math.Round(pos.X, 2);
                    cmd.Y = Math.Round(pos.Y, 2);
                    cmd.Z = Math.Round(pos.Z, 2);
                    cmd.A = Math.Round(pos.A, 2);
                    cmd.B = Math.Round(pos.B, 2);
                    cmd.C = Math.Round(pos.C, 2);
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.结束点: {
                    DispensingKuka.DJ_End cmd = new DispensingKuka.DJ_End(); cmd.Init();
                    // DJ_End carries no pose, so it is inserted with only its Init values, and its
                    // node is built without Dis.
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode());
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.直线: {
                    DispensingKuka.DJ_Line cmd = new DispensingKuka.DJ_Line(); cmd.Init();
                    var pos = toolStripRobotPose.Checked ? Dis.Robot.R_Point : GetPosition(SelectionPosition);
                    cmd.X = Math.Round(pos.X, 2);
                    cmd.Y = Math.Round(pos.Y, 2);
                    cmd.Z = Math.Round(pos.Z, 2);
                    cmd.A = Math.Round(pos.A, 2);
                    cmd.B = Math.Round(pos.B, 2);
                    cmd.C = Math.Round(pos.C, 2);
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.多段线: {
                    DispensingKuka.DJ_Lines cmd = new DispensingKuka.DJ_Lines(); cmd.Init();
                    // The command's point list gets one new XYZABCPosition, and the chosen pose is
                    // then written into Position[0].
                    cmd.Position.Add(new IxroNix.Data.Main.BaseStructure.XYZABCPosition());
                    var pos = toolStripRobotPose.Checked ? Dis.Robot.R_Point : GetPosition(SelectionPosition);
                    // The point at index 0 is read into temp, changed, and stored back at index 0.
                    // If the element type is a value type, that store-back is what makes the new
                    // values reach the list.
                    var temp = cmd.Position[0];
                    temp.X = Math.Round(pos.X, 2);
                    temp.Y = Math.Round(pos.Y, 2);
                    temp.Z = Math.Round(pos.Z, 2);
                    temp.A = Math.Round(pos.A, 2);
                    temp.B = Math.Round(pos.B, 2);
                    temp.C = Math.Round(pos.C, 2);
                    cmd.Position[0] = temp;
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.点涂: {
                    DispensingKuka.DJ_Dot cmd = new DispensingKuka.DJ_Dot(); cmd.Init();
                    var pos = toolStripRobotPose.Checked ? Dis.Robot.R_Point : GetPosition(SelectionPosition);
                    cmd.X = Math.Round(pos.X, 2);
                    cmd.Y = Math.Round(pos.Y, 2);
                    cmd.Z = Math.Round(pos.Z, 2);
                    cmd.A = Math.Round(pos.A, 2);
                    cmd.B = Math.Round(pos.B, 2);
                    cmd.C = Math.Round(pos.C, 2);
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                // DJ_Delay needs no pose and is inserted with its Init values.
                case DispensingKuka.DJ_Type.延时: {
                    DispensingKuka.DJ_Delay cmd = new DispensingKuka.DJ_Delay(); cmd.Init();
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode());
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                // DJ_Actuate needs no pose, and its node is built with Dis.
                case DispensingKuka.DJ_Type.驱动: {
                    DispensingKuka.DJ_Actuate cmd = new DispensingKuka.DJ_Actuate(); cmd.Init();
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.三点圆弧: {
                    DispensingKuka.DJ_Arc_Pass cmd = new DispensingKuka.DJ_Arc_Pass(); cmd.Init();
                    var pos = toolStripRobotPose.Checked ? Dis.Robot.R_Point : GetPosition(SelectionPosition);
                    cmd.X = Math.Round(pos.X, 2);
                    cmd.Y = Math.Round(pos.Y, 2);
                    cmd.Z = Math.Round(pos.Z, 2);
                    cmd.A = Math.Round(pos.A, 2);
                    cmd.B = Math.Round(pos.B, 2);
                    cmd.C = Math.Round(pos.C, 2);
                    // The pass-through point is set 1 unit away in X and Y and keeps the same Z.
                    // With a pose of X=100, Y=50, Z=20 the pass point becomes 101, 51, 20. These
                    // lines set no A, B or C on the pass point.
                    cmd.Pass.X = Math.Round(cmd.X + 1, 2);
                    cmd.Pass.Y = Math.Round(cmd.Y + 1, 2);
                    cmd.Pass.Z = Math.Round(cmd.Z, 2);
                    treeView1.BeginUpdate();
                    // As in the other cases, the node is inserted after the selected row and then
                    // selected.
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.曲线: {
                    DispensingKuka.DJ_Curve cmd = new DispensingKuka.DJ_Curve(); cmd.Init();
                    cmd.Position.Add(new DispensingKuka.CurvePosition());
                    DispensingKuka.CurvePosition curvePos;
                    // The CurvePosition is built with type SPL, the chosen pose and 0d. Of
                    // curvePos, only its X to C values are used in the lines below, each rounded
                    // to two decimals.
                    if (toolStripRobotPose.Checked) curvePos = new DispensingKuka.CurvePosition(DispensingKuka.CurvePositionType.SPL, Dis.Robot.R_Point, 0d);
                    else curvePos = new DispensingKuka.CurvePosition(DispensingKuka.CurvePositionType.SPL, GetPosition(SelectionPosition), 0d);
                    // Same read, change and store-back pattern as the 多段线 case, applied to the
                    // curve's first point.
                    var temp = cmd.Position[0];
                    temp.X = Math.Round(curvePos.X, 2);
                    temp.Y = Math.Round(curvePos.Y, 2);
                    temp.Z = Math.Round(curvePos.Z, 2);
                    temp.A = Math.Round(curvePos.A, 2);
                    temp.B = Math.Round(curvePos.B, 2);
                    temp.C = Math.Round(curvePos.C, 2);
                    cmd.Position[0] = temp;
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                // DJ_Array gets no pose here, and its node is built with Dis.
                case DispensingKuka.DJ_Type.阵列: {
                    DispensingKuka.DJ_Array cmd = new DispensingKuka.DJ_Array(); cmd.Init();
                    treeView1.BeginUpdate();
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode(Dis));
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                // DJ_ArrayFollow and DJ_ArrayEnd carry no pose, and their nodes are built without
                // Dis.
                case DispensingKuka.DJ_Type.阵列跟随: {
                    DispensingKuka.DJ_ArrayFollow cmd = new DispensingKuka.DJ_ArrayFollow(); cmd.Init();
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode());
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.阵列结束: {
                    DispensingKuka.DJ_ArrayEnd cmd = new DispensingKuka.DJ_ArrayEnd(); cmd.Init();
                    treeView1.BeginUpdate();
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode());
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                // The parameter commands 点涂参数, 回拉参数 and 线段速度 are inserted with their Init values
                // only.
                case DispensingKuka.DJ_Type.点涂参数: {
                    DispensingKuka.DJ_DotParameter cmd = new DispensingKuka.DJ_DotParameter(); cmd.Init();
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode());
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.回拉参数: {
                    DispensingKuka.DJ_BackParameter cmd = new DispensingKuka.DJ_BackParameter(); cmd.Init();
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode());
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.线段速度: {
                    DispensingKuka.DJ_LineSpeed cmd = new DispensingKuka.DJ_LineSpeed(); cmd.Init();
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode());
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
                case DispensingKuka.DJ_Type.标签: {
                    // DJ_Label is the one case that calls no Init before ToNode.
                    DispensingKuka.DJ_Label cmd = new DispensingKuka.DJ_Label();
                    treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, cmd.ToNode());
                    Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition + 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name}指令节点修改");
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                }
            }
        }

        /// <summary>
        /// Puts the buffered rows into the tree without replacing anything. Each call inserts fresh
        /// clones, so one buffer can be inserted many times. With 2 buffered nodes and
        /// SelectionPosition 5, the clones land at indexes 6 and 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 插入ToolStripMenuItem_Click() {
            // Inserting needs a non-empty clipboardNodes and a selected row. The buffered rows go in
            // after the selected row, in buffer order.
            if (clipboardNodes.Count > 0 && SelectionPosition >= 0) {
                // Each buffered node is cloned before InsertRange, so the tree never shares node
                // objects with clipboardNodes.
                treeView1.BeginUpdate(); treeView1.Nodes[0].Nodes.InsertRange(SelectionPosition + 1, clipboardNodes.ConvertAll(n => (TreeListNode)n.Clone()).ToArray());
                // The log names the node at the selected row, which stays at SelectionPosition
                // after the insert.
                Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition].Name}指令节点修改");
            }
        }

        /// <summary>
        /// Fills the buffer with clones of the selected nodes and leaves the tree unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 复制ToolStripMenuItem_Click() {
            // clipboardNodes is only cleared when something is selected, so an empty copy keeps the
            // previous buffer.
            if (treeView1.SelectedNodes.Count > 0) {
                clipboardNodes.Clear();
                foreach (TreeListNode i in treeView1.SelectedNodes) {
                    var a = (TreeListNode)i.Clone();
                    // In the cloned copy of a node named DisKuka, the children named 移动模式 and 坐标系
                    // get the value 1 before the copy is buffered.
                    if (i.Name == "DisKuka") {
                        foreach (TreeListNode j in a.Nodes) {
                            if (j.Name == "移动模式") j.Value = Convert.ToInt32(1);
                            else if (j.Name == "坐标系") j.Value = Convert.ToInt32(1);
                        }
                    }
                    // Copies are added in the order SelectedNodes returns them, and that order is
                    // the order they will be inserted or pasted later.
                    clipboardNodes.Add(a);
                }

                // Once the buffer holds at least one node, the four paste-related toolbar items
                // are enabled.
                toolStripForcePasteItem.Enabled = toolStripStick.Enabled = toolStripStickItem.Enabled = toolStripCopyPasteItem.Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 剪切ToolStripMenuItem_Click() {
            // The confirmation shows even when nothing is selected. The cut only goes ahead when
            // the user picks OK and at least one node is selected.
            if (MessageBox.Show(this.FindForm(), new Message("选定的指令不包括第一行！", "剪切指令",
                "选定的指令不包括第一行，确定剪切后将其粘贴至指定位置下！", "选定的指令不包括第一行，确定剪切吗？",
                "KUKA剪切指令", "KUKA选定的指令不包括第一行，确定剪切吗？"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && treeView1.SelectedNodes.Count > 0) {
                // The log runs before any removal, so the node at SelectionPosition is still in
                // place when its Name is read.
                treeView1.BeginUpdate(); Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{SelectionPosition}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[SelectionPosition].Name}指令节点删除");
                // Unlike copy, the buffer holds the selected nodes themselves, not clones. The
                // DisKuka child values are set directly on those nodes.
                clipboardNodes.Clear();
                foreach (TreeListNode i in treeView1.SelectedNodes) {
                    if (i.Name == "DisKuka") {
                        foreach (TreeListNode j in i.Nodes) {
                            if (j.Name == "移动模式") j.Value = Convert.ToInt32(1);
                            else if (j.Name == "坐标系") j.Value = Convert.ToInt32(1);
                        }
                    }
                    clipboardNodes.Add(i);
                }

                // Removal from the root's children happens only after every selected node has been
                // added to the buffer.
                foreach (TreeListNode i in treeView1.SelectedNodes) {
                    treeView1.Nodes[0].Nodes.Remove(i);
                }

                // Enables the same four paste-related toolbar items as copy.
                toolStripForcePasteItem.Enabled = toolStripStick.Enabled = toolStripStickItem.Enabled = toolStripCopyPasteItem.Enabled = true;
            }
        }

        /// <summary>
        /// Overwrites the selected row with clones of the buffer, or appends them when no row is
        /// selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 粘贴ToolStripMenuItem_Click() {
            // Only a null buffer stops the paste, so an empty buffer still takes the branches
            // below.
            if (clipboardNodes == null) return;
            if (SelectionPosition >= 0) {
                treeView1.BeginUpdate();
                // The position is saved, the selected row is removed, and the clones go in at that
                // same index. With SelectionPosition 2 and 3 buffered nodes, the old row 2 is
                // gone, the new nodes sit at 2, 3 and 4, and the old row 3 moves to 5.
                var position = SelectionPosition; treeView1.Nodes[0].Nodes.RemoveAt(position);
                treeView1.Nodes[0].Nodes.InsertRange(position, clipboardNodes.ConvertAll(n => (TreeListNode)n.Clone()).ToArray());
                // The log names the node now at the saved position, which is the first pasted
                // clone.
                Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{position}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[position].Name}指令节点修改");
            } else {
                // With a negative SelectionPosition, the clones are appended after the last child.
                treeView1.BeginUpdate();
                treeView1.Nodes[0].Nodes.AddRange(clipboardNodes.ConvertAll(n => (TreeListNode)n.Clone()).ToArray());
                // The log index is the new last position, Count - 1, which points at the last
                // appended clone.
                Base.AddLog($"{Base.LoginName}擅自将程序{LogName}在位置{treeView1.Nodes[0].Nodes.Count - 1}的根节点{treeView1.Nodes[0].Name}下的{treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name}指令节点修改");
            }
        }

    }
}
