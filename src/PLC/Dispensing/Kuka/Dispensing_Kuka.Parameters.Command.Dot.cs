/*
 * Turns dispensing program commands into motion and valve output for a DispensingKuka instance,
 * and converts command parameters to and from TreeListNode entries for editing. Each Implement
 * method receives the owning DispensingKuka, a FileType target and the program line number i. It
 * writes through state shared on that object: FlyObj carries the current pose, speed and type
 * between successive Conti_Line calls, DJINIT supplies timing, distance and valve settings, and
 * Commands_File collects text when the target is a .dis file. ToObj fills a struct from a node
 * only when the node name matches, calling Init first so any child left out keeps its default.
 * DJ_Array derives its per-step offsets from three taught points A, B and C.
 */
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Dispensing.Main;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Garretor.Motion.TrajectoryPlanning;
using static PLC.Dispensing.Main.Trajectory;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        public partial struct DJ_Dot
        {
            /// <summary>
            /// 点涂指令执行
            /// </summary>
            /// <param name="Dis"></param>
            /// <param name="T"></param>
            /// <param name="i"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Implement(DispensingKuka Dis, FileType T, int i)
            {
                if (T == FileType.Dis) Dis.Commands_File.Add(string.Format("/* Line{0}歪冠增设 点涂 */", i));
                XYZPosition p1;
                p1=default(XYZPosition);
                XYZPosition p2 ;
                p2 = default(XYZPosition);
                // Outputs value 0 to the valve before any motion is queued, so the approach moves
                // below run with the valve closed.
                if (Dis.ValveEN) Dis.Output_Valve(0, ActuateNum, T);
                // Taught point plus the current compensation on each axis; OperationPos then maps
                // it with the camera position into p2, which is used as the dot location for every
                // move below.
                p1.X = X + Dis.GetCompensationX();
                p1.Y = Y + Dis.GetCompensationY();
                p1.Z = Z + Dis.GetCompensationZ();
                Calculate.OperationPos(p1, Dis.CCD_Pos, ref p2, default(XYPosition));
                // 走轨迹
                Dis.FlyObj.Type = DJ_Type.点涂;
                // FlyObj is shared with the other commands: the orientation set here stays on it
                // for every Conti_Line call below, including the lift legs that read A, B and C
                // back from it.
                Dis.FlyObj.A = A;
                Dis.FlyObj.B = B;
                Dis.FlyObj.C = C;
                // Approach speed for the first leg; the descent switches to AxixZSpeed.
                Dis.FlyObj.Vel = Dis.DJINIT.MoveSpeed;
                XYZABC tmp;
                // With a positive StartDistance the approach point is offset from p2 along Z by
                // AxisZ_ArriveTo. Otherwise it keeps the Z left in FlyObj by the previous motion
                // and only X and Y change, so the second leg becomes a pure Z move onto p2.
                if (Dis.DJINIT.StartDistance > 0)
                {
                    tmp = new XYZABC(p2.X, p2.Y, p2.Z, A, B, C);
                    tmp = Trajectory.AxisZ_ArriveTo(tmp, -Dis.DJINIT.StartDistance);
                }
                else
                {
                    tmp = new XYZABC(p2.X, p2.Y, Dis.FlyObj.Position.Z, A, B, C);
                }
                Dis.FlyObj.Position.X = tmp.X;
                Dis.FlyObj.Position.Y = tmp.Y;
                Dis.FlyObj.Position.Z = tmp.Z;
                // First leg: move to the approach point at MoveSpeed with no delay.
                Dis.Conti_Line(i, Dis.FlyObj, 0, T);
                Dis.FlyObj.Position.X = p2.X;
                Dis.FlyObj.Position.Y = p2.Y;
                Dis.FlyObj.Position.Z = p2.Z;
                Dis.FlyObj.Vel = Dis.DJINIT.AxixZSpeed;
                // Second leg: move onto p2 at AxixZSpeed, passing ON_Delay to Conti_Line.
                Dis.Conti_Line(i, Dis.FlyObj, Dis.DJINIT.ON_Delay, T);
                // After the descent the dot position is appended to GTC_Obj for GTC output, while
                // .dis output only increments DisFileDelayCount; other FileType values do neither.
                switch (T)
                {
                    case FileType.GTC:
                        Dis.GTC_Obj.Add(Dis.FlyObj.Position);
                        break;
                    case FileType.Dis:
                        Dis.DisFileDelayCount++;
                        break;
                }
                // 点涂
                for (int k = 0; k < Dis.DJINIT.DotCount; k++)
                {
                    // Each of DotCount pulses opens the valve with Value for OnTime, then closes
                    // it for OffTime; DotCount 3 gives three open/close pairs and six BufDelay
                    // calls. A Value of 0 or less skips the opening but the timing still runs, and
                    // with DotCount 0 only Up_Delay follows.
                    if (Dis.ValveEN && Value > 0) Dis.Output_Valve(Value, ActuateNum, T);
                    Dis.BufDelay(Dis.DJINIT.OnTime, T);

                    if (Dis.ValveEN) Dis.Output_Valve(0, ActuateNum, T);
                    Dis.BufDelay(Dis.DJINIT.OffTime, T);
                }
                // Wait Up_Delay at the dot before lifting.
                Dis.BufDelay(Dis.DJINIT.Up_Delay, T);
                // With Slow_L above zero the lift is split into two Z legs whose offsets add up to
                // LiftDistance: LiftDistance 5 and Slow_L 2 give -2 at Slow speed, then -3 at
                // AxixZSpeed. Otherwise the whole LiftDistance is covered in one leg at
                // AxixZSpeed.
                if (Dis.DJINIT.Slow_L>0)
                {
                    // Each lift leg starts from FlyObj's current pose, so the second leg continues
                    // from where the slow leg ended.
                    tmp = new XYZABC(Dis.FlyObj.Position.X, Dis.FlyObj.Position.Y, Dis.FlyObj.Position.Z,Dis.FlyObj.A, Dis.FlyObj.B, Dis.FlyObj.C);
                    tmp = Trajectory.AxisZ_ArriveTo(tmp, -Dis.DJINIT.Slow_L);
                    Dis.FlyObj.Position.X = tmp.X;
                    Dis.FlyObj.Position.Y = tmp.Y;
                    Dis.FlyObj.Position.Z = tmp.Z;
                    Dis.FlyObj.Vel=Dis.DJINIT.Slow;
                    Dis.Conti_Line(i, Dis.FlyObj, 0, T);
                    tmp = new XYZABC(Dis.FlyObj.Position.X, Dis.FlyObj.Position.Y, Dis.FlyObj.Position.Z, Dis.FlyObj.A, Dis.FlyObj.B, Dis.FlyObj.C);
                    tmp = Trajectory.AxisZ_ArriveTo(tmp, -Dis.DJINIT.LiftDistance+Dis.DJINIT.Slow_L);
                    Dis.FlyObj.Position.X = tmp.X;
                    Dis.FlyObj.Position.Y = tmp.Y;
                    Dis.FlyObj.Position.Z = tmp.Z;
                    Dis.FlyObj.Vel = Dis.DJINIT.AxixZSpeed;
                    Dis.Conti_Line(i, Dis.FlyObj, 0, T);
                }
                else
                {
                    tmp = new XYZABC(Dis.FlyObj.Position.X, Dis.FlyObj.Position.Y, Dis.FlyObj.Position.Z, Dis.FlyObj.A, Dis.FlyObj.B, Dis.FlyObj.C);
                    tmp = Trajectory.AxisZ_ArriveTo(tmp, -Dis.DJINIT.LiftDistance);
                    Dis.FlyObj.Position.X = tmp.X;
                    Dis.FlyObj.Position.Y = tmp.Y;
                    Dis.FlyObj.Position.Z = tmp.Z;
                    Dis.FlyObj.Vel = Dis.DJINIT.AxixZSpeed;
                    Dis.Conti_Line(i, Dis.FlyObj, 0, T);
                }
                // Records in the shared EndObject that the last command ended with a dot.
                Dis.EndObject = new EndObj(EndObj_Type.Dot);
                // 结束
                if (T == FileType.Dis) Dis.Commands_File.Add("/* Line坐标结束 */");
            }
        }

        /// <summary>
        /// 延时信息类
        /// </summary>
        public struct DJ_Delay
        {
            /// <summary>
            /// 延时，单位ms
            /// </summary>
            public int Delay;

            /// <summary>
            /// Tree转换为延时信息类
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == nameof(Delay) && Node.Nodes.Count > 0)//TreeListNode类型的Name属性，这里的Name属性是Delay，如果Node.Name等于"Delay"并且Node节点下的子节点数大于0，则执行下面的代码
                {
                    // Init runs before the child loop, so a missing Delay child leaves 0 rather
                    // than an earlier value; children with other names are ignored.
                    Init();
                    // 数据节点遍历
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            case nameof(Delay):
                                // The cast unboxes, so node.Value must hold exactly an int; any
                                // other boxed type throws InvalidCastException.
                                Delay = (int)node.Value;
                                break;
                        }
                    }
                    // Rebuilds the node's display text from localized labels with the delay in ms,
                    // using the same format string as ToNode.
                    Node.Text = string.Format("{0} ({1}ms)", $"{CmdLabel(3).String}:{CmdMessages.String[8]}({CmdLabel(2).String})", Delay);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 延时信息类转Tree
            /// </summary>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // Builds a command node with a single child named Delay, formatted with F0; ToObj
                // reads that child back under the same name.
                return new TreeListNode(nameof(Delay),
                    string.Format("{0} ({1}ms)", $"{CmdLabel(3).String}:{CmdMessages.String[8]}({CmdLabel(2).String})", Delay),
                    MyTreeListView.OperationType.None)
                {
                    ImageIndex = 8,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode(nameof(Delay),
                            new Message("zh-CN", nameof(Delay), "", "延时", "ms").String,
                            Delay, 0, 1000000, 0, "F0"),
                    },
                };
            }

            /// <summary>
            /// 初始化成员变量
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // A zero delay is also the value for which Implement emits nothing.
                Delay = 0;
            }

            /// <summary>
            /// 生成延时指令
            /// </summary>
            /// <param name="Dis"></param>
            /// <param name="T"></param>
            /// <param name="i"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Implement(DispensingKuka Dis, FileType T, int i)
            {
                // 生成.dis文件
                if (T == FileType.Dis && Delay > 0)
                {
                    // Only .dis output with a positive Delay emits anything; a zero or negative
                    // Delay, or any other FileType, leaves the output unchanged.
                    Dis.Commands_File.Add(string.Format("/* Line{0}歪冠增设 延时指令 */", i));
                    Dis.BufDelay(Delay, T);
                    Dis.Commands_File.Add("/* Line坐标结束 */");
                }
            }
        }

        /// <summary>
        /// 执行器信息类
        /// </summary>
        public struct DJ_Actuate
        {
            /// <summary>
            /// 执行器编号
            /// </summary>
            public int Num;

            /// <summary>
            /// 执行值
            /// </summary>
            public double Value;

            /// <summary>
            /// 断胶距离
            /// </summary>
            public double Dist;

            /// <summary>
            /// 延时，单位ms
            /// </summary>
            public int Delay;

            /// <summary>
            /// 是否开启AQA
            /// </summary>
            public bool AQA;

            /// <summary>
            /// 允许的点胶量误差最大值
            /// </summary>
            public double AQA_MaxDiff;

            /// <summary>
            /// Init resets this field and AQA_Value; Implement fills the same-named fields of
            /// DJINIT.MechanicalObj, not these.
            /// </summary>
            internal int AQA_Line;

            internal double AQA_Value;

            /// <summary>
            /// Tree转换为执行器信息类
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Matches the literal name "Actuate" that ToNode gives the node; calling Init
                // first clears AQA_Line and AQA_Value and gives absent children their defaults.
                if (Node.Name == "Actuate" && Node.Nodes.Count > 0)
                {
                    Init();
                    // 数据节点遍历
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            case nameof(Num):
                                // Each cast unboxes, so node.Value must hold exactly the int,
                                // double or bool written here, or InvalidCastException is thrown.
                                Num = (int)node.Value;
                                break;
                            case nameof(Value):
                                Value = (double)node.Value;
                                break;
                            case nameof(Dist):
                                Dist = (double)node.Value;
                                break;
                            case nameof(Delay):
                                Delay = (int)node.Value;
                                break;
                            case nameof(AQA):
                                AQA = (bool)node.Value;
                                break;
                            case nameof(AQA_MaxDiff):
                                AQA_MaxDiff = (double)node.Value;
                                break;
                        }
                    }
                    Node.Text = string.Format("{0} ({1}:{2})", $"{CmdLabel(3).String}:{CmdMessages.String[9]}({CmdLabel(2).String})", new Message("zh-CN", "执行器:", "actuate", "Medium", "Throttling").String, Value);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 执行器信息类转Tree
            /// </summary>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                // Child names match the case labels in ToObj, so a node built here reads back
                // field for field; AQA_Line and AQA_Value get no child and are not carried in the
                // tree.
                return new TreeListNode("Actuate",
                    string.Format("{0} ({1}:{2})", $"{CmdLabel(3).String}:{CmdMessages.String[9]}({CmdLabel(2).String})", new Message("zh-CN", "执行器:", "actuate", "Medium", "Throttling").String, Num, Value),
                    MyTreeListView.OperationType.None)
                {
                    ImageIndex = 9,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode(nameof(Num),
                            new Message("zh-CN", nameof(Num), "", "执行器", "").String,
                            Num, 0, Dis.Valve.Count - 1, -1, ""),
                        new TreeListNode(nameof(Value),
                            new Message("zh-CN", nameof(Value), "value:", "执行值", "10").String,
                            Value, 2, 100, 0, "F2"),
                        new TreeListNode(nameof(Dist),
                            new Message("zh-CN", "", "断胶距离", "0", @"取值范围参考三阶设置 Jetting断胶距离参考").String,
                            Dist, 2, 1000, -1000, "F2"),
                        new TreeListNode(nameof(Delay),
                            new Message("zh-CN", nameof(Delay), "", "延时", "ms").String,
                            Delay, 0, 10000, -10000, "F0"),
                        new TreeListNode(nameof(AQA), nameof(AQA), AQA),
                        new TreeListNode(nameof(AQA_MaxDiff),
                            new Message("zh-CN", "", "点胶量误差最大值", "20", @"取值范围参考三阶设置 AQA点胶量误差最大值参考").String,
                            AQA_MaxDiff, 2, 50, 0, "F2"),
                    },
                };
            }

            /// <summary>
            /// 初始化成员变量
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                Num = 0;
                // Defaults are Value 100 and AQA_MaxDiff 20, with every other setting zero or off.
                Value = 100;
                Dist = 0;
                Delay = 0;
                AQA = false;
                AQA_MaxDiff = 20;
                AQA_Line = 0;
                AQA_Value = 0;
            }

            /// <summary>
            /// 定量控制组件
            /// </summary>
            /// <param name="Dis"></param>
            /// <param name="T"></param>
            /// <param name="i"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Implement(DispensingKuka Dis, FileType T, int i)
            {
                // Emits only when at least one valve exists, valves are enabled and the target is
                // a .dis file; in any other case the call has no effect, the GTC counter included.
                if (Dis.Valve.Count > 0 && Dis.ValveEN)
                    if (T == FileType.Dis)
                    {
                        // GTCCounter counts actuator commands only when both the instance GTC_EN
                        // flag and DJINIT's GTCEnable are set.
                        if (Dis.GTC_EN && Dis.DJINIT.GTCEnable) Dis.DJINIT.GTCCounter++;
                        Dis.Commands_File.Add(string.Format("/* Line{0}歪冠增设 定量控制组件 */", i));
                        // Settings are copied into the shared DJINIT.MechanicalObj, which is what
                        // Output_Valve receives below.
                        Dis.DJINIT.MechanicalObj.Num = Num;
                        Dis.DJINIT.MechanicalObj.Dist = Dist;
                        Dis.DJINIT.MechanicalObj.Delay = Delay;
                        // AQA is passed on only with a positive Value, while the local AQA flag
                        // alone decides whether the speed scaling below runs.
                        Dis.DJINIT.MechanicalObj.AQA = AQA && Value > 0 ? true : false;
                        Dis.DJINIT.MechanicalObj.AQA_MaxDiff = AQA_MaxDiff;
                        Dis.DJINIT.MechanicalObj.Value = Value;
                        if (AQA)
                        {
                            // AQA_Line starts at this line and is passed by ref to
                            // TryGetNextSpeed, so the second call starts from wherever the first
                            // one left it.
                            Dis.DJINIT.MechanicalObj.AQA_Line = i;
                            Dis.DJINIT.MechanicalObj.AQA_Value = Value;
                            double tmp_计算速度方法1, tmp_计算速度方法2;
                            if (TryGetNextSpeed(Dis, ref Dis.DJINIT.MechanicalObj.AQA_Line, out tmp_计算速度方法1))
                                if (TryGetNextSpeed(Dis, ref Dis.DJINIT.MechanicalObj.AQA_Line, out tmp_计算速度方法2))
                                {
                                    // Only the second speed found is used: Value is scaled by that
                                    // speed relative to DJINIT.LineSpeed, so speed 20, LineSpeed
                                    // 40 and Value 100 give 50. If either lookup fails, the
                                    // unscaled Value copied above stays.
                                    Dis.DJINIT.MechanicalObj.Value = tmp_计算速度方法2 / Dis.DJINIT.LineSpeed * Value;
                                }

                        }
                        Dis.Output_Valve(Dis.DJINIT.MechanicalObj, T);
                        // Dist and Delay are cleared once the output is emitted, while Num, Value
                        // and the AQA settings remain in MechanicalObj.
                        Dis.DJINIT.MechanicalObj.Dist = 0;
                        Dis.DJINIT.MechanicalObj.Delay = 0;
                        Dis.Commands_File.Add("/* Line坐标结束 */");
                    }
            }
        }

        /// <summary>
        /// 阵列化信息
        /// </summary>
        public partial struct DJ_Array
        {
            /// <summary>
            /// 阵列各位置的启用状态
            /// </summary>
            public bool[,] Enables;

            /// <summary>
            /// 阵列各位置的偏移值
            /// </summary>
            public XYZ[,] Offset;

            /// <summary>
            /// 阵列化数
            /// </summary>
            public int Num;

            /// <summary>
            /// 是否弓形排列
            /// </summary>
            public bool IsBowShape;

            /// <summary>
            /// X方向的数量
            /// </summary>
            public int X_Count;

            /// <summary>
            /// Y方向的数量
            /// </summary>
            public int Y_Count;

            /// <summary>
            /// Z方向的数量
            /// </summary>
            public int Z_Count;

            /// <summary>
            /// Z偏移值
            /// </summary>
            public double Z_Offset;

            /// <summary>
            /// 第一次点涂开始前延时
            /// </summary>
            public int FirstDelay;

            /// <summary>
            /// 产品之间点涂间隔延时
            /// </summary>
            public int Delay;

            /// <summary>
            /// 计算出的X方向偏移值
            /// </summary>
            public readonly XYPosition X_Offset
            {
                // Per-step shift along the array's X direction: in XY_Sort mode the A-to-B span
                // divided by X_Count, otherwise the A-to-C span. An X_Count of 0 or less yields a
                // zero offset instead of dividing. A (0,0), B (100,12) and X_Count 4 in XY_Sort
                // give (25,3).
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    XYPosition tmp;
                    tmp = default(XYPosition);
                    if (Mode == ArrayMode.XY_Sort)
                    {
                        if (X_Count > 0)
                        {
                            tmp.X = (B.X - A.X) / X_Count;
                            tmp.Y = (B.Y - A.Y) / X_Count;
                        }
                    }
                    else
                    {
                        if (X_Count > 0)
                        {
                            tmp.X = (C.X - A.X) / X_Count;
                            tmp.Y = (C.Y - A.Y) / X_Count;
                        }
                    }
                    return tmp;
                }
            }

            /// <summary>
            /// 计算出的Y方向偏移值
            /// </summary>
            public readonly XYPosition Y_Offset
            {
                // Mirror of X_Offset: XY_Sort takes the A-to-C span over Y_Count and YX_Sort the
                // A-to-B span, so B sets whichever direction it mostly lies along. A (0,0), C
                // (0,50) and Y_Count 5 in XY_Sort give (0,10).
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    XYPosition tmp;
                    tmp = default(XYPosition);
                    if (Mode == ArrayMode.XY_Sort)
                    {
                        if (Y_Count > 0)
                        {
                            tmp.X = (C.X - A.X) / Y_Count;
                            tmp.Y = (C.Y - A.Y) / Y_Count;
                        }
                    }
                    else
                    {
                        if (Y_Count > 0)
                        {
                            tmp.X = (B.X - A.X) / Y_Count;
                            tmp.Y = (B.Y - A.Y) / Y_Count;
                        }
                    }
                    return tmp;
                }
            }

            /// <summary>
            /// 排序模式,X>Y,则优先XY排序
            /// </summary>
            public readonly ArrayMode Mode
            {
                // Compares B's horizontal and vertical distance from A: XY_Sort when the X
                // distance is at least the Y distance, so a tie chooses XY_Sort, while A (0,0) and
                // B (10,30) give YX_Sort.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return Math.Abs(B.X - A.X) >= Math.Abs(B.Y - A.Y) ? ArrayMode.XY_Sort : ArrayMode.YX_Sort;
                }
            }

            /// <summary>
            /// 阵列起始坐标
            /// </summary>
            public XYPosition A;

            /// <summary>
            /// 阵列B点坐标
            /// </summary>
            public XYPosition B;

            /// <summary>
            /// 阵列C点坐标
            /// </summary>
            public XYPosition C;

            internal int CurrentIndex;

            internal int CurrentCount;

            internal int RowIndex;

            internal int ColumnIndex;

            internal int TemplateIndex;

            internal XYZPosition DynamicOffset;

            internal bool IsValid;
        }
    }
}
