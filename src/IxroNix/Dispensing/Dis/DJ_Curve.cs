/*
 * Reads a curve command back from its tree node into this struct, collecting each child under
 * POINT as one position, and then relabels the node and its point children. ToObj is the only
 * method here. It refills Position and the scalar fields, and it needs Dis.Mode to decide which of
 * the A, B and C coordinates to keep.
 */
namespace IxroNix.Dispensing.Dis
{
    using IxroNix.Data.Main;
    using IxroNix.Data.Main.BaseStructure;
    using IxroNix.DispensingEx;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using YKCat2;
    using static IxroNix.Dispensing._Common;

    public partial class Dispensing
    {
        public partial struct DJ_Curve
        {
            public List<XYZABCPosition> Position;
            public double Speed;
            public bool Smooth;
            public Int32 EndDelay;
            public Int32 Type;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // A default struct holds a null list, so the list is created here before anything
                // calls Clear or Add on it.
                if (Position == null) Position = new List<XYZABCPosition>();
                // Only a node whose name equals StringTable.Get(29684) and that has children is
                // read. Any other node returns false and leaves the fields as they were, apart
                // from the list created above.
                if (Node.Name == StringTable.Get(29684) && Node.Nodes.Count > 0)
                {
                    // The old points are cleared and Init runs before any child is read, so a
                    // setting missing from the node keeps what Init leaves rather than a value
                    // from an earlier read.
                    Position.Clear();
                    Init();
                    foreach (TreeListNode v in Node.Nodes)
                    {
                        switch (v.Name)
                        {
                            case "POINT":
                                // Each child of POINT becomes one new position, added in child
                                // order, so Position index k matches point child k.
                                foreach (TreeListNode v1 in v.Nodes)
                                {
                                    // Each point starts from a fresh XYZABCPosition, so an axis
                                    // that the mode skips keeps that type's initial value.
                                    XYZABCPosition Pt = new XYZABCPosition();
                                    foreach (TreeListNode v2 in v1.Nodes)
                                    {
                                        switch (v2.Name)
                                        {
                                            case "X":
                                                // Each cast expects the child's Value to hold
                                                // exactly the matching type.
                                                Pt.X = (double)v2.Value;
                                                break;
                                            case "Y":
                                                Pt.Y = (double)v2.Value;
                                                break;
                                            case "Z":
                                                Pt.Z = (double)v2.Value;
                                                break;
                                            case "A":
                                                // A is kept only in XYZAB and XYZAC, B only in
                                                // XYZAB, and C in XYZC, XYZAC and XYZAB. In any
                                                // other mode these children are ignored.
                                                switch (Dis.Mode)
                                                {
                                                    case TableMode.XYZAB:
                                                    case TableMode.XYZAC:
                                                        Pt.A = (double)v2.Value;
                                                        break;
                                                }
                                                break;
                                            case "B":
                                                switch (Dis.Mode)
                                                {
                                                    case TableMode.XYZAB:
                                                        Pt.B = (double)v2.Value;
                                                        break;
                                                }
                                                break;
                                            case "C":
                                                switch (Dis.Mode)
                                                {
                                                    case TableMode.XYZC:
                                                    case TableMode.XYZAC:
                                                    case TableMode.XYZAB:
                                                        Pt.C = (double)v2.Value;
                                                        break;
                                                }
                                                break;

                                        }
                                    }
                                    Position.Add(Pt);
                                }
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
                            case "C_TYPE":
                                Type = (Int32)v.Value;
                                break;
                        }
                    }

                    // The command's label shows the last point's X, Y and Z rounded to 3 decimals.
                    // For example, an X of 12.34567 shows as 12.346.
                    Node.Text = string.Format(GS_Cmd, "CMD" + CmdMessages.String[16] + "{0}",
                        Math.Round(Position[Position.Count - 1].X, 3),
                        Math.Round(Position[Position.Count - 1].Y, 3),
                        Math.Round(Position[Position.Count - 1].Z, 3));

                    // The point labels are written into the first child's children by index. This
                    // needs Node.Nodes[0] to be the POINT group, with at least as many children as
                    // Position has entries.
                    for (int k = 0; k < Position.Count; k++)
                    {
                        Node.Nodes[0].Nodes[k].Text = string.Format(GS_Point, k,
                            Math.Round(Position[k].X, 3),
                            Math.Round(Position[k].Y, 3),
                            Math.Round(Position[k].Z, 3));
                    }
                    return true;
                }
                else return false;
            }
        }
    }
}
