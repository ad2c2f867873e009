/*
 * Two arc commands of a dispensing program are converted between their field values and tree-list
 * editor nodes, and the pass-point arc is also turned into motion for a controller buffer.
 * DJ_Arc_Pass.ToNode builds a node whose child order depends on Dis.Mode, and NodePositionUpdate
 * reads children back by position, so both must be used with the same mode. AddToBuffer maps the
 * pass and end points through Dis offsets and the CCD_Pos transform, writes them into the shared
 * Dis.StartDot, Dis.EndDot and Dis.LastEndObj, and queues either an arc or a straight line.
 * DJ_Arc_Cen.ToObj reads a node's children back by name and rewrites its captions.
 */
namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        public partial struct DJ_Arc_Pass
        {
            /// <summary>
            /// Builds the editor node for this command. Children are X, Y and Z at indices 0 to 2,
            /// then the rotary axes (A, C in Table_Mode4; A, B, C in Table_Mode5; none otherwise),
            /// then the pass-position node, then Speed, Smooth and EndDelay. With this layout the
            /// pass node sits at index 5, 6 or 3, which is what NodePositionUpdate expects.
            /// </summary>
            public readonly TreeListNode ToNode(global::PLC.Dispensing.Dis.Dispensing Dis)
            {
                // The node name "CmdArcObj" is the name DJ_Arc_Cen.ToObj checks for. The caption
                // is "[3] " plus CmdMessages.String[14] and the end point rounded to three places,
                // so X = 12.34567 is shown as 12.346.
                TreeListNode treeListNode = new TreeListNode("CmdArcObj", string.Format("{0}, {1}, {2}, {3}", new object[] { "[3] " + global::PLC.Dispensing.Dis.Dispensing.CmdMessages.String[14] + "  ", System.Math.Round(this.X, 3), System.Math.Round(this.Y, 3), System.Math.Round(this.Z, 3) }), global::MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 14,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                treeListNode.Nodes.Add(new TreeListNode("X", "X", this.X, 3, Dis.X_Max, Dis.X_Min, "DarkGreen"));
                treeListNode.Nodes.Add(new TreeListNode("Y", "Y", this.Y, 3, Dis.Y_Max, Dis.Y_Min, "DarkGreen"));
                // The end-point Z takes the Z_MaxDis/Z_MinDis limits, while the pass-point Z below
                // takes Z_Max/Z_Min.
                treeListNode.Nodes.Add(new TreeListNode("Z", "Z", this.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "DarkGreen"));
                // The rotary children are added only for the two five-axis style modes, and C
                // always gets a fixed 0 to 360 range instead of Dis limits. In every other mode no
                // rotary child is added, so the pass node lands directly after Z.
                switch (Dis.Mode)
                {
                    case global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode4:
                        treeListNode.Nodes.Add(new TreeListNode("A", "A", this.A, 3, Dis.A_Max, Dis.A_Min, "Magenta"));
                        treeListNode.Nodes.Add(new TreeListNode("C", "C", this.C, 3, 360.0, 0.0, "Magenta"));
                        break;
                    case global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode5:
                        treeListNode.Nodes.Add(new TreeListNode("A", "A", this.A, 3, Dis.A_Max, Dis.A_Min, "Magenta"));
                        treeListNode.Nodes.Add(new TreeListNode("B", "B", this.B, 3, Dis.B_Max, Dis.B_Min, "Magenta"));
                        treeListNode.Nodes.Add(new TreeListNode("C", "C", this.C, 3, 360.0, 0.0, "Magenta"));
                        break;
                }
                // Holds the pass point as its own nested node, captioned with a localised label
                // and Pass.X/Y/Z rounded to three places; its X/Y/Z children keep the same 0..2
                // order as the parent.
                TreeListNode treeListNode2 = new TreeListNode("PassPosition", string.Format("{0}, {1}, {2}, {3}", new object[] { new PLC.Control.Main.Language.Message("Pass", "PassPosition", "通过位置", "通過位置", "Pass Position").String, System.Math.Round(this.Pass.X, 3), System.Math.Round(this.Pass.Y, 3), System.Math.Round(this.Pass.Z, 3) }), global::MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 14,
                    IsCommand = true,
                    IsMove = true,
                    IsNotData = true
                };
                treeListNode2.Nodes.Add(new TreeListNode("X", "X", this.Pass.X, 3, Dis.X_Max, Dis.X_Min, "DarkGreen"));
                treeListNode2.Nodes.Add(new TreeListNode("Y", "Y", this.Pass.Y, 3, Dis.Y_Max, Dis.Y_Min, "DarkGreen"));
                treeListNode2.Nodes.Add(new TreeListNode("Z", "Z", this.Pass.Z, 3, Dis.Z_Max, Dis.Z_Min, "DarkGreen"));
                treeListNode.Nodes.Add(treeListNode2);
                // Speed is limited to 0..100 because AddToBuffer treats it as a percentage of
                // DJINIT.MaxSpeed, with 0 meaning fall back to the line speed.
                treeListNode.Nodes.Add(new TreeListNode("Speed", new PLC.Control.Main.Language.Message("MaxSpeed", "Speed", "吐出速度", "吐出速度", "Dispensing speed").String, this.Speed, 2, 100.0, 0.0, "Chocolate"));
                treeListNode.Nodes.Add(new TreeListNode("Smooth", new PLC.Control.Main.Language.Message("Interpolation", "Smooth", "轨迹圆滑", "軌跡圓滑", "Around Move").String, this.Smooth));
                // EndDelay is an integer node bounded 0..100000; AddToBuffer only queues a delay
                // when it is above zero.
                treeListNode.Nodes.Add(new TreeListNode("EndDelay", new PLC.Control.Main.Language.Message("PassStopDelay", "End delay", "结束延时", "結束延時", "Pass End Delay").String, this.EndDelay, 0, 100000.0, 0.0, "DeepSkyBlue"));
                return treeListNode;
            }

            /// <summary>
            /// Clamps each position field into the Minimum..Maximum of its matching child node,
            /// writes the result back as that child's value, and then refreshes the row in its
            /// ObjectListView when the node is attached to one. Children are found by index, so
            /// Node must have the ToNode layout for the current Dis.Mode or the wrong child is
            /// read. For example, X = 250 against a Maximum of 200 becomes 200 in both the struct
            /// and the node. Since this is a struct method, the clamped values stay only in the
            /// instance it was called on.
            /// </summary>
            public void NodePositionUpdate(TreeListNode Node, global::PLC.Dispensing.Dis.Dispensing Dis)
            {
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
                // The mode selects where the rotary children and the pass node sit. In Table_Mode4
                // A is at 3, C at 4 and Pass at 5; in Table_Mode5 A, B and C are at 3 to 5 and
                // Pass is at 6.
                switch (Dis.Mode)
                {
                    case global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode4:
                        if (this.A > Node.Nodes[3].Maximum)
                        {
                            this.A = Node.Nodes[3].Maximum;
                        }
                        else if (this.A < Node.Nodes[3].Minimum)
                        {
                            this.A = Node.Nodes[3].Minimum;
                        }
                        Node.Nodes[3].Value = this.A;
                        // C is copied to the node without clamping, so a value outside 0..360 is
                        // shown as it is.
                        Node.Nodes[4].Value = this.C;
                        if (this.Pass.X > Node.Nodes[5].Nodes[0].Maximum)
                        {
                            this.Pass.X = Node.Nodes[5].Nodes[0].Maximum;
                        }
                        else if (this.Pass.X < Node.Nodes[5].Nodes[0].Minimum)
                        {
                            this.Pass.X = Node.Nodes[5].Nodes[0].Minimum;
                        }
                        Node.Nodes[5].Nodes[0].Value = this.Pass.X;
                        if (this.Pass.Y > Node.Nodes[5].Nodes[1].Maximum)
                        {
                            this.Pass.Y = Node.Nodes[5].Nodes[1].Maximum;
                        }
                        else if (this.Pass.Y < Node.Nodes[5].Nodes[1].Minimum)
                        {
                            this.Pass.Y = Node.Nodes[5].Nodes[1].Minimum;
                        }
                        Node.Nodes[5].Nodes[1].Value = this.Pass.Y;
                        if (this.Pass.Z > Node.Nodes[5].Nodes[2].Maximum)
                        {
                            this.Pass.Z = Node.Nodes[5].Nodes[2].Maximum;
                        }
                        else if (this.Pass.Z < Node.Nodes[5].Nodes[2].Minimum)
                        {
                            this.Pass.Z = Node.Nodes[5].Nodes[2].Minimum;
                        }
                        Node.Nodes[5].Nodes[2].Value = this.Pass.Z;
                        break;
                    case global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode5:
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
                        // As in Table_Mode4, C is written to the node without a range check.
                        Node.Nodes[5].Value = this.C;
                        if (this.Pass.X > Node.Nodes[6].Nodes[0].Maximum)
                        {
                            this.Pass.X = Node.Nodes[6].Nodes[0].Maximum;
                        }
                        else if (this.Pass.X < Node.Nodes[6].Nodes[0].Minimum)
                        {
                            this.Pass.X = Node.Nodes[6].Nodes[0].Minimum;
                        }
                        Node.Nodes[6].Nodes[0].Value = this.Pass.X;
                        if (this.Pass.Y > Node.Nodes[6].Nodes[1].Maximum)
                        {
                            this.Pass.Y = Node.Nodes[6].Nodes[1].Maximum;
                        }
                        else if (this.Pass.Y < Node.Nodes[6].Nodes[1].Minimum)
                        {
                            this.Pass.Y = Node.Nodes[6].Nodes[1].Minimum;
                        }
                        Node.Nodes[6].Nodes[1].Value = this.Pass.Y;
                        if (this.Pass.Z > Node.Nodes[6].Nodes[2].Maximum)
                        {
                            this.Pass.Z = Node.Nodes[6].Nodes[2].Maximum;
                        }
                        else if (this.Pass.Z < Node.Nodes[6].Nodes[2].Minimum)
                        {
                            this.Pass.Z = Node.Nodes[6].Nodes[2].Minimum;
                        }
                        Node.Nodes[6].Nodes[2].Value = this.Pass.Z;
                        break;
                    // Other modes have no rotary children, so A, B and C are left unchanged and
                    // the pass node is at index 3.
                    default:
                        if (this.Pass.X > Node.Nodes[3].Nodes[0].Maximum)
                        {
                            this.Pass.X = Node.Nodes[3].Nodes[0].Maximum;
                        }
                        else if (this.Pass.X < Node.Nodes[3].Nodes[0].Minimum)
                        {
                            this.Pass.X = Node.Nodes[3].Nodes[0].Minimum;
                        }
                        Node.Nodes[3].Nodes[0].Value = this.Pass.X;
                        if (this.Pass.Y > Node.Nodes[3].Nodes[1].Maximum)
                        {
                            this.Pass.Y = Node.Nodes[3].Nodes[1].Maximum;
                        }
                        else if (this.Pass.Y < Node.Nodes[3].Nodes[1].Minimum)
                        {
                            this.Pass.Y = Node.Nodes[3].Nodes[1].Minimum;
                        }
                        Node.Nodes[3].Nodes[1].Value = this.Pass.Y;
                        if (this.Pass.Z > Node.Nodes[3].Nodes[2].Maximum)
                        {
                            this.Pass.Z = Node.Nodes[3].Nodes[2].Maximum;
                        }
                        else if (this.Pass.Z < Node.Nodes[3].Nodes[2].Minimum)
                        {
                            this.Pass.Z = Node.Nodes[3].Nodes[2].Minimum;
                        }
                        Node.Nodes[3].Nodes[2].Value = this.Pass.Z;
                        break;
                }
                ((BrightIdeasSoftware.ObjectListView)Node.TreeView)?.RefreshObject(Node);
            }

            /// <summary>
            /// Resets the command to zero values with smoothing off, except that Pass.X and Pass.Y
            /// start at 1.0.
            /// </summary>
            public void Init()
            {
                this.X = 0.0;
                this.Y = 0.0;
                this.Z = 0.0;
                this.A = 0.0;
                this.B = 0.0;
                this.C = 0.0;
                this.Pass.X = 1.0;
                this.Pass.Y = 1.0;
                this.Pass.Z = 0.0;
                this.Speed = 0.0;
                this.Smooth = false;
                this.EndDelay = 0;
            }

            /// <summary>
            /// Queues this arc into coordinate system crd. Both the pass point and the end point
            /// get the Dis X/Y/Z offsets, and Z also gets CamPos_Z, ZOffset and the offset for the
            /// current MoveOffset.Num. Each point is then mapped through the CCD_Pos transform,
            /// which is dereferenced here, hence unsafe. The arc starts at Dis.StartDot.Position,
            /// and Dis.EndDot is left holding this command's end, so the shared start and end state
            /// must be valid before the call.
            /// </summary>
            internal readonly unsafe void AddToBuffer(int crd, global::PLC.Dispensing.Dis.Dispensing Dis)
            {
                global::PLC.Dispensing.Dis.Dispensing.DJ_Position dJ_Position = default;
                PLC.Data.Main.BaseStructure.XYZPosition position = default;
                PLC.Data.Main.BaseStructure.XYZPosition xYZPosition3 = default;
                // Example: Pass.X = 10, GetOffsetX() = 2 and PositionOffset.X = 0.5 give 12.5
                // before the CCD transform.
                position.X = this.Pass.X + Dis.GetOffsetX() + Dis.PositionOffset.X;
                position.Y = this.Pass.Y + Dis.GetOffsetY() + Dis.PositionOffset.Y;
                position.Z = this.Pass.Z + Dis.GetOffsetZ() + Dis.PositionOffset.Z + Dis.CamPos_Z + Dis.ZOffset + Dis.GetMoveOffsetZ(Dis.MoveOffset.Num);
                // xYZPosition3 is reused for the end point, so the transformed pass point is
                // copied into dJ_Position before the second OperationPos call overwrites it.
                PLC.Data.Main.Calculate.OperationPos(position, *Dis.CCD_Pos, ref xYZPosition3);
                // The start dot keeps its position and only has its type changed to ArcObj.
                Dis.StartDot.Type = global::PLC.DispensingEx.DispensingEx.DJ_Type.ArcObj;
                dJ_Position.Type = global::PLC.DispensingEx.DispensingEx.DJ_Type.ArcObj;
                dJ_Position.Position.X = xYZPosition3.X;
                dJ_Position.Position.Y = xYZPosition3.Y;
                dJ_Position.Position.Z = xYZPosition3.Z;
                dJ_Position.MoveSelect = (ushort)Dis.MoveOffset.Num;
                position.X = this.X + Dis.GetOffsetX() + Dis.PositionOffset.X;
                position.Y = this.Y + Dis.GetOffsetY() + Dis.PositionOffset.Y;
                position.Z = this.Z + Dis.GetOffsetZ() + Dis.PositionOffset.Z + Dis.CamPos_Z + Dis.ZOffset + Dis.GetMoveOffsetZ(Dis.MoveOffset.Num);
                PLC.Data.Main.Calculate.OperationPos(position, *Dis.CCD_Pos, ref xYZPosition3);
                Dis.EndDot.Type = global::PLC.DispensingEx.DispensingEx.DJ_Type.ArcObj;
                Dis.EndDot.Position.X = xYZPosition3.X;
                Dis.EndDot.Position.Y = xYZPosition3.Y;
                Dis.EndDot.Position.Z = xYZPosition3.Z;
                // The rotary values are passed unchanged and get none of the offsets or the CCD
                // transform.
                Dis.EndDot.A = this.A;
                Dis.EndDot.B = this.B;
                Dis.EndDot.C = this.C;
                // A positive Speed is a percentage of MaxSpeed, so Speed 50 with MaxSpeed 400
                // gives 200. Zero or a negative value uses DJINIT.LineSpeed as the percentage
                // instead.
                if (this.Speed > 0.0)
                {
                    Dis.EndDot.Vel = this.Speed * Dis.DJINIT.MaxSpeed / 100.0;
                }
                else
                {
                    Dis.EndDot.Vel = Dis.DJINIT.LineSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                }
                Dis.EndDot.MoveSelect = (ushort)Dis.MoveOffset.Num;
                // Records start, pass and end as an Arc entry before any motion is queued, even
                // when the points turn out collinear and a line is sent.
                Dis.LastEndObj = new global::PLC.Dispensing.Dis.Dispensing.EndObjInfo(Dis.StartDot, dJ_Position, Dis.EndDot, global::PLC.Dispensing.Dis.Dispensing.EndObj_Type.Arc);
                // A circle cannot pass through three collinear points, so in that case the move
                // becomes a straight line to the end point and the pass point is dropped.
                // Otherwise a helix through the pass point is queued.
                if (!global::PLC.Dispensing.Main.Circle.ArePointsCollinear(Dis.StartDot.Position, dJ_Position.Position, Dis.EndDot.Position))
                {
                    Dis.Conti_Helix_Pass(dJ_Position, Dis.EndDot, this.Smooth, (uint)crd);
                }
                else
                {
                    Dis.Conti_Line(Dis.EndDot, this.Smooth, (uint)crd);
                }
                // A zero or negative EndDelay adds no delay command.
                if (this.EndDelay > 0)
                {
                    Dis.BufDelay(this.EndDelay, (uint)crd);
                }
            }
        }

        public partial struct DJ_Arc_Cen
        {
            /// <summary>
            /// End point of the arc, shown with the center in the caption that ToObj builds.
            /// </summary>
            public double X;

            public double Y;

            public double Z;

            /// <summary>
            /// Rotary values, read from the node only in modes that have those children.
            /// </summary>
            public double A;

            public double B;

            public double C;

            /// <summary>
            /// Arc center in the XY plane only; it has no Z part.
            /// </summary>
            public PLC.Data.Main.BaseStructure.XYPosition Cen;

            public PLC.Data.PLC.Arc_Dir ArcDir;

            public global::PLC.Dispensing.Dis.Dispensing.ArcType Type;

            public int Circle;

            public double Speed;

            public bool Smooth;

            public int EndDelay;

            /// <summary>
            /// Fills the struct from an editor node and returns true, or returns false without
            /// changing anything when the node is not named "CmdArcObj" or has no children. The
            /// check is on the name alone, which DJ_Arc_Pass.ToNode also uses. Init runs first, so
            /// any child that is missing keeps its Init value. Children are matched by name, so
            /// their order does not matter here. Each Value is unboxed to an exact type, so a node
            /// holding, say, an int where a double is expected throws InvalidCastException.
            /// </summary>
            public bool ToObj(TreeListNode Node, global::PLC.Dispensing.Dis.Dispensing Dis)
            {
                if (Node.Name == "CmdArcObj" && Node.Nodes.Count > 0)
                {
                    this.Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            case "X":
                                this.X = (double)node.Value;
                                break;
                            case "Y":
                                this.Y = (double)node.Value;
                                break;
                            case "Z":
                                this.Z = (double)node.Value;
                                break;
                            case "A":
                                // Mode is compared as an enum value, so A and C are read for
                                // Table_Mode4 and every later mode, while B is read only in
                                // Table_Mode5. In other modes these fields keep their Init values.
                                if (Dis.Mode >= global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode4)
                                {
                                    this.A = (double)node.Value;
                                }
                                break;
                            case "B":
                                if (Dis.Mode == global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode5)
                                {
                                    this.B = (double)node.Value;
                                }
                                break;
                            case "C":
                                if (Dis.Mode >= global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode4)
                                {
                                    this.C = (double)node.Value;
                                }
                                break;
                            // Only the X and Y children of the center node are read; other names
                            // are ignored and Cen keeps its Init value.
                            case "CenPosition":
                                foreach (TreeListNode node2 in node.Nodes)
                                {
                                    string name = node2.Name;
                                    if (!(name == "X"))
                                    {
                                        if (name == "Y")
                                        {
                                            this.Cen.Y = (double)node2.Value;
                                        }
                                    }
                                    else
                                    {
                                        this.Cen.X = (double)node2.Value;
                                    }
                                }
                                break;
                            case "ArcDir":
                                this.ArcDir = (PLC.Data.PLC.Arc_Dir)node.Value;
                                break;
                            case "ArcType":
                                this.Type = (global::PLC.Dispensing.Dis.Dispensing.ArcType)node.Value;
                                break;
                            case "Circle":
                                this.Circle = (int)node.Value;
                                break;
                            case "Speed":
                                this.Speed = (double)node.Value;
                                break;
                            case "Smooth":
                                this.Smooth = (bool)node.Value;
                                break;
                            case "EndDelay":
                                this.EndDelay = (int)node.Value;
                                break;
                        }
                    }
                    // The caption is rebuilt from the values just read, using
                    // CmdMessages.String[15] as the label and the end point rounded to three
                    // places.
                    Node.Text = string.Format("{0}, {1}, {2}, {3}", new object[]
                    {
                        "[3] " + global::PLC.Dispensing.Dis.Dispensing.CmdMessages.String[15] + "  ",
                        System.Math.Round(this.X, 3),
                        System.Math.Round(this.Y, 3),
                        System.Math.Round(this.Z, 3)
                    });
                    // Caption for the center child, for example X = 1.23456, Y = 2 and Cen = (3,
                    // 4) gives "label (1.235, 2)→(3, 4)".
                    string text = string.Format("{0} ({1}, {2})→({3}, {4})", new object[]
                    {
                        new PLC.Control.Main.Language.Message("StarEndCen", "CenPosition", "Arc的起-终-圆心点", "Arc的起-终-圆心点", "Arc start - end - circle center").String,
                        System.Math.Round(this.X, 3),
                        System.Math.Round(this.Y, 3),
                        System.Math.Round(this.Cen.X, 3),
                        System.Math.Round(this.Cen.Y, 3)
                    });
                    // The center child is assumed to sit where ToNode puts the pass node: index 5
                    // in Table_Mode4, 6 in Table_Mode5 and 3 otherwise. A node with fewer children
                    // throws when indexed.
                    switch (Dis.Mode)
                    {
                        case global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode4:
                            Node.Nodes[5].Text = text;
                            break;
                        case global::PLC.DispensingEx.DispensingEx.TableMode.Table_Mode5:
                            Node.Nodes[6].Text = text;
                            break;
                        default:
                            Node.Nodes[3].Text = text;
                            break;
                    }
                    return true;
                }
                return false;
            }
        }
    }
}
