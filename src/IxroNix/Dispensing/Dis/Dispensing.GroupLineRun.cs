/*
 * Buffers one grouped dispense line as motion moves and valve compare outputs, and converts a
 * single dispense point to and from an editable tree node. DJ_GroupLine.Execute offsets both
 * endpoints, converts them through CCD_Pos, and queues a lead-in move, the valve compare entries
 * and the main line with Conti_Line. Execute overwrites CurrIndex, LastLine and LastSegment on the
 * shared Dispensing instance on every call. DJ_Dot.ToNode builds the child layout that ToObj reads
 * back by name and NodePositionUpdate reads by position, so all three must keep the same child
 * order.
 */
using BrightIdeasSoftware;
using Garretor.Repository;
using IxroNix.Control;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using YKCat2;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        public partial struct DJ_GroupLine
        {
            /// <summary>
            /// Buffers the group line for segment number index. Each endpoint is the stored point
            /// plus GetOffset and CurrOffset, converted by Calculate.OperationPos against *CCD_Pos.
            /// If the converted endpoints coincide, nothing is queued. Otherwise the lead-in, the
            /// compare entries and the main line are queued in that order. Unless smoothed, each
            /// move is executed and waited on before its event fires, so the calling thread blocks
            /// while polling.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe void Execute(int index, Dispensing dis)
            {
                // CurrIndex is set before the length check, so it changes even for a zero-length
                // line that queues nothing.
                dis.CurrIndex = index;
                XYZPosition position = default(XYZPosition);
                position.X = this.Start.X + dis.GetOffsetX() + dis.CurrOffset.X;
                position.Y = this.Start.Y + dis.GetOffsetY() + dis.CurrOffset.Y;
                // Z depends on table mode. Modes below C add CamPos_Z as well as ZOffset, X and B
                // add only ZOffset, and any other mode leaves Z at zero from the default struct.
                // The End point below follows the same rule.
                if (dis.Mode < TableMode.C)
                {
                    position.Z = this.Start.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z + dis.ZOffset;
                }
                else if (dis.Mode == TableMode.X || dis.Mode == TableMode.B)
                {
                    position.Z = this.Start.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.ZOffset;
                }
                XYZPosition xyzPosition = default(XYZPosition);
                // CCD_Pos is a pointer on dis and is dereferenced here, so the caller must keep it
                // pointing at valid data for the whole call.
                Calculate.OperationPos(position, *dis.CCD_Pos, ref xyzPosition, default(XYPosition));
                // position is reused for End. Only the converted Start, held in xyzPosition, is
                // kept.
                position.X = this.End.X + dis.GetOffsetX() + dis.CurrOffset.X;
                position.Y = this.End.Y + dis.GetOffsetY() + dis.CurrOffset.Y;
                if (dis.Mode < TableMode.C)
                {
                    position.Z = this.End.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z + dis.ZOffset;
                }
                else if (dis.Mode == TableMode.X || dis.Mode == TableMode.B)
                {
                    position.Z = this.End.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.ZOffset;
                }
                XYZPosition xyzPosition2 = default(XYZPosition);
                Calculate.OperationPos(position, *dis.CCD_Pos, ref xyzPosition2, default(XYPosition));
                // The check uses the converted endpoints. Two stored points that land on the same
                // place after offsets give no motion, no outputs and no events.
                if ((xyzPosition2 - xyzPosition).Length > 0.0)
                {
                    // ValveEN gates both this output before the move and the compare entries
                    // registered further down.
                    if (dis.ValveEN)
                    {
                        // Output_Valve receives 0.0 as its value and index as the mark, before any
                        // motion of this line is queued.
                        dis.Output_Valve(0.0, this.ActuateNum, (uint)index);
                    }
                    DJ_Position dj_Position = default(DJ_Position);
                    // This first LineExtend takes the endpoints end first, with distance Extend_F
                    // minus Shift. Its result, dj_Position, is the first move queued. It runs at
                    // MoveSpeedValue rather than the line speed and keeps Start's A, B and C.
                    Dispensing.LineExtend(xyzPosition2, xyzPosition, this.Extend_F - this.Shift, ref dj_Position);
                    dj_Position.Type = DJ_Type.L;
                    dj_Position.Vel = dis.DJINIT.MoveSpeedValue;
                    dj_Position.MoveSelect = dis.MoveOffset.Num;
                    dj_Position.A = this.Start.A;
                    dj_Position.B = this.Start.B;
                    dj_Position.C = this.Start.C;
                    // With Smooth_F set, the lead-in is only buffered and blends into the next
                    // move, so GroupLineStart is not raised for this line.
                    dis.Conti_Line(dj_Position, this.Smooth_F, (uint)index);
                    if (!this.Smooth_F)
                    {
                        dis.Execute();
                        // CheckBufferOK is polled every millisecond with no timeout, so the wait
                        // lasts until the controller reports the buffer ready.
                        while (!dis.CheckBufferOK())
                        {
                            Thread.Sleep(1);
                        }
                        // The start handler receives dis and a copy of this line.
                        dis.groupLineStartHandler?.Invoke(dis, this);
                    }
                    // Compare entries are registered only when valves are enabled and Value is
                    // positive. With Value at zero the line still moves but adds no valve entries.
                    if (dis.ValveEN && this.Value > 0.0)
                    {
                        int i = 0;
                        // A negative ActuateNum drives every valve in Valve. Each valve is tested
                        // as YK_YEncoder, then YK_Y, then YK_Pwm, and any other type is skipped.
                        // The encoder test comes first, so a valve that passes it never reaches
                        // the other branches.
                        if (this.ActuateNum < 0)
                        {
                            while (i < dis.Valve.Count)
                            {
                                YK_YEncoder yk_YEncoder = dis.Valve[i] as YK_YEncoder;
                                if (yk_YEncoder != null)
                                {
                                    // An encoder output is handled separately, by
                                    // SetEncoderCompare, from the two converted endpoints.
                                    SetEncoderCompare(dis, xyzPosition, xyzPosition2, yk_YEncoder);
                                }
                                else
                                {
                                    YK_Y yk_Y = dis.Valve[i] as YK_Y;
                                    if (yk_Y != null)
                                    {
                                        // Each digital output gets a pair of entries that share
                                        // address, mark and compare source. The first uses a
                                        // larger compare, the Extend_F rate and TRUE. The second
                                        // is copied from it and uses a smaller compare, the
                                        // Extend_R rate and FALSE. Both are added before the main
                                        // line is queued.
                                        YKS_GroupDoConfig yks_GroupDoConfig = default(YKS_GroupDoConfig);
                                        yks_GroupDoConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.F_COMPARE_LARGER;
                                        yks_GroupDoConfig.out_mode = YKE_GROUP_DO_MODE.EXPLICT_OUT_ON_CMP;
                                        yks_GroupDoConfig.byte_index = (uint)yk_Y.ActualAddr.CH;
                                        yks_GroupDoConfig.bit_offset = (uint)yk_Y.ActualAddr.No;
                                        yks_GroupDoConfig.value = YKE_BOOL.BOOL_TRUE;
                                        yks_GroupDoConfig.span = 0U;
                                        yks_GroupDoConfig.mark = (uint)index;
                                        yks_GroupDoConfig.cmp_src = Dispensing.CmpType;
                                        yks_GroupDoConfig.time_dist_rate = this.Extend_F;
                                        yks_GroupDoConfig.number = 0U;
                                        yks_GroupDoConfig.time_dist_on = 0.0;
                                        yks_GroupDoConfig.time_dist_off = 0.0;
                                        yks_GroupDoConfig.alter_unit = YKE_BOOL.BOOL_FALSE;
                                        YKS_GroupDoConfig group_config_do = yks_GroupDoConfig;
                                        dis.AddGroupDo(group_config_do);
                                        // group_config_do is a struct, so editing it after the
                                        // first AddGroupDo only shapes the second entry. Fields
                                        // not reset here carry over unchanged.
                                        group_config_do.cmp_mode = YKE_GROUP_COMPARE_MODE.F_COMPARE_SMALLER;
                                        group_config_do.time_dist_rate = this.Extend_R;
                                        group_config_do.value = YKE_BOOL.BOOL_FALSE;
                                        dis.AddGroupDo(group_config_do);
                                    }
                                    else
                                    {
                                        YK_Pwm yk_Pwm = dis.Valve[i] as YK_Pwm;
                                        if (yk_Pwm != null)
                                        {
                                            // freq_value is ten times Value, so a Value of 2.5
                                            // gives 25.0. The off entry below reuses this config
                                            // and so keeps the same card, channel and frequency.
                                            YKS_GroupPwmConfig yks_GroupPwmConfig = new YKS_GroupPwmConfig
                                            {
                                                cmp_mode = YKE_GROUP_COMPARE_MODE.F_COMPARE_LARGER,
                                                card_index = yk_Pwm.CardNum,
                                                index = yk_Pwm.Channel,
                                                value = YKE_BOOL.BOOL_TRUE,
                                                span = 0U,
                                                mark = (uint)index,
                                                time_dist_rate = this.Extend_F,
                                                freq_value = this.Value * 10.0,
                                                freq_scale = 0.0,
                                                pwm_mode = Dispensing.PwmType
                                            };
                                            dis.AddGroupPwm(yks_GroupPwmConfig);
                                            yks_GroupPwmConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.F_COMPARE_SMALLER;
                                            yks_GroupPwmConfig.time_dist_rate = this.Extend_R;
                                            yks_GroupPwmConfig.value = YKE_BOOL.BOOL_FALSE;
                                            dis.AddGroupPwm(yks_GroupPwmConfig);
                                        }
                                    }
                                }
                                i++;
                            }
                        }
                        else
                        {
                            // An ActuateNum at or beyond Valve.Count drives no valve.
                            if (this.ActuateNum < dis.Valve.Count)
                            {
                                // Only the valve at ActuateNum is configured, with the same
                                // encoder, digital output and PWM rules as the all-valve branch
                                // above.
                                YK_YEncoder yk_YEncoder2 = dis.Valve[this.ActuateNum] as YK_YEncoder;
                                if (yk_YEncoder2 != null)
                                {
                                    SetEncoderCompare(dis, xyzPosition, xyzPosition2, yk_YEncoder2);
                                }
                                else
                                {
                                    YK_Y yk_Y2 = dis.Valve[this.ActuateNum] as YK_Y;
                                    if (yk_Y2 != null)
                                    {
                                        // This builds the same on/off pair as the all-valve
                                        // branch, but only for this one output.
                                        YKS_GroupDoConfig yks_GroupDoConfig2 = default(YKS_GroupDoConfig);
                                        yks_GroupDoConfig2.cmp_mode = YKE_GROUP_COMPARE_MODE.F_COMPARE_LARGER;
                                        yks_GroupDoConfig2.out_mode = YKE_GROUP_DO_MODE.EXPLICT_OUT_ON_CMP;
                                        yks_GroupDoConfig2.byte_index = (uint)yk_Y2.ActualAddr.CH;
                                        yks_GroupDoConfig2.bit_offset = (uint)yk_Y2.ActualAddr.No;
                                        yks_GroupDoConfig2.value = YKE_BOOL.BOOL_TRUE;
                                        yks_GroupDoConfig2.span = 0U;
                                        yks_GroupDoConfig2.mark = (uint)index;
                                        yks_GroupDoConfig2.cmp_src = Dispensing.CmpType;
                                        yks_GroupDoConfig2.time_dist_rate = this.Extend_F;
                                        yks_GroupDoConfig2.number = 0U;
                                        yks_GroupDoConfig2.time_dist_on = 0.0;
                                        yks_GroupDoConfig2.time_dist_off = 0.0;
                                        yks_GroupDoConfig2.alter_unit = YKE_BOOL.BOOL_FALSE;
                                        YKS_GroupDoConfig group_config_do2 = yks_GroupDoConfig2;
                                        dis.AddGroupDo(group_config_do2);
                                        group_config_do2.cmp_mode = YKE_GROUP_COMPARE_MODE.F_COMPARE_SMALLER;
                                        group_config_do2.time_dist_rate = this.Extend_R;
                                        group_config_do2.value = YKE_BOOL.BOOL_FALSE;
                                        dis.AddGroupDo(group_config_do2);
                                    }
                                    else
                                    {
                                        // A valve at this index of any other type adds no entry,
                                        // though the line still moves.
                                        YK_Pwm yk_Pwm2 = dis.Valve[this.ActuateNum] as YK_Pwm;
                                        if (yk_Pwm2 != null)
                                        {
                                            YKS_GroupPwmConfig yks_GroupPwmConfig2 = new YKS_GroupPwmConfig
                                            {
                                                cmp_mode = YKE_GROUP_COMPARE_MODE.F_COMPARE_LARGER,
                                                card_index = yk_Pwm2.CardNum,
                                                index = yk_Pwm2.Channel,
                                                value = YKE_BOOL.BOOL_TRUE,
                                                span = 0U,
                                                mark = (uint)index,
                                                time_dist_rate = this.Extend_F,
                                                freq_value = this.Value * 10.0,
                                                freq_scale = 0.0,
                                                pwm_mode = Dispensing.PwmType
                                            };
                                            dis.AddGroupPwm(yks_GroupPwmConfig2);
                                            yks_GroupPwmConfig2.cmp_mode = YKE_GROUP_COMPARE_MODE.F_COMPARE_SMALLER;
                                            yks_GroupPwmConfig2.time_dist_rate = this.Extend_R;
                                            yks_GroupPwmConfig2.value = YKE_BOOL.BOOL_FALSE;
                                            dis.AddGroupPwm(yks_GroupPwmConfig2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This second LineExtend takes the endpoints start first, with distance
                    // Extend_R plus Shift, and writes straight into dis.LastLine. Shift enters the
                    // two calls with opposite signs. With Extend_F 2, Extend_R 3 and Shift 1, the
                    // lead-in gets 1 and the main line gets 4.
                    Dispensing.LineExtend(xyzPosition, xyzPosition2, this.Extend_R + this.Shift, ref dis.LastLine);
                    // A positive Speed is scaled by MaxSpeedPercent, so a Speed of 20 with 0.5
                    // gives 10. A zero or negative Speed falls back to LineSpeedValue.
                    if (this.Speed > 0.0)
                    {
                        dis.LastLine.Vel = this.Speed * dis.DJINIT.MaxSpeedPercent;
                    }
                    else
                    {
                        dis.LastLine.Vel = dis.DJINIT.LineSpeedValue;
                    }
                    dis.LastLine.Type = DJ_Type.L;
                    dis.LastLine.MoveSelect = dis.MoveOffset.Num;
                    dis.LastLine.A = this.End.A;
                    dis.LastLine.B = this.End.B;
                    dis.LastLine.C = this.End.C;
                    // LastSegment holds both the lead-in and the main line of the latest group
                    // line that moved, and each such call replaces it.
                    dis.LastSegment = new EndObj(dj_Position, dis.LastLine);
                    // Smooth_R is passed to Conti_Line for the main line just as Smooth_F is for
                    // the lead-in.
                    dis.Conti_Line(dis.LastLine, this.Smooth_R, (uint)index);
                    if (!this.Smooth_R)
                    {
                        dis.Execute();
                        while (!dis.CheckBufferOK())
                        {
                            Thread.Sleep(1);
                        }
                        // GroupLineEnd is raised only when Smooth_R is clear and the buffer has
                        // drained. A smoothed line blends on without this event.
                        dis.groupLineEndHandler?.Invoke(dis, this);
                    }
                }
            }
        }

        public partial struct DJ_Dot
        {
            /// <summary>
            /// Loads this point from a node built by ToNode. It returns false and changes nothing
            /// unless the node's name equals StringTable.Get(30332) and it has children. Otherwise
            /// Init resets every field, so any field without a matching child keeps its default.
            /// Values are unboxed with direct casts, so a child holding a different boxed type
            /// throws InvalidCastException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                if (Node.Name == StringTable.Get(30332) && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode treeListNode in Node.Nodes)
                    {
                        string text = treeListNode.Name;
                        if (text != null)
                        {
                            // Child names are matched first on length and then on text. Any name
                            // not listed is ignored.
                            switch (text.Length)
                            {
                                case 1:
                                    switch (text[0])
                                    {
                                        case 'A':
                                            // Rotary axes are read only in the table modes that
                                            // show them: A for X and B, B for B alone, C for modes
                                            // at or above C. A child for any other mode is
                                            // skipped, and its field stays zero from Init.
                                            if (Dis.Mode == TableMode.X || Dis.Mode == TableMode.B)
                                            {
                                                A = (double)treeListNode.Value;
                                            }
                                            break;
                                        case 'B':
                                            if (Dis.Mode == TableMode.B)
                                            {
                                                B = (double)treeListNode.Value;
                                            }
                                            break;
                                        case 'C':
                                            if (Dis.Mode >= TableMode.C)
                                            {
                                                C = (double)treeListNode.Value;
                                            }
                                            break;
                                        case 'X':
                                            X = (double)treeListNode.Value;
                                            break;
                                        case 'Y':
                                            Y = (double)treeListNode.Value;
                                            break;
                                        case 'Z':
                                            Z = (double)treeListNode.Value;
                                            break;
                                    }
                                    break;
                                case 5:
                                    if (text == "Value")
                                    {
                                        Value = (double)treeListNode.Value;
                                        continue;
                                    }
                                    break;
                                case 8:
                                    if (text == "Diameter")
                                    {
                                        Diameter = (double)treeListNode.Value;
                                        continue;
                                    }
                                    break;
                                case 10:
                                    if (text == "ActuateNum")
                                    {
                                        // ActuateNum is unboxed as int, while the other children
                                        // are unboxed as double.
                                        ActuateNum = (int)treeListNode.Value;
                                        continue;
                                    }
                                    break;
                            }
                        }
                    }
                    // The caption is rebuilt from the loaded X, Y and Z, rounded to three places,
                    // in the same format ToNode uses.
                    Node.Text = string.Format("设置 {0} X:{1:f3} Y:{2:f3} Z:{3:f3}", new object[]
                    {
                        "点 " + CmdMessages.String[8] + " ",
                        Math.Round(X, 3),
                        Math.Round(Y, 3),
                        Math.Round(Z, 3)
                    });
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Creates the editable node for this point. Children are added in a fixed order that
            /// NodePositionUpdate relies on by index: X, Y and Z, then the rotary axes for the
            /// current mode, then ActuateNum, Value and Diameter. Each child carries its own
            /// maximum and minimum. Z takes Z_MaxDis and Z_MinDis from Dis.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                TreeListNode treeListNode = new TreeListNode(StringTable.Get(30332), string.Format("设置 {0} X:{1:f3} Y:{2:f3} Z:{3:f3}", new object[]
                {
                    "点 " + CmdMessages.String[8] + " ",
                    Math.Round(X, 3),
                    Math.Round(Y, 3),
                    Math.Round(Z, 3)
                }), MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 8,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                treeListNode.Nodes.Add(new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, ""));
                treeListNode.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, ""));
                treeListNode.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, ""));
                // C mode adds only C, X mode adds A and C, and B mode adds A, B and C. Any other
                // mode adds no rotary children, so ActuateNum follows Z directly.
                switch (Dis.Mode)
                {
                    case TableMode.C:
                        // C is limited to 0 through 359.999 in every mode that shows it.
                        treeListNode.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0.0, ""));
                        break;
                    case TableMode.X:
                        treeListNode.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, ""));
                        treeListNode.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0.0, ""));
                        break;
                    case TableMode.B:
                        treeListNode.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, ""));
                        treeListNode.Nodes.Add(new TreeListNode("B", "B", B, 3, Dis.B_Max, Dis.B_Min, ""));
                        treeListNode.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0.0, ""));
                        break;
                }
                // ActuateNum runs from -1 to Valve.Count minus 1, so three valves give -1 to 2. An
                // empty Valve list makes the maximum -1 as well.
                treeListNode.Nodes.Add(new TreeListNode("ActuateNum", DisLanguage.ActuateNumMessage.String, ActuateNum, 0, (double)(Dis.Valve.Count - 1), -1.0, ""));
                // Value is limited to 0 through 100, and Diameter to 0.1 through 100.
                treeListNode.Nodes.Add(new TreeListNode("Value", DisLanguage.ActuateValueMessage.String, Value, 3, 100.0, 0.0, ""));
                treeListNode.Nodes.Add(new TreeListNode("Diameter", DisLanguage.DiameterMessage.String, Diameter, 3, 100.0, 0.1, ""));
                return treeListNode;
            }

            /// <summary>
            /// Pushes this point's coordinates into an existing node. X, Y, Z, and A and B where
            /// shown, are clamped to their child's limits, and the clamped value is written back
            /// into the struct too. Children are read by position, so the node must have been built
            /// by ToNode under the same Dis.Mode, or values land in the wrong children.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // For example, a Maximum of 300 turns an X of 320 into 300 in both the struct and
                // the child.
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
                switch (Dis.Mode)
                {
                    // C is copied to its child without clamping in every mode.
                    case TableMode.C:
                        Node.Nodes[3].Value = this.C;
                        break;
                    case TableMode.X:
                        if (this.A > Node.Nodes[3].Maximum)
                        {
                            this.A = Node.Nodes[3].Maximum;
                        }
                        else if (this.A < Node.Nodes[3].Minimum)
                        {
                            this.A = Node.Nodes[3].Minimum;
                        }
                        Node.Nodes[3].Value = this.A;
                        Node.Nodes[4].Value = this.C;
                        break;
                    case TableMode.B:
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
                        Node.Nodes[5].Value = this.C;
                        break;
                }
                // The view is refreshed only when the node belongs to one.
                Node.TreeView?.RefreshObject(Node);
            }

            /// <summary>
            /// Sets the defaults that ToObj starts from: coordinates and ActuateNum become zero,
            /// while Value and Diameter become 1.0.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                this.X = 0.0;
                this.Y = 0.0;
                this.Z = 0.0;
                this.A = 0.0;
                this.B = 0.0;
                this.C = 0.0;
                this.ActuateNum = 0;
                this.Value = 1.0;
                this.Diameter = 1.0;
            }

            public double X;

            public double Y;

            public double Z;

            public double A;

            public double B;

            public double C;

            /// <summary>
            /// The editor built by ToNode allows -1 up to the last valve index.
            /// </summary>
            public int ActuateNum;

            /// <summary>
            /// The editor allows 0 through 100, and Init starts it at 1.0.
            /// </summary>
            public double Value;

            /// <summary>
            /// The editor allows 0.1 through 100, and Init starts it at 1.0.
            /// </summary>
            public double Diameter;
        }
    }
}
