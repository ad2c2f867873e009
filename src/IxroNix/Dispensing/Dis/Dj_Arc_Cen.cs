/*
 * Turns an arc-by-centre command into tree nodes and back, clamps edited values to the limits
 * stored on those nodes, and runs the command by converting the centre and end points into
 * operation coordinates and queueing a helical centre arc. ToNode sets a fixed child order: X, Y,
 * Z, then the A/B/C children for the mode, then CEN, ARCDIR, CIRCLE, SPEED, SMOOTH and ENDDELAY.
 * ToObj and NodePositionUpdate reach children by index on that order, so the CEN group sits at
 * index 3, 4, 5 or 6 depending on Dis.Mode. Execute reads Dis.StartDot and writes Dis.CurrIndex,
 * Dis.EndDot and Dis.LastSegment, which are shared with the rest of the dispensing sequence.
 */
namespace IxroNix.Dispensing.Dis
{
    using IxroNix.Data.Main;
    using static IxroNix.Data.PLC;
    using System;
    using System.Runtime.CompilerServices;
    using YKCat2;
    using static IxroNix.Dispensing._Common;
    using static IxroNix.Dispensing.MyTreeListView;
    using IxroNix.Data.Main.BaseStructure;

    public partial class Dispensing
    {
        public partial struct DJ_Arc_Cen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // Only a node with the name ToNode writes that has children is read. Any other node
                // returns false and leaves every field as it was, so the caller can try the next
                // command type.
                if (Node.Name == StringTable.Get(30176) && Node.Nodes.Count > 0)
                {
                    // Init runs first, so children missing from the node leave the Init values.
                    // For example, a node with no CEN child gives a centre of (1,1).
                    Init();
                    foreach (TreeListNode v in Node.Nodes)
                    {
                        switch (v.Name)
                        {
                            case "X":
                                X = (double)v.Value;
                                break;
                            case "Y":
                                Y = (double)v.Value;
                                break;
                            case "Z":
                                Z = (double)v.Value;
                                break;
                            case "A":
                                // A is kept only in XYZAC and XYZAB, B only in XYZAB, and C in
                                // XYZC, XYZAC and XYZAB. In any other mode these stay at Init's 0.
                                switch (Dis.Mode)
                                {
                                    case TableMode.XYZAC:
                                    case TableMode.XYZAB:
                                        A = (double)v.Value;
                                        break;
                                }
                                break;
                            case "B":
                                switch (Dis.Mode)
                                {
                                    case TableMode.XYZAB:
                                        B = (double)v.Value;
                                        break;
                                }
                                break;
                            case "C":
                                switch (Dis.Mode)
                                {
                                    case TableMode.XYZC:
                                    case TableMode.XYZAC:
                                    case TableMode.XYZAB:
                                        C = (double)v.Value;
                                        break;
                                }
                                break;
                            case "CEN":
                                // The centre is stored as a group whose own X and Y children hold
                                // its coordinates. Other children of the group are ignored.
                                foreach (TreeListNode t in v.Nodes)
                                {
                                    switch (t.Name)
                                    {
                                        case "X":
                                            Cen.X = (double)t.Value;
                                            break;
                                        case "Y":
                                            Cen.Y = (double)t.Value;
                                            break;
                                    }
                                }
                                break;
                            case "ARCDIR":
                                ArcDir = (Arc_Dir)v.Value;
                                break;
                            case "CIRCLE":
                                Circle = (Int32)v.Value;
                                break;
                            case "SPEED":
                                Speed = (double)v.Value;
                                break;
                            case "SMOOTH":
                                Smooth = (bool)v.Value;
                                break;
                            case "ENDDELAY":
                                EndDelay = (Int32)v.Value;
                                break;

                        }
                    }

                    // The label uses the same format as ToNode, built from the end point's X, Y
                    // and Z rounded to 3 decimals.
                    Node.Text = string.Format(GS_Cmd, "CMD" + CmdMessages.String[15] + "{0}",
                        Math.Round(X, 3),
                        Math.Round(Y, 3),
                        Math.Round(Z, 3));

                    String CenterStr = string.Format("{0}({1},{2})", DisLanguage.CenMessage.String, Math.Round(Cen.X, 3), Math.Round(Cen.Y, 3));
                    // The CEN group's index moves by one for each rotary-axis child that ToNode
                    // adds for the mode: none by default, C in XYZC, A and C in XYZAC, and A, B
                    // and C in XYZAB.
                    switch (Dis.Mode)
                    {
                        case TableMode.XYZC:
                        Node.Nodes[4].Text = CenterStr;
                            break;
                        case TableMode.XYZAC:
                        Node.Nodes[5].Text = CenterStr;
                            break;
                        case TableMode.XYZAB:
                        Node.Nodes[6].Text = CenterStr;
                            break;
                        default:
                        Node.Nodes[3].Text = CenterStr;
                            break;
                    }

                    return true;
                }
                else return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                TreeListNode Node;
                // The node's name is StringTable.Get(30176), the same name ToObj checks, so a node
                // built here can be read back.
                Node = new TreeListNode(StringTable.Get(30176), string.Format(GS_Cmd, "CMD" + CmdMessages.String[15] + "{0}",
                        Math.Round(X, 3),
                        Math.Round(Y, 3),
                        Math.Round(Z, 3)),
                        OperationType.CanImport)
                { ImageIndex = 15, IsCommand = true, IsNotData = true, IsMove = true };
                // X and Y take the Dis.X and Dis.Y max/min limits and Z takes Dis.Z_MaxDis and
                // Z_MinDis, each with 3 decimals in mm.
                Node.Nodes.Add(new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, "mm"));
                Node.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, "mm"));
                Node.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "mm"));
                // XYZ, XYZA and XYZABC add no rotary children, which keeps CEN at index 3 for the
                // default cases in ToObj and NodePositionUpdate.
                switch (Dis.Mode)
                {
                    case TableMode.XYZC:
                        // C always gets the fixed 0 to 359.999 range, whereas A and B use the Dis
                        // limits.
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, "°"));
                        break;
                    case TableMode.XYZAC:
                        Node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, "°"));
                        break;
                    case TableMode.XYZAB:
                        Node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("B", "B", B, 3, Dis.B_Max, Dis.B_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, "°"));
                        break;
                }

                // The centre group's X and Y children reuse the table's X and Y limits, the same
                // as the end point.
                TreeListNode CenNode = new TreeListNode("CEN", string.Format("{0}({1},{2})", DisLanguage.CenMessage.String, Math.Round(Cen.X, 3), Math.Round(Cen.Y, 3)), OperationType.CanImport)
                { IsMove = true, IsNotData = true };
                CenNode.Nodes.Add(new TreeListNode("X", "X", Cen.X, 3, Dis.X_Max, Dis.X_Min, "mm"));
                CenNode.Nodes.Add(new TreeListNode("Y", "Y", Cen.Y, 3, Dis.Y_Max, Dis.Y_Min, "mm"));
                Node.Nodes.Add(CenNode);
                // The direction child stores the enum as an Int32 and shows the choices "CW" and
                // "CCW".
                Node.Nodes.Add(new TreeListNode("ARCDIR", DisLanguage.ArcDirMessage.String, (Int32)ArcDir, ArcDir.GetType(), new Control.Main.Language.Messages(GetEnumItems<Arc_Dir>(), new string[] { "CW", "CCW" }).String));
                // CIRCLE runs from 0 to 100 with no decimals, SPEED from 0 to 100 mm/s with 2
                // decimals, and ENDDELAY from 0 to 100000 ms.
                Node.Nodes.Add(new TreeListNode("CIRCLE", DisLanguage.CircleMessage.String, Circle, 0, 100, 0, ""));
                Node.Nodes.Add(new TreeListNode("SPEED", DisLanguage.SpeedMessage.String, Speed, 2, 100, 0, "mm/s"));
                Node.Nodes.Add(new TreeListNode("SMOOTH", DisLanguage.SmoothMessage.String, Smooth));
                Node.Nodes.Add(new TreeListNode("ENDDELAY", DisLanguage.EndDelayMessage.String, EndDelay, 0, 100000, 0, "ms"));
                return Node;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // Each coordinate is clamped to its child node's Maximum and Minimum, and the
                // clamped value is written both to this struct and to the node. For example, X =
                // 250 with a Maximum of 200 becomes 200 in both.
                if (X > (double)Node.Nodes[0].Maximum) X = (double)Node.Nodes[0].Maximum;
                else if (X < (double)Node.Nodes[0].Minimum) X = (double)Node.Nodes[0].Minimum;
                Node.Nodes[0].Value = X;
                if (Y > (double)Node.Nodes[1].Maximum) Y = (double)Node.Nodes[1].Maximum;
                else if (Y < (double)Node.Nodes[1].Minimum) Y = (double)Node.Nodes[1].Minimum;
                Node.Nodes[1].Value = Y;
                if (Z > (double)Node.Nodes[2].Maximum) Z = (double)Node.Nodes[2].Maximum;
                else if (Z < (double)Node.Nodes[2].Minimum) Z = (double)Node.Nodes[2].Minimum;
                Node.Nodes[2].Value = Z;

                // The child indexes follow ToNode's layout for each mode. C is written through
                // without clamping, and A and B are clamped only in the modes that have those
                // children.
                switch (Dis.Mode)
                {
                    case TableMode.XYZC:
                        Node.Nodes[3].Value = C;
                        if (Cen.X > (double)Node.Nodes[4].Nodes[0].Maximum) Cen.X = (double)Node.Nodes[4].Nodes[0].Maximum;
                        else if (Cen.X < (double)Node.Nodes[4].Nodes[0].Minimum) Cen.X = (double)Node.Nodes[4].Nodes[0].Minimum;
                        Node.Nodes[4].Nodes[0].Value = Cen.X;
                        if (Cen.Y > (double)Node.Nodes[4].Nodes[1].Maximum) Cen.Y = (double)Node.Nodes[4].Nodes[1].Maximum;
                        else if (Cen.Y < (double)Node.Nodes[4].Nodes[1].Minimum) Cen.Y = (double)Node.Nodes[4].Nodes[1].Minimum;
                        Node.Nodes[4].Nodes[1].Value = Cen.Y;
                        break;
                    case TableMode.XYZAC:
                        if (A > (double)Node.Nodes[3].Maximum) A = (double)Node.Nodes[3].Maximum;
                        else if (A < (double)Node.Nodes[3].Minimum) A = (double)Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = A;
                        Node.Nodes[4].Value = C;
                        if (Cen.X > (double)Node.Nodes[5].Nodes[0].Maximum) Cen.X = (double)Node.Nodes[5].Nodes[0].Maximum;
                        else if (Cen.X < (double)Node.Nodes[5].Nodes[0].Minimum) Cen.X = (double)Node.Nodes[5].Nodes[0].Minimum;
                        Node.Nodes[5].Nodes[0].Value = Cen.X;
                        if (Cen.Y > (double)Node.Nodes[5].Nodes[1].Maximum) Cen.Y = (double)Node.Nodes[5].Nodes[1].Maximum;
                        else if (Cen.Y < (double)Node.Nodes[5].Nodes[1].Minimum) Cen.Y = (double)Node.Nodes[5].Nodes[1].Minimum;
                        Node.Nodes[5].Nodes[1].Value = Cen.Y;
                        break;
                    case TableMode.XYZAB:
                        if (A > (double)Node.Nodes[3].Maximum) A = (double)Node.Nodes[3].Maximum;
                        else if (A < (double)Node.Nodes[3].Minimum) A = (double)Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = A;
                        if (B > (double)Node.Nodes[4].Maximum) B = (double)Node.Nodes[4].Maximum;
                        else if (B < (double)Node.Nodes[4].Minimum) B = (double)Node.Nodes[4].Minimum;
                        Node.Nodes[4].Value = B;
                        Node.Nodes[5].Value = C;
                        if (Cen.X > (double)Node.Nodes[6].Nodes[0].Maximum) Cen.X = (double)Node.Nodes[6].Nodes[0].Maximum;
                        else if (Cen.X < (double)Node.Nodes[6].Nodes[0].Minimum) Cen.X = (double)Node.Nodes[6].Nodes[0].Minimum;
                        Node.Nodes[6].Nodes[0].Value = Cen.X;
                        if (Cen.Y > (double)Node.Nodes[6].Nodes[1].Maximum) Cen.Y = (double)Node.Nodes[6].Nodes[1].Maximum;
                        else if (Cen.Y < (double)Node.Nodes[6].Nodes[1].Minimum) Cen.Y = (double)Node.Nodes[6].Nodes[1].Minimum;
                        Node.Nodes[6].Nodes[1].Value = Cen.Y;
                        break;
                    default:
                        if (Cen.X > (double)Node.Nodes[3].Nodes[0].Maximum) Cen.X = (double)Node.Nodes[3].Nodes[0].Maximum;
                        else if (Cen.X < (double)Node.Nodes[3].Nodes[0].Minimum) Cen.X = (double)Node.Nodes[3].Nodes[0].Minimum;
                        Node.Nodes[3].Nodes[0].Value = Cen.X;
                        if (Cen.Y > (double)Node.Nodes[3].Nodes[1].Maximum) Cen.Y = (double)Node.Nodes[3].Nodes[1].Maximum;
                        else if (Cen.Y < (double)Node.Nodes[3].Nodes[1].Minimum) Cen.Y = (double)Node.Nodes[3].Nodes[1].Minimum;
                        Node.Nodes[3].Nodes[1].Value = Cen.Y;
                        break;
                }

                // The view is refreshed only when the node is attached to a tree view.
                Node.TreeView?.RefreshObject(Node);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                // The centre defaults to (1,1), while every other coordinate defaults to 0.
                Cen.X = 1;
                Cen.Y = 1;
                ArcDir = Arc_Dir.CW;
                Circle = 0;
                Speed = 0;
                Smooth = false;
                EndDelay = 0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static bool Check(YKS_POINT3 Start, YKS_POINT3 End, YKS_POINT3 Cen)
            {
                // Both the start-to-centre and end-to-centre distances must be positive. The
                // non-short-circuit & evaluates both distances, and Execute passes points with Z
                // set to 0, so only the XY distance counts.
                return ((End - Cen).length > 0.0 & (Start - Cen).length > 0.0);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe void Execute(int Index, Dispensing Dis)
            {
                // The command index is recorded on Dis before any point is computed.
                Dis.CurrIndex = Index;
                DJ_Position CenDot;
                CenDot = default;
                XYZPosition Pos;

                Pos = new XYZPosition();
                XYZCPosition OpPos;

                OpPos = new XYZCPosition();
                // The cast to DispensingEx requires Dis to be that type at run time, otherwise it
                // throws InvalidCastException. The centre gets the same X/Y offsets as the end
                // point.
                Pos.X = Cen.X + ((IxroNix.DispensingEx.DispensingEx)Dis).GetOffsetX() + Dis.CurrOffset.X;
                Pos.Y = Cen.Y + ((IxroNix.DispensingEx.DispensingEx)Dis).GetOffsetY() + Dis.CurrOffset.Y;

                YKS_POINT3 StartPt, EndPt, CenPt;

                switch (Dis.Mode)
                {
                    // In XYZ, XYZA and XYZABC, CamPos_Z is added to Z. ZOffset is added only to the
                    // centre's Z and never to the end point's Z.
                    case TableMode.XYZ:
                    case TableMode.XYZA:
                    case TableMode.XYZABC:
                        // The centre has no Z of its own, so it takes the end point's Z plus
                        // offsets.
                        Pos.Z = Z + ((IxroNix.DispensingEx.DispensingEx)Dis).GetOffsetZ() + Dis.CurrOffset.Z + Dis.CamPos_Z + Dis.ZOffset;
                        break;
                    case TableMode.XYZC:
                    case TableMode.XYZAC:
                    case TableMode.XYZAB:
                        Pos.Z = Z + ((IxroNix.DispensingEx.DispensingEx)Dis).GetOffsetZ() + Dis.CurrOffset.Z + Dis.ZOffset;
                        break;
                }

                // OperationPos converts Pos using the value that Dis.CCD_Pos points to. OpPos is
                // reused for the end point, so the centre's X, Y and Z must be copied into CenDot
                // before the second call.
                Calculate.OperationPos(Pos, *Dis.CCD_Pos, ref OpPos, default);

                CenDot.Type = DJ_Type.ARC_CEN;
                CenDot.Position.X = OpPos.X;
                CenDot.Position.Y = OpPos.Y;
                CenDot.Position.Z = OpPos.Z;
                // The centre and the end point both take their move selection from
                // Dis.MoveOffset.Num.
                CenDot.MoveSelect = Dis.MoveOffset.Num;

                // The end point gets the same X/Y offsets as the centre, with the Z rule from the
                // existing comment above.
                Pos.X = X + ((IxroNix.DispensingEx.DispensingEx)Dis).GetOffsetX() + Dis.CurrOffset.X;
                Pos.Y = Y + ((IxroNix.DispensingEx.DispensingEx)Dis).GetOffsetY() + Dis.CurrOffset.Y;

                switch (Dis.Mode)
                {
                    case TableMode.XYZ:
                    case TableMode.XYZA:
                    case TableMode.XYZABC:
                        Pos.Z = Z + ((IxroNix.DispensingEx.DispensingEx)Dis).GetOffsetZ() + Dis.CurrOffset.Z + Dis.CamPos_Z;
                        break;
                    case TableMode.XYZC:
                    case TableMode.XYZAC:
                    case TableMode.XYZAB:
                        Pos.Z = Z + ((IxroNix.DispensingEx.DispensingEx)Dis).GetOffsetZ() + Dis.CurrOffset.Z;
                        break;
                }

                Calculate.OperationPos(Pos, *Dis.CCD_Pos, ref OpPos, default);
                Dis.EndDot.Type = DJ_Type.ARC_CEN;
                Dis.EndDot.Position.X = OpPos.X;
                Dis.EndDot.Position.Y = OpPos.Y;
                Dis.EndDot.Position.Z = OpPos.Z;

                // A and B are copied as programmed, with no offset or conversion.
                Dis.EndDot.A = A;
                Dis.EndDot.B = B;

                switch (Dis.Mode)
                {
                    case TableMode.XYZC:
                    case TableMode.XYZAC:
                    case TableMode.XYZAB:

                        // In modes with a C axis, the conversion's C is added and the sum wrapped.
                        // For example, C = 350 with OpPos.C = 20 gives 370 % 360 = 10. C#'s %
                        // keeps the sign, so a negative sum stays negative.
                        Dis.EndDot.C = (C + OpPos.C) % 360;
                        break;
                    default:
                        Dis.EndDot.C = C;
                        break;
                }

                // A positive Speed is scaled by MaxSpeedPercent. For example, 50 × 0.8 gives 40. A
                // Speed of 0 or less uses the default LineSpeedValue instead.
                if (Speed > 0)
                {
                    Dis.EndDot.Vel = Speed * Dis.DJINIT.MaxSpeedPercent;
                }
                else
                {
                    Dis.EndDot.Vel = Dis.DJINIT.LineSpeedValue;
                }

                Dis.EndDot.MoveSelect = Dis.MoveOffset.Num;

                // LastSegment is stored before the point check below, so it is already updated
                // when that check throws.
                Dis.LastSegment = new(Dis.StartDot, Dis.EndDot, CenDot, EndObj_Type.ArcCen);

                // Only X and Y take part in the check. Z is set to 0 for all three points.
                StartPt = new YKS_POINT3(Dis.StartDot.Position.X, Dis.StartDot.Position.Y, 0);
                EndPt = new YKS_POINT3(Dis.EndDot.Position.X, Dis.EndDot.Position.Y, 0);
                CenPt = new YKS_POINT3(CenDot.Position.X, CenDot.Position.Y, 0);

                if (!Check(StartPt, EndPt, CenPt))
                {
                    // The exception message carries the command index so the failing command can
                    // be found.
                    throw new ArgumentException("Id:" + Index.ToString() + "起始点、结束点、圆心点三个点不能共线。");
                }

                // The helical centre arc is queued with the centre, the end point, the direction,
                // the Circle count and the Smooth flag, with the index passed as UInt32.
                Dis.Conti_Helix_Center(CenDot, Dis.EndDot, ArcDir, Circle, Smooth, (UInt32)Index);

                // A buffered end delay is queued only when EndDelay is positive.
                if (EndDelay > 0)
                {
                    Dis.BufDelay(EndDelay, (UInt32)Index);
                }
            }
        }
    }
}
