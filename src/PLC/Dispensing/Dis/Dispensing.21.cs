/*
 * DJ_Array converts its settings to and from a TreeListNode tree, which it uses as its editable
 * and stored form. ToObj checks that a node has the expected name and has children. It then resets
 * every field through Init and copies in each child it recognises by name, so any child that is
 * missing keeps its Init default. ToNode does the reverse: it first replaces a null or empty
 * Enables or Offset with a 1×1 array, then builds one child per field. It ends with three position
 * groups whose X and Y limits come from the Dispensing instance passed in.
 */
using Garretor.Motion.TrajectoryPlanning;
using PLC.Control.Main.Language;
using PLC.DispensingEx;
using Garretor.VisionCore;
using Garretor.VisionCore.Device.LaserDevice;
using Garretor.VisionCore.Device.LaserDevice.Keyence_IL_600;
using Garretor.VisionCore.Device.LaserDevice.Keyence_LJ_X;
using Garretor.VisionCore.Device.LightSourceDevice;
using Garretor.VisionCore.Vision.VisionTools;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.DataBase;
using PLC.Data.Main.Global;
using PLC.Data.Main.PLCInterface;
using PLC.YKM.YKMControl.ControlInterface;
using System;
using System.Drawing;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        public partial struct DJ_Array
        {
            /// <summary>
            /// Returns false and leaves every field untouched when the node has a different name or
            /// no children. Otherwise it loads the children and returns true. Children are matched
            /// by name, not by position, so their order in the tree does not matter. If two
            /// children set the same field, the later one wins. Values are cast straight to the
            /// field's type, so a child holding another type raises an exception partway through,
            /// with earlier fields already assigned.
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == ClassHider.ME.RklHDwnc4n(198) && Node.Nodes.Count > 0)
                {
                    // Reset first so fields with no matching child fall back to the defaults
                    // instead of keeping values from before the load.
                    Init();
                    foreach (TreeListNode Nod in Node.Nodes)
                    {
                        string name = Nod.Name;
                        // Unnamed children match nothing, so they are skipped.
                        if (name == null)
                        {
                            continue;
                        }
                        if (name == ClassHider.ME.RklHDwnc4n(68276))
                        {
                            Num = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(31098))
                        {
                            Enables = (bool[,])Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(212))
                        {
                            // Offset may be stored either as a PointF grid or as an XYZ grid. A
                            // PointF grid keeps only its shape. For example, PointF[3,4] sets
                            // X_Count 3 and Y_Count 4 and gives a zeroed XYZ[3,4] Offset, and the
                            // PointF values are not copied. An X_Count or Y_Count child read after
                            // this one overrides those counts.
                            PointF[,] point = Nod.Value as PointF[,];
                            if (point != null)
                            {
                                X_Count = point.GetLength(0);
                                Y_Count = point.GetLength(1);
                                Offset = new XYZ[X_Count, Y_Count];
                            }
                            else
                            {
                                // A null Value leaves Offset null here. ToNode later replaces it
                                // with a 1×1 array before writing.
                                Offset = (XYZ[,])Nod.Value;
                            }
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(69890))
                        {
                            IsBowShape = (bool)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(11810))
                        {
                            X_Count = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(11828))
                        {
                            Y_Count = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(69872))
                        {
                            Z_Count = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(69938))
                        {
                            Z_Offset = (double)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(69914))
                        {
                            FirstDelay = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(25848))
                        {
                            Delay = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(75634))
                        {
                            VisionInt = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(75656))
                        {
                            AltimetryInt = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(75684))
                        {
                            VisionCalInt = (int)Nod.Value;
                        }
                        else if (name == ClassHider.ME.RklHDwnc4n(75712))
                        {
                            AltimetryCalInt = (int)Nod.Value;
                        }
                        else if (name == "A")
                        {
                            // A, B and C are each read from their own group node. ReadPosition
                            // returns the position with whichever coordinates the group holds.
                            A = ReadPosition(Nod, A);
                        }
                        else if (name == "B")
                        {
                            B = ReadPosition(Nod, B);
                        }
                        else if (name == "C")
                        {
                            C = ReadPosition(Nod, C);
                        }
                    }
                    // The label is rebuilt with the format used in ToNode and the loaded Num, so a
                    // loaded node shows the same text as a freshly built one. The two expressions
                    // must be changed together.
                    Node.Text = string.Format(ClassHider.ME.RklHDwnc4n(69958), ClassHider.ME.RklHDwnc4n(63286) + CmdMessages.String[23] + ClassHider.ME.RklHDwnc4n(12704), new Message(ClassHider.ME.RklHDwnc4n(69728), ClassHider.ME.RklHDwnc4n(69738), ClassHider.ME.RklHDwnc4n(69750), ClassHider.ME.RklHDwnc4n(69760), ClassHider.ME.RklHDwnc4n(69770)).String, Num);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Scans the group's children and overwrites X or Y from children whose names match the
            /// strings ToNode uses for those coordinate nodes. Other children are ignored. A group
            /// with no matching child returns the position it was given.
            /// </summary>
            private static XYPosition ReadPosition(TreeListNode Nod, XYPosition position)
            {
                foreach (TreeListNode child in Nod.Nodes)
                {
                    if (child.Name == ClassHider.ME.RklHDwnc4n(8766))
                    {
                        position.X = (double)child.Value;
                    }
                    else if (child.Name == ClassHider.ME.RklHDwnc4n(8728))
                    {
                        position.Y = (double)child.Value;
                    }
                }
                return position;
            }

            /// <summary>
            /// The Dis argument is used only for the X and Y limits of the three position groups.
            /// The normalisation at the start writes to this struct's own fields, so after the call
            /// Enables and Offset are never null or empty on the value ToNode ran on.
            /// </summary>
            public TreeListNode ToNode(Dispensing Dis)
            {
                // A 1×1 Enables holding true matches the Init default, so the node never carries
                // an empty enable grid.
                if (Enables == null || Enables.Length == 0)
                {
                    Enables = new bool[1, 1] { { true } };
                }
                if (Offset == null || Offset.Length == 0)
                {
                    Offset = new XYZ[1, 1];
                }
                // The root name must equal the name ToObj checks, or the node will not load back.
                // The flags mark it as a movable command node rather than a data value.
                TreeListNode result = new TreeListNode(ClassHider.ME.RklHDwnc4n(198), string.Format(ClassHider.ME.RklHDwnc4n(69958), ClassHider.ME.RklHDwnc4n(63286) + CmdMessages.String[23] + ClassHider.ME.RklHDwnc4n(12704), new Message(ClassHider.ME.RklHDwnc4n(69728), ClassHider.ME.RklHDwnc4n(69738), ClassHider.ME.RklHDwnc4n(69750), ClassHider.ME.RklHDwnc4n(69760), ClassHider.ME.RklHDwnc4n(69770)).String, Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 23,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                // Each scalar child passes its field value followed by numeric arguments. In the
                // position nodes below, the corresponding slots hold Dis.X_Max before Dis.X_Min.
                // Num here gets 99.0 and 0.0 in those slots.
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(68276), new Message(ClassHider.ME.RklHDwnc4n(68428), ClassHider.ME.RklHDwnc4n(68276), ClassHider.ME.RklHDwnc4n(68436), ClassHider.ME.RklHDwnc4n(68444), ClassHider.ME.RklHDwnc4n(68452)).String, Num, 0, 99.0, 0.0, ClassHider.ME.RklHDwnc4n(8298)));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(31098), new Message(ClassHider.ME.RklHDwnc4n(69982), ClassHider.ME.RklHDwnc4n(31098), ClassHider.ME.RklHDwnc4n(69994), ClassHider.ME.RklHDwnc4n(70014), ClassHider.ME.RklHDwnc4n(70030)).String, Enables));
                // The Offset child always carries an XYZ grid, so a tree loaded from a PointF grid
                // is written back in XYZ form.
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(212), new Message(ClassHider.ME.RklHDwnc4n(70050), ClassHider.ME.RklHDwnc4n(212), ClassHider.ME.RklHDwnc4n(70062), ClassHider.ME.RklHDwnc4n(70076), ClassHider.ME.RklHDwnc4n(70084)).String, Offset));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(69890), new Message(ClassHider.ME.RklHDwnc4n(70100), ClassHider.ME.RklHDwnc4n(69890), ClassHider.ME.RklHDwnc4n(70112), ClassHider.ME.RklHDwnc4n(70124), ClassHider.ME.RklHDwnc4n(70132)).String, IsBowShape));
                // The count nodes use 1.0 in the slot that the position nodes fill with Dis.X_Min,
                // which matches the count of 1 that Init sets.
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(11810), new Message(ClassHider.ME.RklHDwnc4n(70154), ClassHider.ME.RklHDwnc4n(70166), ClassHider.ME.RklHDwnc4n(70154), ClassHider.ME.RklHDwnc4n(70184), ClassHider.ME.RklHDwnc4n(70196)).String, X_Count, 0, 500.0, 1.0, ClassHider.ME.RklHDwnc4n(8298)));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(11828), new Message(ClassHider.ME.RklHDwnc4n(70220), ClassHider.ME.RklHDwnc4n(70232), ClassHider.ME.RklHDwnc4n(70220), ClassHider.ME.RklHDwnc4n(70250), ClassHider.ME.RklHDwnc4n(70262)).String, Y_Count, 0, 500.0, 1.0, ClassHider.ME.RklHDwnc4n(8298)));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(69872), new Message(ClassHider.ME.RklHDwnc4n(70286), ClassHider.ME.RklHDwnc4n(70298), ClassHider.ME.RklHDwnc4n(70286), ClassHider.ME.RklHDwnc4n(70316), ClassHider.ME.RklHDwnc4n(70328)).String, Z_Count, 0, 100.0, 1.0, ClassHider.ME.RklHDwnc4n(8298)));
                // Z_Offset is the only scalar here that allows a negative value in that slot
                // (-100.0) and passes 3 in the slot that the position coordinates also set to 3.
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(69938), new Message(ClassHider.ME.RklHDwnc4n(70352), ClassHider.ME.RklHDwnc4n(70364), ClassHider.ME.RklHDwnc4n(70384), ClassHider.ME.RklHDwnc4n(70402), ClassHider.ME.RklHDwnc4n(70414)).String, Z_Offset, 3, 100.0, -100.0, ClassHider.ME.RklHDwnc4n(8298)));
                // The two delay nodes pass a different final string argument from the other
                // scalars and allow values up to 1000000.0.
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(69914), new Message(ClassHider.ME.RklHDwnc4n(70434), ClassHider.ME.RklHDwnc4n(70446), ClassHider.ME.RklHDwnc4n(70472), ClassHider.ME.RklHDwnc4n(70484), ClassHider.ME.RklHDwnc4n(70504)).String, FirstDelay, 0, 1000000.0, 0.0, ClassHider.ME.RklHDwnc4n(58666)));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(25848), new Message(ClassHider.ME.RklHDwnc4n(2180), ClassHider.ME.RklHDwnc4n(25848), ClassHider.ME.RklHDwnc4n(29958), ClassHider.ME.RklHDwnc4n(30190), ClassHider.ME.RklHDwnc4n(30548)).String, Delay, 0, 1000000.0, 0.0, ClassHider.ME.RklHDwnc4n(58666)));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(75634), new Message(ClassHider.ME.RklHDwnc4n(75746), ClassHider.ME.RklHDwnc4n(75758), ClassHider.ME.RklHDwnc4n(75782), ClassHider.ME.RklHDwnc4n(75794), ClassHider.ME.RklHDwnc4n(75806)).String, VisionInt, 0, 100.0, 0.0, ClassHider.ME.RklHDwnc4n(8298)));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(75656), new Message(ClassHider.ME.RklHDwnc4n(75840), ClassHider.ME.RklHDwnc4n(75852), ClassHider.ME.RklHDwnc4n(75882), ClassHider.ME.RklHDwnc4n(75904), ClassHider.ME.RklHDwnc4n(75924)).String, AltimetryInt, 0, 100.0, 0.0, ClassHider.ME.RklHDwnc4n(8298)));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(75684), new Message(ClassHider.ME.RklHDwnc4n(75960), ClassHider.ME.RklHDwnc4n(75976), ClassHider.ME.RklHDwnc4n(76008), ClassHider.ME.RklHDwnc4n(76024), ClassHider.ME.RklHDwnc4n(76040)).String, VisionCalInt, 0, 100.0, 0.0, ClassHider.ME.RklHDwnc4n(8298)));
                result.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(75712), new Message(ClassHider.ME.RklHDwnc4n(76094), ClassHider.ME.RklHDwnc4n(76110), ClassHider.ME.RklHDwnc4n(76148), ClassHider.ME.RklHDwnc4n(76174), ClassHider.ME.RklHDwnc4n(76198)).String, AltimetryCalInt, 0, 100.0, 0.0, ClassHider.ME.RklHDwnc4n(8298)));
                // The group for A is marked CanImport and IsNotData, as are the groups for B and
                // C. Its X and Y children use the same names that ReadPosition matches.
                TreeListNode treeListNode = new TreeListNode(ClassHider.ME.RklHDwnc4n(25760), ClassHider.ME.RklHDwnc4n(25760), MyTreeListView.OperationType.CanImport)
                {
                    IsNotData = true
                };
                // The coordinate bounds come from the Dispensing instance, so the same struct can
                // produce nodes with different limits for different machines.
                treeListNode.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(8766), ClassHider.ME.RklHDwnc4n(8766), A.X, 3, Dis.X_Max, Dis.X_Min, ClassHider.ME.RklHDwnc4n(3438)));
                treeListNode.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(8728), ClassHider.ME.RklHDwnc4n(8728), A.Y, 3, Dis.Y_Max, Dis.Y_Min, ClassHider.ME.RklHDwnc4n(3438)));
                result.Nodes.Add(treeListNode);
                TreeListNode treeListNode2 = new TreeListNode(ClassHider.ME.RklHDwnc4n(25776), ClassHider.ME.RklHDwnc4n(25776), MyTreeListView.OperationType.CanImport)
                {
                    IsNotData = true
                };
                treeListNode2.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(8766), ClassHider.ME.RklHDwnc4n(8766), B.X, 3, Dis.X_Max, Dis.X_Min, ClassHider.ME.RklHDwnc4n(3438)));
                treeListNode2.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(8728), ClassHider.ME.RklHDwnc4n(8728), B.Y, 3, Dis.Y_Max, Dis.Y_Min, ClassHider.ME.RklHDwnc4n(3438)));
                result.Nodes.Add(treeListNode2);
                TreeListNode treeListNode3 = new TreeListNode(ClassHider.ME.RklHDwnc4n(8722), ClassHider.ME.RklHDwnc4n(8722), MyTreeListView.OperationType.CanImport)
                {
                    IsNotData = true
                };
                treeListNode3.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(8766), ClassHider.ME.RklHDwnc4n(8766), C.X, 3, Dis.X_Max, Dis.X_Min, ClassHider.ME.RklHDwnc4n(3438)));
                treeListNode3.Nodes.Add(new TreeListNode(ClassHider.ME.RklHDwnc4n(8728), ClassHider.ME.RklHDwnc4n(8728), C.Y, 3, Dis.Y_Max, Dis.Y_Min, ClassHider.ME.RklHDwnc4n(3438)));
                result.Nodes.Add(treeListNode3);
                return result;
            }

            /// <summary>
            /// Sets a single enabled 1×1 cell with zero offset and counts of 1, with IsBowShape
            /// true and all delays and intervals at zero. ToObj relies on this as the fallback for
            /// absent children, and ToNode's normalisation produces the same 1×1 shape.
            /// </summary>
            public void Init()
            {
                Enables = new bool[1, 1] { { true } };
                Offset = new XYZ[1, 1];
                Num = 0;
                IsBowShape = true;
                X_Count = 1;
                Y_Count = 1;
                Z_Count = 1;
                Z_Offset = 0.0;
                FirstDelay = 0;
                Delay = 0;
                VisionInt = 0;
                AltimetryInt = 0;
                VisionCalInt = 0;
                AltimetryCalInt = 0;
                // The three positions are reset to the type's default value so that a loaded tree
                // with no group for one of them does not keep an earlier position.
                A = default(XYPosition);
                B = default(XYPosition);
                C = default(XYPosition);
            }
        }
    }
}
