/*
 * Holds nine dot-dispensing settings and fills them from a tree node named DJ_DotParameter by
 * matching each child's name.
 */
using System.Runtime.CompilerServices;
using PLC.Control.Main.Language;

namespace PLC.Dispensing.Kuka
{
    /// <summary>
    /// 运行参数结构体定义
    /// </summary>
    public partial class DispensingKuka
    {
        public partial struct DJ_DotParameter
        {
            /// <summary>
            /// The timing and count settings are read from the tree as int, and the speed and
            /// distance settings as double.
            /// </summary>
            public int OnTime;
            public int OffTime;
            public int DotCount;
            public int ON_Delay;
            public int Up_Delay;
            public double Slow;
            public double Slow_L;
            public double StartDistance;
            public double LiftDistance;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(MyTreeListView.TreeListNode Node)
            {
                // The node must have the expected name and at least one child; otherwise false is
                // returned and no field is touched.
                if (Node.Name == "DJ_DotParameter" && Node.Nodes.Count > 0)
                {
                    // Init runs before any child is read, and each child that is present then
                    // overwrites its field.
                    Init();
                    foreach (MyTreeListView.TreeListNode node in Node.Nodes)
                    {
                        // Children whose names match no case are skipped without error.
                        switch (node.Name)
                        {
                            case "OnTime":
                                OnTime = (int)node.Value;
                                break;

                            case "OffTime":
                                OffTime = (int)node.Value;
                                break;

                            case "DotCount":
                                DotCount = (int)node.Value;
                                break;

                            case "ON_Delay":
                                ON_Delay = (int)node.Value;
                                break;

                            case "Up_Delay":
                                Up_Delay = (int)node.Value;
                                break;

                            case "Slow":
                                Slow = (double)node.Value;
                                break;

                            case "Slow_L":
                                Slow_L = (double)node.Value;
                                break;

                            case "StartDistance":
                                StartDistance = (double)node.Value;
                                break;

                            case "LiftDistance":
                                LiftDistance = (double)node.Value;
                                break;
                        }
                    }
                    // Unlike the array commands, no caption is rebuilt here; true only means the
                    // node was accepted and read.
                    return true;
                }
                return false;
            }
        }
    }
}
