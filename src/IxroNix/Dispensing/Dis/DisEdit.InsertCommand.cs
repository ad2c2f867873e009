/*
 * Adds one new command of a chosen kind to the command list shown in treeView1, after the user
 * confirms. InsertCommand builds the command object and gives it its starting values through its
 * Init method. Commands that carry a position also copy in the coordinates and A, B, C angles that
 * GetLastPosition returns for the current selection. Every case then runs the same steps in order:
 * add_undo, insert the node made by ToNode just after SelectionPosition under treeView1.Nodes[0],
 * write a log entry, and select the new node. The cases read shared state of the DisEdit control:
 * Dis, SelectionPosition, LogName and treeView1.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using static IxroNix.Control.Main.Language;
using BrightIdeasSoftware;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Numerics;
using IxroNix.Data.Main.BaseStructure;
using HelixToolkit.Wpf.SharpDX;
using SharpDX;
using HelixToolkit.Wpf;
using Base = IxroNix.Control.Main.Base;
using static HelixToolkit.Wpf.SharpDX.MeshBuilder;
using MathNet.Numerics.LinearAlgebra.Complex;

using static IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Asks the user to confirm, then builds a command of the given DJ_Type and inserts it as a
        /// child of treeView1.Nodes[0] at index SelectionPosition + 1, right after the selected
        /// entry. For example, with SelectionPosition 3 the new command becomes child 4 and the old
        /// child 4 moves to 5. NoInlining stops the runtime from inlining the method, so it keeps
        /// its own stack frame. A type with no case in the switch gets through the confirmation and
        /// then changes nothing, because there is no default branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InsertCommand(DispensingEx.DispensingEx.DJ_Type type)
        {
            // The prompt is the command's display name from CmdMessages.String, indexed by the
            // enum's numeric value, followed by the same "will be added" sentence in six
            // languages, all passed as one Message. CmdMessages.String must have an entry at that
            // index, or the lookup throws before the dialog appears.
            if (IxroNix.Control.Main.Language.MessageBox.Show(FindForm(), new IxroNix.Control.Main.Language.Message(CmdMessages.String[(int)type] + "命令を新規追加します。", CmdMessages.String[(int)type] + "cmd will add new", CmdMessages.String[(int)type] + "新命令表示添加", CmdMessages.String[(int)type] + "será añadido", CmdMessages.String[(int)type] + "कमांड को नया जोड़े गए", CmdMessages.String[(int)type] + "perintah akan ditambah")
                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
            {
                // Any answer other than OK leaves the tree, the undo history and the log
                // unchanged. This includes closing the dialog, which an OKCancel box reports as
                // Cancel.
                return;
            }
            // Each case ends with the same tail: add_undo, Insert, AddLog, then setting
            // SelectedObject to the new node. add_undo runs after the command object is built and
            // just before the tree changes, so anything it records sees the tree without the new
            // node. The selection is set last, so any change it triggers cannot move the index
            // that the insert and the log already used.
            switch (type)
            {
                case DispensingEx.DispensingEx.DJ_Type.Init:
                    // Init, End, AOI, Action and DotParameter pass Dis to Init, so their starting
                    // values can depend on the current dispensing data. The other cases call the
                    // parameterless Init, or no Init at all.
                    DJ_Init d_Init = new DJ_Init();
                    d_Init.Init(Dis);
                    add_undo(treeView1);
                    // ToNode(Dis) turns the command into a tree node. Delay, Calculate,
                    // ArrayFollow, ArrayEnd, Goto, Pause, Sub, SubEnd, ProEnd, Clear,
                    // BackParameter, LineSpeed and Label use ToNode() without Dis.
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Init.ToNode(Dis));
                    // The log reads treeView1.Nodes[0].Nodes[SelectionPosition + 1] after the
                    // insert, so the last field is the new node's name. It records the login name,
                    // LogName, the index, the parent node's name and the new node's name, in a
                    // Japanese sentence that reads "inserted … at … of …". Moving this line above
                    // the insert would log whichever node held that index before.
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                // SetMoveSelect takes no position and gets only its Init values.
                case DispensingEx.DispensingEx.DJ_Type.SetMoveSelect:
                    DJ_SetMoveSelect d_Move2 = new DJ_SetMoveSelect();
                    d_Move2.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Move2.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Move:
                    DJ_Move d_Move = new DJ_Move();
                    d_Move.Init();
                    // The new Move starts at the X, Y, Z and A, B, C that GetLastPosition returns
                    // for the selected index, instead of the values Init left. Inserting it
                    // therefore adds no travel until its coordinates are edited.
                    DJ_Position current = GetLastPosition(SelectionPosition);
                    d_Move.X = current.Position.X;
                    d_Move.Y = current.Position.Y;
                    d_Move.Z = current.Position.Z;
                    d_Move.A = current.A;
                    d_Move.B = current.B;
                    d_Move.C = current.C;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Move.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Start:
                    DJ_Start d_Start = new DJ_Start();
                    d_Start.Init();
                    // Start copies all six values from GetLastPosition in the same way as Move, so
                    // it begins where the previous position ends.
                    DJ_Position current2 = GetLastPosition(SelectionPosition);
                    d_Start.X = current2.Position.X;
                    d_Start.Y = current2.Position.Y;
                    d_Start.Z = current2.Position.Z;
                    d_Start.A = current2.A;
                    d_Start.B = current2.B;
                    d_Start.C = current2.C;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Start.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.End:
                    DJ_End d_End = new DJ_End();
                    // End, like Init, receives Dis both in Init and in ToNode, and takes no
                    // position.
                    d_End.Init(Dis);
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_End.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Line:
                    DJ_Line d_Line = new DJ_Line();
                    d_Line.Init();
                    // Line starts with its target at the GetLastPosition values, so a fresh Line
                    // has zero length until it is edited.
                    DJ_Position next = GetLastPosition(SelectionPosition);
                    d_Line.X = next.Position.X;
                    d_Line.Y = next.Position.Y;
                    d_Line.Z = next.Position.Z;
                    d_Line.A = next.A;
                    d_Line.B = next.B;
                    d_Line.C = next.C;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Line.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Lines:
                    DJ_Lines d_Lines = new DJ_Lines();
                    d_Lines.Init();
                    // One empty point is appended, then read back as Position[0]. That is the new
                    // point only if Init leaves the list empty. If Init already adds points, index
                    // 0 is one of those: it gets overwritten, and the appended point keeps default
                    // values at the end of the list.
                    d_Lines.Position.Add(new IxroNix.Data.Main.BaseStructure.XYZABCPosition());
                    IxroNix.Data.Main.BaseStructure.XYZABCPosition p = d_Lines.Position[0];
                    DJ_Position next2 = GetLastPosition(SelectionPosition);
                    p.X = next2.Position.X;
                    p.Y = next2.Position.Y;
                    p.Z = next2.Position.Z;
                    p.A = next2.A;
                    p.B = next2.B;
                    p.C = next2.C;
                    // The point is read into p, changed, and assigned back by index, so the list
                    // holds the new values whether XYZABCPosition is a value type or a reference
                    // type.
                    d_Lines.Position[0] = p;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Lines.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.GroupLine:
                    DJ_GroupLine d_GroupLine = new DJ_GroupLine();
                    d_GroupLine.Init();
                    // Start and End begin as the values Init set. Only X, Y and Z of Start come
                    // from GetLastPosition. A, B and C of both Start and End keep their Init
                    // values.
                    IxroNix.Data.Main.BaseStructure.XYZABCPosition start = d_GroupLine.Start;
                    IxroNix.Data.Main.BaseStructure.XYZABCPosition end = d_GroupLine.End;
                    DJ_Position next3 = GetLastPosition(SelectionPosition);
                    start.X = next3.Position.X;
                    start.Y = next3.Position.Y;
                    start.Z = next3.Position.Z;
                    // End is Start moved 10 along X, which gives a straight default segment. For
                    // example, a last position of (100, 50, 20) yields Start (100, 50, 20) and End
                    // (110, 50, 20).
                    end.X = start.X + 10;
                    end.Y = start.Y;
                    end.Z = start.Z;
                    // Both locals are written back, so the changes reach d_GroupLine whatever kind
                    // of type XYZABCPosition is.
                    d_GroupLine.Start = start;
                    d_GroupLine.End = end;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_GroupLine.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Dot:
                    DJ_Dot d_Dot = new DJ_Dot();
                    d_Dot.Init();
                    DJ_Position pos = GetLastPosition(SelectionPosition);
                    d_Dot.X = pos.Position.X;
                    d_Dot.Y = pos.Position.Y;
                    d_Dot.Z = pos.Position.Z;
                    d_Dot.A = pos.A;
                    d_Dot.B = pos.B;
                    d_Dot.C = pos.C;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Dot.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                // Delay, like the other commands without a position below, is inserted with only
                // its Init values.
                case DispensingEx.DispensingEx.DJ_Type.Delay:
                    DJ_Delay d_Delay = new DJ_Delay();
                    d_Delay.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Delay.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Actuate:
                    // Actuate, Out, In and AxisWait take no position and get only Init values
                    // before ToNode(Dis).
                    DJ_Actuate d_Actuate = new DJ_Actuate();
                    d_Actuate.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Actuate.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Out:
                    DJ_Out d_Out = new DJ_Out();
                    d_Out.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Out.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.In:
                    DJ_In d_In = new DJ_In();
                    d_In.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_In.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.AxisWait:
                    DJ_AxisWait d_AxisWait = new DJ_AxisWait();
                    d_AxisWait.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_AxisWait.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Arc_PassPoint:
                    DJ_Arc_Pass d_Arc_Pass = new DJ_Arc_Pass();
                    d_Arc_Pass.Init();
                    DJ_Position next4 = GetLastPosition(SelectionPosition);
                    // The arc's end point is the last position moved 5 along X, with Y, Z and A,
                    // B, C copied unchanged.
                    d_Arc_Pass.X = next4.Position.X + 5;
                    d_Arc_Pass.Y = next4.Position.Y;
                    d_Arc_Pass.Z = next4.Position.Z;
                    d_Arc_Pass.A = next4.A;
                    d_Arc_Pass.B = next4.B;
                    d_Arc_Pass.C = next4.C;
                    // The pass point sits at the chord's midpoint in X and one unit below it in Y.
                    // For example, a last position of (0, 0, 0) gives an end of (5, 0, 0) and a
                    // pass point of (2.5, -1, 0). Without that offset the three points would lie
                    // on one line.
                    d_Arc_Pass.Pass.X = d_Arc_Pass.X - 2.5;
                    d_Arc_Pass.Pass.Y = d_Arc_Pass.Y - 1;
                    d_Arc_Pass.Pass.Z = d_Arc_Pass.Z;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Arc_Pass.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Arc_CenterPoint:
                    DJ_Arc_Cen d_Arc_Cen = new DJ_Arc_Cen();
                    d_Arc_Cen.Init();
                    DJ_Position current3 = GetLastPosition(SelectionPosition);
                    // The end point is again the last position moved 5 along X, with the other
                    // five values copied.
                    d_Arc_Cen.X = current3.Position.X + 5;
                    d_Arc_Cen.Y = current3.Position.Y;
                    d_Arc_Cen.Z = current3.Position.Z;
                    d_Arc_Cen.A = current3.A;
                    d_Arc_Cen.B = current3.B;
                    d_Arc_Cen.C = current3.C;
                    // The centre is set 2.5 back from the end in X at the same Y, which is the
                    // chord's midpoint. For example, a last position of (10, 20, 5) gives an end
                    // of (15, 20, 5) and a centre X, Y of (12.5, 20). Cen.Z is not assigned and
                    // keeps the value Init gave it.
                    d_Arc_Cen.Cen.X = d_Arc_Cen.X - 2.5;
                    d_Arc_Cen.Cen.Y = d_Arc_Cen.Y;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Arc_Cen.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Curve:
                    DJ_Curve d_Arc = new DJ_Curve();
                    d_Arc.Init();
                    // Curve follows the same pattern as Lines: it appends one point and seeds
                    // Position[0] from GetLastPosition. The same caveat applies if Init already
                    // puts points in the list.
                    d_Arc.Position.Add(new IxroNix.Data.Main.BaseStructure.XYZABCPosition());
                    IxroNix.Data.Main.BaseStructure.XYZABCPosition p1 = d_Arc.Position[0];
                    DJ_Position p1a = GetLastPosition(SelectionPosition);
                    p1.X = p1a.Position.X;
                    p1.Y = p1a.Position.Y;
                    p1.Z = p1a.Position.Z;
                    p1.A = p1a.A;
                    p1.B = p1a.B;
                    p1.C = p1a.C;
                    // Writing p1 back by index makes the changed values land in d_Arc.Position.
                    d_Arc.Position[0] = p1;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Arc.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.AxisRun:
                    // AxisRun takes no position and is inserted with its Init values only.
                    DJ_AxisRun d_AxisRun = new DJ_AxisRun();
                    d_AxisRun.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_AxisRun.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Vision:
                    DJ_Vision d_Vision = new DJ_Vision();
                    d_Vision.Init();
                    // Vision copies all six values from GetLastPosition, so the new entry starts
                    // at the selected spot.
                    DJ_Position pos1 = GetLastPosition(SelectionPosition);
                    d_Vision.X = pos1.Position.X;
                    d_Vision.Y = pos1.Position.Y;
                    d_Vision.Z = pos1.Position.Z;
                    d_Vision.A = pos1.A;
                    d_Vision.B = pos1.B;
                    d_Vision.C = pos1.C;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Vision.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Calculate:
                    DJ_Calculate d_Calculate = new DJ_Calculate();
                    d_Calculate.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Calculate.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.AOI:
                    DJ_AOI d_AOI = new DJ_AOI();
                    // AOI passes Dis to Init and then takes all six values from GetLastPosition.
                    // The position overwrites any X, Y, Z, A, B, C that Init(Dis) may have set.
                    d_AOI.Init(Dis);
                    DJ_Position pos2 = GetLastPosition(SelectionPosition);
                    d_AOI.X = pos2.Position.X;
                    d_AOI.Y = pos2.Position.Y;
                    d_AOI.Z = pos2.Position.Z;
                    d_AOI.A = pos2.A;
                    d_AOI.B = pos2.B;
                    d_AOI.C = pos2.C;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_AOI.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Altimetry:
                    DJ_Altimetry d_Altimetry = new DJ_Altimetry();
                    d_Altimetry.Init();
                    // Altimetry starts at the GetLastPosition values, in the same way as Vision
                    // and Dot.
                    DJ_Position pos3 = GetLastPosition(SelectionPosition);
                    d_Altimetry.X = pos3.Position.X;
                    d_Altimetry.Y = pos3.Position.Y;
                    d_Altimetry.Z = pos3.Position.Z;
                    d_Altimetry.A = pos3.A;
                    d_Altimetry.B = pos3.B;
                    d_Altimetry.C = pos3.C;
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Altimetry.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Action:
                    DJ_Action d_Action = new DJ_Action();
                    // Action is the only flow-type entry here whose Init and ToNode both receive
                    // Dis.
                    d_Action.Init(Dis);
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Action.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Array:
                    // Array, ArrayFollow and ArrayEnd are each inserted as a separate single node.
                    // Adding one does not also add the others.
                    DJ_Array d_Array = new DJ_Array();
                    d_Array.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Array.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.ArrayFollow:
                    DJ_ArrayFollow d_ArrayFollow = new DJ_ArrayFollow();
                    d_ArrayFollow.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_ArrayFollow.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.ArrayEnd:
                    DJ_ArrayEnd d_ArrayEnd = new DJ_ArrayEnd();
                    d_ArrayEnd.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_ArrayEnd.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Goto:
                    // Goto, Pause and Sub are built from their parameterless Init and ToNode().
                    DJ_Goto d_Goto = new DJ_Goto();
                    d_Goto.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Goto.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Pause:
                    DJ_Pause d_Pause = new DJ_Pause();
                    d_Pause.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Pause.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Sub:
                    DJ_Sub d_Sub = new DJ_Sub();
                    d_Sub.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Sub.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.SubEnd:
                    // SubEnd has no Init call, so ToNode() works on the object exactly as its
                    // constructor left it.
                    DJ_SubEnd d_SubEnd = new DJ_SubEnd();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_SubEnd.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.CallSub:
                    // CallSub uses the parameterless Init but passes Dis to ToNode.
                    DJ_CallSub c = new DJ_CallSub();
                    c.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, c.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.ProEnd:
                    // ProEnd, like SubEnd and Label, skips Init and is turned into a node straight
                    // from its constructed state.
                    DJ_ProEnd d_ProEnd = new DJ_ProEnd();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_ProEnd.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Clear:
                    DJ_Clear d_Clear = new DJ_Clear();
                    d_Clear.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Clear.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.DotParameter:
                    // DotParameter passes Dis to both Init and ToNode, unlike BackParameter and
                    // LineSpeed below, which use neither.
                    DJ_DotParameter d_DotParameter = new DJ_DotParameter();
                    d_DotParameter.Init(Dis);
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_DotParameter.ToNode(Dis));
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.BackParameter:
                    DJ_BackParameter d_BackParameter = new DJ_BackParameter();
                    d_BackParameter.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_BackParameter.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.LineSpeed:
                    // LineSpeed gets its Init values and is turned into a node with ToNode()
                    // without Dis.
                    DJ_LineSpeed d_LineSpeed = new DJ_LineSpeed();
                    d_LineSpeed.Init();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_LineSpeed.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
                case DispensingEx.DispensingEx.DJ_Type.Label:
                    // Label is built without Init or Dis. Its node is inserted, logged and
                    // selected like the others.
                    DJ_Label d_Label = new DJ_Label();
                    add_undo(treeView1);
                    treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, d_Label.ToNode());
                    Base.AddLog(string.Format("[{0}]{1}:{2}の{3}に{4}を挿入。", IxroNix.Control.Main.Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                    ((ObjectListView)treeView1).SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    break;
            }
        }
    }
}
