/*
 * Steps dispensing-array commands through a grid of cells held in Main.DJArray, where each entry
 * is found by its Num. DJArrayIndex scans forward from the entry's current cursor to the next
 * enabled cell, calls Main.BufDelay, and computes that cell's target into A9cVPdAx31; if no
 * enabled cell is left, it sets id to q6mVRAamJM instead. DJArrayIndexFollow does the same scan
 * after copying the grid size, enable mask and correction table from a second array. DJArrayEnd
 * moves the layer counter and then the column or row cursor, setting id to rieVfyd3W4 - 1 until
 * every cell and layer is done. Each method works on a copy of the list entry and writes it back
 * at the end, and ToObj/ToNode convert a command to and from a TreeListNode tree.
 */
using System;
using System.Windows.Forms;

using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.Language;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        /// <summary>
        /// 点胶阵列结构体
        /// </summary>
        public partial struct DJ_Array
        {
            /// <summary>
            /// 点胶阵列工位
            /// </summary>
            /// <param name="Main">这个工程的点胶阵列</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal readonly void DJArrayIndex(ref int id, Dispensing Main)
            {
                // Num is copied into a local because an anonymous method inside a struct cannot
                // capture this; the delegate below can only read the local.
                int num = Num;
                // DJ is a copy of the list entry because DJ_Array is a struct. Every cursor and
                // position change below goes to that copy and only reaches Main.DJArray at the
                // final write-back. The method is readonly, so this instance itself is never
                // changed.
                DJ_Array DJ = Main.DJArray.Find(delegate (DJ_Array Item) { return Item.Num == num; });
                // The index is kept so the modified copy can be stored back into the same list
                // slot at the end.
                int Index = Main.DJArray.IndexOf(DJ);
                int x, y;
                // Mode decides which cursor is the inner loop. For any other Mode value neither
                // switch does anything, so only the completion check and the write-back run.
                switch (DJ.Mode)
                {
                    case Dispensing.ArrayMode.XY_Sort:
                        // In XY_Sort, lcpVNP3nPJ is the inner cursor and is bounded by X_Count,
                        // and Xc5VSOmDfY is the outer cursor bounded by Y_Count. Both bounds are
                        // inclusive, so the grid has X_Count + 1 by Y_Count + 1 cells.
                        do
                        {
                            // In bow mode, odd rows are walked in reverse. For example, with
                            // X_Count = 4 and the cursor at 1 on row 1, the cell tested is column
                            // 3.
                            if (DJ.Xc5VSOmDfY % 2 != 0 && DJ.IsBowShape)
                            {
                                x = DJ.X_Count - DJ.lcpVNP3nPJ;
                            }
                            else
                            {
                                x = DJ.lcpVNP3nPJ;
                            }
                            y = DJ.Xc5VSOmDfY;
                            // When it reaches an enabled cell, the scan stops without moving the
                            // cursor. The cursor stays on that cell so the position code below and
                            // a later DJArrayEnd both work on it.
                            if (DJ.Enables[x, y])
                            {
                                // I8RVp4FE8G marks that the first enabled cell has been reached.
                                // The first cell gets FirstDelay, and every cell after it gets
                                // Delay. Nothing in this file sets the flag back to false.
                                if (!DJ.I8RVp4FE8G)
                                {
                                    Main.BufDelay(DJ.FirstDelay, (uint)id);
                                    DJ.I8RVp4FE8G = true;
                                }
                                else
                                {
                                    Main.BufDelay(DJ.Delay, (uint)id);
                                }
                                // This break leaves the do-while loop, not the switch, so the code
                                // goes on to the case's own break.
                                break;
                            }
                            // A disabled cell is skipped by moving the inner cursor forward, and
                            // the loop tests the next cell.
                            DJ.lcpVNP3nPJ++;
                            // Going past the last column wraps the inner cursor to 0 and moves on
                            // to the next row.
                            if (DJ.lcpVNP3nPJ > DJ.X_Count)
                            {
                                DJ.lcpVNP3nPJ = 0;
                                DJ.Xc5VSOmDfY++;
                                // The loop ends with Xc5VSOmDfY at Y_Count + 1 and lcpVNP3nPJ at
                                // 0. The completion check below picks this up through the Y bound.
                                if (DJ.Xc5VSOmDfY > DJ.Y_Count)
                                {
                                    break;
                                }
                            }
                        } while (true);
                        break;
                    // In YX_Sort the roles are swapped. Xc5VSOmDfY is the inner cursor, and
                    // lcpVNP3nPJ is the outer one. Bow mode reverses the row order on odd columns.
                    case Dispensing.ArrayMode.YX_Sort:
                        do
                        {
                            x = DJ.lcpVNP3nPJ;
                            if (DJ.lcpVNP3nPJ % 2 == 0 || !DJ.IsBowShape)
                            {
                                y = DJ.Xc5VSOmDfY;
                            }
                            else
                            {
                                // Example: with Y_Count = 3, on column 1 (odd) with the inner
                                // cursor at 0, the cell tested is row 3.
                                y = DJ.Y_Count - DJ.Xc5VSOmDfY;
                            }
                            if (DJ.Enables[x, y])
                            {
                                if (!DJ.I8RVp4FE8G)
                                {
                                    Main.BufDelay(DJ.FirstDelay, (uint)id);
                                    DJ.I8RVp4FE8G = true;
                                }
                                else
                                {
                                    Main.BufDelay(DJ.Delay, (uint)id);
                                }
                                break;
                            }
                            // A disabled cell is skipped by moving down one row in the current
                            // column.
                            DJ.Xc5VSOmDfY++;
                            if (DJ.Xc5VSOmDfY > DJ.Y_Count)
                            {
                                DJ.Xc5VSOmDfY = 0;
                                DJ.lcpVNP3nPJ++;
                                // The scan ends with lcpVNP3nPJ at X_Count + 1, which the
                                // completion check below picks up through the X bound.
                                if (DJ.lcpVNP3nPJ > DJ.X_Count)
                                {
                                    break;
                                }
                            }
                        } while (true);
                        break;
                }
                // Either cursor past its bound means no enabled cell was left. X and Y are
                // cleared, Z keeps its last value, and no position is computed.
                if (DJ.lcpVNP3nPJ > DJ.X_Count || DJ.Xc5VSOmDfY > DJ.Y_Count)//点胶完成
                {
                    DJ.A9cVPdAx31.X = 0.0;
                    DJ.A9cVPdAx31.Y = 0.0;
                    // Instead of going on to the next command, id is redirected to q6mVRAamJM.
                    id = DJ.q6mVRAamJM;//结束
                }
                else
                {
                    // The scan stopped on an enabled cell, so the cell's position is built from
                    // the two pitch vectors, the layer step and the per-cell correction.
                    switch (DJ.Mode)
                    {
                        case Dispensing.ArrayMode.XY_Sort:
                            // Both pitch vectors add to X and to Y, so a tilted grid can be
                            // described. Example: X_Offset = (10, 0.5), Y_Offset = (0.2, 8),
                            // column 2, row 1, no bow, zero correction gives X = 20 + 0.2 = 20.2
                            // and Y = 8 + 1 = 9.
                            if (DJ.Xc5VSOmDfY % 2 == 0 || !DJ.IsBowShape)
                            {
                                DJ.A9cVPdAx31.X = DJ.X_Offset.X * DJ.lcpVNP3nPJ + DJ.Y_Offset.X * DJ.Xc5VSOmDfY + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].X;
                                DJ.A9cVPdAx31.Y = DJ.Y_Offset.Y * DJ.Xc5VSOmDfY + DJ.X_Offset.Y * DJ.lcpVNP3nPJ + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].Y;
                                // Z rises by Z_Offset for each value of PQTV5gIac2, the layer
                                // counter that DJArrayEnd advances. It is not tied to the grid
                                // cursors.
                                DJ.A9cVPdAx31.Z = DJ.Z_Offset * DJ.PQTV5gIac2 + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].Z;
                            }
                            else//双向(弓字型)
                            {
                                // The column index is mirrored here exactly as in the scan above,
                                // so the position and the Offset entry belong to the same cell
                                // whose enable flag was tested. Example: X_Count = 4, cursor 1
                                // gives index 3, so X = 30 + Y_Offset.X * row + correction.
                                DJ.A9cVPdAx31.X = DJ.X_Offset.X * (DJ.X_Count - DJ.lcpVNP3nPJ) + DJ.Y_Offset.X * DJ.Xc5VSOmDfY + DJ.Offset[DJ.X_Count - DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].X;
                                DJ.A9cVPdAx31.Y = DJ.Y_Offset.Y * DJ.Xc5VSOmDfY + DJ.X_Offset.Y * (DJ.X_Count - DJ.lcpVNP3nPJ) + DJ.Offset[DJ.X_Count - DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].Y;
                                DJ.A9cVPdAx31.Z = DJ.Z_Offset * DJ.PQTV5gIac2 + DJ.Offset[DJ.X_Count - DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].Z;
                            }
                            break;
                        case Dispensing.ArrayMode.YX_Sort:
                            // This uses the same formula as XY_Sort. The only difference is that
                            // bow mode mirrors the row index on odd columns.
                            if (DJ.lcpVNP3nPJ % 2 == 0 || !DJ.IsBowShape)
                            {
                                DJ.A9cVPdAx31.Y = DJ.Y_Offset.Y * DJ.Xc5VSOmDfY + DJ.X_Offset.Y * DJ.lcpVNP3nPJ + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].Y;
                                DJ.A9cVPdAx31.X = DJ.X_Offset.X * DJ.lcpVNP3nPJ + DJ.Y_Offset.X * DJ.Xc5VSOmDfY + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].X;
                                DJ.A9cVPdAx31.Z = DJ.Z_Offset * DJ.PQTV5gIac2 + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Xc5VSOmDfY].Z;
                            }
                            else//双向(弓字型)
                            {
                                // Example: Y_Count = 3, cursor 0 on column 1 uses row 3, so Y =
                                // Y_Offset.Y * 3 + X_Offset.Y * 1 + Offset[1, 3].Y.
                                DJ.A9cVPdAx31.Y = DJ.Y_Offset.Y * (DJ.Y_Count - DJ.Xc5VSOmDfY) + DJ.X_Offset.Y * DJ.lcpVNP3nPJ + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Y_Count - DJ.Xc5VSOmDfY].Y;
                                DJ.A9cVPdAx31.X = DJ.X_Offset.X * DJ.lcpVNP3nPJ + DJ.Y_Offset.X * (DJ.Y_Count - DJ.Xc5VSOmDfY) + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Y_Count - DJ.Xc5VSOmDfY].X;
                                DJ.A9cVPdAx31.Z = DJ.Z_Offset * DJ.PQTV5gIac2 + DJ.Offset[DJ.lcpVNP3nPJ, DJ.Y_Count - DJ.Xc5VSOmDfY].Z;
                            }
                            break;
                    }
                }
                // Without this write-back, the cursor moves, the first-delay flag and the computed
                // position would all be lost with the local copy.
                Main.DJArray[Index] = DJ;
            }

        }
        /// <summary>
        /// 点胶阵列结构体
        /// </summary>
        public struct DJ_ArrayFollow
        {
            /// <summary>
            /// 编号
            /// </summary>
            public int Num;
            /// <summary>
            /// 跟随阵列
            /// </summary>
            public int FollowNum;
            /// <summary>
            /// 第一次当前点之后的
            /// </summary>
            public int FirstDelay;
            /// <summary>
            /// 第二次当前点之后的
            /// </summary>
            public int Delay;
            internal int StartId;
            internal int EndId;
            internal bool Running;
            /// <summary>
            /// 从节点导入
            /// </summary>
            /// <param name="Node">节点</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // The node must have the expected name and at least one child. Otherwise the
                // method returns false and leaves every field as it was.
                if (Node.Name == IxroNix.Dispensing.Dis.DJ_ArrayFollow.BaseName && Node.Nodes.Count > 0)
                {
                    // The fields are zeroed first, so any child that is missing from the node
                    // leaves its field at 0.
                    Init();
                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            // Num is read under the DJ_Array.Name0 key, which is the same key
                            // ToNode writes for it, so a node exported by ToNode reads back the
                            // same values.
                            case IxroNix.Dispensing.Dis.DJ_Array.Name0:
                                Num = (int)Child.Value;
                                break;
                            // Children whose names match none of these cases are ignored.
                            case IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name0:
                                FollowNum = (int)Child.Value;
                                break;
                            case IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name1:
                                FirstDelay = (int)Child.Value;
                                break;
                            case IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name2:
                                Delay = (int)Child.Value;
                                break;
                        }
                    }
                    // The caption is rebuilt from the newly read Num so that the tree shows the
                    // number just loaded, in the same format ToNode uses.
                    Node.Text = string.Format(IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name3 + CmdMessages.String[(int)MessageIndex.阵列跟随] + IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name4, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_Array.Name1, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name22, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name5, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name6, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name7).String, Num);
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 导出为节点
            /// </summary>
            /// <returns>节点</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // This builds a command node with the same caption as ToObj writes, plus one child
                // per public field, named with the keys that ToObj switches on.
                return new TreeListNode(IxroNix.Dispensing.Dis.DJ_ArrayFollow.BaseName, string.Format(IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name3 + CmdMessages.String[(int)MessageIndex.阵列跟随] + IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name4, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_Array.Name1, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name22, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name5, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name6, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name7).String, Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 24,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                    { new TreeListNode(IxroNix.Dispensing.Dis.DJ_Array.Name0, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_Array.Name2, IxroNix.Dispensing.Dis.DJ_Array.Name0, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name23, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name24, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name25).String, Num,0, 99,0, "") },
                    { new TreeListNode(IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name0, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name14, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name15, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name16, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name17, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name18).String, FollowNum,0, 99,0, "") },
                    { new TreeListNode(IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name1, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name8, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name9, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name10, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name11, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name12).String, FirstDelay,0, 1000000,0, "ms") },
                    { new TreeListNode(IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name2, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name13, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name2, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name19, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name20, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name21).String, Delay,0, 1000000,0, "ms") },
                } };
            }
            /// <summary>
            /// 初始化
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Only the four public fields are reset here. StartId, EndId and Running are left
                // as they were.
                Num = 0;
                FollowNum = 0;
                FirstDelay = 0;
                Delay = 0;
            }
            /// <summary>
            /// 点胶阵列跟随
            /// </summary>
            /// <param name="Main">这个工程的点胶阵列</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal readonly void DJArrayIndexFollow(ref int id, Dispensing Main)
            {
                // Both numbers are copied to locals because the anonymous methods below cannot
                // capture this inside a struct.
                int num = Num;
                int followNum = FollowNum;
                // DJ is the array being followed and is only read. DJFocus, the entry whose Num
                // matches this command, is the one stepped and written back.
                DJ_Array DJ = Main.DJArray.Find(delegate (DJ_Array Item) { return Item.Num == followNum; });
                DJ_Array DJFocus = Main.DJArray.Find(delegate (DJ_Array Item) { return Item.Num == num; });

                // The index of DJFocus is used for the write-back at the end. DJ is never stored
                // back.
                int Index = Main.DJArray.IndexOf(DJFocus);
                // Clone gives DJFocus new array objects, so writes to the focus entry's tables do
                // not land in the followed array's tables. The copy is repeated on every call, so
                // changes to the followed array show up on the next call.
                DJFocus.Enables = (bool[,])DJ.Enables.Clone();
                DJFocus.Offset = (Garretor.Motion.TrajectoryPlanning.XYZ[,])DJ.Offset.Clone();
                // Grid size, layer step, bow setting and the four integer settings are taken from
                // the followed array. Mode, the X_Offset and Y_Offset pitches, the delays, the
                // cursors and the first-delay flag stay DJFocus's own.
                DJFocus.X_Count = DJ.X_Count;
                DJFocus.Y_Count = DJ.Y_Count;
                DJFocus.Z_Count = DJ.Z_Count;
                DJFocus.A = DJ.A;
                DJFocus.B = DJ.B;
                DJFocus.C = DJ.C;
                DJFocus.Z_Offset = DJ.Z_Offset;
                DJFocus.IsBowShape = DJ.IsBowShape;
                DJFocus.VisionInt = DJ.VisionInt;
                DJFocus.AltimetryInt = DJ.AltimetryInt;
                DJFocus.VisionCalInt = DJ.VisionCalInt;
                DJFocus.AltimetryCalInt = DJ.AltimetryCalInt;

                int x, y;
                // This scan is the same as in DJArrayIndex, but it walks DJFocus's own cursors
                // over the enable mask copied from the followed array.
                switch (DJFocus.Mode)
                {
                    case Dispensing.ArrayMode.XY_Sort:
                        do
                        {
                            // In bow mode, odd rows are mirrored, as in DJArrayIndex. For example,
                            // X_Count = 4 with the cursor at 1 tests column 3.
                            if (DJFocus.Xc5VSOmDfY % 2 != 0 && DJFocus.IsBowShape)
                            {
                                x = DJFocus.X_Count - DJFocus.lcpVNP3nPJ;
                            }
                            else
                            {
                                x = DJFocus.lcpVNP3nPJ;
                            }
                            y = DJFocus.Xc5VSOmDfY;
                            if (DJFocus.Enables[x, y])
                            {
                                // The delays passed to BufDelay come from DJFocus's FirstDelay and
                                // Delay, not from this command's fields of the same names.
                                if (!DJFocus.I8RVp4FE8G)
                                {
                                    Main.BufDelay(DJFocus.FirstDelay, (uint)id);
                                    DJFocus.I8RVp4FE8G = true;
                                }
                                else
                                {
                                    Main.BufDelay(DJFocus.Delay, (uint)id);
                                }
                                break;
                            }
                            // A disabled cell in the copied mask is skipped, and the cursor wraps
                            // to the next row after X_Count.
                            DJFocus.lcpVNP3nPJ++;
                            if (DJFocus.lcpVNP3nPJ > DJFocus.X_Count)
                            {
                                DJFocus.lcpVNP3nPJ = 0;
                                DJFocus.Xc5VSOmDfY++;
                                if (DJFocus.Xc5VSOmDfY > DJFocus.Y_Count)
                                {
                                    break;
                                }
                            }
                        } while (true);
                        break;
                    case Dispensing.ArrayMode.YX_Sort:
                        do
                        {
                            x = DJFocus.lcpVNP3nPJ;
                            // In YX_Sort with bow mode, odd columns are read bottom-up, with
                            // Y_Count minus the cursor as the row index.
                            if (DJFocus.lcpVNP3nPJ % 2 == 0 || !DJFocus.IsBowShape)
                            {
                                y = DJFocus.Xc5VSOmDfY;
                            }
                            else
                            {
                                y = DJFocus.Y_Count - DJFocus.Xc5VSOmDfY;
                            }
                            if (DJFocus.Enables[x, y])
                            {
                                if (!DJFocus.I8RVp4FE8G)
                                {
                                    Main.BufDelay(DJFocus.FirstDelay, (uint)id);
                                    DJFocus.I8RVp4FE8G = true;
                                }
                                else
                                {
                                    Main.BufDelay(DJFocus.Delay, (uint)id);
                                }
                                break;
                            }
                            // This moves down the current column and wraps to the next column
                            // after Y_Count, stopping once the column cursor passes X_Count.
                            DJFocus.Xc5VSOmDfY++;
                            if (DJFocus.Xc5VSOmDfY > DJFocus.Y_Count)
                            {
                                DJFocus.Xc5VSOmDfY = 0;
                                DJFocus.lcpVNP3nPJ++;
                                if (DJFocus.lcpVNP3nPJ > DJFocus.X_Count)
                                {
                                    break;
                                }
                            }
                        } while (true);
                        break;
                }
                // The completion test works as in DJArrayIndex. X and Y are cleared, Z is kept,
                // and id jumps to q6mVRAamJM.
                if (DJFocus.lcpVNP3nPJ > DJFocus.X_Count || DJFocus.Xc5VSOmDfY > DJFocus.Y_Count)//点胶完成
                {
                    DJFocus.A9cVPdAx31.X = 0.0;
                    DJFocus.A9cVPdAx31.Y = 0.0;
                    id = DJFocus.q6mVRAamJM;//结束
                }
                else
                {
                    switch (DJFocus.Mode)
                    {
                        case Dispensing.ArrayMode.XY_Sort:
                            // Here the position is pitch times index, plus Z_Offset times the
                            // layer counter, plus the cell's entry in the Offset table copied
                            // above. Example: X_Offset.X = 10, cursor 2, Y_Offset.X = 0 and no
                            // correction give X = 20.
                            if (DJFocus.Xc5VSOmDfY % 2 == 0 || !DJFocus.IsBowShape)
                            {
                                DJFocus.A9cVPdAx31.X = DJFocus.X_Offset.X * DJFocus.lcpVNP3nPJ + DJFocus.Y_Offset.X * DJFocus.Xc5VSOmDfY + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].X;
                                DJFocus.A9cVPdAx31.Y = DJFocus.Y_Offset.Y * DJFocus.Xc5VSOmDfY + DJFocus.X_Offset.Y * DJFocus.lcpVNP3nPJ + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].Y;
                                DJFocus.A9cVPdAx31.Z = DJFocus.Z_Offset * DJFocus.PQTV5gIac2 + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].Z;
                            }
                            else//双向(弓字型)
                            {
                                // The mirrored column index matches the scan, so the copied Offset
                                // entry used here belongs to the cell whose copied enable flag
                                // passed.
                                DJFocus.A9cVPdAx31.X = DJFocus.X_Offset.X * (DJFocus.X_Count - DJFocus.lcpVNP3nPJ) + DJFocus.Y_Offset.X * DJFocus.Xc5VSOmDfY + DJFocus.Offset[DJFocus.X_Count - DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].X;
                                DJFocus.A9cVPdAx31.Y = DJFocus.Y_Offset.Y * DJFocus.Xc5VSOmDfY + DJFocus.X_Offset.Y * (DJFocus.X_Count - DJFocus.lcpVNP3nPJ) + DJFocus.Offset[DJFocus.X_Count - DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].Y;
                                DJFocus.A9cVPdAx31.Z = DJFocus.Z_Offset * DJFocus.PQTV5gIac2 + DJFocus.Offset[DJFocus.X_Count - DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].Z;
                            }
                            break;
                        case Dispensing.ArrayMode.YX_Sort:
                            if (DJFocus.lcpVNP3nPJ % 2 == 0 || !DJFocus.IsBowShape)
                            {
                                DJFocus.A9cVPdAx31.Y = DJFocus.Y_Offset.Y * DJFocus.Xc5VSOmDfY + DJFocus.X_Offset.Y * DJFocus.lcpVNP3nPJ + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].Y;
                                DJFocus.A9cVPdAx31.X = DJFocus.X_Offset.X * DJFocus.lcpVNP3nPJ + DJFocus.Y_Offset.X * DJFocus.Xc5VSOmDfY + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].X;
                                DJFocus.A9cVPdAx31.Z = DJFocus.Z_Offset * DJFocus.PQTV5gIac2 + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Xc5VSOmDfY].Z;
                            }
                            else//双向(弓字型)
                            {
                                // On odd columns in bow mode, the row index Y_Count minus the
                                // cursor is used for both the pitch term and the Offset lookup.
                                DJFocus.A9cVPdAx31.Y = DJFocus.Y_Offset.Y * (DJFocus.Y_Count - DJFocus.Xc5VSOmDfY) + DJFocus.X_Offset.Y * DJFocus.lcpVNP3nPJ + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Y_Count - DJFocus.Xc5VSOmDfY].Y;
                                DJFocus.A9cVPdAx31.X = DJFocus.X_Offset.X * DJFocus.lcpVNP3nPJ + DJFocus.Y_Offset.X * (DJFocus.Y_Count - DJFocus.Xc5VSOmDfY) + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Y_Count - DJFocus.Xc5VSOmDfY].X;
                                DJFocus.A9cVPdAx31.Z = DJFocus.Z_Offset * DJFocus.PQTV5gIac2 + DJFocus.Offset[DJFocus.lcpVNP3nPJ, DJFocus.Y_Count - DJFocus.Xc5VSOmDfY].Z;
                            }
                            break;
                    }
                }
                // The write-back stores the moved cursors together with the copied tables and
                // counts, so the focus entry keeps the followed array's shape until the next call
                // copies it again.
                Main.DJArray[Index] = DJFocus;
            }

        }
        /// <summary>
        /// 点胶阵列结构体
        /// </summary>
        public struct DJ_ArrayEnd
        {
            /// <summary>
            /// 编号
            /// </summary>
            public int Num;
            internal int StartId;
            /// <summary>
            /// 从节点导入
            /// </summary>
            /// <param name="Node">节点</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Unlike DJ_ArrayFollow.ToObj, this does not require any child nodes. A matching
                // node with no children still returns true, with Num reset to 0.
                if (Node.Name == IxroNix.Dispensing.Dis.DJ_ArrayEnd.BaseName)
                {
                    Init();
                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        // Only the DJ_Array.Name0 child is read. Any other children are ignored.
                        if (Child.Name == IxroNix.Dispensing.Dis.DJ_Array.Name0)
                        {
                            Num = (int)Child.Value;
                        }
                    }
                    // The caption is refreshed with the loaded Num, in the same format ToNode
                    // produces.
                    Node.Text = string.Format(IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name, IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name0 + CmdMessages.String[(int)MessageIndex.阵列跳出] + IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name1, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_Array.Name1, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name22, IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name2, IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name3, IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name4).String, Num);
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 导出为节点
            /// </summary>
            /// <returns>节点</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // This exports a command node with a single child holding Num, under the key ToObj
                // reads.
                return new TreeListNode(IxroNix.Dispensing.Dis.DJ_ArrayEnd.BaseName, string.Format(IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name, IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name0 + CmdMessages.String[(int)MessageIndex.阵列跳出] + IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name1, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_Array.Name1, IxroNix.Dispensing.Dis.DJ_ArrayFollow.Name22, IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name2, IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name3, IxroNix.Dispensing.Dis.DJ_ArrayEnd.Name4).String, Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 25,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                        { new TreeListNode(IxroNix.Dispensing.Dis.DJ_Array.Name0, new PLC.Control.Main.Language.Message(IxroNix.Dispensing.Dis.DJ_Array.Name2, IxroNix.Dispensing.Dis.DJ_Array.Name0, IxroNix.Dispensing.Dis.DJ_ArrayWhile.Name20, IxroNix.Dispensing.Dis.DJ_ArrayWhile.Name21, IxroNix.Dispensing.Dis.DJ_ArrayWhile.Name22).String, Num,0, 99,0, "") } }
                    };
            }
            /// <summary>
            /// 初始化
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Num is the only field reset. StartId is left unchanged.
                Num = 0;
            }
            /// <summary>
            /// 点胶阵列跳转
            /// </summary>
            /// <param name="Main">这个工程的点胶阵列</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal readonly void DJArrayEnd(ref int id, Dispensing Main)
            {
                // Num is copied to a local for the delegate, because an anonymous method in a
                // struct cannot capture this.
                int num = Num;
                DJ_Array DJ = Main.DJArray.Find(delegate (DJ_Array Item) { return Item.Num == num; });
                int Index = Main.DJArray.IndexOf(DJ);
                // If both cursors are inside the grid, the last DJArrayIndex stopped on an enabled
                // cell, and this code advances from it. Otherwise that scan ran past the end, and
                // the else branch handles it.
                if (DJ.X_Count >= DJ.lcpVNP3nPJ && DJ.Y_Count >= DJ.Xc5VSOmDfY)
                {
                    switch (DJ.Mode)
                    {
                        case Dispensing.ArrayMode.XY_Sort:
                            // The layer counter is the innermost loop. PQTV5gIac2 runs from 0 to
                            // Z_Count on the same cell before the column cursor moves, so each
                            // enabled cell is visited Z_Count + 1 times.
                            if (DJ.PQTV5gIac2 >= DJ.Z_Count)
                            {
                                DJ.PQTV5gIac2 = 0;
                                if (DJ.lcpVNP3nPJ >= DJ.X_Count)
                                {
                                    DJ.lcpVNP3nPJ = 0;
                                    // At the last column of the last row, all counters go back to
                                    // 0 and the whole position, Z included, is cleared. id is left
                                    // alone, so execution goes on past this command.
                                    if (DJ.Xc5VSOmDfY >= DJ.Y_Count)
                                    {
                                        DJ.Xc5VSOmDfY = 0;
                                        DJ.A9cVPdAx31.X = 0.0;
                                        DJ.A9cVPdAx31.Y = 0.0;
                                        DJ.A9cVPdAx31.Z = 0.0;
                                    }
                                    else
                                    {
                                        DJ.Xc5VSOmDfY++;
                                        // Setting id to rieVfyd3W4 - 1 sends execution back for
                                        // another scan. Example: with X_Count = 1, Y_Count = 0 and
                                        // Z_Count = 0, the first call moves the column to 1 and
                                        // jumps back, and the second call reaches this branch's
                                        // exit.
                                        id = DJ.rieVfyd3W4 - 1;//返回继续判断
                                    }
                                }
                                else
                                {
                                    // Moving to the next column does not check its enable flag.
                                    // The next DJArrayIndex call skips forward if that cell is
                                    // disabled.
                                    DJ.lcpVNP3nPJ++;
                                    id = DJ.rieVfyd3W4 - 1;//返回继续判断
                                }
                            }
                            else
                            {
                                DJ.PQTV5gIac2++;
                                id = DJ.rieVfyd3W4 - 1;//返回继续判断
                            }
                            break;
                        case Dispensing.ArrayMode.YX_Sort:
                            // In YX_Sort, after the layers are done the row cursor moves first.
                            // The column cursor moves only when a column's rows are used up.
                            if (DJ.PQTV5gIac2 >= DJ.Z_Count)
                            {
                                DJ.PQTV5gIac2 = 0;
                                if (DJ.Xc5VSOmDfY >= DJ.Y_Count)
                                {
                                    DJ.Xc5VSOmDfY = 0;
                                    // Once the last row of the last column is done, all counters
                                    // and the position are reset and id is left unchanged.
                                    if (DJ.lcpVNP3nPJ >= DJ.X_Count)
                                    {
                                        DJ.lcpVNP3nPJ = 0;
                                        DJ.A9cVPdAx31.X = 0.0;
                                        DJ.A9cVPdAx31.Y = 0.0;
                                        DJ.A9cVPdAx31.Z = 0.0;
                                    }
                                    else
                                    {
                                        DJ.lcpVNP3nPJ++;
                                        id = DJ.rieVfyd3W4 - 1;//返回继续判断
                                    }
                                }
                                else
                                {
                                    DJ.Xc5VSOmDfY++;
                                    id = DJ.rieVfyd3W4 - 1;//返回继续判断
                                }
                            }
                            else
                            {
                                DJ.PQTV5gIac2++;
                                id = DJ.rieVfyd3W4 - 1;//返回继续判断
                            }
                            break;
                    }
                }
                else
                {
                    // Both cursors are reset here, so the layer counter alone decides whether the
                    // whole grid is scanned again at the next layer. Example: with Z_Count = 1,
                    // the first exhaustion sets the layer to 1 and jumps back, and the second
                    // clears everything and falls through.
                    DJ.lcpVNP3nPJ = 0;
                    DJ.Xc5VSOmDfY = 0;
                    if (DJ.PQTV5gIac2 >= DJ.Z_Count)
                    {
                        DJ.PQTV5gIac2 = 0;
                        DJ.A9cVPdAx31.X = 0.0;
                        DJ.A9cVPdAx31.Y = 0.0;
                        DJ.A9cVPdAx31.Z = 0.0;
                    }
                    else
                    {
                        DJ.PQTV5gIac2++;
                        id = DJ.rieVfyd3W4 - 1;//返回继续判断
                    }
                }
                // The write-back stores the moved counters. Without it, the next DJArrayIndex
                // would start again from the old cursor.
                Main.DJArray[Index] = DJ;
            }

        }
        /// <summary>
        /// 点胶阵列跳转结构体
        /// </summary>
        public partial struct DJ_Goto
        {
            /// <summary>
            /// 跳转编号
            /// </summary>
            public int Goto;
        }
    }
}
