/*
 * Turns a chosen command type into a new program step in the editor tree. AddCommand builds the
 * command object for the given DJ_Type and lets Init set its defaults. For the types that carry a
 * position, it then copies the machine's live axis position from Dis, in the form that Dis.Mode
 * selects. Each handled case then calls add_undo on treeView1, appends the command's node under
 * the tree's first root node, and writes a log line built from strLog10. The tree is the shared
 * state: every case reads and writes treeView1.Nodes[0], so a root node must exist before any
 * command is added. A type with no case falls to default and leaves the tree, the undo call and
 * the log untouched.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Numerics;

using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.Data.Main.BaseStructure;
using PLC.Viewport;
using static IxroNix.DispensingEx.DispensingEx;
using System.Diagnostics.Eventing.Reader;
using System.Drawing.Drawing2D;

using static IxroNix.Dispensing.Dis.Dispensing;

using static DisEditStrings;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {

        #region Menu_Function
        
        /// <summary>
        /// NoInlining tells the JIT never to inline this method, so it keeps its own stack frame
        /// under every caller. The method is marked unsafe because the coordinate cases read
        /// Dis.OriginPos through the pointer operator -&gt;. That pointer must therefore be valid
        /// whenever a point-type command is added in XYTheta or XYZTheta mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe void AddCommand(DJ_Type Type)
        {
            // Every handled case keeps one order: construct, Init, optionally capture a position,
            // add_undo, append, log. Any DJ_Type value without a case here falls to default and
            // returns with nothing changed.
            switch(Type)
            {
                case DJ_Type.XYZ_INIT:
                    {
                        // Init receives Dis here, as in the End, AOI, Action and DotParameter
                        // cases, while most commands use the argument-less Init. No axis
                        // coordinates are copied afterwards.
                        DJ_Init Cmd = new DJ_Init();
                        Cmd.Init(Dis);
                        // add_undo is called before the append, so it is handed the tree as it
                        // stood without the new command. Calling it after Nodes.Add would hand it
                        // a tree that already contains the node.
                        add_undo(treeView1);
                        // Nodes[0] is the first root node of the TreeView. With no root node, this
                        // indexer throws ArgumentOutOfRangeException, and by then add_undo has
                        // already been called.
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        // After the append, Count - 1 is the last child index. With 4 children
                        // before the call, Count becomes 5, and the log gets index 4 and the Name
                        // of the node at index 4, which is the appended one when Add places it at
                        // the end. strLog10 is filled in order with login name, LogName, index,
                        // parent Name and child Name.
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_SET_MOVESELECT:
                    {
                        // SetMoveSelect carries no captured axis values, so the node holds only
                        // the state left by the constructor and Init.
                        DJ_SetMoveSelect Cmd = new DJ_SetMoveSelect();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_MOVE:
                    {
                        // Move is the first of the point commands. After Init, the current machine
                        // position overwrites X and Y and, depending on the mode, also Z, A, B and
                        // C.
                        DJ_Move Cmd = new DJ_Move();
                        Cmd.Init();
                        // Dis.Mode selects how the position is read. For a TableMode value not
                        // listed here, nothing is assigned and every coordinate keeps the value
                        // Init gave it.
                        switch (Dis.Mode) 
                        {
                            case TableMode.XYTheta:
                                // Only X and Y are set in this mode, each as axis position minus
                                // origin offset; Z, A, B and C stay at their Init values. Example:
                                // AxisX at 150.0 with OriginPos->X at 50.0 gives X = 100.0.
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                // Z subtracts CamPos_Z on top of the origin Z. Example: AxisZ
                                // 40.0, OriginPos->Z 5.0 and CamPos_Z 12.0 give Z = 40.0 - 5.0 -
                                // 12.0 = 23.0.
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            // The three multi-axis modes share one branch. The values from
                            // Axis_to_Coord are copied without any origin or CamPos_Z subtraction
                            // here, unlike the two Theta modes.
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                // Axis_to_Coord is called once per command, so X, Y, Z, A, B and C
                                // all come from the same DJ_Position result, not from separate
                                // axis reads.
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        // The position is complete before add_undo and the append, so the node
                        // built by ToNode(Dis) already carries the captured coordinates.
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_START:
                    {
                        // Start captures the current position by exactly the same three mode
                        // branches as Move.
                        DJ_Start Cmd = new DJ_Start();
                        Cmd.Init();

                        // Theta modes subtract OriginPos, plus CamPos_Z for Z; the multi-axis
                        // modes copy Axis_to_Coord unchanged. An unlisted mode leaves the Init
                        // values.
                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_END:
                    {
                        // End takes Dis in Init and, unlike Start, copies no axis position into
                        // the command.
                        DJ_End Cmd = new DJ_End();
                        Cmd.Init(Dis);
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_LINE:
                    {
                        // Line records one point from the current position, with the same per-mode
                        // rules as Move.
                        DJ_Line Cmd = new DJ_Line();
                        Cmd.Init();

                        // Example for XYTheta: AxisX 80.0, OriginPos->X 30.0, AxisY 12.0 and
                        // OriginPos->Y 2.0 store X = 50.0 and Y = 10.0, with Z left at its Init
                        // value.
                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_LINES:
                    {
                        // Lines keeps its points in the Position list, not in X/Y/Z fields. One
                        // new XYZABCPosition is appended after Init and then filled from the
                        // current position.
                        DJ_Lines Cmd = new DJ_Lines(); 
                        Cmd.Init();
                        Cmd.Position.Add(new XYZABCPosition());

                        // pos is read from index 0, so the entry just added is the one edited only
                        // when Position is empty after Init. If Init leaves entries in the list,
                        // index 0 is an earlier one and the added entry stays at its default.
                        XYZABCPosition pos = Cmd.Position[0];
                        // Same mode rules as the single-point commands, applied to the list entry
                        // instead of to fields of the command.
                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                pos.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                pos.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                pos.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                pos.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                pos.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                pos.X = dp_position.Position.X;
                                pos.Y = dp_position.Position.Y;
                                pos.Z = dp_position.Position.Z;
                                pos.A = dp_position.A;
                                pos.B = dp_position.B;
                                pos.C = dp_position.C;
                                break;
                        }
                        // The edited pos is written back to index 0. If XYZABCPosition is a
                        // struct, pos is a copy, and without this line the list would keep the
                        // unedited entry; for a class the assignment stores the same object again.
                        Cmd.Position[0] = pos;

                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_GROUPLINE:
                    {
                        // GroupLine gets two points, Start and End, from one reading of the
                        // current position. End is Start moved by +10 in X, with the same Y and Z.
                        DJ_GroupLine Cmd = new DJ_GroupLine();  
                        Cmd.Init();

                        // Start and End are read into locals, edited, and assigned back at the end
                        // of the case, for the same copy reason as in the Lines case.
                        XYZABCPosition pos1 = Cmd.Start;
                        XYZABCPosition pos2 = Cmd.End;
                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                pos1.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                pos1.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                // Example: AxisX 150.0, OriginPos->X 50.0, AxisY 20.0 and
                                // OriginPos->Y 0.0 give Start (100.0, 20.0) and End (110.0, 20.0).
                                pos2.X = pos1.X + 10;
                                pos2.Y = pos1.Y;
                                break;
                            case TableMode.XYZTheta:
                                pos1.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                pos1.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                // As in the single-point cases, Z subtracts both the origin Z and
                                // CamPos_Z, and End copies that result so both points share one
                                // height.
                                pos1.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;

                                pos2.X = pos1.X + 10;
                                pos2.Y = pos1.Y;
                                pos2.Z = pos1.Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                // In the multi-axis modes only X, Y and Z are taken from
                                // Axis_to_Coord. A, B and C of both points keep their Init values,
                                // unlike the single-point commands that copy all six.
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                pos1.X = dp_position.Position.X;
                                pos1.Y = dp_position.Position.Y;
                                pos1.Z = dp_position.Position.Z;

                                // The +10 offset is applied in the coordinate space returned by
                                // Axis_to_Coord, not to a raw axis reading.
                                pos2.X = pos1.X + 10;
                                pos2.Y = pos1.Y;
                                pos2.Z = pos1.Z;
                                break;
                        }
                        // Both assignments are needed: leaving one out keeps that point at the
                        // value Init gave it.
                        Cmd.Start = pos1;
                        Cmd.End = pos2;


                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_DOT:
                    {
                        // Dot records one point from the current position. In the Theta modes the
                        // origin is subtracted exactly as in the Move case.
                        DJ_Dot Cmd = new DJ_Dot();
                        Cmd.Init();

                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            // A dot takes X, Y, Z and A, B, C from Axis_to_Coord, the same as
                            // Move, Line or Arc.
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_DELAY:
                    {
                        // Delay builds its node with the argument-less ToNode(). The same holds
                        // for Calculate, ArrayFollow, ArrayEnd, Goto, Pause, Sub, SubEnd, ProEnd,
                        // Clear, BackParameter, LineSpeed and Label.
                        DJ_Delay Cmd = new DJ_Delay();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_ACTUATE:
                    {
                        // Actuate gets no captured position; only its Init defaults reach the
                        // node, which ToNode(Dis) builds with access to Dis.
                        DJ_Actuate Cmd = new DJ_Actuate();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_OUT:
                    {
                        // Out uses Init defaults only; no axis or mode data is read in this case.
                        DJ_Out Cmd = new DJ_Out();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_IN:
                    {
                        // In also uses Init defaults only, and Dis is passed just to ToNode.
                        DJ_In Cmd = new DJ_In();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_AXISWAIT:
                    {
                        // AxisWait copies no position, so changing the table mode does not change
                        // what this case stores.
                        DJ_AxisWait Cmd = new DJ_AxisWait();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_ARC_PASS:
                    {
                        // Arc_Pass takes one point from the current position under the same mode
                        // rules as Move. Any other fields keep their Init values.
                        DJ_Arc_Pass Cmd = new DJ_Arc_Pass();
                        Cmd.Init();

                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_ARC_CEN:
                    {
                        // Arc_Cen captures one point by the same mode branches. For XYZTheta, for
                        // example, AxisZ 30.0, OriginPos->Z 0.0 and CamPos_Z 10.0 give Z = 20.0.
                        DJ_Arc_Cen Cmd = new DJ_Arc_Cen();
                        Cmd.Init();

                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_CURVE:
                    {
                        // Curve fills its Position list as Lines does: one new XYZABCPosition is
                        // appended and then edited through index 0.
                        DJ_Curve Cmd = new DJ_Curve();
                        Cmd.Init();
                        Cmd.Position.Add(new XYZABCPosition());

                        // The entry edited is the one at index 0, which is the newly appended one
                        // only if Position holds nothing after Init.
                        XYZABCPosition pos = Cmd.Position[0];
                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                pos.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                pos.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                pos.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                pos.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                pos.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                pos.X = dp_position.Position.X;
                                pos.Y = dp_position.Position.Y;
                                pos.Z = dp_position.Position.Z;
                                pos.A = dp_position.A;
                                pos.B = dp_position.B;
                                pos.C = dp_position.C;
                                break;
                        }
                        // Writing pos back is required for the edited values to reach the list
                        // when XYZABCPosition is a value type.
                        Cmd.Position[0] = pos;

                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_AXISRUN:
                    {
                        // AxisRun stores no captured coordinates; its node comes from Init
                        // defaults through ToNode(Dis).
                        DJ_AxisRun Cmd = new DJ_AxisRun();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_VISION:
                    {
                        // Vision records the current position by the mode rules used for Move,
                        // after Init has set its other fields.
                        DJ_Vision Cmd = new DJ_Vision();
                        Cmd.Init();

                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_CALCULATE:
                    {
                        // Calculate needs no position or Dis; its node is built with the
                        // argument-less ToNode().
                        DJ_Calculate Cmd = new DJ_Calculate();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_AOI:
                    {
                        // AOI is the only case that both passes Dis to Init and then captures
                        // coordinates. Init(Dis) runs first, so any X, Y, Z, A, B or C it sets is
                        // overwritten by the matching mode branch.
                        DJ_AOI Cmd = new DJ_AOI();
                        Cmd.Init(Dis);

                        // For a mode not listed here, AOI keeps the coordinates produced by
                        // Init(Dis) rather than plain defaults.
                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_ALTIMETRY:
                    {
                        // Altimetry records the current position with the same three mode
                        // branches. In XYTheta only X and Y change.
                        DJ_Altimetry Cmd = new DJ_Altimetry();
                        Cmd.Init();

                        switch (Dis.Mode)
                        {
                            case TableMode.XYTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                break;
                            case TableMode.XYZTheta:
                                Cmd.X = Dis.AxisX.Position - Dis.OriginPos->X;
                                Cmd.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                                Cmd.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                                break;
                            case TableMode.XYZABC:
                            case TableMode.XYBAC:
                            case TableMode.XYZAB:
                                DJ_Position dp_position = Dis.Axis_to_Coord();
                                Cmd.X = dp_position.Position.X;
                                Cmd.Y = dp_position.Position.Y;
                                Cmd.Z = dp_position.Position.Z;
                                Cmd.A = dp_position.A;
                                Cmd.B = dp_position.B;
                                Cmd.C = dp_position.C;
                                break;
                        }
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_ACTION:
                    {
                        // Action takes Dis in Init and captures no position afterwards.
                        DJ_Action Cmd = new DJ_Action();
                        Cmd.Init(Dis);
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_ARRAY:
                    {
                        // Array uses Init() and ToNode(Dis), with no captured coordinates.
                        DJ_Array Cmd = new DJ_Array();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_ARRAYFOLLOW:
                    {
                        // ArrayFollow neither reads Dis nor captures a position; its node is built
                        // with ToNode().
                        DJ_ArrayFollow Cmd = new DJ_ArrayFollow();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_ARRAYEND:
                    {
                        // ArrayEnd is created and initialised without Dis; the case does not check
                        // that an Array step exists earlier in the tree.
                        DJ_ArrayEnd Cmd = new DJ_ArrayEnd();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_GOTO:
                    {
                        // Goto is appended with its Init defaults only; nothing here ties it to an
                        // existing Label node.
                        DJ_Goto Cmd = new DJ_Goto();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_PAUSE:
                    {
                        // Pause carries only Init defaults and is built without Dis.
                        DJ_Pause Cmd = new DJ_Pause();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_SUB:
                    {
                        // Sub uses Init() and ToNode(); this case adds no matching SubEnd.
                        DJ_Sub Cmd = new DJ_Sub();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_SUBEND:
                    {
                        // SubEnd calls no Init at all, so its node reflects only the state left by
                        // the constructor.
                        DJ_SubEnd Cmd = new DJ_SubEnd();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_CALL:
                    {
                        // CallSub is initialised without Dis but built with ToNode(Dis).
                        DJ_CallSub Cmd = new DJ_CallSub();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_PROGRAMEND:
                    {
                        // ProEnd, like SubEnd, skips Init, so only the constructor's state reaches
                        // ToNode().
                        DJ_ProEnd Cmd = new DJ_ProEnd();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_CLEAR:
                    {
                        // Clear uses Init() and the argument-less ToNode(), with no axis data.
                        DJ_Clear Cmd = new DJ_Clear();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_DOTPARAMETER:
                    {
                        // DotParameter takes Dis in both Init and ToNode, and copies no axis
                        // position.
                        DJ_DotParameter Cmd = new DJ_DotParameter();
                        Cmd.Init(Dis);
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode(Dis));
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_BACK:
                    {
                        // BackParameter is initialised and built without Dis.
                        DJ_BackParameter Cmd = new DJ_BackParameter();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_LINESPEED:
                    {
                        // LineSpeed carries only its Init defaults into a node built with
                        // ToNode().
                        DJ_LineSpeed Cmd = new DJ_LineSpeed();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                case DJ_Type.XYZ_LABEL:
                    {
                        // Label, the last handled type, follows the same order: Init, add_undo,
                        // append under Nodes[0], then log with the new index.
                        DJ_Label Cmd = new DJ_Label();
                        Cmd.Init();
                        add_undo(treeView1);
                        treeView1.Nodes[0].Nodes.Add(Cmd.ToNode());
                        Base.AddLog(string.Format(strLog10, Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                        break;
                    }
                // A DJ_Type with no case above reaches here, and the method returns without
                // calling add_undo, changing the tree or writing a log line.
                default:
                    break;
            }
        }
        
        
        #endregion   

    }
}
