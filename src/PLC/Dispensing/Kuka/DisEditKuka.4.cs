/*
 * Builds dispensing commands into the program tree in treeView1 and handles copying and pasting
 * its rows, working only on the children of the first root node, treeView1.Nodes[0].
 * AddDispensingCommand asks the operator to confirm, creates a command of the chosen type and
 * fills in coordinates for the commands that carry them. Those coordinates come either from the
 * robot's current R_Point or, through GetLastMoveCommand, from the nearest positional row at or
 * above the current row. The command's node is then inserted right below SelectionPosition, logged
 * and selected. AddCopyFormats fills the jtcAOYwLy2 buffer with clones of the selected rows and
 * enables four controls, and AddArrayCopyCommands later inserts fresh clones of that buffer below
 * SelectionPosition. Every insertion calls r5SKkZTnwJ on the tree before the row list changes.
 */
using PLC.Control.Main;
using PLC.Data.Main.BaseStructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace PLC.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        #region 分类工具
        /// <summary>
        /// 插入一个指定类型的命令
        /// </summary>
        /// <param name="type"></param>
        private void AddDispensingCommand(DispensingKuka.DJ_Type type)
        {
            // The prompt is built in five languages. Each one splices in the command's display
            // text from DispensingKuka.CmdMessages.String, indexed by the enum's integer value, so
            // every DJ_Type that reaches here needs an entry at that index. OK is the default
            // button (Button1), and only an OK answer lets the method go on.
            if (Language.MessageBox_Show(this.FindForm(), new Language.Message("是否添加" + DispensingKuka.CmdMessages.String[(int)type] + "命令？",
                        "Do you want to add the " + DispensingKuka.CmdMessages.String[(int)type] + " command ？",
                        "は " + DispensingKuka.CmdMessages.String[(int)type] + " コマンドを追加しますか？",
                        "이 " + DispensingKuka.CmdMessages.String[(int)type] + " 명령을 추가하시겠습니까?",
                        "Bạn có muốn thêm lệnh " + DispensingKuka.CmdMessages.String[(int)type] + " không?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) != DialogResult.OK)
            {
                // Cancel, or closing the dialog, leaves the tree, the log and the selection
                // exactly as they were.
                return;
            }

            // Each case keeps the same order: create the command, call Init, fill in any
            // coordinates, call r5SKkZTnwJ, insert the node one row below SelectionPosition, write
            // the log, then select the new row. A type with no matching case is still confirmed
            // above but inserts nothing.
            switch (type)
            {
                case DispensingKuka.DJ_Type.初始化:
                    {
                        // Init is called before the node is built, so the node reflects the
                        // command's initial values.
                        var command = new DispensingKuka.DJ_Init();
                        command.Init();
                        // r5SKkZTnwJ runs on the tree in every branch before the insert, while the
                        // row list still has its old layout.
                        r5SKkZTnwJ(treeView1);
                        // Inserting at SelectionPosition + 1 puts the command directly below the
                        // current row. For example, with SelectionPosition 3 the new node becomes
                        // child 4, and the rows that were at 4 and later each move down by one.
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        // The log reads back Nodes[SelectionPosition + 1], which is the new node
                        // only because the insert has already run; moving this call above the
                        // insert would log the row that used to sit there. The entry records the
                        // login name, LogName, the inserted index, the root's name and the new
                        // row's name.
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        // Selecting the inserted node moves the highlight onto the command just
                        // added.
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.移动选择:
                    {
                        // This command is built with ToNode(Dis) and gets no coordinates.
                        var command = new DispensingKuka.DJ_SetMoveSelect();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.移动:
                    {
                        var command = new DispensingKuka.DJ_Move();
                        command.Init();
                        // iQd7HHLoQJ.Checked picks the source of the coordinates. When checked,
                        // the robot's live R_Point from Dis.Robot is used. Otherwise the nearest
                        // positional row at or above SelectionPosition is used, which comes back
                        // as all zeros if there is none. Both branches yield a position with X, Y,
                        // Z, A, B and C.
                        var p = iQd7HHLoQJ.Checked ? this.Dis.Robot.R_Point : GetLastMoveCommand(SelectionPosition);
                        // Each of the six axes is rounded to two decimals. For example, 100.456
                        // becomes 100.46, so the stored command holds at most two decimal places
                        // per axis.
                        command.X = Math.Round(p.X, 2);
                        command.Y = Math.Round(p.Y, 2);
                        command.Z = Math.Round(p.Z, 2);
                        command.A = Math.Round(p.A, 2);
                        command.B = Math.Round(p.B, 2);
                        command.C = Math.Round(p.C, 2);
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.起始点:
                    {
                        var command = new DispensingKuka.DJ_Start();
                        command.Init();
                        // A start point is seeded from the same source as 移动, so without the
                        // checkbox it begins at the coordinates of the last positional row above
                        // it.
                        var p = iQd7HHLoQJ.Checked ? this.Dis.Robot.R_Point : GetLastMoveCommand(SelectionPosition);
                        command.X = Math.Round(p.X, 2);
                        command.Y = Math.Round(p.Y, 2);
                        command.Z = Math.Round(p.Z, 2);
                        command.A = Math.Round(p.A, 2);
                        command.B = Math.Round(p.B, 2);
                        command.C = Math.Round(p.C, 2);
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.结束点:
                    {
                        // An end command carries no coordinates, and its node is built with
                        // ToNode() without Dis.
                        var command = new DispensingKuka.DJ_End();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode());
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.直线:
                    {
                        var command = new DispensingKuka.DJ_Line();
                        command.Init();
                        // A line is seeded the same way as 移动, with the same two-decimal rounding
                        // of all six axes.
                        var p = iQd7HHLoQJ.Checked ? this.Dis.Robot.R_Point : GetLastMoveCommand(SelectionPosition);
                        command.X = Math.Round(p.X, 2);
                        command.Y = Math.Round(p.Y, 2);
                        command.Z = Math.Round(p.Z, 2);
                        command.A = Math.Round(p.A, 2);
                        command.B = Math.Round(p.B, 2);
                        command.C = Math.Round(p.C, 2);
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;

                case DispensingKuka.DJ_Type.多段线:
                    {
                        // A polyline holds its points in the Position list instead of in direct X
                        // to C fields.
                        var command = new DispensingKuka.DJ_Lines();
                        command.Init();
                        // After Init one point is appended here, and that point receives the
                        // seeded coordinates below, so a new polyline starts with exactly one
                        // entry.
                        command.Position.Add(new XYZABCPosition());
                        var p = iQd7HHLoQJ.Checked ? this.Dis.Robot.R_Point : GetLastMoveCommand(SelectionPosition);
                        // The first point is copied into lp, updated axis by axis, and then stored
                        // back.
                        var lp = command.Position[0];
                        lp.X = Math.Round(p.X, 2);
                        lp.Y = Math.Round(p.Y, 2);
                        lp.Z = Math.Round(p.Z, 2);
                        lp.A = Math.Round(p.A, 2);
                        lp.B = Math.Round(p.B, 2);
                        lp.C = Math.Round(p.C, 2);
                        // Writing lp back into slot 0 keeps the rounded values when the list hands
                        // out a copy of its element, as it does for a value type. Without this
                        // line the point would keep its default values in that case.
                        command.Position[0] = lp;
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.点涂:
                    {
                        var command = new DispensingKuka.DJ_Dot();
                        command.Init();
                        // A dot is placed at the seeded point, rounded like the other positional
                        // commands.
                        var p = iQd7HHLoQJ.Checked ? this.Dis.Robot.R_Point : GetLastMoveCommand(SelectionPosition);
                        command.X = Math.Round(p.X, 2);
                        command.Y = Math.Round(p.Y, 2);
                        command.Z = Math.Round(p.Z, 2);
                        command.A = Math.Round(p.A, 2);
                        command.B = Math.Round(p.B, 2);
                        command.C = Math.Round(p.C, 2);
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.延时:
                    {
                        // A delay has no position, so its node is built with ToNode() straight
                        // after Init.
                        var command = new DispensingKuka.DJ_Delay();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode());
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.驱动:
                    {
                        var command = new DispensingKuka.DJ_Actuate();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        // An actuate command is built with ToNode(Dis) and no coordinates.
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.三点圆弧:
                    {
                        var command = new DispensingKuka.DJ_Arc_Pass();
                        command.Init();
                        // The arc's own X to C come from the seeded point.
                        var p = iQd7HHLoQJ.Checked ? this.Dis.Robot.R_Point : GetLastMoveCommand(SelectionPosition);
                        command.X = Math.Round(p.X, 2);
                        command.Y = Math.Round(p.Y, 2);
                        command.Z = Math.Round(p.Z, 2);
                        command.A = Math.Round(p.A, 2);
                        command.B = Math.Round(p.B, 2);
                        command.C = Math.Round(p.C, 2);
                        // The pass point is offset by +1 in X and Y, with Z unchanged, so it does
                        // not fall on the same spot as the arc's own coordinates. For example, a
                        // seed of (10, 20, 5) gives X, Y, Z of (10, 20, 5) and a pass of (11, 21,
                        // 5). Only X, Y and Z of Pass are set here.
                        command.Pass.X = Math.Round(command.X + 1, 2);
                        command.Pass.Y = Math.Round(command.Y + 1, 2);
                        command.Pass.Z = Math.Round(command.Z, 2);
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;

                case DispensingKuka.DJ_Type.曲线:
                    {
                        var command = new DispensingKuka.DJ_Curve();
                        command.Init();
                        // A curve, like a polyline, starts with one appended point that takes the
                        // seeded coordinates and is written back into slot 0 below.
                        command.Position.Add(new XYZABCPosition());
                        var p = iQd7HHLoQJ.Checked ? this.Dis.Robot.R_Point : GetLastMoveCommand(SelectionPosition);
                        var lp = command.Position[0];
                        lp.X = Math.Round(p.X, 2);
                        lp.Y = Math.Round(p.Y, 2);
                        lp.Z = Math.Round(p.Z, 2);
                        lp.A = Math.Round(p.A, 2);
                        lp.B = Math.Round(p.B, 2);
                        lp.C = Math.Round(p.C, 2);
                        command.Position[0] = lp;
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.阵列:
                    {
                        var command = new DispensingKuka.DJ_Array();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        // An array command is built with ToNode(Dis), while the array-follow and
                        // array-end commands below use ToNode().
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode(Dis));
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }
                case DispensingKuka.DJ_Type.阵列跟随:
                    {
                        var command = new DispensingKuka.DJ_ArrayFollow();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode());
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }
                case DispensingKuka.DJ_Type.阵列结束:
                    {
                        var command = new DispensingKuka.DJ_ArrayEnd();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode());
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }
                case DispensingKuka.DJ_Type.点涂参数:
                    {
                        // Parameter commands such as this one and those that follow carry no
                        // coordinates and go in with their Init values.
                        var command = new DispensingKuka.DJ_DotParameter();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode());
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }
                case DispensingKuka.DJ_Type.回拉参数:
                    {
                        var command = new DispensingKuka.DJ_BackParameter();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode());
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }

                case DispensingKuka.DJ_Type.线段速度:
                    {
                        var command = new DispensingKuka.DJ_LineSpeed();
                        command.Init();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode());
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }
                case DispensingKuka.DJ_Type.标签:
                    {
                        // A label is inserted as constructed, with no Init call before ToNode.
                        var command = new DispensingKuka.DJ_Label();
                        r5SKkZTnwJ(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, command.ToNode());
                        Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName,
                                        SelectionPosition + 1, treeView1.Nodes[0].Name,
                                        treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                        break;
                    }
            }
        }

        /// <summary>
        /// 插入已经复制的节点
        /// </summary>
        private void AddArrayCopyCommands()
        {
            // Nothing is pasted when the buffer is empty or when SelectionPosition is negative.
            if (jtcAOYwLy2.Count <= 0 || SelectionPosition < 0)
                return;

            r5SKkZTnwJ(treeView1);
            // Each paste inserts fresh clones, so the buffer stays intact for later pastes and no
            // node object ends up in two rows. InsertRange keeps the buffer's order: a buffer of
            // [A, B] pasted with SelectionPosition 2 puts A at 3 and B at 4.
            treeView1.Nodes[0].Nodes.InsertRange(SelectionPosition + 1, jtcAOYwLy2.Select(n => (TreeListNode)n.Clone()).ToArray());
            // The log entry names the row at SelectionPosition, the anchor the copies went below.
            // Unlike a single insert, the selection is not moved afterwards.
            Base.AddLog(string.Format("[{0}][{1}] 插入点 {2} 位置行{3}{4}", Base.LoginName, LogName, SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name));
        }

        /// <summary>
        /// 赋值被复制的节点
        /// </summary>
        private void AddCopyFormats()
        {
            // With nothing selected, the earlier buffer and the states of the four controls are
            // kept as they were.
            if (treeView1.SelectedNodes.Count <= 0)
                return;
            // The buffer is cleared first, so each copy replaces the previous one instead of
            // adding to it.
            jtcAOYwLy2.Clear();

            // Clones are stored in the order SelectedNodes gives them, and a later paste inserts
            // them in that same order.
            foreach (TreeListNode node in treeView1.SelectedNodes)
            {
                // The buffer holds a clone rather than the row itself, so deleting the row from
                // the tree later does not remove it from the buffer.
                var cloneNode = (TreeListNode)node.Clone();
                // 是阵列指令则将数组个数为赋值为1
                if (node.Name == "阵列")
                {
                    // Children of a cloned 阵列 row are matched by exact name. Any child not named
                    // X方向数量 or Y方向数量 keeps its cloned value.
                    foreach (TreeListNode item in cloneNode.Nodes)
                    {
                        if (item.Name == "X方向数量")
                        {
                            item.Value = 1;
                        }
                        else if (item.Name == "Y方向数量")
                        {
                            item.Value = 1;
                        }
                    }
                }
                jtcAOYwLy2.Add(cloneNode);
            }
            // These four controls are enabled once the buffer has content. Nothing in this method
            // disables them again.
            YlP8r3S8wG.Enabled = true;
            Dam8WecUFf.Enabled = true;
            cxH8tDXyq7.Enabled = true;
            axQ8gLSNrV.Enabled = true;
        }

        #region 坐标获取基础
        /// <summary>
        /// 获取指定行及之前最后一个移动命令的坐标
        /// </summary>
        /// <param name="index">起始行</param>
        /// <returns></returns>
        private XYZABCPosition GetLastMoveCommand(int index)
        {
            // p starts as the default position, so all six axes come back as zero when no
            // positional row is found or when index is negative and the loop never runs.
            var p = default(XYZABCPosition);

            // index - i runs index, index - 1, and so on down to 0, so the nearest matching row at
            // or above index wins. For example, with rows 0 起始点, 1 延时, 2 移动, 3 延时 and index 3, row
            // 3 is skipped and row 2's coordinates are returned.
            for (var i = 0; i <= index; i++)
            {
                // Rows are recognised only by their node name. Any row whose name is not one of
                // the seven checked below, such as 延时, is stepped over.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "移动")
                {
                    var command = default(DispensingKuka.DJ_Move);
                    // ToObj fills the command from the tree node before its axes are read.
                    command.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    // Each axis is narrowed to float here, so callers that round to two decimals
                    // are rounding a float-precision value.
                    p.X = (float)command.X;
                    p.Y = (float)command.Y;
                    p.Z = (float)command.Z;
                    p.A = (float)command.A;
                    p.B = (float)command.B;
                    p.C = (float)command.C;
                    return p;
                }
                else if (treeView1.Nodes[0].Nodes[index - i].Name == "起始点")
                {
                    // A start row supplies its own X to C just like 移动.
                    var command = default(DispensingKuka.DJ_Start);
                    command.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    p.X = (float)command.X;
                    p.Y = (float)command.Y;
                    p.Z = (float)command.Z;
                    p.A = (float)command.A;
                    p.B = (float)command.B;
                    p.C = (float)command.C;
                    return p;
                }
                else if (treeView1.Nodes[0].Nodes[index - i].Name == "直线")
                {
                    var command = default(DispensingKuka.DJ_Line);
                    command.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    p.X = (float)command.X;
                    p.Y = (float)command.Y;
                    p.Z = (float)command.Z;
                    p.A = (float)command.A;
                    p.B = (float)command.B;
                    p.C = (float)command.C;
                    return p;
                }
                else if (treeView1.Nodes[0].Nodes[index - i].Name == "三点圆弧")
                {
                    // For a three-point arc, its own X to C are returned and the Pass point is
                    // ignored.
                    var command = default(DispensingKuka.DJ_Arc_Pass);
                    command.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    p.X = (float)command.X;
                    p.Y = (float)command.Y;
                    p.Z = (float)command.Z;
                    p.A = (float)command.A;
                    p.B = (float)command.B;
                    p.C = (float)command.C;
                    return p;
                }
                else if (treeView1.Nodes[0].Nodes[index - i].Name == "点涂")
                {
                    var command = default(DispensingKuka.DJ_Dot);
                    command.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    p.X = (float)command.X;
                    p.Y = (float)command.Y;
                    p.Z = (float)command.Z;
                    p.A = (float)command.A;
                    p.B = (float)command.B;
                    p.C = (float)command.C;
                    return p;
                }
                else if (treeView1.Nodes[0].Nodes[index - i].Name == "多段线")
                {
                    var command = default(DispensingKuka.DJ_Lines);
                    command.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    // For polylines, the last entry of Position is used, at index Count - 1. For
                    // example, a polyline with three points returns the coordinates of
                    // Position[2].
                    p.X = (float)command.Position[command.Position.Count - 1].X;
                    p.Y = (float)command.Position[command.Position.Count - 1].Y;
                    p.Z = (float)command.Position[command.Position.Count - 1].Z;
                    p.A = (float)command.Position[command.Position.Count - 1].A;
                    p.B = (float)command.Position[command.Position.Count - 1].B;
                    p.C = (float)command.Position[command.Position.Count - 1].C;
                    return p;
                }
                else if (treeView1.Nodes[0].Nodes[index - i].Name == "曲线")
                {
                    var command = default(DispensingKuka.DJ_Curve);
                    command.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    // Curves are handled like polylines, taking the final entry of their Position
                    // list.
                    p.X = (float)command.Position[command.Position.Count - 1].X;
                    p.Y = (float)command.Position[command.Position.Count - 1].Y;
                    p.Z = (float)command.Position[command.Position.Count - 1].Z;
                    p.A = (float)command.Position[command.Position.Count - 1].A;
                    p.B = (float)command.Position[command.Position.Count - 1].B;
                    p.C = (float)command.Position[command.Position.Count - 1].C;
                    return p;
                }
            }
            // Reached only when no row from index down to 0 matched, returning the zeroed default.
            return p;
        }
        #endregion

        #endregion
    }
}
