/*
 * Turns stored dispensing path commands into motion for the Dispensing controller and into
 * editable tree rows. DJ_Lines.Execute and DJ_Arc_Pass.Execute apply one offset chain to their
 * points: GetOffsetX/Y/Z and CurrOffset, plus ZOffset, with CamPos_Z added in CB and BC modes.
 * They pass the result through Calculate.OperationPos with *dis.CCD_Pos and write it into the
 * shared dis.EndDot, which goes to Conti_Line, Conti_Helix_Pass and BufDelay under the command
 * index. Both set dis.CurrIndex first and record dis.LastSegment for the final move. DJ_Arc_Pass
 * also builds a tree node with ToNode, reads edits back with ToObj and clamps values with
 * NodePositionUpdate, and all three rely on one child order that shifts with Dis.Mode.
 */
using BrightIdeasSoftware;
using IxroNix.Control.Main;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using static IxroNix.Data.PLC;
using IxroNix.DispensingEx;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using XYZABCPosition = IxroNix.Data.Main.BaseStructure.XYZABCPosition;

namespace IxroNix.Dispensing.Dis
{
    using IxroNix.Dispensing.Properties;

    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        #region 结构体
        public partial struct DJ_Lines
        {
            /// <summary>
            /// Sends each stored point of the polyline as a line move under the command index,
            /// overwriting dis.EndDot for every point in turn.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal unsafe void Execute(int index, Dispensing dis)
            {
                // CurrIndex is set before any point is sent, so it reflects this command even when
                // Position is empty and nothing is issued.
                dis.CurrIndex = index;
                XYZPosition T = default;
                XYZCPosition W = default;
                // A null list is replaced by an empty one and stored back into this struct's
                // field; an empty list skips both the loop and the end delay.
                if (Position == null) { Position = new List<XYZABCPosition>(); }
                if (Position.Count > 0)
                {
                    for (int i = 0; i < Position.Count; i++)
                    {
                        // Each point is shifted by the offset from GetOffsetX/Y/Z and by
                        // CurrOffset before the mode-specific Z term is added.
                        T.X = Position[i].X + dis.GetOffsetX() + dis.CurrOffset.X;
                        T.Y = Position[i].Y + dis.GetOffsetY() + dis.CurrOffset.Y;
                        // CB and BC add CamPos_Z as well as ZOffset, while C, AC and ACB add only
                        // ZOffset; other modes do not assign T.Z here.
                        switch (dis.Mode)
                        {
                            case TableMode.CB:
                            case TableMode.BC:
                                {
                                    T.Z = Position[i].Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z + dis.ZOffset; break;
                                }
                            case TableMode.C:
                            case TableMode.AC:
                            case TableMode.ACB:
                                {
                                    T.Z = Position[i].Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.ZOffset; break;
                                }
                        }

                        Calculate.OperationPos(T, *dis.CCD_Pos, ref W, new XYPosition());
                        dis.EndDot.Type = DJ_Type.Line;
                        dis.EndDot.Position.X = W.X;
                        dis.EndDot.Position.Y = W.Y;
                        dis.EndDot.Position.Z = W.Z;
                        // A and B are copied from the stored point unchanged; only C is combined
                        // with the computed W.C.
                        dis.EndDot.A = Position[i].A;
                        dis.EndDot.B = Position[i].B;
                        switch (dis.Mode)
                        {
                            case TableMode.C:
                            case TableMode.AC:
                            case TableMode.ACB:
                                {
                                    // In C, AC and ACB modes the stored C is added to W.C and
                                    // wrapped, e.g. 350 + 20 = 370 gives 10; C# % keeps the sign
                                    // of the left side, so a sum of -30 stays -30.
                                    dis.EndDot.C = (Position[i].C + W.C) % 360; break;
                                }
                            default:
                                {
                                    dis.EndDot.C = Position[i].C; break;
                                }
                        }

                        // A positive Speed is scaled by DJINIT.MaxSpeedPercent; zero or a negative
                        // value falls back to DJINIT.LineSpeedValue.
                        if (Speed > 0)
                        {
                            dis.EndDot.Vel = Speed * dis.DJINIT.MaxSpeedPercent;
                        }
                        else
                        {
                            dis.EndDot.Vel = dis.DJINIT.LineSpeedValue;
                        }

                        dis.EndDot.MoveSelect = dis.MoveOffset.Num;

                        // Only the last point uses the command's Smooth flag and is recorded in
                        // LastSegment as a segment from StartDot to EndDot; every earlier point is
                        // sent with smoothing turned on.
                        if (i == (Position.Count - 1))
                        {
                            dis.LastSegment = new EndObj(dis.StartDot, dis.EndDot);
                            dis.Conti_Line(dis.EndDot, Smooth, (uint)index);//固定插补点位
                        }
                        else
                        {
                            dis.Conti_Line(dis.EndDot, true, (uint)index); //打开平滑
                        }
                    }
                    // The delay is added once after all points, not per point, and only when at
                    // least one point was sent.
                    if (EndDelay > 0) { dis.BufDelay(EndDelay, (uint)index); }
                }
            }
        }


        /// <summary>
        /// 空间曲线结构体
        /// </summary>
        public struct DJ_Arc_Pass
        {
            /// <summary>
            /// End point of the arc before offsets, with A, B and C as angles; ToObj reads A only
            /// in AC and ACB, B only in ACB, and C in C, AC and ACB.
            /// </summary>
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            /// <summary>
            /// Intermediate point the arc passes through; it has only X, Y and Z and receives no
            /// angles in Execute.
            /// </summary>
            public XYZPosition Pass;
            /// <summary>
            /// A percentage edited from 0 to 100 in ToNode; 0 makes Execute use
            /// DJINIT.LineSpeedValue instead.
            /// </summary>
            public double Speed;
            /// <summary>
            /// Smoothing flag handed to the final motion call in Execute.
            /// </summary>
            public bool Smooth;
            /// <summary>
            /// Delay in milliseconds, 0 to 100000 in the editor; only a positive value produces a
            /// BufDelay.
            /// </summary>
            public int EndDelay;

            /// <summary>
            /// Reads the node's children back into this struct and refreshes its captions; it
            /// returns false and changes nothing unless the node has the name from StringTable
            /// entry 30156 and at least one child.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                if (Node.Name == StringTable.Get(30156))
                {
                    if (Node.Nodes.Count > 0)
                    {
                        // Fields are reset before reading, so a child that is missing or skipped
                        // leaves its Init value, such as Pass at (1, 1, 0).
                        Init();
                        foreach (TreeListNode Item in Node.Nodes)
                        {
                            switch (Item.Name)
                            {
                                case nameof(X):
                                    {
                                        // The cast unboxes, so Value must hold a boxed double
                                        // exactly; a boxed int or float would throw
                                        // InvalidCastException.
                                        X = (double)Item.Value;
                                        break;
                                    }
                                case nameof(Y):
                                    {
                                        Y = (double)Item.Value;
                                        break;
                                    }
                                case nameof(Z):
                                    {
                                        Z = (double)Item.Value;
                                        break;
                                    }
                                case nameof(A):
                                    {
                                        if (Dis.Mode is TableMode.AC or TableMode.ACB)
                                        {
                                            A = (double)Item.Value;
                                            break;
                                        }
                                        // continue moves on to the next child, so an A row in a
                                        // mode without an A axis leaves A at 0 from Init.
                                        continue;
                                    }
                                case nameof(B):
                                    {
                                        if (Dis.Mode is TableMode.ACB)
                                        {
                                            B = (double)Item.Value;
                                            break;
                                        }
                                        continue;
                                    }
                                case "C":
                                    {
                                        if (Dis.Mode is TableMode.C or TableMode.AC or TableMode.ACB)
                                        {
                                            C = (double)Item.Value;
                                            break;
                                        }
                                        continue;
                                    }
                                case nameof(Pass):
                                    {
                                        // Pass is a nested node whose own children carry X, Y and
                                        // Z; child names other than those are ignored.
                                        foreach (TreeListNode item in Item.Nodes)
                                            switch (item.Name)
                                            {
                                                case nameof(Pass.X):
                                                    {
                                                        Pass.X = (double)item.Value;
                                                        break;
                                                    }
                                                case nameof(Pass.Y):
                                                    {
                                                        Pass.Y = (double)item.Value;
                                                        break;
                                                    }
                                                case nameof(Pass.Z):
                                                    {
                                                        Pass.Z = (double)item.Value;
                                                        break;
                                                    }
                                            }
                                        break;
                                    }
                                case nameof(Speed):
                                    {
                                        Speed = (double)Item.Value;
                                        break;
                                    }
                                case nameof(Smooth):
                                    {
                                        Smooth = (bool)Item.Value;
                                        break;
                                    }
                                case nameof(EndDelay):
                                    {
                                        EndDelay = (int)Item.Value;
                                        break;
                                    }
                            }
                        }
                        // The parent caption shows the end point rounded to three decimals, using
                        // the same format string as ToNode.
                        Node.Text = string.Format(DisLanguage.XYZMessage.String, $"{CmdMessages.String[14]}{DisLanguage.LineMessage.String}", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                        string A1 = string.Format(DisLanguage.XYZMessage.String, DisLanguage.PassMessage.String, Math.Round(Pass.X, 3), Math.Round(Pass.Y, 3), Math.Round(Pass.Z, 3));
                        // The Pass row's index depends on how many angle rows ToNode inserted: 3
                        // with none, 4 in C, 5 in AC and 6 in ACB; CB and BC take the default 3.
                        switch (Dis.Mode)
                        {
                            case TableMode.C:
                                {
                                    Node.Nodes[4].Text = A1;
                                    break;
                                }
                            case TableMode.AC:
                                {
                                    Node.Nodes[5].Text = A1;
                                    break;
                                }
                            case TableMode.ACB:
                                {
                                    Node.Nodes[6].Text = A1;
                                    break;
                                }
                            default:
                                {
                                    Node.Nodes[3].Text = A1;
                                    break;
                                }
                        }
                        return true;
                    }
                }
                return false;
            }


            /// <summary>
            /// Builds the editable row with X, Y and Z first, then the angle rows for the current
            /// mode, then Pass, Speed, Smooth and EndDelay; ToObj and NodePositionUpdate reach
            /// children by this order, so any row added here must be matched there.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                TreeListNode Value = new(StringTable.Get(30156), string.Format(DisLanguage.XYZMessage.String, $"{CmdMessages.String[14]}{DisLanguage.LineMessage.String}", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport)
                { ImageIndex = 14, IsCommand = true, IsNotData = true, IsMove = true };
                Value.Nodes.Add(new TreeListNode(nameof(X), nameof(X), X, 3, Dis.X_Max, Dis.X_Min, Resources.Unit_mm));
                Value.Nodes.Add(new TreeListNode(nameof(Y), nameof(Y), Y, 3, Dis.Y_Max, Dis.Y_Min, Resources.Unit_mm));
                // The end point's Z row takes Z_MaxDis and Z_MinDis as its limits, whereas the
                // Pass Z row takes Z_Max and Z_Min.
                Value.Nodes.Add(new TreeListNode(nameof(Z), nameof(Z), Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, Resources.Unit_mm));
                switch (Dis.Mode)
                {
                    case TableMode.C:
                        {
                            // C is bounded to 0 through 359.999 in every rotary mode, independent
                            // of the limits held on Dis.
                            Value.Nodes.Add(new TreeListNode(nameof(C), nameof(C), C, 3, 359.999, 0, Resources.Unit_Angle)); break;
                        }
                    case TableMode.AC:
                        {
                            Value.Nodes.Add(new TreeListNode(nameof(A), nameof(A), A, 3, Dis.A_Max, Dis.A_Min, Resources.Unit_Angle));
                            Value.Nodes.Add(new TreeListNode(nameof(C), nameof(C), C, 3, 359.999, 0, Resources.Unit_Angle));
                            break;
                        }
                    case TableMode.ACB:
                        {
                            Value.Nodes.Add(new TreeListNode(nameof(A), nameof(A), A, 3, Dis.A_Max, Dis.A_Min, Resources.Unit_Angle));
                            Value.Nodes.Add(new TreeListNode(nameof(B), nameof(B), B, 3, Dis.B_Max, Dis.B_Min, Resources.Unit_Angle));
                            Value.Nodes.Add(new TreeListNode(nameof(C), nameof(C), C, 3, 359.999, 0, Resources.Unit_Angle));
                            break;
                        }
                }

                TreeListNode Pass1 = new(nameof(Pass), string.Format(DisLanguage.XYZMessage.String, DisLanguage.PassMessage.String, Math.Round(Pass.X, 3), Math.Round(Pass.Y, 3), Math.Round(Pass.Z, 3)), MyTreeListView.OperationType.CanImport)
                { ImageIndex = 14, IsMove = true, IsNotData = true };
                Pass1.Nodes.Add(new TreeListNode(nameof(Pass.X), nameof(Pass.X), Pass.X, 3, Dis.X_Max, Dis.X_Min, Resources.Unit_mm));
                Pass1.Nodes.Add(new TreeListNode(nameof(Pass.Y), nameof(Pass.Y), Pass.Y, 3, Dis.Y_Max, Dis.Y_Min, Resources.Unit_mm));
                Pass1.Nodes.Add(new TreeListNode(nameof(Pass.Z), nameof(Pass.Z), Pass.Z, 3, Dis.Z_Max, Dis.Z_Min, Resources.Unit_mm));
                Value.Nodes.Add(Pass1);
                // Speed shows two decimals as a percentage from 0 to 100; EndDelay is a whole
                // number of milliseconds up to 100000.
                Value.Nodes.Add(new TreeListNode(nameof(Speed), DisLanguage.SpeedMessage.String, Speed, 2, 100, 0, Resources.Unit_Percent));
                Value.Nodes.Add(new TreeListNode(nameof(Smooth), DisLanguage.SmoothMessage.String, Smooth));
                Value.Nodes.Add(new TreeListNode(nameof(EndDelay), DisLanguage.EndDelayMessage.String, EndDelay, 0, 100000, 0, Resources.Unit_MS));
                return Value;
            }

            /// <summary>
            /// Clamps this struct's coordinates to each row's Maximum and Minimum, writes the
            /// clamped values into both the struct and the rows, then asks the owning
            /// ObjectListView to redraw the node. For example X = 250 with a row Maximum of 200
            /// becomes 200 in both places. The node must have the layout ToNode built for the
            /// current Dis.Mode, since children are reached by fixed index.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                if (X > Node.Nodes[0].Maximum) { X = Node.Nodes[0].Maximum; }
                else if (X < Node.Nodes[0].Minimum) { X = Node.Nodes[0].Minimum; }
                Node.Nodes[0].Value = X;
                if (Y > Node.Nodes[1].Maximum) { Y = Node.Nodes[1].Maximum; }
                else if (Y < Node.Nodes[1].Minimum) { Y = Node.Nodes[1].Minimum; }
                Node.Nodes[1].Value = Y;
                if (Z > Node.Nodes[2].Maximum) { Z = Node.Nodes[2].Maximum; }
                else if (Z < Node.Nodes[2].Minimum) { Z = Node.Nodes[2].Minimum; }
                Node.Nodes[2].Value = Z;
                switch (Dis.Mode)
                {
                    case TableMode.C:
                        {
                            // C is written to its row without clamping; in C mode the angle row
                            // sits at index 3 and Pass at 4.
                            Node.Nodes[3].Value = C;
                            if (Pass.X > Node.Nodes[4].Nodes[0].Maximum) { Pass.X = Node.Nodes[4].Nodes[0].Maximum; }
                            else if (Pass.X < Node.Nodes[4].Nodes[0].Minimum) { Pass.X = Node.Nodes[4].Nodes[0].Minimum; }
                            Node.Nodes[4].Nodes[0].Value = Pass.X;
                            if (Pass.Y > Node.Nodes[4].Nodes[1].Maximum) { Pass.Y = Node.Nodes[4].Nodes[1].Maximum; }
                            else if (Pass.Y < Node.Nodes[4].Nodes[1].Minimum) { Pass.Y = Node.Nodes[4].Nodes[1].Minimum; }
                            Node.Nodes[4].Nodes[1].Value = Pass.Y;
                            if (Pass.Z > Node.Nodes[4].Nodes[2].Maximum) { Pass.Z = Node.Nodes[4].Nodes[2].Maximum; }
                            else if (Pass.Z < Node.Nodes[4].Nodes[2].Minimum) { Pass.Z = Node.Nodes[4].Nodes[2].Minimum; }
                            Node.Nodes[4].Nodes[2].Value = Pass.Z;
                            break;
                        }
                    case TableMode.AC:
                        {
                            // In AC mode A is clamped at index 3, C is copied to index 4 and Pass
                            // sits at 5.
                            if (A > Node.Nodes[3].Maximum) { A = Node.Nodes[3].Maximum; }
                            else if (A < Node.Nodes[3].Minimum) { A = Node.Nodes[3].Minimum; }
                            Node.Nodes[3].Value = A;
                            Node.Nodes[4].Value = C;
                            if (Pass.X > Node.Nodes[5].Nodes[0].Maximum) { Pass.X = Node.Nodes[5].Nodes[0].Maximum; }
                            else if (Pass.X < Node.Nodes[5].Nodes[0].Minimum) { Pass.X = Node.Nodes[5].Nodes[0].Minimum; }
                            Node.Nodes[5].Nodes[0].Value = Pass.X;
                            if (Pass.Y > Node.Nodes[5].Nodes[1].Maximum) { Pass.Y = Node.Nodes[5].Nodes[1].Maximum; }
                            else if (Pass.Y < Node.Nodes[5].Nodes[1].Minimum) { Pass.Y = Node.Nodes[5].Nodes[1].Minimum; }
                            Node.Nodes[5].Nodes[1].Value = Pass.Y;
                            if (Pass.Z > Node.Nodes[5].Nodes[2].Maximum) { Pass.Z = Node.Nodes[5].Nodes[2].Maximum; }
                            else if (Pass.Z < Node.Nodes[5].Nodes[2].Minimum) { Pass.Z = Node.Nodes[5].Nodes[2].Minimum; }
                            Node.Nodes[5].Nodes[2].Value = Pass.Z;
                            break;
                        }
                    case TableMode.ACB:
                        {
                            // In ACB mode A, B and C occupy indices 3 to 5 and Pass moves to 6.
                            if (A > Node.Nodes[3].Maximum) { A = Node.Nodes[3].Maximum; }
                            else if (A < Node.Nodes[3].Minimum) { A = Node.Nodes[3].Minimum; }
                            Node.Nodes[3].Value = A;
                            if (B > Node.Nodes[4].Maximum) { B = Node.Nodes[4].Maximum; }
                            else if (B < Node.Nodes[4].Minimum) { B = Node.Nodes[4].Minimum; }
                            Node.Nodes[4].Value = B;
                            Node.Nodes[5].Value = C;
                            if (Pass.X > Node.Nodes[6].Nodes[0].Maximum) { Pass.X = Node.Nodes[6].Nodes[0].Maximum; }
                            else if (Pass.X < Node.Nodes[6].Nodes[0].Minimum) { Pass.X = Node.Nodes[6].Nodes[0].Minimum; }
                            Node.Nodes[6].Nodes[0].Value = Pass.X;
                            if (Pass.Y > Node.Nodes[6].Nodes[1].Maximum) { Pass.Y = Node.Nodes[6].Nodes[1].Maximum; }
                            else if (Pass.Y < Node.Nodes[6].Nodes[1].Minimum) { Pass.Y = Node.Nodes[6].Nodes[1].Minimum; }
                            Node.Nodes[6].Nodes[1].Value = Pass.Y;
                            if (Pass.Z > Node.Nodes[6].Nodes[2].Maximum) { Pass.Z = Node.Nodes[6].Nodes[2].Maximum; }
                            else if (Pass.Z < Node.Nodes[6].Nodes[2].Minimum) { Pass.Z = Node.Nodes[6].Nodes[2].Minimum; }
                            Node.Nodes[6].Nodes[2].Value = Pass.Z;
                            break;
                        }
                    default:
                        {
                            // Modes without angle rows, including CB and BC, keep Pass at index 3.
                            if (Pass.X > Node.Nodes[3].Nodes[0].Maximum) { Pass.X = Node.Nodes[3].Nodes[0].Maximum; }
                            else if (Pass.X < Node.Nodes[3].Nodes[0].Minimum) { Pass.X = Node.Nodes[3].Nodes[0].Minimum; }
                            Node.Nodes[3].Nodes[0].Value = Pass.X;
                            if (Pass.Y > Node.Nodes[3].Nodes[1].Maximum) { Pass.Y = Node.Nodes[3].Nodes[1].Maximum; }
                            else if (Pass.Y < Node.Nodes[3].Nodes[1].Minimum) { Pass.Y = Node.Nodes[3].Nodes[1].Minimum; }
                            Node.Nodes[3].Nodes[1].Value = Pass.Y;
                            if (Pass.Z > Node.Nodes[3].Nodes[2].Maximum) { Pass.Z = Node.Nodes[3].Nodes[2].Maximum; }
                            else if (Pass.Z < Node.Nodes[3].Nodes[2].Minimum) { Pass.Z = Node.Nodes[3].Nodes[2].Minimum; }
                            Node.Nodes[3].Nodes[2].Value = Pass.Z;
                            break;
                        }

                }
                ((ObjectListView)Node.TreeView)?.RefreshObject(Node);
            }


            /// <summary>
            /// Sets each field to its default; Pass starts at (1, 1, 0) rather than the origin, and
            /// since -0 is an integer literal, Pass.Z becomes plain 0.0.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                Pass.X = 1;
                Pass.Y = 1;
                Pass.Z = -0;
                Speed = 0;
                Smooth = false;
                EndDelay = 0;
            }

            /// <summary>
            /// Sends one arc through Pass to the end point under the command index. Both points get
            /// the same offset chain as DJ_Lines, but only the end point gets A, B, C, speed and
            /// the angle wrap; Pass1 gets position and MoveSelect only. The method is readonly, so
            /// it changes dis but never this struct.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe void Execute(int index, Dispensing dis)
            {
                dis.CurrIndex = index;
                DJ_Position Pass1 = default;
                XYZPosition Position = default;
                XYZCPosition Value = default;
                Position.X = Pass.X + dis.GetOffsetX() + dis.CurrOffset.X;
                Position.Y = Pass.Y + dis.GetOffsetY() + dis.CurrOffset.Y;
                switch (dis.Mode)
                {
                    case TableMode.CB:
                    case TableMode.BC:
                        {
                            // Position is reused for the end point below, and this switch covers
                            // the same five modes as in DJ_Lines.
                            Position.Z = Pass.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z + dis.ZOffset; break;
                        }
                    case TableMode.C:
                    case TableMode.AC:
                    case TableMode.ACB:
                        {
                            Position.Z = Pass.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.ZOffset; break;
                        }
                }

                Calculate.OperationPos(Position, *dis.CCD_Pos, ref Value, new XYPosition());
                // StartDot and Pass1 are typed as arc points to match the three-point segment
                // stored in LastSegment.
                dis.StartDot.Type = DJ_Type.Arc;
                Pass1.Type = DJ_Type.Arc;
                Pass1.Position.X = Value.X;
                Pass1.Position.Y = Value.Y;
                Pass1.Position.Z = Value.Z;
                Pass1.MoveSelect = dis.MoveOffset.Num;
                Position.X = X + dis.GetOffsetX() + dis.CurrOffset.X;
                Position.Y = Y + dis.GetOffsetY() + dis.CurrOffset.Y;
                switch (dis.Mode)
                {
                    case TableMode.CB:
                    case TableMode.BC:
                        {
                            Position.Z = Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z + dis.ZOffset; break;
                        }
                    case TableMode.C:
                    case TableMode.AC:
                    case TableMode.ACB:
                        {
                            Position.Z = Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.ZOffset; break;
                        }
                }
                // Value is overwritten here, so the pass point's coordinates have to be copied
                // into Pass1 before this call.
                Calculate.OperationPos(Position, *dis.CCD_Pos, ref Value, new XYPosition());
                dis.EndDot.Type = DJ_Type.Arc;
                dis.EndDot.Position.X = Value.X;
                dis.EndDot.Position.Y = Value.Y;
                dis.EndDot.Position.Z = Value.Z;
                dis.EndDot.A = A;
                dis.EndDot.B = B;
                switch (dis.Mode)
                {
                    case TableMode.C:
                    case TableMode.AC:
                    case TableMode.ACB:
                        {
                            // Only the end point's Value.C enters the wrap, e.g. C = 90 and
                            // Value.C = 300 give 390 % 360 = 30.
                            dis.EndDot.C = (C + Value.C) % 360;
                            break;
                        }
                    default:
                        {
                            dis.EndDot.C = C;
                            break;
                        }
                }
                if (Speed > 0)
                {
                    dis.EndDot.Vel = Speed * dis.DJINIT.MaxSpeedPercent;
                }
                else
                {
                    dis.EndDot.Vel = dis.DJINIT.LineSpeedValue;
                }

                dis.EndDot.MoveSelect = dis.MoveOffset.Num;

                // LastSegment is recorded as an arc even when the points turn out collinear and a
                // line is sent instead.
                dis.LastSegment = new EndObj(dis.StartDot, Pass1, dis.EndDot, EndObj_Type.Arc);
                // Three collinear points define no circle, so only a true result from the
                // zero-tolerance check sends a straight Conti_Line to the end point, dropping the
                // pass point; any other result sends the arc through Pass1.
                if (!(IxroNix.Dispensing.Main.Circle.ArePointsCollinear(dis.StartDot.Position, Pass1.Position, dis.EndDot.Position, 0) is true))
                {
                    dis.Conti_Helix_Pass(Pass1, dis.EndDot, Smooth, (uint)index);//固定插补点位
                }
                else
                {
                    dis.Conti_Line(dis.EndDot, Smooth, (uint)index);
                }

                // As with the polyline, a positive EndDelay is appended after the motion under the
                // same index.
                if (EndDelay > 0) { dis.BufDelay(EndDelay, (uint)index); }
            }
        }

        /// <summary>
        /// 空间曲线结构体
        /// </summary>
        public partial struct DJ_Arc_Cen
        {
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            /// <summary>
            /// Unlike DJ_Arc_Pass, this arc is given by a planar Cen point, an Arc_Dir and an int
            /// Circle rather than a 3D pass point; the other fields mirror DJ_Arc_Pass.
            /// </summary>
            public XYPosition Cen;
            public Arc_Dir ArcDir;
            public int Circle;
            public double Speed;
            public bool Smooth;
            public int EndDelay;
        }
        #endregion
    }
}
