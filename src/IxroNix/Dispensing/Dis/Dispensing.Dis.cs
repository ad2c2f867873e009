/*
 * Turns dispensing program commands to and from editor tree nodes and runs them against a shared
 * Dispensing instance: a subroutine call, a program end, a periodic glue clear, dot parameters,
 * backtrack parameters, a line speed and a text label. Each command that holds values reads them
 * back from an edited node in ToObj. ToObj first calls Init, so a child row that is missing keeps
 * its default value. ToNode builds a node with one child row per field. The Execute methods either
 * copy settings into Dis.DJINIT, redirect the row index into a subroutine, or block until a clear
 * cycle finishes.
 */
using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Net3dBool;
using IxroNix.Data;
using SharpDX.Win32;
using static IxroNix.Dispensing.Main.Trajectory;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        #region 点胶子程序
        /// <summary>
        /// 点胶子程序
        /// </summary>
        public partial struct DJ_CallSub
        {
            /// <summary>
            /// Builds the call node. Its caption is a format string filled with the command text
            /// and the numbered label for Num. The preset offset rows are bounded by the machine's
            /// axis limits from Dis. The per-call added offsets are bounded to plus or minus 500
            /// mm.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                return new TreeListNode(Smoothing.Smooth(63556), string.Format(Smoothing.Smooth(104474), Commandpre + CmdMessages.String[30] + CommandTail, DisLanguage.NumMessage.String + Smoothing.Smooth(104498), Num), MyTreeListView.OperationType.None)
                {
                    // Every command here uses the same number for its ImageIndex and its
                    // CmdMessages entry, running from 30 for this one to 36 for the label.
                    ImageIndex = 30,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove   = true,
                    Nodes =
                        {
                            new(Smoothing.Smooth(5440),DisLanguage.NumMessage.String,(object)(Num),0,99 ,0       ,""),
                            new(Smoothing.Smooth(106636),"X "+DisLanguage.PresetMessage.String                    ,(object)(X_Offset),3,Dis.X_Max,Dis.X_Min,"mm"),
                            new(Smoothing.Smooth(106656),"Y "+DisLanguage.PresetMessage.String                    ,(object)(Y_Offset),3,Dis.Y_Max,Dis.Y_Min,"mm"),
                            new(Smoothing.Smooth(104454),"Z "+DisLanguage.PresetMessage.String                    ,(object)(Z_Offset),3,Dis.Z_Max,Dis.Z_Min,"mm"),
                            new(Smoothing.Smooth(106676),"X "+DisLanguage.AddOffsetMessage.String                  ,(object)(X_AddOffset),3,500 ,-500 ,"mm"),
                            new(Smoothing.Smooth(106702),"Y "+DisLanguage.AddOffsetMessage.String                  ,(object)(Y_AddOffset),3,500 ,-500 ,"mm"),
                            new(Smoothing.Smooth(106728),"Z "+DisLanguage.AddOffsetMessage.String                 ,(object)(Z_AddOffset),3,500 ,-500 ,"mm"),
                        }
                };
            }

            /// <summary>
            /// CallCount is zeroed along with the offsets, so after Init the next call again starts
            /// from the preset offset alone.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                Num      = 0;
                X_Offset = 0;
                Y_Offset = 0;
                Z_Offset = 0;
                X_AddOffset = 0;
                Y_AddOffset = 0;
                Z_AddOffset = 0;
                CallCount = 0;
            }

            /// <summary>
            /// Scans Dis.DJSub for the first subroutine whose Num matches and moves the caller's
            /// Index to that subroutine's StartRow. If no entry matches, Index, CurrOffset, SubID
            /// and CallCount are left unchanged; only CurrIndex is updated.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void Execute(ref int Index, Dispensing Dis)
            {
                Dis.CurrIndex=Index;//设置当前行翻x译对应的索引
                for (int i = 0; i < Dis.DJSub.Count; i++)
                {
                    // Worked example: with X_Offset 1.0, X_AddOffset 0.5 and CallCount 2,
                    // CurrOffset.X becomes 1.0 + 2 × 0.5 = 2.0. Each further call steps the offset
                    // another 0.5.
                    if (Dis.DJSub[i].Num == Num)
                    {
                        //点胶子程序点的偏移
                        Dis.CurrOffset.X = X_Offset + CallCount * X_AddOffset;
                        Dis.CurrOffset.Y = Y_Offset + CallCount * Y_AddOffset;
                        Dis.CurrOffset.Z = Z_Offset + CallCount * Z_AddOffset;
                        // SubID takes the calling row before Index is overwritten on the next
                        // line; swapping the two would store the subroutine's start row instead.
                        Dis.SubID = Index;
                        //修改子程序的指向行,结束后返回
                        Index            = Dis.DJSub[i].StartRow;
                        // The increment comes after the offsets are computed, so the first call
                        // applies only the preset offsets and the added offset first shows up on
                        // the second call.
                        CallCount++;
                        // Only the first matching subroutine is used; later entries in DJSub with
                        // the same Num are never reached.
                        break;
                    }
                }
            }
        }
        #endregion

        #region 点胶结束
        /// <summary>
        /// 点胶结束
        /// </summary>
        public struct DJ_ProEnd
        {


            /// <summary>
            /// True only when the node is a program end; the command carries no values, so its
            /// Execute does nothing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly bool ToObj(TreeListNode Node)
            {
                if (Node.Name == Smoothing.Smooth(81582))
                {
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // The node has no child rows, so ToObj only needs to check its name.
                return new TreeListNode(Smoothing.Smooth(81582), Commandpre + CmdMessages.String[31] + CommandTail, MyTreeListView.OperationType.None)
                {
                    ImageIndex = 31,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute()
            {
            }
        }
        #endregion

        #region 点胶计数结算与清胶
        /// <summary>
        /// 点胶计数结算与清胶
        /// </summary>
        public struct DJ_Clear
        {

            /// <summary>
            /// 清胶模式   0次数模式
            /// </summary>
            public int Mode;
            /// <summary>
            /// 间隔
            /// </summary>
            public int Interval;

            /// <summary>
            /// Accepts the node only if its name matches and it has at least one child row. Child
            /// rows with other names are ignored, and if a name appears twice the later row wins.
            /// The casts unbox the stored values, so a row must hold a boxed int.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public  bool ToObj(TreeListNode Node)
            {
                if ((Node.Name == Smoothing.Smooth(81464)) && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode Node2 in Node.Nodes)
                    {
                        string? Name = Node2.Name;
                        if (Name == Smoothing.Smooth(5616))
                        {
                            Mode = (int)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(9906))
                        {
                            Interval = (int)Node2.Value;
                        }
                    }
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // Each child row passes its precision and then its bounds, with the maximum before
                // the minimum, as the X row of the call node does with Dis.X_Max and Dis.X_Min.
                // Here Mode is limited to 0 to 1 and Interval to 1 to 100.
                return new(Smoothing.Smooth(81464), Commandpre + CmdMessages.String[32] + CommandTail, MyTreeListView.OperationType.None)
                {
                    ImageIndex = 32,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {

                        new(Smoothing.Smooth(5616),DisLanguage.ModeMessage.String,(object)Mode,0,1 ,0,""),
                        new(Smoothing.Smooth(9906),DisLanguage.IntervalMessage.String,(object)(Interval),0,100 ,1,""),
                   }
                };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                Mode = 0;
                // With an Interval of 1, Execute triggers a clear on every run.
                Interval = 1;  
            }

            /// <summary>
            /// Counts executions in Dis.ClearCount and triggers a clear once the count reaches
            /// Interval. For example, with Interval 3, the first two runs only raise the count to 1
            /// and 2. The third run resets it to 0 and sets ClearRun. An Interval of 0 or less also
            /// triggers on every run, because the count is at least 1 after the increment.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(Dispensing Dis)
            {
                //是否清胶 直接提前计算了,因为需要按指定的方式进行清胶，调用工位置的时候也需要考虑时序
                Dis.ClearCount++;
                if (Dis.ClearCount >= Interval)
                {
                    Dis.ClearCount = 0;
                    Dis.ClearRun=true;
                    // The calling thread polls every millisecond and stays blocked until ClearRun
                    // is reset somewhere else; this loop has no timeout of its own.
                    while (Dis.ClearRun)
                    {
                        Thread.Sleep(1);
                    }
                }
            }
        }
        #endregion

        #region 点胶加工参数
        /// <summary>
        /// 点胶加工参数
        /// </summary>
        public struct DJ_DotParameter
        {
            /// <summary>
            /// ToNode shows OnTime, OffTime, ON_Delay and Up_Delay in microseconds, and DotCount as
            /// a plain count between 1 and 1000.
            /// </summary>
            public int OnTime;
            public int OffTime;
            public int DotCount;
            public int ON_Delay;
            public int Up_Delay;
            public double Slow;
            /// <summary>
            /// ToNode shows Slow_L in mm, limited to 0 to 100.
            /// </summary>
            public double Slow_L;
            /// <summary>
            /// ToNode limits WaitPosZ to the range from Dis.Z_MinDotEnd to Dis.Z_MaxDotEnd, and
            /// Init clamps it to the same range.
            /// </summary>
            public double WaitPosZ;

            /// <summary>
            /// Calls Init(Dis) first, so a node without a WaitPosZ row gets a value computed from
            /// the current camera and dispenser Z positions, not a fixed default. Rows with other
            /// names are skipped.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node,Dispensing Dis)
            {
                if ((Node.Name == Smoothing.Smooth(47436)) && Node.Nodes.Count > 0)
                {
                    Init(Dis);
                    foreach (TreeListNode Node2 in Node.Nodes)
                    {
                        string? Name = Node2.Name;
                        if (Name == Smoothing.Smooth(1434))
                        {
                            OnTime = (int)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(1546))
                        {
                            OffTime = (int)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(1662))
                        {
                            DotCount = (int)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(101580))
                        {
                            ON_Delay = (int)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(101600))
                        {
                            Up_Delay = (int)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(2024))
                        {
                            // Slow, Slow_L and WaitPosZ are unboxed as double, so these rows must
                            // hold boxed doubles; an int there would fail the cast.
                            Slow = (double)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(101564))
                        {
                            Slow_L = (double)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(104668))
                        {
                            WaitPosZ = (double)Node2.Value;
                        }
                    }
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing  Dis)
            {
                // The row bounds follow the same order as elsewhere: up to 100000 us for the four
                // timings, 1 to 1000 dots, 0.01 to 100 for Slow, and the machine's Z range for
                // WaitPosZ.
                return new TreeListNode(Smoothing.Smooth(47436), Commandpre + CmdMessages.String[33] + CommandTail, MyTreeListView.OperationType.None)
                {
                    ImageIndex = 33,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode(Smoothing.Smooth(1434), DisLanguage.OnTimeMessage.String,(object)OnTime,0,100000 ,0,"us"),
                        new TreeListNode(Smoothing.Smooth(1546), DisLanguage.OffTimeMessage.String,(object)OffTime,0,100000 ,0,"us"),
                        new TreeListNode(Smoothing.Smooth(1662), DisLanguage.DotCountMessage.String,(object)DotCount,0,1000 ,1,""),
                        new TreeListNode(Smoothing.Smooth(101580), DisLanguage.ON_DelayMessage.String,(object)ON_Delay,0,100000 ,0,"us"),
                        new TreeListNode(Smoothing.Smooth(101600), DisLanguage.Up_DelayMessage.String,(object)Up_Delay,0,100000 ,0,"us"),
                        new TreeListNode(Smoothing.Smooth(2024), DisLanguage.SlowMessage.String,(object)(Slow),2,100 ,0.01,Smoothing.Smooth(47300)),
                        new TreeListNode(Smoothing.Smooth(101564), DisLanguage.Slow_LMessage.String,(object)(Slow_L),3,100 ,0,"mm"),
                        new TreeListNode(Smoothing.Smooth(104668),DisLanguage.WaitPosZMessage.String,(object)(WaitPosZ),3,Dis.Z_MaxDotEnd,Dis.Z_MinDotEnd,"mm")
                    }
                };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init(Dispensing  Dis)
            {
                // Defaults are 100 us on, 0 us off, one dot, a 50 us on delay and a Slow of 10.
                OnTime = 100;
                OffTime = 0;
                DotCount = 1;
                ON_Delay = 50;
                Up_Delay = 0;
                Slow = 10;
                Slow_L = 0;

                // Worked example: with CamPos_Z 20 and DisPos_Z 5 the difference is 15. If
                // Z_MaxDotEnd is 10, WaitPosZ is clamped down to 10.
                WaitPosZ=Dis.CamPos_Z-Dis.DisPos_Z;
                if(WaitPosZ>Dis.Z_MaxDotEnd)
                {
                    WaitPosZ = Dis.Z_MaxDotEnd;
                }
                // The lower bound is checked second, so if Z_MinDotEnd were ever above
                // Z_MaxDotEnd, the result would be Z_MinDotEnd.
                if (WaitPosZ < Dis.Z_MinDotEnd)
                {
                    WaitPosZ = Dis.Z_MinDotEnd;
                }
            }

            /// <summary>
            /// Copies every dot setting into Dis.DJINIT. The settings are then held on the
            /// Dispensing instance and are only replaced the next time a parameter command runs.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(Dispensing Dis)
            {
                Dis.DJINIT.OnTime = OnTime;
                Dis.DJINIT.OffTime = OffTime;
                Dis.DJINIT.DotCount = DotCount;
                Dis.DJINIT.ON_Delay = ON_Delay;
                Dis.DJINIT.Up_Delay = Up_Delay;
                Dis.DJINIT.Slow = Slow;
                Dis.DJINIT.Slow_L = Slow_L;
                Dis.DJINIT.WaitPosZ = WaitPosZ;
            }
        }
        #endregion

        #region 回退加工参数
        /// <summary>
        /// 回退加工参数
        /// </summary>
        public struct DJ_BackParameter
        {
            /// <summary>
            /// 回退长度
            /// </summary>
            public double BacktrackLength;
            /// <summary>
            /// 回退间隙
            /// </summary>
            public double BacktrackGap;
            /// <summary>
            /// 回退速度
            /// </summary>
            public double BacktrackSpeed;     
            /// <summary>
            /// 回退模式
            /// </summary>
            public BacktrackType BacktrackType;

            /// <summary>
            /// Same pattern as the other parsers: the node needs a matching name and at least one
            /// child, Init sets the defaults first, and unknown rows are skipped.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                if ((Node.Name == Smoothing.Smooth(47342)) && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode Node2 in Node.Nodes)
                    {
                        string? Name = Node2.Name;
                        if (Name == Smoothing.Smooth(104688))
                        {
                            BacktrackLength = (double)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(104722))
                        {
                            BacktrackGap = (double)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(104750))
                        {
                            BacktrackSpeed = (double)Node2.Value;
                        }
                        else if (Name == Smoothing.Smooth(101784))
                        {
                            // The stored value is unboxed straight into the enum, which works when
                            // the row holds a boxed int or a boxed BacktrackType.
                            BacktrackType = (BacktrackType)Node2.Value;
                        }
                    }
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // The mode row is built differently: it passes the enum as an int, together with
                // the enum's type and the BacktrackMessages texts, instead of numeric bounds. The
                // speed row allows 0.1 to 500, the gap 0 to 10 mm and the length 0 to 100 mm.
                return new TreeListNode(Smoothing.Smooth(47342), Commandpre + CmdMessages.String[34] + CommandTail, MyTreeListView.OperationType.None)
                {
                    ImageIndex = 34,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove   = true,
                    Nodes =
                    {
                        new(Smoothing.Smooth(104688),DisLanguage.BacktrackLengthMessage.String,(object)(BacktrackLength),3,100 ,0,"mm"),
                        new(Smoothing.Smooth(104722),DisLanguage.BacktrackGapMessage.String,(object)(BacktrackGap),3,10 ,0,"mm"),
                        new(Smoothing.Smooth(104750),DisLanguage.BacktrackSpeedMessage.String,(object)(BacktrackSpeed),2,500 ,0.1,Smoothing.Smooth(47300)),
                        new(Smoothing.Smooth(101784),DisLanguage.BacktrackTypeMessage.String,(object)(int)BacktrackType,BacktrackType.GetType(),BacktrackMessages.String),
                   }
                };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                BacktrackLength = 0;
                BacktrackGap = 0;
                // Backtracking starts with no length and no gap, a speed of 5, and the enum member
                // whose value is 0.
                BacktrackSpeed = 5;
                BacktrackType = 0;
            }

            /// <summary>
            /// Only the four backtrack fields of Dis.DJINIT are written, so dot settings from a
            /// DJ_DotParameter command are left as they were.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(Dispensing  Dis)
            {
                Dis.DJINIT.BacktrackLength = BacktrackLength;
                Dis.DJINIT.BacktrackGap = BacktrackGap;
                Dis.DJINIT.BacktrackSpeed = BacktrackSpeed;
                Dis.DJINIT.BacktrackType = BacktrackType;
            }
        }
        #endregion

        #region 点胶线速度
        /// <summary>
        /// 点胶线速度
        /// </summary>
        public struct DJ_LineSpeed
        {
            public double LineSpeed;

            /// <summary>
            /// Unlike the other parsers, this one does not require any child rows. A matching node
            /// with no rows still returns true, with LineSpeed at its default of 10.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public  bool ToObj(TreeListNode Node)
            {
                if ((Node.Name == Smoothing.Smooth(47464)))
                {
                    Init();
                    foreach (TreeListNode Node2 in Node.Nodes)
                    {
                        if (Node2.Name == Smoothing.Smooth(3236))
                        {
                            LineSpeed = (double)Node2.Value;
                        } 
                    }

                    // Rewrites the caption so the tree shows the edited speed with two decimals;
                    // for example, 12.5 is shown as "(12.50mm/s)".
                    Node.Text = $"{Commandpre + CmdMessages.String[35] + CommandTail}({LineSpeed:f2}mm/s)";
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // The caption uses the same format as ToObj, so a freshly built node and a
                // re-parsed node read the same.
                return new TreeListNode(Smoothing.Smooth(47464), $"{Commandpre + CmdMessages.String[35] + CommandTail}({LineSpeed:f2}mm/s)", MyTreeListView.OperationType.None)
                {
                    ImageIndex = 35,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove   = true,
                    Nodes =
                    {
                        new TreeListNode(Smoothing.Smooth(3236),DisLanguage.SpeedMessage.String,(object)(LineSpeed),2,100 ,0.01,"mm/s"),
                    }
                };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // A default of 10 mm/s lies inside the row's range of 0.01 to 100.
                LineSpeed = 10;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(Dispensing Dis)
            {
                Dis.DJINIT.LineSpeed = LineSpeed;
            }
        }
        #endregion

        #region 点胶註解
        /// <summary>
        /// 点胶註解
        /// </summary>
        public struct DJ_Label
        {
            public string Text;

            /// <summary>
            /// Accepts a node by name alone. Init runs first, so a label with no text row keeps the
            /// default text.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                if ((Node.Name == Smoothing.Smooth(32704)))
                {
                    Init();
                    foreach (TreeListNode Node2 in Node.Nodes)
                    {
                        if (Node2.Name == Smoothing.Smooth(104584))
                        {
                            // If the row holds null, Text becomes null, and the caption then ends
                            // right after the colon, because string concatenation treats null as
                            // empty.
                            Text = (string)Node2.Value;
                        }
                    }
                    // The caption is refreshed from the edited text; labels only annotate the
                    // program and have no Execute step for the machine.
                    Node.Text = Commandpre + CmdMessages.String[36] + ":" + Text;
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public TreeListNode ToNode()
            {
                // A default struct has Text set to null, so ToNode fills in the default text
                // first. This is why ToNode is not readonly.
                Text ??= CmdMessages.String[36];
                return new TreeListNode(Smoothing.Smooth(32704), Commandpre + CmdMessages.String[36] + ":" + Text, MyTreeListView.OperationType.None)
                {
                    ImageIndex = 36,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove   = true,
                    Nodes =
                    {
                        new TreeListNode(Smoothing.Smooth(104584),CmdMessages.String[36],Text)
                    }
                };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // The default text is the label command's own name from CmdMessages.
                Text = CmdMessages.String[36];
            }
        }
        #endregion
    }
}
