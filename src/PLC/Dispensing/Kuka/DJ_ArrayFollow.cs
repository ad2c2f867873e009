/*
 * Runs a dispensing step for an array that follows another array. It copies the grid shape, enable
 * map, offsets and bow-shape flag from the DJ_Array entry numbered FollowNum into the entry
 * numbered Num. It then scans that entry's counters forward to the next enabled cell, queues a
 * first or later delay through BufDelay, and computes ArrayPoint for that cell, or sets Next to
 * the entry's BakDJ_Array when no enabled cell remains. The counters it leaves behind are advanced
 * afterwards by DJ_ArrayEnd.EndRun, which also resets them when they are out of range.
 */
using System.Runtime.CompilerServices;
using PLC.Control.Main.Language;

namespace PLC.Dispensing.Kuka
{
    using DJ_Array = DispensingKuka.DJ_Array;

    /// <summary>
    /// 排队点胶
    /// </summary>
    public partial class DispensingKuka
    {
        public partial struct DJ_ArrayFollow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(MyTreeListView.TreeListNode Node)
            {
                // Unlike DJ_ArrayEnd, this also rejects a matching node that has no children.
                if (Node.Name == "DJ_ArrayFollow" && Node.Nodes.Count > 0)
                {
                    Init();

                    // Children with other names are ignored; missing ones keep the zero set by
                    // Init.
                    foreach (MyTreeListView.TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            case "Num":
                                Num = (int)node.Value;
                                break;
                            case "FollowNum":
                                FollowNum = (int)node.Value;
                                break;
                            case "FirstDelay":
                                FirstDelay = (int)node.Value;
                                break;
                            case "Delay":
                                Delay = (int)node.Value;
                                break;
                        }
                    }
                    // Uses the same caption expression as ToNode, so the displayed text matches
                    // after loading.
                    Node.Text = string.Format("{0} ：{1}", CmdMessages.String[13] + "(集)", new Message("参考编号", "Reference", "リーフの点灸", "IOU", "真枪").String, Num);
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly MyTreeListView.TreeListNode ToNode()
            {
                // Each child name must match a case in ToObj, or that value is lost when the tree
                // is read back.
                return new MyTreeListView.TreeListNode("DJ_ArrayFollow", string.Format("{0} ：{1}", CmdMessages.String[13] + "(集)", new Message("参考编号", "Reference", "リーフの点灸", "IOU", "真枪").String, Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 13,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes  = {new MyTreeListView.TreeListNode
                        ("Num", 
                            new Message("编号","Num","ナンバー","số","号").String,
                            Num,0, 99, 0, ""),

                    new MyTreeListView.TreeListNode("FollowNum", new Message("从运行号", "FollNum", "従ナンバー put", "SỐ THEO DÕI", "从的奔驰号").String, FollowNum, 0, 99, 0, ""),

                    new MyTreeListView.TreeListNode("FirstDelay",
                        new Message("首个等待时间","FirstDelay","一つ目遅らせる時間","Thời gian ứng dụng đầu tiên","第一申请时间").String, FirstDelay, 0, 1000000,0,"Us"),

                    new MyTreeListView.TreeListNode("Delay",
                        new Message("后继等待时间","Delay","次の待ち時間","Thời gian chờ đợi sau","布德希等待时间").String, Delay, 0, 1000000,0,"Us"),
                    }
                };
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                Num = 0;
                FollowNum = 0;
                FirstDelay = 0;
                Delay = 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Run(ref int Next, DispensingKuka f, FileType type)
            {
                //取出对应编号的阵列点胶
                int num = Num;
                // Both numbers go into locals because a lambda inside a struct member cannot
                // capture this.
                int followNum = FollowNum;
                // A is the source array and B is the one being driven; both are expected to exist
                // in DJArray.
                var A = f.DJArray.Find(x => x.Num == followNum);
                var B = f.DJArray.Find(x => x.Num == num);
                // B's position is kept so the modified copy can be written back at the end.
                var index = f.DJArray.IndexOf(B);
                // Clone gives B its own array instances, so writing an element of B's arrays does
                // not change A's arrays.
                B.Enables = (bool[,])A.Enables.Clone();
                B.Offset = (Garretor.Motion.TrajectoryPlanning.XYZ[,])A.Offset.Clone();
                // Only shape and offset data come from A. B keeps its own counters, Mode,
                // X_Offset, Y_Offset, ISFirst and delay values.
                B.X_Count = A.X_Count;
                B.Y_Count = A.Y_Count;
                B.Z_Count = A.Z_Count;
                B.A = A.A;
                B.B = A.B;
                B.C = A.C;
                B.Z_Offset = A.Z_Offset;
                B.IsBowShape = A.IsBowShape;

                #region//点胶头偏移值计算
                int ArrayCountX, ArrayCountY;
                // The scan starts at B's current counters and stops at the first cell whose
                // Enables flag is set, or once the outer counter passes its limit.
                switch (B.Mode)
                {
                    case ArrayMode.XY_Sort:

                        while (true)
                        {
                            // With bow shape, odd rows mirror the column. With X_Count 3 and
                            // counter 1, column 2 is tested, so alternate rows run right to left.
                            if (B.m_ArrayY % 2 == 0 || !B.IsBowShape)
                            {
                                ArrayCountX = B.m_ArrayX_Count;
                            }

                            else
                            {
                                ArrayCountX = B.X_Count - B.m_ArrayX_Count;
                            }

                            ArrayCountY = B.m_ArrayY;

                            // Enables is indexed [column, row] and must be at least (X_Count + 1)
                            // by (Y_Count + 1).
                            if (B.Enables[ArrayCountX, ArrayCountY])
                            {
                                // The first enabled cell since ISFirst was cleared waits
                                // FirstDelay, and every later one waits Delay; both values are
                                // B's, not this command's.
                                if (!B.ISFirst)
                                {
                                    f.BufDelay(B.FirstDelay, type);
                                    B.ISFirst = true;
                                }
                                else
                                {
                                    f.BufDelay(B.Delay, type);
                                }
                                break;
                            }
                            B.m_ArrayX_Count++;

                            // Passing X_Count wraps the column and moves to the next row. Passing
                            // Y_Count ends the scan and leaves the counters out of range.
                            if (B.m_ArrayX_Count > B.X_Count)
                            {
                                B.m_ArrayX_Count = 0;
                                B.m_ArrayY++;

                                if (B.m_ArrayY > B.Y_Count)
                                {
                                    break;
                                }
                            }
                        }
                        break;

                    // YX_Sort scans down each column first, and with bow shape the row is mirrored
                    // on odd columns.
                    case ArrayMode.YX_Sort:

                        while (true)
                        {
                            ArrayCountX = B.m_ArrayX_Count;
                            if (B.m_ArrayX_Count % 2 == 0 || !B.IsBowShape)
                            {
                                ArrayCountY = B.m_ArrayY;
                            }

                            else
                            {
                                ArrayCountY = B.Y_Count - B.m_ArrayY;
                            }

                            if (B.Enables[ArrayCountX, ArrayCountY])
                            {
                                if (!B.ISFirst)
                                {
                                    f.BufDelay(B.FirstDelay, type);
                                    B.ISFirst = true;
                                }
                                else
                                {
                                    f.BufDelay(B.Delay, type);
                                }
                                break;
                            }
                            B.m_ArrayY++;

                            if (B.m_ArrayY > B.Y_Count)
                            {
                                B.m_ArrayY = 0;
                                B.m_ArrayX_Count++;
                                if (B.m_ArrayX_Count > B.X_Count)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                }


                #region//点胶头坐标计算
                // Out-of-range counters mean no enabled cell was left, so the XY point is cleared
                // and Next goes to BakDJ_Array; EndRun later resets the counters.
                if (B.m_ArrayX_Count > B.X_Count || B.m_ArrayY > B.Y_Count)  //点胶完成
                {
                    B.ArrayPoint.X = 0;
                    B.ArrayPoint.Y = 0;
                    Next = B.BakDJ_Array;
                }
                else
                {
                    switch (B.Mode)
                    {
                        case ArrayMode.XY_Sort:

                            // The point is the column times X_Offset plus the row times Y_Offset,
                            // so the grid may be skewed. With X_Offset (10, 0) and Y_Offset (0,
                            // 5), column 1 on even row 2 gives (10, 10). On odd row 1 with bow
                            // shape and X_Count 3, the column becomes 2, giving (20, 5).
                            if (B.m_ArrayY % 2 == 0 || !B.IsBowShape)//连续加工边
                            {
                                B.ArrayPoint.X = B.X_Offset.X * B.m_ArrayX_Count + B.Y_Offset.X * B.m_ArrayY;
                                B.ArrayPoint.Y = B.Y_Offset.Y * B.m_ArrayY + B.X_Offset.Y * B.m_ArrayX_Count;
                            }

                            else//弓形加工边
                            {
                                B.ArrayPoint.X = B.X_Offset.X * (B.X_Count - B.m_ArrayX_Count) + B.Y_Offset.X * B.m_ArrayY;
                                B.ArrayPoint.Y = B.Y_Offset.Y * B.m_ArrayY + B.X_Offset.Y * (B.X_Count - B.m_ArrayX_Count);
                            }

                            // Z depends only on the layer counter, which EndRun advances.
                            B.ArrayPoint.Z = B.Z_Offset * B.m_ArrayZ;

                            break;

                        case ArrayMode.YX_Sort:
                            //连续加工边
                            if (B.m_ArrayX_Count % 2 == 0 || !B.IsBowShape)
                            {
                                B.ArrayPoint.Y = B.Y_Offset.Y * B.m_ArrayY + B.X_Offset.Y * B.m_ArrayX_Count;
                                B.ArrayPoint.X = B.X_Offset.X * B.m_ArrayX_Count + B.Y_Offset.X * B.m_ArrayY;
                            }

                            else//弓形加工边
                            {
                                // On odd columns with bow shape the row is mirrored as Y_Count
                                // minus the counter, matching the cell tested during the scan.
                                B.ArrayPoint.Y = B.Y_Offset.Y * (B.Y_Count - B.m_ArrayY) + B.X_Offset.Y * B.m_ArrayX_Count;
                                B.ArrayPoint.X = B.X_Offset.X * B.m_ArrayX_Count + B.Y_Offset.X * (B.Y_Count - B.m_ArrayY);
                            }
                            B.ArrayPoint.Z = B.Z_Offset * B.m_ArrayZ;
                            break;
                    }
                }
                #endregion
                #endregion


                //更新第二个点胶
                f.DJArray[index] = B;

            }
        }
    }
}
