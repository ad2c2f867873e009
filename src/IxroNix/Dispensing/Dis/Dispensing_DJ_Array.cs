/*
 * Converts an array-point command between its editor tree node and the DJ_Array struct, and steps
 * through the array's grid while dispensing runs. ToObj resets the struct with Init and then
 * copies each recognized child node's value into the matching field. ToNode builds the same child
 * layout back, so the child names used in the two methods must stay in step. Execute reads only
 * Num from the struct it is called on and works on the DJ_Array in dis.DJArray that shares that
 * Num, writing the changed copy back at the end. It scans the Enables grid in row or column order,
 * optionally serpentine, queues a delay and computes CurrOffset for the cell it finds.
 */
using Garretor.Motion.TrajectoryPlannings;
using IxroNix.Data.Main;
using System;
using System.Drawing;
using static Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning;
using IxroNix.Data.Main.BaseStructure;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        //阵列点
        public partial struct DJ_Array
        {
            /// <summary>
            /// Returns false and changes nothing unless the node is named "阵列点" and has children.
            /// Otherwise Init runs first, so any child that is absent leaves its default. Each
            /// value is unboxed with a direct cast, so a child whose value has another type throws
            /// InvalidCastException. Children are applied in tree order, and unknown names are
            /// ignored.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {

                if (Node.Name == "阵列点" && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode node2 in Node.Nodes)
                    {
                        switch (node2.Name)
                        {
                            case "编号":
                                Num = (int)node2.Value;
                                break;
                            case "启用":
                                Enables = (bool[,])node2.Value;
                                break;
                            case "点集":
                                {
                                    // A PointF[,] value only supplies the grid size: X_Count and
                                    // Y_Count come from its two dimensions and Offset becomes a
                                    // zeroed XYZ grid of the same shape, so the point values
                                    // themselves are dropped. For example, a 3×2 PointF array
                                    // gives X_Count 3, Y_Count 2 and a 3×2 Offset. Any other value
                                    // is cast to XYZ[,], and a null value passes that cast and
                                    // leaves Offset null.
                                    if ((node2.Value as PointF[,]) != null)
                                    {
                                        X_Count = ((PointF[,])node2.Value).GetLength(0);
                                        Y_Count = ((PointF[,])node2.Value).GetLength(1);
                                        Offset = new XYZ[X_Count, Y_Count];
                                    }
                                    else
                                    {
                                        Offset = (XYZ[,])node2.Value;
                                    }
                                }
                                break;
                            case "弓形阵列":
                                IsBowShape = (bool)node2.Value;
                                break;
                            // Because children are read in order, an "X轴个数" child that comes after
                            // "点集" overrides the count taken from the PointF grid, and one that
                            // comes before it is overwritten by it; the same holds for "Y轴个数".
                            case "X轴个数":
                                X_Count = (int)node2.Value;
                                break;
                            case "Y轴个数":
                                Y_Count = (int)node2.Value;
                                break;
                            case "Z轴个数":
                                Z_Count = (int)node2.Value;
                                break;
                            case "Z轴偏移[mm]":
                                Z_Offset = (double)node2.Value;
                                break;
                            case "首次高度延时[ms]":
                                FirstDelay = (int)node2.Value;
                                break;
                            case "延时[ms]":
                                Delay = (int)node2.Value;
                                break;
                            case "视觉间隔":
                                VisionInt = (int)node2.Value;
                                break;
                            case "测高间隔":
                                AltimetryInt = (int)node2.Value;
                                break;
                            case "视觉标定间隔":
                                VisionCalInt = (int)node2.Value;
                                break;
                            case "测高标定间隔":
                                AltimetryCalInt = (int)node2.Value;
                                break;
                            case "A":
                                {
                                    // Only "X" and "Y" grandchildren are read, so an A, B or C
                                    // node without them keeps the position set by Init.
                                    foreach (TreeListNode node3 in node2.Nodes)
                                    {
                                        switch (node3.Name)
                                        {
                                            case "X":
                                                A.X = (double)node3.Value;
                                                break;
                                            case "Y":
                                                A.Y = (double)node3.Value;
                                                break;
                                        }
                                    }
                                    break;
                                }
                            case "B":
                                {
                                    foreach (TreeListNode node3 in node2.Nodes)
                                    {
                                        switch (node3.Name)
                                        {
                                            case "X":
                                                B.X = (double)node3.Value;
                                                break;
                                            case "Y":
                                                B.Y = (double)node3.Value;
                                                break;
                                        }
                                    }
                                    break;
                                }
                            case "C":
                                {
                                    foreach (TreeListNode node3 in node2.Nodes)
                                    {
                                        switch (node3.Name)
                                        {
                                            case "X":
                                                C.X = (double)node3.Value;
                                                break;
                                            case "Y":
                                                C.Y = (double)node3.Value;
                                                break;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    // Rebuilds the node caption in the same format ToNode uses, so the displayed
                    // number follows the Num just read.
                    Node.Text = string.Format("{0} {1}：{2}", "{3[#92DB92|" + CmdMessages.String[23] + "}", DisLanguage.NumMessage.String + " ", Num);
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Builds the editor node for this array, and its child names are the keys ToObj
            /// switches on. A null or empty Enables or Offset is first replaced by a 1×1 grid, with
            /// Enables[0,0] set to true. This writes to the struct's own fields, which is why the
            /// method is not readonly.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TreeListNode ToNode(Dispensing Dis)
            {
                if (Enables == null || Enables.Length == 0)
                {
                    Enables = new bool[1, 1];
                    Enables[0, 0] = true;
                }
                if (Offset == null || Offset.Length == 0)
                {
                    Offset = new XYZ[1, 1];
                }
                var fillRateNode = new TreeListNode("阵列点", string.Format("{0} {1}：{2}", "{3[#92DB92|" + CmdMessages.String[23] + "}", DisLanguage.NumMessage.String + " ", Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 23,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode("编号", DisLanguage.NumMessage.String, Num, 0, 99, 0,"") ,
                        new TreeListNode("启用", DisLanguage.EnablesMessage.String, Enables),
                        new TreeListNode("点集", DisLanguage.OffsetMessage.String, Offset),
                        new TreeListNode("弓形阵列", DisLanguage.IsBowShapeMessage.String, IsBowShape) ,
                        new TreeListNode("X轴个数", "X轴" + DisLanguage.CountMessage.String, X_Count, 0, 500, 1, "") ,
                        new TreeListNode("Y轴个数", "Y轴" + DisLanguage.CountMessage.String, Y_Count, 0, 500, 1, "") ,
                        new TreeListNode("Z轴个数", "Z轴" + DisLanguage.CountMessage.String, Z_Count, 0, 100, 1, "") ,
                        new TreeListNode("Z轴偏移[mm]", DisLanguage.Z_OffsetMessage.String, Z_Offset, 3, 100, -100, "") ,
                        new TreeListNode("首次高度延时[ms]", DisLanguage.FirstDelayMessage.String, FirstDelay, 0, 1000000, 0, "[ms]") ,
                        new TreeListNode("延时[ms]", DisLanguage.DelayMessage.String, Delay, 0, 1000000, 0, "[ms]") ,
                        new TreeListNode("视觉间隔", DisLanguage.VisionIntMessage.String, VisionInt, 0, 100, 1, "") ,
                        new TreeListNode("测高间隔", DisLanguage.AltimetryIntMessage.String, AltimetryInt, 0, 100, 1, "") ,
                        new TreeListNode("视觉标定间隔", DisLanguage.VisionCalIntMessage.String, VisionCalInt, 0, 100, 1, "") ,
                        new TreeListNode("测高标定间隔", DisLanguage.AltimetryCalIntMessage.String, AltimetryCalInt, 0, 100, 1, "") ,
                    }
                };
                // A, B and C are added after the initializer, each with X and Y children whose
                // limits come from the Dispensing instance's X_Max/X_Min and Y_Max/Y_Min. Dis is
                // dereferenced here, so it must not be null.
                var node1 = new TreeListNode("A", "A", MyTreeListView.OperationType.CanImport) { IsNotData = true };
                node1.Nodes.Add(new TreeListNode("X", "X", A.X, 3, Dis.X_Max, Dis.X_Min, @"位置横坐标([mm])"));
                node1.Nodes.Add(new TreeListNode("Y", "Y", A.Y, 3, Dis.Y_Max, Dis.Y_Min, @"位置横坐标([mm])"));
                fillRateNode.Nodes.Add(node1);

                var node2 = new TreeListNode("B", "B", MyTreeListView.OperationType.CanImport) { IsNotData = true };
                node2.Nodes.Add(new TreeListNode("X", "X", B.X, 3, Dis.X_Max, Dis.X_Min, @"位置横坐标([mm])"));
                node2.Nodes.Add(new TreeListNode("Y", "Y", B.Y, 3, Dis.Y_Max, Dis.Y_Min, @"位置横坐标([mm])"));
                fillRateNode.Nodes.Add(node2);

                var node3 = new TreeListNode("C", "C", MyTreeListView.OperationType.CanImport) { IsNotData = true };
                node3.Nodes.Add(new TreeListNode("X", "X", C.X, 3, Dis.X_Max, Dis.X_Min, @"位置横坐标([mm])"));
                node3.Nodes.Add(new TreeListNode("Y", "Y", C.Y, 3, Dis.Y_Max, Dis.Y_Min, @"位置横坐标([mm])"));
                fillRateNode.Nodes.Add(node3);
                return fillRateNode;
            }
            /// <summary>
            /// Sets the defaults ToObj builds on: a single enabled cell with a zero offset, one
            /// point along each axis, bow shape on, no delays and no Z step, and every interval 1.
            /// IsFirst, Mode, EndRow and the X/Y/Z indices are not reset here.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                Enables = new bool[1, 1];
                Enables[0, 0] = true;
                Offset = new XYZ[1, 1];
                Num = 0;
                IsBowShape = true;
                X_Count = 1;
                Y_Count = 1;
                Z_Count = 1;
                Z_Offset = 0;
                FirstDelay = 0;
                Delay = 0;
                VisionInt = 1;
                AltimetryInt = 1;
                VisionCalInt = 1;
                AltimetryCalInt = 1;
                A = new XYPosition();
                B = new XYPosition();
                C = new XYPosition();
            }

            /// <summary>
            /// 计算阵列点的坐标
            /// </summary>
            /// <param name="index">点位下标</param>
            /// <param name="dis">点胶对象</param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(ref int index, Dispensing dis)
            {
                // Finds the next enabled point of the array whose Num matches this one. It queues
                // that point's delay at index and stores the point's offset in CurrOffset. When
                // the array runs out, it moves index to R92CTVC7WH.
                dis.CurrIndex = index;
                // Lambdas inside a struct cannot use this, so Num is copied to a local before
                // Find.
                var num = Num;
                // DJ_Array is a struct, so array is a copy of the list entry. Every change below
                // reaches dis.DJArray only through the write-back by arrayIndex at the end.
                var array = dis.DJArray.Find(c => c.Num == num);
                var arrayIndex = dis.DJArray.IndexOf(array);
                // Only XY_Sort and YX_Sort are handled. For any other Mode both switches do
                // nothing, and only the end check below can change CurrOffset or index.
                switch (array.Mode)
                {
                    case ArrayMode.XY_Sort:
                        {
                            while (true)
                            {
                                int xIndex;
                                // XY_Sort walks along X inside each Y row. With IsBowShape, odd
                                // rows run backward and the column checked is X_Count - X_Index.
                                // For example, X_Count 4 and X_Index 1 on row 1 check column 3.
                                if (array.Y_Index % 2 == 0 || !array.IsBowShape)
                                {
                                    xIndex = array.X_Index;
                                }
                                else
                                {
                                    xIndex = array.X_Count - array.X_Index;
                                }
                                int yIndex = array.Y_Index;
                                // The first enabled cell stops the search, with X_Index and
                                // Y_Index left on that cell rather than past it. The array's first
                                // hit queues FirstDelay and sets IsFirst, and later hits queue
                                // Delay. Both delays are buffered at the current step index.
                                if (array.Enables[xIndex, yIndex])
                                {
                                    if (!array.IsFirst)
                                    {
                                        //首次阵列延时
                                        dis.BufDelay(array.FirstDelay, (uint)index);
                                        array.IsFirst = true;
                                        break;
                                    }
                                    else
                                    {
                                        dis.BufDelay(array.Delay, (uint)index);
                                        break;
                                    }
                                }
                                // A disabled cell moves the search one column on. X_Index runs
                                // from 0 to X_Count inclusive before it wraps to 0 and the next
                                // row starts. Once Y_Index passes Y_Count the grid is exhausted
                                // and the loop ends.
                                array.X_Index++;
                                if (array.X_Index > array.X_Count)//一排阵列空了换下一个
                                {
                                    array.X_Index = 0;
                                    array.Y_Index++;
                                    if (array.Y_Index > array.Y_Count)//空了。。。
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case ArrayMode.YX_Sort:
                        {
                            while (true)
                            {
                                // YX_Sort is the same search with the axes swapped: Y steps inside
                                // each X column, and with IsBowShape odd columns use Y_Count -
                                // Y_Index.
                                int xIndex = array.X_Index;
                                int yIndex;
                                if (array.X_Index % 2 == 0 || !array.IsBowShape)
                                {
                                    yIndex = array.Y_Index;
                                }
                                else
                                {
                                    yIndex = array.Y_Count - array.Y_Index;
                                }
                                if (array.Enables[xIndex, yIndex])
                                {
                                    if (!array.IsFirst)
                                    {
                                        //首次阵列延时
                                        dis.BufDelay(array.FirstDelay, (uint)index);
                                        array.IsFirst = true;
                                        break;
                                    }
                                    else
                                    {
                                        dis.BufDelay(array.Delay, (uint)index);
                                        break;
                                    }
                                }
                                // Same exhaustion rule as XY_Sort, with Y as the inner counter and
                                // X as the outer one.
                                array.Y_Index++;
                                if (array.Y_Index > array.Y_Count)//一列空了换下一个
                                {
                                    array.Y_Index = 0;
                                    array.X_Index++;
                                    if (array.X_Index > array.X_Count)//空了。。。
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                }

                // An index past its count means the search ran out. Only X and Y of CurrOffset are
                // cleared, Z keeps its value, and index is set to EndRow - 1 through the ref
                // parameter.
                if (array.X_Index > array.X_Count || array.Y_Index > array.Y_Count)
                {
                    array.CurrOffset.X = 0;
                    array.CurrOffset.Y = 0;
                    index = array.EndRow - 1;
                }
                else
                {
                    switch (array.Mode)
                    {
                        case ArrayMode.XY_Sort:
                            if (array.Y_Index % 2 == 0 || !array.IsBowShape)
                            {
                                // Offset = column step * column + row step * row + the per-point
                                // correction. For example, X_Offset.X=2, column 3, Y_Offset.X=0
                                // and correction 0.1 give X=6.1. Z steps by Z_Offset per
                                // Z_Index.
                                array.CurrOffset.X = array.X_Offset.X * array.X_Index + array.Y_Offset.X * array.Y_Index + array.Offset[array.X_Index, array.Y_Index].X;
                                array.CurrOffset.Y = array.Y_Offset.Y * array.Y_Index + array.X_Offset.Y * array.X_Index + array.Offset[array.X_Index, array.Y_Index].Y;
                                array.CurrOffset.Z = array.Z_Offset * array.Z_Index + array.Offset[array.X_Index, array.Y_Index].Z;
                            }
                            else
                            {
                                // The mirrored column X_Count - X_Index is used both for the step
                                // count and for the Offset lookup, so the position matches the
                                // cell whose Enables flag was checked. For example, X_Offset.X 2,
                                // X_Count 4 and X_Index 1 give 2 × 3 = 6, plus the Offset[3, row]
                                // correction.
                                array.CurrOffset.X = array.X_Offset.X * (array.X_Count - array.X_Index) + array.Y_Offset.X * array.Y_Index + array.Offset[array.X_Count - array.X_Index, array.Y_Index].X;
                                array.CurrOffset.Y = array.Y_Offset.Y * array.Y_Index + array.X_Offset.Y * (array.X_Count - array.X_Index) + array.Offset[array.X_Count - array.X_Index, array.Y_Index].Y;
                                array.CurrOffset.Z = array.Z_Offset * array.Z_Index + array.Offset[array.X_Count - array.X_Index, array.Y_Index].Z;
                            }
                            break;
                        case ArrayMode.YX_Sort:
                            // Serpentine handling here mirrors Y instead of X. Each axis still
                            // adds the cross term from the other step vector, so a skewed grid
                            // with a nonzero Y_Offset.X or X_Offset.Y is followed.
                            if (array.X_Index % 2 == 0 || !array.IsBowShape)
                            {
                                array.CurrOffset.Y = array.Y_Offset.Y * array.Y_Index + array.X_Offset.Y * array.X_Index + array.Offset[array.X_Index, array.Y_Index].Y;
                                array.CurrOffset.X = array.X_Offset.X * array.X_Index + array.Y_Offset.X * array.Y_Index + array.Offset[array.X_Index, array.Y_Index].X;
                                array.CurrOffset.Z = array.Z_Offset * array.Z_Index + array.Offset[array.X_Index, array.Y_Index].Z;
                            }
                            else
                            {
                                array.CurrOffset.Y = array.Y_Offset.Y * (array.Y_Count - array.Y_Index) + array.X_Offset.Y * array.X_Index + array.Offset[array.X_Index, array.Y_Count - array.Y_Index].Y;
                                array.CurrOffset.X = array.X_Offset.X * array.X_Index + array.Y_Offset.X * (array.Y_Count - array.Y_Index) + array.Offset[array.X_Index, array.Y_Count - array.Y_Index].X;
                                array.CurrOffset.Z = array.Z_Offset * array.Z_Index + array.Offset[array.X_Index, array.Y_Count - array.Y_Index].Z;
                            }
                            break;
                    }
                }
                // Stores the advanced indices, IsFirst and CurrOffset back into the list. Without
                // this step, every change made to the struct copy would be lost.
                dis.DJArray[arrayIndex] = array;
            }
        }
    }
}
