/*
 * Holds the parameters of one circular dispensing command and fills them from a tree node. ToObj
 * accepts only a node named "Circular" that has children. It resets the struct through Init(Dis),
 * then matches each child by name and unboxes its Value into the matching field, with the
 * backtrack settings read from one nested "Backtrack" group. It ends by rewriting the node's
 * display text with the centre coordinates, so the tree shows what was loaded.
 */
using System;
using System.Numerics;
using PLC.DispensingEx;

namespace PLC.Dispensing.DisArc
{
    public unsafe partial class DispensingArc : DispensingArcEx
    {
        public partial struct DJ_Circular
        {
            public double X;//中心点X
            public double Y;//中心点Y

            public double Z;//Z坐标

            public double A;//A旋转角度
            public double C;//C旋转角度

            public double Diameter;//直径

            public double Circle; //圈数
            public int ValveDelay;//胶阀开启延时
            public int StartDelay; //运动开始延时
            public double OnExtends;//运动前胶线超出
            public double OffExtends;//运动后胶线超出

            public double Speed;//速度

            public int LiftDelay;//起点抬延时

            public double ForwardLength;//前进距离前抬
            public double ForwardLift;//前抬

            /// <summary>
            /// 半径补偿(根据半径进行点胶补偿，扩大补偿)
            /// </summary>
            public double[] Z_Offset;

            /// <summary>
            /// 回抽方式
            /// </summary>
            public PlaneAlogrithm.Trajectory.BacktrackType BacktrackType;

            /// <summary>
            /// 回抽长度
            /// </summary>
            public double BacktrackLength;

            /// <summary>
            /// 回抽间距
            /// </summary>
            public double BacktrackGap;

            /// <summary>
            /// 回抽速度
            /// </summary>
            public double BacktrackSpeed;

            /// <summary>
            /// Z轴抬起位置
            /// </summary>
            public double Z_WaitPosition;

            /// <summary>
            /// 导入树形节点
            /// </summary>
            /// <param name="Node"></param>
            /// <param name="Dis"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node, DispensingArc Dis)
            {
                // Both conditions are needed: a node with another name, or a Circular node with no
                // children, returns false without calling Init and leaves every field as it was.
                if (Node.Name == "Circular" && Node.Nodes.Count > 0)
                {
                    // Init runs before the children are read, so a field whose child node is
                    // absent keeps the value Init gives it rather than one left from an earlier
                    // load.
                    Init(Dis);
                    // Children are matched by Name only: unknown names fall through the switch and
                    // are ignored, and if a name appears twice the later child wins.
                    foreach (TreeListNode n in Node.Nodes)
                    {
                        switch (n.Name)
                        {
                            case "X":
                                // Each cast unboxes n.Value, so the boxed type must match exactly;
                                // a boxed int or float in a double field throws
                                // InvalidCastException instead of converting. The int fields
                                // ValveDelay, StartDelay and LiftDelay likewise need boxed ints.
                                this.X = (double)n.Value;
                                break;
                            case "Y":
                                this.Y = (double)n.Value;
                                break;
                            case "Z":
                                this.Z = (double)n.Value;
                                break;
                            case "A":
                                this.A = (double)n.Value;
                                break;
                            case "C":
                                this.C = (double)n.Value;
                                break;
                            case "Diameter":
                                this.Diameter = (double)n.Value;
                                break;
                            case "Circle":
                                this.Circle = (double)n.Value;
                                break;
                            case "ValveDelay":
                                this.ValveDelay = (int)n.Value;
                                break;
                            case "StartDelay":
                                this.StartDelay = (int)n.Value;
                                break;
                            case "OnExtends":
                                this.OnExtends = (double)n.Value;
                                break;
                            case "OffExtends":
                                this.OffExtends = (double)n.Value;
                                break;
                            case "Speed":
                                this.Speed = (double)n.Value;
                                break;
                            case "LiftDelay":
                                this.LiftDelay = (int)n.Value;
                                break;
                            // Backtrack settings sit one level down, so the inner child "Speed"
                            // sets BacktrackSpeed and not the motion Speed read above.
                            case "Backtrack":
                                foreach (TreeListNode n2 in n.Nodes)
                                {
                                    switch (n2.Name)
                                    {
                                        case "Type":
                                            this.BacktrackType = (PlaneAlogrithm.Trajectory.BacktrackType)n2.Value;
                                            break;
                                        case "Length":
                                            this.BacktrackLength = (double)n2.Value;
                                            break;
                                        case "Gap":
                                            this.BacktrackGap = (double)n2.Value;
                                            break;
                                        case "Speed":
                                            this.BacktrackSpeed = (double)n2.Value;
                                            break;
                                        // Z_WaitPosition is read only inside the Backtrack group;
                                        // a Z_WaitPosition child at the top level is ignored.
                                        case "Z_WaitPosition":
                                            this.Z_WaitPosition = (double)n2.Value;
                                            break;
                                    }
                                }
                                break;
                            case "ForwardLength":
                                this.ForwardLength = (double)n.Value;
                                break;
                            case "ForwardLift":
                                this.ForwardLift = (double)n.Value;
                                break;
                            case "Z_Offset":
                                {
                                    // The as-cast yields null both for a missing value and for a
                                    // value of another type, so either case falls back to a new
                                    // 12-element array of zeros.
                                    double[] dat = n.Value as double[];
                                    if (dat != null)
                                    {
                                        // The node's array is assigned, not copied, so the struct
                                        // and the node's Value share it and element changes
                                        // through either are seen by both.
                                        Z_Offset = dat;
                                    }
                                    else
                                    {
                                        Z_Offset = new double[12];
                                    }
                                }
                                break;
                        }
                    }
                    // Each coordinate is rounded to three decimals and right-aligned in nine
                    // characters after the CmdMessages.String[2] prefix; for example X = 12.34567
                    // shows as "   12.346".
                    Node.Text = string.Format("{0}{1,9:0.000}, {2,9:0.000}, {3,9:0.000}"
                        , CmdMessages.String[2], Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                    // ToObj writes to this, so it has to be called on a struct variable or array
                    // element; called on a copy, the loaded values are lost.
                    return true;
                }
                return false;
            }
        }
    }
}
