/*
 * Holds a free-form curve as a list of points plus an end delay and a lead offset, and converts it
 * to and from the editor tree. ToNode builds a "Curve" node with a "Position" group as child 0,
 * one node per point, then EndDelay and LeadOffset. ToObj reads such a tree back by child names
 * and relabels the nodes from the values read. Both methods create the list when it is null, and
 * ToNode adds one default point to an empty list so the header always has a last point to show.
 */
namespace IxroNix.Dispensing.Kuka
{
    using BrightIdeasSoftware;
    using IxroNix.Dispensing.Main;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class DispensingKuka
    {
        public partial struct DJ_Curve
        {
            /// <summary>
            /// Ordered curve points; the field is null until ToObj or ToNode creates the list.
            /// </summary>
            public List<CurvePosition> Position;
            public int EndDelay;
            public int LeadOffset;
            /// <summary>
            /// Returns true after reading a "Curve" node that has children. Otherwise it returns
            /// false and leaves the values unchanged, apart from creating the list.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                if (this.Position == null)
                {
                    this.Position = new List<CurvePosition>();
                }
                if ((Node.Name == "Curve") && (Node.Nodes.Count > 0))
                {
                    // Clearing first means reading the same tree twice does not append duplicate
                    // points.
                    this.Position.Clear();
                    this.Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            // Each child of the Position group becomes one point. Its sub-nodes
                            // are matched by name, unknown names are ignored, and fields with no
                            // sub-node keep the CurvePosition default.
                            case "Position":
                                foreach (TreeListNode node2 in node.Nodes)
                                {
                                    CurvePosition item = new CurvePosition();
                                    foreach (TreeListNode node3 in node2.Nodes)
                                    {
                                        switch (node3.Name)
                                        {
                                            case "Type":
                                                // These casts unbox Value, so each one throws
                                                // InvalidCastException if Value holds a different
                                                // type than the cast expects.
                                                item.Type = (CurvePositionType)node3.Value;
                                                break;
                                            case "Vel":
                                                item.Vel = (double)node3.Value;
                                                break;
                                            case "X":
                                                item.X = (double)node3.Value;
                                                break;
                                            case "Y":
                                                item.Y = (double)node3.Value;
                                                break;
                                            case "Z":
                                                item.Z = (double)node3.Value;
                                                break;
                                            case "A":
                                                item.A = (double)node3.Value;
                                                break;
                                            case "B":
                                                item.B = (double)node3.Value;
                                                break;
                                            case "C":
                                                item.C = (double)node3.Value;
                                                break;
                                        }
                                    }
                                    this.Position.Add(item);
                                }
                                break;
                            case "EndDelay":
                                this.EndDelay = (int)node.Value;
                                break;
                            case "LeadOffset":
                                this.LeadOffset = (int)node.Value;
                                break;
                        }
                    }
                    // Reads the last point for the header, when at least one point was read.
                    if (this.Position.Count > 0)
                        Node.Text = string.Format("({0}){1}", new object[] { CmdMessages.String[11] + "X:", Math.Round(this.Position[this.Position.Count - 1].X, 2), Math.Round(this.Position[this.Position.Count - 1].Y, 2), Math.Round(this.Position[this.Position.Count - 1].Z, 2) });
                    // Relabelling assumes the Position group is child 0, as ToNode builds it, and
                    // that it has at least Position.Count children. Unlike ToNode, the label adds
                    // the point type, for example "[0](type)X:1.5 Y:2 Z:0".
                    for (int i = 0; i < this.Position.Count; i++)
                    {
                        Node.Nodes[0].Nodes[i].Text = string.Format("[{0}]({1})X:{2} Y:{3} Z:{4}", new object[] { i, this.Position[i].Type, Math.Round(this.Position[i].X, 2), Math.Round(this.Position[i].Y, 2), Math.Round(this.Position[i].Z, 2) });
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Builds the editor tree that ToObj reads back. It modifies this struct when the list
            /// is null or empty.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TreeListNode ToNode(DispensingKuka Dis)
            {
                if (this.Position == null)
                {
                    this.Position = new List<CurvePosition>();
                }
                // An empty list gets one default point, so the header's last-point lookup below
                // cannot fail.
                if (this.Position.Count == 0)
                {
                    this.Position.Add(new CurvePosition());
                }
                // The header shows the message plus "X:" in brackets, followed by the last point's
                // X rounded to two places.
                TreeListNode node = new TreeListNode("Curve", string.Format("({0}){1}", new object[] { CmdMessages.String[11] + "X:", Math.Round(this.Position[this.Position.Count - 1].X, 2), Math.Round(this.Position[this.Position.Count - 1].Y, 2), Math.Round(this.Position[this.Position.Count - 1].Z, 2) }), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 11,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                TreeListNode child = new TreeListNode("Position", DisLanguage.PositionMessage.String, MyTreeListView.OperationType.Dots);
                for (int i = 0; i < this.Position.Count; i++)
                {
                    // Point nodes are named p0, p1 and so on, but ToObj ignores these names and
                    // reads the points in child order.
                    TreeListNode item = new TreeListNode($"p{i}", $"[{i}]X:{Math.Round(this.Position[i].X, 2)} Y:{Math.Round(this.Position[i].Y, 2)} Z:{Math.Round(this.Position[i].Z, 2)}", MyTreeListView.OperationType.CanImport)
                    {
                        IsMove = true,
                        IsNotData = true
                    };
                    // Type is stored as an int, together with the enum's names, for choosing in
                    // the editor. ToObj casts it back to CurvePositionType.
                    item.Nodes.Add(new TreeListNode("Type", "Type", (int)this.Position[i].Type, this.Position[i].Type.GetType(), DispensingKuka.GetEnumNames<CurvePositionType>()));
                    item.Nodes.Add(new TreeListNode("Vel", DisLanguage.SpeedMessage.String, this.Position[i].Vel, 2, 1000.0, 0.0, "速度："));
                    item.Nodes.Add(new TreeListNode("X", "X", this.Position[i].X, 2, Dis.X_Max, Dis.X_Min, "X轴:"));
                    item.Nodes.Add(new TreeListNode("Y", "Y", this.Position[i].Y, 2, Dis.Y_Max, Dis.Y_Min, "X轴:"));
                    item.Nodes.Add(new TreeListNode("Z", "Z", this.Position[i].Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, "X轴:"));
                    item.Nodes.Add(new TreeListNode("A", "A", this.Position[i].A, 2, Dis.A_Max, Dis.A_Min, "角度:"));
                    item.Nodes.Add(new TreeListNode("B", "B", this.Position[i].B, 2, Dis.B_Max, Dis.B_Min, "角度:"));
                    item.Nodes.Add(new TreeListNode("C", "C", this.Position[i].C, 2, 359.999, 0.0, "角度:"));
                    child.Nodes.Add(item);
                }
                node.Nodes.Add(child);
                // EndDelay and LeadOffset become children 1 and 2, and ToObj finds them by name
                // rather than by index.
                node.Nodes.Add(new TreeListNode("EndDelay", DisLanguage.EndDelayMessage.String, this.EndDelay, 0, 100000.0, 0.0, "时间:"));
                node.Nodes.Add(new TreeListNode("LeadOffset", DisLanguage.LeadOffsetMessage.String, this.LeadOffset, 0, 1000.0, -1000.0, "时间:"));
                return node;
            }
        }
    }
}
