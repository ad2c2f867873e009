/*
 * Defines the dispensing program's command records (program end, clear, dot parameters, backtrack,
 * line speed and text label) as nested structs of Dispensing, and converts each one to and from a
 * TreeListNode. ToNode builds a parent node whose child nodes carry each field's value and input
 * limits; ToObj checks the parent's name, resets the fields with Init, then reads the children
 * back by name, so any child that is absent keeps its default. Most Dis methods copy the stored
 * values into the shared Dis.DJINIT. The clear command instead counts calls in Dis.ClearCount and
 * blocks while Dis.ClearRun stays set.
 */
using System.Threading;
using PLC.Control.Main.Language;
using static PlaneAlogrithm.DIS;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing
    {
        /// <summary>
        /// 程式結束
        /// </summary>
        public partial struct DJ_ProEnd
        {
            /// <summary>
            /// 轉成節點
            /// </summary>
            /// <returns></returns>
            public readonly TreeListNode ToNode()
            {
                // The end node has no children, so there is nothing for a ToObj to read back; its
                // text and image both use index 31.
                return new TreeListNode("ProEnd", CmdMessages.String[31] + "：", MyTreeListView.OperationType.None)
                {
                    ImageIndex = 31,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
            }

            /// <summary>
            /// Running the end command changes nothing on the Dispensing instance.
            /// </summary>
            readonly internal void Dis()
            {
            }
        }

        /// <summary>
        /// 清除參數
        /// </summary>
        public struct DJ_Clear
        {
            /// <summary>
            /// Mode is edited in the range 0 to 1, and Interval in the range 1 to 100, as set by
            /// the child nodes built in ToNode.
            /// </summary>
            public int Mode;
            public int Interval;

            /// <summary>
            /// 從節點取值
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                // A node with another name, or with no children, is rejected with false, and the
                // struct's current fields stay as they were.
                if (Node.Name == "清除參數" && Node.Nodes.Count > 0)// "清除參數" 
                {
                    // Defaults are set before reading, so a child that is not present leaves Mode
                    // at 0 and Interval at 1.
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            // The cast unboxes item.Value directly, so the value must be a boxed
                            // int; any other boxed type throws InvalidCastException.
                            case "清除模式": Mode = (int)item.Value; break;// "清除模式"
                            case "間隔": Interval = (int)item.Value; break;// "間隔"
                        }
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 轉成節點
            /// </summary>
            /// <returns></returns>
            public readonly TreeListNode ToNode()
            {
                // Child names must match the case labels in ToObj exactly; the Message arguments
                // only supply the displayed caption in each language.
                return new TreeListNode("清除參數", CmdMessages.String[32] + "：", MyTreeListView.OperationType.None)
                {
                    ImageIndex = 32,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                {
                    new TreeListNode("清除模式",new Message("Clear_mode"
                        ,"清除模式"
                        ,"モード"
                        ,"Mode"
                        ,"모드"
                        ).String,Mode,0,1,0),// 清除模式
                    new TreeListNode("間隔",new Message("Clear_interval"
                        ,"間隔"
                        ,"間隔"
                        ,"Interval"
                        ,"구간"
                        ).String,Interval,0,100,1)// "間隔"
                }
                };
            }

            public void Init()
            {
                Mode = 0;
                Interval = 1;
            }

            /// <summary>
            /// Each call adds one to the counter kept on the Dispensing instance. The call that
            /// brings the counter up to Interval resets it and starts a clear. For example, with
            /// Interval 3, calls one and two only count, and the third call clears. With Interval 0
            /// or 1, every call clears.
            /// </summary>
            readonly internal void Dis(Dispensing Dis)//清除次數累計
            {
                Dis.ClearCount++;
                if (Dis.ClearCount >= Interval)
                {
                    Dis.ClearCount = 0;
                    // The flag is raised only after the counter is zeroed, so the next cycle
                    // counts from 0 even while this clear is still running.
                    Dis.ClearRun = true;
                    // This blocks the calling thread, checking about every millisecond with no
                    // timeout, until other code sets Dis.ClearRun back to false.
                    while (Dis.ClearRun)
                    {
                        Thread.Sleep(1);
                    }
                }
            }
        }

        /// <summary>
        /// 點膠參數
        /// </summary>
        public struct DJ_DotParameter
        {
            /// <summary>
            /// The times are entered in ms and the distances in mm. WaitPosZ is limited to the
            /// range Dis.Z_MinDotEnd to Dis.Z_MaxDotEnd.
            /// </summary>
            public int OnTime;
            public int OffTime;
            public int DotCount;
            public int ON_Delay;
            public int Up_Delay;
            public double Slow;
            public double Slow_L;
            public double WaitPosZ;

            /// <summary>
            /// 從節點取值
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // This is the only ToObj that needs the Dispensing instance, because Init takes
                // the default WaitPosZ from it.
                if (Node.Name == "完成狀態" && Node.Nodes.Count > 0)// "完成狀態" 
                {
                    Init(Dis);
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            case "OnTime": OnTime = (int)item.Value; break;
                            case "OffTime": OffTime = (int)item.Value; break;
                            case "DotCount": DotCount = (int)item.Value; break;
                            case "ON_Delay": ON_Delay = (int)item.Value; break;
                            case "Up_Delay": Up_Delay = (int)item.Value; break;
                            // The double fields unbox item.Value, so these children must hold
                            // boxed doubles; a boxed int here would throw.
                            case "Slow": Slow = (double)item.Value; break;
                            case "Slow_L": Slow_L = (double)item.Value; break;
                            case "WaitPosZ": WaitPosZ = (double)item.Value; break;
                        }
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 轉成節點
            /// </summary>
            /// <returns></returns>
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                // The WaitPosZ child takes its limits from the live Dis.Z_MaxDotEnd and
                // Dis.Z_MinDotEnd, so the range shown follows the current machine settings.
                return new TreeListNode("完成狀態", CmdMessages.String[33] + "：", MyTreeListView.OperationType.None)
                {
                    ImageIndex = 33,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                {
                    new TreeListNode("OnTime",new Message("OnTime"
                        ,"OnTime"
                        ,"段上胶时间"
                        ,"OnTime"
                        ,"섹션 도포 시간"
                        ).String,OnTime,0,100000,0,"ms"),// "段上胶时间"
                    new TreeListNode("OffTime",new Message("OffTime"
                        ,"OffTime"
                        ,"断続時間"
                        ,"Offtime"
                        ,"단절시간"
                        ).String,OffTime,0,100000,0,"ms"),// "断续时间"
                    new TreeListNode("DotCount",new Message("DotCount"
                        ,"DotCount"
                        ,"組数"
                        ,"Dotcount"
                        ,"그룹 수"
                        ).String,DotCount,0,1000,1),// "組數"
                    new TreeListNode("ON_Delay",new Message("ON_Delay"
                        ,"上出胶延时"
                        ,"上出胶遅延"
                        ,"ON_Delay"
                        ,"ON딜레이"
                        ).String,ON_Delay,0,100000,0,"ms"),// "上出胶延时"
                    new TreeListNode("Up_Delay",new Message("Up_Delay"
                        ,"上升延时"
                        ,"上昇遅延"
                        ,"`Up_Delay"
                        ,"업 딜레이"
                        ).String,Up_Delay,0,100000,0,"ms"),// "上升延时"
                    new TreeListNode("Slow",new Message("Slow"
                        ,"Slow"
                        ,"减速距离"
                        ,"減速距離"
                        ,"`Slow"
                        ).String,Slow,2,100,0.01,"mm/s"),// "減速距離"
                    new TreeListNode("Slow_L",new Message("Slow_L"
                        ,"减速距离(长轴)"
                        ,"減速距離(長軸)"
                        ,"Slow_L"
                        ,"감속 거리(장축)"
                        ).String,Slow_L,3,100,0,"mm"),// "減速距離(長軸)"
                    new TreeListNode("WaitPosZ",new Message("WaitPosZ"
                        ,"外待位置Z"
                        ,"外部待機位置Z"
                        ,"WaitPosZ"
                        ,"외부 대기 위치Z"
                        ).String,WaitPosZ,3,Dis.Z_MaxDotEnd,Dis.Z_MinDotEnd,"mm")// "外待位置Z"
                }
                };
            }

            /// <summary>
            /// Every field is reset. WaitPosZ starts as the negated camera Z and is then clamped
            /// into the Z dot-end range.
            /// </summary>
            public void Init(Dispensing Dis)
            {
                OnTime = 100;
                OffTime = 0;
                DotCount = 1;
                ON_Delay = 50;
                Up_Delay = 0;
                Slow = 10;
                Slow_L = 0;
                // For example, with CamPos_Z 5 and a range of -20 to 0, WaitPosZ becomes -5 and
                // stays there. With CamPos_Z -3 it would be 3, which is above 0, so it is clamped
                // to 0.
                WaitPosZ = -Dis.CamPos_Z;
                if (WaitPosZ > Dis.Z_MaxDotEnd) WaitPosZ = Dis.Z_MaxDotEnd;
                // The minimum is checked last, so if Z_MaxDotEnd were below Z_MinDotEnd, WaitPosZ
                // would end up at Z_MinDotEnd.
                if (WaitPosZ < Dis.Z_MinDotEnd) WaitPosZ = Dis.Z_MinDotEnd;
            }

            /// <summary>
            /// All eight values overwrite whatever an earlier parameter command left in DJINIT.
            /// </summary>
            readonly internal void Dis(Dispensing Dis)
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

        /// <summary>
        /// 回退參數
        /// </summary>
        public struct DJ_BackParameter
        {
            /// <summary>
            /// BacktrackLength and BacktrackGap are in mm and BacktrackSpeed is in mm/s.
            /// BacktrackType selects one of the PlaneAlogrithm.Trajectory.BacktrackType modes.
            /// </summary>
            public double BacktrackLength;
            public double BacktrackGap;
            public double BacktrackSpeed;
            public PlaneAlogrithm.Trajectory.BacktrackType BacktrackType;

            /// <summary>
            /// 從節點取值
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "回退參數" && Node.Nodes.Count > 0)// "回退參數" 
                {
                    // After the reset, any child that is absent gives length 0, gap 0, speed 5 and
                    // the 全部收回 type.
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            case "Length": BacktrackLength = (double)item.Value; break;// "回退長度"
                            case "Gap": BacktrackGap = (double)item.Value; break;// "回退間隔"
                            case "Speed": BacktrackSpeed = (double)item.Value; break;// "回退速度"
                            case "Type": BacktrackType = (PlaneAlogrithm.Trajectory.BacktrackType)item.Value; break;//"回退型式"
                        }
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 轉成節點
            /// </summary>
            /// <returns></returns>
            public readonly TreeListNode ToNode()
            {
                // The Type child stores the enum as an int, together with the enum's Type and the
                // BacktrackMessages strings, while the numeric children carry numeric limits.
                return new TreeListNode("回退參數", CmdMessages.String[34] + "：", MyTreeListView.OperationType.None)
                {
                    ImageIndex = 34,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                {
                    new TreeListNode("Length",new Message("Length"
                        ,"回退长度"
                        ,"巻き戻し距離"
                        ,"Length"
                        ,"길이"
                        ).String,BacktrackLength,3,100,0,"mm"),// "回退長度"
                    new TreeListNode("Gap",new Message("Gap"
                        ,"回退间隔"
                        ,"巻き戻し時間"
                        ,"Gap"
                        ,"간격"
                        ).String,BacktrackGap,3,10,0,"mm"),// "回退間隔"
                    new TreeListNode("Speed",new Message("Back_Speed"
                        ,"回退速度"
                        ,"回退速度"
                        ,"Speed"
                        ,"속도"
                        ).String,BacktrackSpeed,2,500,0.1,"mm/s"),// "回退速度"
                    new TreeListNode("Type",new Message("Back_Type"
                        ,"回退型式"
                        ,"回退型式"
                        ,"Type"
                        ,"유형"
                        ).String,(int)BacktrackType,BacktrackType.GetType(),BacktrackMessages.String)// "回退型式"
                }
                };
            }

            public void Init()
            {
                BacktrackLength = 0;
                BacktrackGap = 0;
                BacktrackSpeed = 5;
                BacktrackType = PlaneAlogrithm.Trajectory.BacktrackType.全部收回;
            }

            /// <summary>
            /// All four backtrack values are copied into DJINIT, overwriting those from any earlier
            /// backtrack command.
            /// </summary>
            readonly internal void Dis(Dispensing Dis)
            {
                Dis.DJINIT.BacktrackLength = BacktrackLength;
                Dis.DJINIT.BacktrackGap = BacktrackGap;
                Dis.DJINIT.BacktrackSpeed = BacktrackSpeed;
                Dis.DJINIT.BacktrackType = BacktrackType;
            }
        }

        /// <summary>
        /// 斷膠參數
        /// </summary>
        public struct DJ_LineSpeed
        {
            /// <summary>
            /// LineSpeed is in mm/s. It is edited in the range 0.01 to 100 and defaults to 10.
            /// </summary>
            public double LineSpeed;

            /// <summary>
            /// 從節點取值
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                // Unlike the other ToObj methods, this one does not require child nodes. A
                // matching node with no children still returns true, and LineSpeed stays at its
                // default of 10.
                if (Node.Name == "斷膠參數")// "斷膠參數"
                {
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            case "速度": LineSpeed = (double)item.Value; break;// "斷膠速度"
                        }
                    }
                    // The parent text is rebuilt so that it shows the value just read, using the
                    // same format as ToNode. For example, with LineSpeed 12.5 the text is
                    // CmdMessages.String[35], then two full-width colons, then "(12.5mm/s)".
                    Node.Text = string.Format("{0}：({1}mm/s)", CmdMessages.String[35] + "：", LineSpeed);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 轉成節點
            /// </summary>
            /// <returns></returns>
            public readonly TreeListNode ToNode()
            {
                // The speed is built into the parent's text as well as into its child, so the tree
                // shows it while the node is collapsed.
                return new TreeListNode("斷膠參數", string.Format("{0}：({1}mm/s)", CmdMessages.String[35] + "：", LineSpeed), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 35,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                {
                    new TreeListNode("速度",new Message("LineSpeed"
                        ,"速度"
                        ,"線速度"
                        ,"LineSpeed"
                        ,"선 속도"
                        ).String,LineSpeed,2,100,0.01,"mm/s")// "斷膠速度"
                }
                };
            }

            public void Init()
            {
                LineSpeed = 10;
            }

            readonly internal void Dis(Dispensing Dis)
            {
                // Only the line speed is passed on; it overwrites the value in DJINIT.
                Dis.DJINIT.LineSpeed = LineSpeed;
            }
        }

        /// <summary>
        /// 註解Label
        /// </summary>
        public struct DJ_Label
        {
            /// <summary>
            /// Text is both the label's content and part of its node caption.
            /// </summary>
            public string Text;

            /// <summary>
            /// 從節點取值
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                // There is no check on the child count. A LABEL node without a 文本 child still
                // returns true and keeps the default caption as its text.
                if (Node.Name == "LABEL")
                {
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        // A null value gives a null Text, and the string cast throws if the value
                        // is not a string.
                        if (item.Name == "文本") Text = (string)item.Value;
                    }
                    // The parent caption is rebuilt from the text that was read, so the visible
                    // line matches the child's value.
                    Node.Text = CmdMessages.String[36] + "：" + Text;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 轉成節點
            /// </summary>
            /// <returns></returns>
            public TreeListNode ToNode()
            {
                // This method is not readonly because it writes to Text. A default DJ_Label, whose
                // Text is null, gets the label caption stored before the node is built.
                if (Text == null) Text = CmdMessages.String[36];
                return new TreeListNode("LABEL", CmdMessages.String[36] + "：" + Text, MyTreeListView.OperationType.None)
                {
                    ImageIndex = 36,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                {
                    new TreeListNode("文本",CmdMessages.String[36],Text)
                }
                };
            }

            public void Init()
            {
                // The default text is the same caption, CmdMessages.String[36], that is used as
                // the node's prefix.
                Text = CmdMessages.String[36];
            }
        }
    }
}
