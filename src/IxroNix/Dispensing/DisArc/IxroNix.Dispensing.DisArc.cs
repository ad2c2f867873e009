/*
 * Converts dispensing commands (a runway arc, a vision capture, a position calculation and an AOI
 * check) between editable tree nodes and struct fields, and runs the vision and calculation
 * commands. ToNode builds a parent node whose text sums up the coordinates, rounded to three
 * decimals, and whose child nodes carry each field with its limits and editor kind. ToObj reads
 * such a node back by child name after Init has reset the defaults, then rewrites the parent text.
 * DJ_Vision.Execute queues moves into a controller buffer and records FollowOffset.
 * DJ_Calculate.Execute copies a stored camera result into the controller's shared Bit_Base slot at
 * GroupIndex + index and flags it complete.
 */
using IxroNix.Control;
using System;
using System.Windows.Forms;

namespace IxroNix.Dispensing.DisArc
{
    public partial class DispensingArc : IxroNix.DispensingEx.DispensingArcEx
    {
        public partial struct DJ_Runway
        {
            /// <summary>
            /// Builds the runway node named Root with text made of the bracketed command name, the
            /// start point, the end point and Z, each rounded to three decimals, so X1 = 1.23456
            /// shows as 1.235. In each child the argument after the value is followed by the
            /// maximum and then the minimum: the coordinates use the DispensingArc axis limits,
            /// Diameter uses 100 and 0.1, and the delays use 10000 and 0. LiftDistance, LiftVel and
            /// Z_WaitPosition are not given child nodes, so the tree cannot show or edit them.
            /// </summary>
            public readonly TreeListNode ToNode(DispensingArc Dis)
            {
                // CmdMessages.String supplies the localized command label: index 2 is the runway,
                // 3 vision, 4 calculate and 5 AOI.
                string name = DispensingArc.CmdMessages.String[2];
                return new TreeListNode(Root, string.Format("{0}({1:f3},{2:f3})-({3:f3},{4:f3}){5:f3}", new object[]
                {
                        "【" + name + "】",
                        Math.Round(this.X1, 3),
                        Math.Round(this.Y1, 3),
                        Math.Round(this.X2, 3),
                        Math.Round(this.Y2, 3),
                        Math.Round(this.Z, 3)

                }), MyTreeListView.OperationType.Move)
                {
                    // The image index matches the CmdMessages index used for the label.
                    ImageIndex = 2,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode("X1", "X1", this.X1, 3, Dis.X_Max, Dis.X_Min, "S_ReadOnly"),
                        new TreeListNode("Y1", "Y1", this.Y1, 3, Dis.Y_Max, Dis.Y_Min, "S_ReadOnly"),
                        new TreeListNode("X2", "X2", this.X2, 3, Dis.X_Max, Dis.X_Min, "S_ReadOnly"),
                        new TreeListNode("Y2", "Y2", this.Y2, 3, Dis.Y_Max, Dis.Y_Min, "S_ReadOnly"),
                        new TreeListNode("Z" , "Z" , this.Z , 3, Dis.Z_Max, Dis.Z_Min, "S_ReadOnly"),
                        new TreeListNode("A" , "A" , this.A , 3, Dis.A_Max, Dis.A_Min, "S_Double3"),
                        new TreeListNode("Diameter", DisLanguage.DiameterMessage.String, this.Diameter, 3, 100,  0.1D, "S_ReadOnly"),
                        new TreeListNode("WaitDelay", DisLanguage.WaitDelayMessage.String, this.WaitDelay, 0, 10000, 0, "S_Int32"),
                        new TreeListNode("StartDelay", DisLanguage.StartDelayMessage.String, this.StartDelay, 0, 10000, 0, "S_Int32"),
                        new TreeListNode("OnAngle", DisLanguage.OnAngleMessage.String, this.OnAngle, 1, 360, 0, "S_Double3"),
                        new TreeListNode("OffAngle", DisLanguage.OffAngleMessage.String, this.OffAngle, 1, 360, 0, "S_Double3"),
                        new TreeListNode("LiftDelay", DisLanguage.LiftDelayMessage.String, this.LiftDelay, 0, 10000, 0, "S_Int32")
                    }
                };
            }

            /// <summary>
            /// Resets the runway to defaults: zero coordinates, A 5, diameter 3, wait 50, start 10,
            /// angles 0 to 90, lift delay 50, lift distance 3, lift velocity 5 and a Z wait
            /// position of -10.
            /// </summary>
            public void Init(DispensingArc Dis)
            {
                this.X1 = 0.0;
                this.Y1 = 0.0;
                this.X2 = 0.0;
                this.Y2 = 0.0;
                this.Z = 0.0;

                this.A = 5.0;
                this.Diameter = 3.0;
                this.WaitDelay = 50;
                this.StartDelay = 10;

                this.OnAngle = 0;
                this.OffAngle = 90;

                this.LiftDelay = 50;
                this.LiftDistance = 3;
                this.LiftVel = 5;

                this.Z_WaitPosition = -10;
            }

            internal readonly void Execute(int index, DispensingArc dis)
            {
            }
        }

        /// <summary>
        /// Vision capture command: the camera point to move to, the light and delay used for the
        /// capture, the slot (SavePos) for the result, and whether the target follows a camera
        /// correction.
        /// </summary>
        public struct DJ_Vision
        {
            /// <summary>
            /// Matches the node name literal checked in ToObj and used in ToNode.
            /// </summary>
            internal const string Root2 = "DJ_Vision";

            public double X;
            public double Y;
            public double Z;
            public int Delay;
            public int T_Num;
            public DispensingArc.LightSelect LightSelect;
            public int SavePos;
            public bool Follow;
            /// <summary>
            /// Has no tree node and is not reset by Init. Execute sets it to the XY correction that
            /// Follow applied, or to zero.
            /// </summary>
            internal IxroNix.Data.Main.BaseStructure.XYPosition FollowOffset;
            
            /// <summary>
            /// Accepts only a node named DJ_Vision that has children, and returns false otherwise,
            /// leaving the struct as it was. Init runs first, so absent children keep their
            /// defaults and unknown names are skipped. Each cast unboxes, so a child value that is
            /// not the exact boxed type (for example an int under X) throws InvalidCastException.
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "DJ_Vision" && Node.Nodes.Count > 0)
                {
                    this.Init();
                    foreach (TreeListNode treeListNode in Node.Nodes)
                    {
                        switch (treeListNode.Name)
                        {
                            case "X":
                                this.X = (double)treeListNode.Value;
                                break;
                            case "Y":
                                this.Y = (double)treeListNode.Value;
                                break;
                            case "Z":
                                this.Z = (double)treeListNode.Value;
                                break;
                            case "Delay":
                                this.Delay = (int)treeListNode.Value;
                                break;
                            case "T_Num":
                                this.T_Num = (int)treeListNode.Value;
                                break;
                            case "LightSelect":
                                this.LightSelect = (DispensingArc.LightSelect)treeListNode.Value;
                                break;
                            case "SavePos":
                                this.SavePos = (int)treeListNode.Value;
                                break;
                            case "Follow":
                                this.Follow = (bool)treeListNode.Value;
                                break;
                        }
                    }

                    // Rewrites the parent text in the same format as ToNode so edits show in the
                    // tree. With T_Num 2 and X 10.5, the text contains "=2,10.500".
                    Node.Text = string.Format("{0}({1}{2},{3:f3},{4:f3},{5:f3})", new object[]
                    {
                        "【" + DispensingArc.CmdMessages.String[3] + "】",
                        DisLanguage.NumMessage.String + "=",
                        this.T_Num,
                        Math.Round(this.X, 3),
                        Math.Round(this.Y, 3),
                        Math.Round(this.Z, 3)
                    });

                    return true;
                }
                return false;
            }
            
            /// <summary>
            /// LightSelect is passed as its int value together with the enum type and the message
            /// list, which gives the editor a set of choices. Follow is passed as a plain bool.
            /// </summary>
            public readonly TreeListNode ToNode(DispensingArc Dis)
            {
                string name = DispensingArc.CmdMessages.String[3];
                return new TreeListNode("DJ_Vision", string.Format("{0}({1}{2},{3:f3},{4:f3},{5:f3})", new object[]
                {
                        "【" + name + "】",
                        DisLanguage.NumMessage.String + "=",
                        this.T_Num,
                        Math.Round(this.X, 3),
                        Math.Round(this.Y, 3),
                        Math.Round(this.Z, 3)

                }), MyTreeListView.OperationType.Move)
                {
                    ImageIndex = 3,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode("X", "X", this.X, 3, Dis.X_Max, Dis.X_Min, "S_ReadOnly"),
                        new TreeListNode("Y", "Y", this.Y, 3, Dis.Y_Max, Dis.Y_Min, "S_ReadOnly"),
                        new TreeListNode("Z", "Z", this.Z, 3, Dis.Z_Max, Dis.Z_Min, "S_ReadOnly"),
                        new TreeListNode("T_Num", DisLanguage.T_NumMessage.String, this.T_Num, 0, 999, 0, ""),
                        new TreeListNode("LightSelect", DisLanguage.LightSelectMessage.String, (int)this.LightSelect, this.LightSelect.GetType(), DispensingArc.LightSelectMessages.String),
                        new TreeListNode("Delay", DisLanguage.DelayMessage.String, this.Delay, 0, 100000, 0, "S_Int32"),
                        new TreeListNode("SavePos", DisLanguage.SavePosMessage.String, this.SavePos, 0, 9999, 0, ""),
                        new TreeListNode("Follow", DisLanguage.FollowMessage.String, this.Follow)
                    }
                };
            }
            
            /// <summary>
            /// Defaults are a zero position, a 100 delay, all lights on, SavePos 0 and Follow off.
            /// </summary>
            public void Init()
            {
                this.X = 0.0;
                this.Y = 0.0;
                this.Z = 0.0;
                this.Delay = 100;
                this.T_Num = 0;
                this.LightSelect = DispensingArc.LightSelect.全开;
                this.SavePos = 0;
                this.Follow = false;
            }
            
            /// <summary>
            /// Queues, in order, a Z move, a C rotation to a whole turn, a camera-point move, an
            /// absolute XY move and the capture delay, all in one buffer.
            /// </summary>
            internal unsafe void Execute(int index, int line, int buffer, DispensingArc dis)
            {
                // Num is reset to 0 here. It is later copied into MoveSelect for the camera point.
                dis.MoveOffset[index].Num = 0;
                IxroNix.Data.Main.BaseStructure.XYZPosition model;
                model = default(IxroNix.Data.Main.BaseStructure.XYZPosition);
                // The programmed camera point, with Z shifted by the camera Z offset for this
                // head.
                IxroNix.Data.Main.BaseStructure.XYZPosition model2 = new IxroNix.Data.Main.BaseStructure.XYZPosition
                {
                    X = this.X,
                    Y = this.Y,
                    Z = this.Z + dis.CamPos_Z(index)
                };
                // With Follow set, OperationPos maps the point through the current CCD_Pos
                // correction into model. The difference is stored, so X 10 mapped to 10.2 gives
                // FollowOffset.X = 0.2.
                if (this.Follow)
                {
                    IxroNix.Data.Main.Calculate.OperationPos(model2, dis.CCD_Pos(index), ref model, default(IxroNix.Data.Main.BaseStructure.XYPosition));
                    this.FollowOffset.X = model.X - model2.X;
                    this.FollowOffset.Y = model.Y - model2.Y;
                }
                else
                {
                    model.X = model2.X;
                    model.Y = model2.Y;
                    model.Z = model2.Z;
                    this.FollowOffset.X = 0.0;
                    this.FollowOffset.Y = 0.0;
                }
                // Speed is MoveSpeed taken as a percent of MaxSpeed. For example, 50 and 200 give
                // 100.
                dis.CurrentDot[index].Vel = dis.DJINIT[index].MoveSpeed * dis.DJINIT[index].MaxSpeed / 100.0;
                // Only Z changes here, so the first queued move lifts or lowers at the current XY.
                // It subtracts the Z offset of the MoveSelect still held from the previous dot.
                dis.CurrentDot[index].Position.Z = this.Z + dis.CamPos_Z(index) - dis.MoveOffset[index].Z[dis.CurrentDot[index].MoveSelect];
                dis.Conti_Line(index, line, dis.CurrentDot[index], false, (uint)buffer);
                // C# % keeps the sign, so num lies in (-360, 360). A value above 180 rounds C up
                // to the next whole turn and anything else rounds it down. C = 200 gives 360, C =
                // 370 gives 360 and C = -30 gives 0.
                double num = dis.StartDot[index].C % 360.0;
                dis.CurrentDot[index].A = 0.0;
                if (num > 180.0)
                {
                    ref double y = ref dis.CurrentDot[index].C;
                    y = dis.StartDot[index].C + (360.0 - num);
                }
                else
                {
                    ref double y2 = ref dis.CurrentDot[index].C;
                    y2 = dis.StartDot[index].C - num;
                }
                // Queues the rotation as a second buffered move, after the Z move.
                dis.Conti_Line(index, line, dis.CurrentDot[index], false, (uint)buffer);
                // The camera point is queued with X/Y at zero. The real travel is carried in PtPos
                // as the negated target, which the Line2 below moves to.
                dis.CurrentDot[index].Type = IxroNix.DispensingEx.DispensingArcEx.DJ_Type.T相机拍照;
                dis.CurrentDot[index].Position.X = 0.0;
                dis.CurrentDot[index].Position.Y = 0.0;
                dis.CurrentDot[index].Position.Z = model.Z;
                dis.CurrentDot[index].PtPos.X = -model.X;
                dis.CurrentDot[index].PtPos.Y = -model.Y;
                dis.CurrentDot[index].A = 0.0;
                dis.CurrentDot[index].C = 0.0;
                // This is always 0, because Num was cleared at the start of Execute.
                dis.CurrentDot[index].MoveSelect = dis.MoveOffset[index].Num;
                dis.CurrentDot[index].Vel = dis.DJINIT[index].MoveSpeed * dis.DJINIT[index].MaxSpeed / 100.0;
                dis.Conti_Line(index, line, dis.CurrentDot[index], false, (uint)buffer);
                // XY move to the negated camera target at the X axis top dot speed. The
                // speed is read through a pointer, so this method must stay unsafe.
                IxroNix.YKM.YK_Controler.Line2(dis.AxisX1[index], dis.AxisY1[index], dis.CurrentDot[index].PtPos.X, dis.CurrentDot[index].PtPos.Y, *dis.AxisX1[index].DotMaxVel, IxroNix.YKM.YK_Controler.Posi_Mode.Rel);
                // The capture delay is queued in the same buffer, so it follows the XY move.
                dis.BufDelay(index, this.Delay, (uint)buffer);
            }
        }

        /// <summary>
        /// Publishes a stored vision result to the controller. SavePos picks which stored result.
        /// </summary>
        public struct DJ_Calculate
        {
            internal const string Root = "DJ_Calculate";

            public int SavePos;
            
            /// <summary>
            /// Reads only the SavePos child. Unlike the vision command, it does not rewrite the
            /// node text.
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "DJ_Calculate" && Node.Nodes.Count > 0)
                {
                    this.Init();
                    foreach (TreeListNode treeListNode in Node.Nodes)
                    {
                        if (treeListNode.Name == "SavePos")
                        {
                            this.SavePos = (int)treeListNode.Value;
                        }
                    }
                    return true;
                }
                return false;
            }
            
            /// <summary>
            /// The node text is just the bracketed command name, and SavePos (0 to 9999) is the
            /// only child.
            /// </summary>
            public readonly TreeListNode ToNode()
            {
                string name = DispensingArc.CmdMessages.String[4];
                return new TreeListNode("DJ_Calculate", "【" + name + "】", "")
                {
                    Nodes =
                    {
                        new TreeListNode("SavePos", DisLanguage.SavePosMessage.String, this.SavePos, 0, 9999, 0, "")
                    },
                    ImageIndex = 4,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
            }
            
            public void Init()
            {
                this.SavePos = 0;
            }

            /// <summary>
            /// Works on the controller slot at GroupIndex + index, so GroupIndex 2 with index 1
            /// uses slot 3. The slot is cleared first. When the saved result is not OK, the method
            /// returns Vision_NoMatch and leaves the slot cleared, with IsCalculateComplete not
            /// set. SavePos must be a valid index into CCD_Pos_List[index].Bit_Base.
            /// </summary>
            internal readonly unsafe IxroNix.Data.PLC.ResultType Execute(int index, int line, int buffer, DispensingArc dis)
            {
                IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.Init();
                if (!dis.CCD_Pos_List[index].Bit_Base[this.SavePos].OK)
                {
                    return IxroNix.Data.PLC.ResultType.Vision_NoMatch;
                }
                // Copies the saved X, Y and Z, and their Xp, Yp and Zp counterparts, into element
                // 0 of the slot arrays.
                ref double ptr = ref IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.X[0];
                ptr = dis.CCD_Pos_List[index].Bit_Base[this.SavePos].X;
                ref double ptr2 = ref IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.Y[0];
                ptr2 = dis.CCD_Pos_List[index].Bit_Base[this.SavePos].Y;
                ref double ptr3 = ref IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.Z[0];
                ptr3 = dis.CCD_Pos_List[index].Bit_Base[this.SavePos].Z;
                ref double ptr4 = ref IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.Xp[0];
                ptr4 = dis.CCD_Pos_List[index].Bit_Base[this.SavePos].Xp;
                ref double ptr5 = ref IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.Yp[0];
                ptr5 = dis.CCD_Pos_List[index].Bit_Base[this.SavePos].Yp;
                ref double ptr6 = ref IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.Zp[0];
                ptr6 = dis.CCD_Pos_List[index].Bit_Base[this.SavePos].Zp;
                // Rotation is zeroed in both Cp and XYC.C, so only a translation is published.
                IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.Cp[0] = 0.0;
                IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.XYC.C = 0.0;
                IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.Mode = IxroNix.Data.PLC.CalculateMode.Camera1;
                // Set last, after every field has been written, and followed by Success.
                IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex + index].CCD_Pos.IsCalculateComplete = true;
                return IxroNix.Data.PLC.ResultType.Success;
            }
        }

        public partial struct DJ_AOI
        {
            /// <summary>
            /// The name checked by ToObj.
            /// </summary>
            internal const string Root = "DJ_AOI";

            public double X;
            public double Y;
            public double Z;
            public int Num;
            public int T_Num;
            public DispensingArc.LightSelect LightSelect;
            public int Delay;
            /// <summary>
            /// Sized from the template Dis.AOI[Num].Data, not from the number of child nodes.
            /// </summary>
            public double[] Data;
            
            /// <summary>
            /// Init(Dis) runs first. Children are applied in their stored order, so Num must come
            /// before Data; if it does not, Data is sized and looked up with the Num left by Init.
            /// </summary>
            public bool ToObj(TreeListNode Node, DispensingArc Dis)
            {
                if (Node.Name == "DJ_AOI" && Node.Nodes.Count > 0)
                {
                    this.Init(Dis);
                    foreach (TreeListNode treeListNode in Node.Nodes)
                    {
                        switch (treeListNode.Name)
                        {
                            case "X":
                                this.X = (double)treeListNode.Value;
                                break;
                            case "Y":
                                this.Y = (double)treeListNode.Value;
                                break;
                            case "Z":
                                this.Z = (double)treeListNode.Value;
                                break;
                            case "Num":
                                this.Num = (int)treeListNode.Value;
                                break;
                            case "T_Num":
                                this.T_Num = (int)treeListNode.Value;
                                break;
                            case "LightSelect":
                                this.LightSelect = (DispensingArc.LightSelect)treeListNode.Value;
                                break;
                            case "Delay":
                                this.Delay = (int)treeListNode.Value;
                                break;
                            // If the template Data for Num is null, this.Data keeps the value set
                            // by Init.
                            case "Data":
                                if (Dis.AOI[this.Num].Data != null)
                                {
                                    this.Data = new double[Dis.AOI[this.Num].Data.Length];
                                    // Copies children by position while each one is named "Data" +
                                    // i, and stops at the template length. An int is converted to
                                    // double, a double is taken as is, and any other value or a
                                    // mismatched name leaves 0. With a template of length 3 and
                                    // children Data0 = 5, Data1 = 2.5 and a third with another
                                    // name, the result is [5, 2.5, 0].
                                    for (int i = 0; i < treeListNode.Nodes.Count; i++)
                                    {
                                        if (i >= Dis.AOI[this.Num].Data.Length)
                                        {
                                            break;
                                        }
                                        if (treeListNode.Nodes[i].Name == "Data" + i.ToString())
                                        {
                                            object value = treeListNode.Nodes[i].Value;
                                            if (value is int)
                                            {
                                                int num = (int)value;
                                                this.Data[i] = (double)num;
                                            }
                                            else
                                            {
                                                value = treeListNode.Nodes[i].Value;
                                                if (value is double)
                                                {
                                                    double num2 = (double)value;
                                                    this.Data[i] = num2;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }

                    // The text shows the AOI number when the AOI entry has no name string, and the
                    // name otherwise.
                    if (Dis.AOI[this.Num].Name.String == null)
                    {
                        Node.Text = string.Format("{0}({1:f3},{2:f3},{3:f3},{4}{5})", new object[]
                        {
                            "【" + DispensingArc.CmdMessages.String[5] + "】",
                            Math.Round(this.X, 3),
                            Math.Round(this.Y, 3),
                            Math.Round(this.Z, 3),
                            DisLanguage.NumMessage.String + "=",
                            this.Num
                        });
                    }
                    else
                    {
                        Node.Text = string.Format("{0}({1:f3},{2:f3},{3:f3},{4})", new object[]
                        {
                            "【" + DispensingArc.CmdMessages.String[5] + "】",
                            Math.Round(this.X, 3),
                            Math.Round(this.Y, 3),
                            Math.Round(this.Z, 3),
                            Dis.AOI[this.Num].Name.String
                        });
                    }

                    return true;
                }
                return false;
            }
        }
    }
}
