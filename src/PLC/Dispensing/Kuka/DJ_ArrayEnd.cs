/*
 * Marks the end of an array-dispensing block. When executed, it finds the DJ_Array entry whose Num
 * matches this command's Num and advances that entry's Z, X and Y counters like an odometer, in
 * the order set by the entry's Mode. It then either sends control back through Next towards the
 * entry's CntJump or, once every counter has wrapped, clears the counters and ArrayPoint so
 * execution moves past the block. ToObj and ToNode convert the command to and from a tree node
 * with a single child named Num.
 */
using System.Runtime.CompilerServices;
using PLC.Control.Main.Language;

namespace PLC.Dispensing.Kuka
{
    using DJ_Array = DispensingKuka.DJ_Array;

    /// <summary>
    /// 阵列结束
    /// </summary>
    public partial class DispensingKuka
    {
        /// <summary>
        /// Holds only the number of the array entry it closes; the counters it advances live in the
        /// DJ_Array entries of DJArray.
        /// </summary>
        public struct DJ_ArrayEnd
        {
            public int Num;
            internal int Tag;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(MyTreeListView.TreeListNode Node)
            {
                // Only a node named DJ_ArrayEnd is accepted; any other node returns false and
                // leaves this struct untouched.
                if (Node.Name == "DJ_ArrayEnd")
                {
                    // Resetting first means a node without a Num child yields Num 0 rather than a
                    // leftover value.
                    Init();
                    foreach (MyTreeListView.TreeListNode node in Node.Nodes)
                    {
                        if (node.Name == "Num")
                        {
                            Num = (int)node.Value;
                        }
                    }
                    // Rebuilds the caption with the same expression ToNode uses, so the tree text
                    // matches after loading.
                    Node.Text = string.Format("{0} ：{1}", CmdMessages.String[14] + "(集)", new Message("参考编号", "Reference", "リーフの点灸", "IOU", "真枪").String, Num);
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly MyTreeListView.TreeListNode ToNode()
            {
                // The child name Num must match the string ToObj looks for, or the number is lost
                // on the round trip.
                return new MyTreeListView.TreeListNode("DJ_ArrayEnd", string.Format("{0} ：{1}", CmdMessages.String[14] + "(集)", new Message("参考编号", "Reference", "リーフの点灸", "IOU", "真枪").String, Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 14,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,

                    Nodes  = {new MyTreeListView.TreeListNode
                        ("Num",
                            new Message("编号","Num","ナンバー","số","号").String, 
                            Num,0, 99,0,"")
                    }
                };
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                Num = 0;
            }
            /// <summary>
            /// 运行结束
            /// </summary>
            /// <param name="f"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void EndRun(ref int Next, DispensingKuka f)
            {
                //取出对应编号的阵列点胶
                int num = Num;
                // Num is copied into a local because a lambda inside a struct member cannot
                // capture this; DJArray is expected to hold an entry with this number.
                var a = f.DJArray.Find(x => x.Num == num);
                // The index is kept so the modified copy a can be stored back at the end.
                var index = f.DJArray.IndexOf(a);
                // Counters are inclusive: X_Count and Y_Count are the highest column and row
                // index, so X_Count 2 means columns 0, 1 and 2. A counter already past its limit
                // takes the else branch below.
                if (a.m_ArrayX_Count <= a.X_Count && a.m_ArrayY <= a.Y_Count)
                {
                    switch (a.Mode)
                    {
                        case ArrayMode.XY_Sort:
                            // XY_Sort advances Z fastest, then X, then Y. With Z_Count 0, X_Count
                            // 1 and Y_Count 1 the cells run (X,Y) = (0,0), (1,0), (0,1), (1,1),
                            // and then every counter resets.
                            if (a.m_ArrayZ >= a.Z_Count)
                            {
                                a.m_ArrayZ = 0;
                                if (a.m_ArrayX_Count >= a.X_Count)
                                {
                                    a.m_ArrayX_Count = 0;
                                    if (a.m_ArrayY >= a.Y_Count)
                                    {
                                        // This is the last cell of the last row: counters and
                                        // ArrayPoint are cleared and Next is left alone, so
                                        // execution leaves the loop.
                                        a.m_ArrayY = 0;
                                        a.ArrayPoint.X = 0;
                                        a.ArrayPoint.Y = 0;
                                        a.ArrayPoint.Z = 0;
                                    }
                                    else
                                    {
                                        a.m_ArrayY++;
                                        // Next becomes one below CntJump, which leads back to
                                        // CntJump if the caller steps Next forward after this
                                        // command.
                                        Next = a.CntJump - 1;
                                    }
                                }
                                else
                                {
                                    a.m_ArrayX_Count++;
                                    Next = a.CntJump - 1;
                                }
                            }

                            else
                            {
                                a.m_ArrayZ++;
                                Next = a.CntJump - 1;
                            }

                            break;

                        // Same odometer with X and Y swapped: Z fastest, then Y, then X.
                        case ArrayMode.YX_Sort:
                            if (a.m_ArrayZ >= a.Z_Count)
                            {
                                a.m_ArrayZ = 0;
                                if (a.m_ArrayY >= a.Y_Count)
                                {
                                    a.m_ArrayY = 0;
                                    if (a.m_ArrayX_Count >= a.X_Count)
                                    {
                                        a.m_ArrayX_Count = 0;
                                        a.ArrayPoint.X = 0;
                                        a.ArrayPoint.Y = 0;
                                        a.ArrayPoint.Z = 0;
                                    }
                                    else
                                    {
                                        a.m_ArrayX_Count++;
                                        Next = a.CntJump - 1;
                                    }
                                }
                                else
                                {
                                    a.m_ArrayY++;
                                    Next = a.CntJump - 1;
                                }
                            }

                            else
                            {
                                a.m_ArrayZ++;
                                Next = a.CntJump - 1;
                            }
                            break;
                    }
                }

                else
                {
                    // Reached when a counter is past its limit, as DJ_ArrayFollow.Run leaves them
                    // once no enabled cell remains; the grid restarts and only the Z layer moves
                    // on.
                    a.m_ArrayX_Count = 0;
                    a.m_ArrayY = 0;
                    if (a.m_ArrayZ >= a.Z_Count)
                    {
                        a.m_ArrayZ = 0;
                        a.ArrayPoint.X = 0;
                        a.ArrayPoint.Y = 0;
                        a.ArrayPoint.Z = 0;
                    }
                    else
                    {
                        a.m_ArrayZ++;
                        Next = a.CntJump - 1;
                    }
                }

                //更新点胶阵列
                f.DJArray[index] = a;

            }
        }
    }
}
