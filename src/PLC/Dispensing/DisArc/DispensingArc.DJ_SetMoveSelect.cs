/*
 * Holds which MoveOffset entry later commands use and moves that index between a tree node and the
 * machine. ToObj reads it from a node named "补偿选择", and ToNode builds the same node back with
 * matching display text. Update writes the index into Dis.MoveOffset.Num, the field that
 * DJ_Init.Init resets to 0 and that indexes the offset tables.
 */
using System;
using System.Numerics;
using PLC.Control.Main.Language;
using PLC.DispensingEx;

namespace PLC.Dispensing.DisArc
{
    public unsafe partial class DispensingArc : DispensingArcEx
    {
        public struct DJ_SetMoveSelect
        {
            public int MoveSelect;

            /// <summary>
            /// 导入树形节点
            /// </summary>
            /// <param name="Node"></param>
            /// <param name="Dis"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node, DispensingArc Dis)
            {
                // Unlike the circular command, this accepts a node with no children: MoveSelect
                // then keeps its previous value and true is still returned.
                if (Node.Name == "补偿选择")
                {
                    foreach (TreeListNode n in Node.Nodes)
                    {
                        switch (n.Name)
                        {
                            case "补偿参数":
                                MoveSelect = (int)n.Value;
                                // Negative indices are raised to 0. There is no upper check, so
                                // the value has to lie within MoveOffsetMessages.String for the
                                // label built below.
                                if (MoveSelect < 0) MoveSelect = 0;
                                break;
                        }
                    }
                    Node.Text = CmdMessages.String[1] + "; 补偿:" + Dis.MoveOffsetMessages.String[MoveSelect];
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 导出树形节点
            /// </summary>
            /// <param name="Dis"></param>
            /// <returns></returns>
            public readonly TreeListNode ToNode(DispensingArc Dis)
            {
                // The label is built exactly as in ToObj, so a node that is exported and
                // re-imported shows the same text.
                TreeListNode Node = new TreeListNode("补偿选择", CmdMessages.String[1] + "; 补偿:" + Dis.MoveOffsetMessages.String[MoveSelect], MyTreeListView.OperationType.None)
                {
                    ImageIndex = 1,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,　//置运动指令为true表示为一个起点指令没有X Y坐标
                    Nodes = {
                        new TreeListNode("补偿参数",new Message("补偿参数","補償參數").String, MoveSelect, typeof(DJ_Type), Dis.MoveOffsetMessages.String),
                    }
                };
                return Node;
            }

            /// <summary>
            /// 初始化
            /// </summary>
            public void Init()
            {
                // Index 0 is the same entry DJ_Init.Init selects.
                MoveSelect = 0;
            }

            /// <summary>
            /// 更新数据导到系统
            /// </summary>
            /// <param name="Dis"></param>
            internal readonly void Update(DispensingArc Dis)
            {
                // Assigning only on change gives the same result as always assigning. Offsets
                // indexed by MoveOffset.Num after this call use the new entry.
                if (MoveSelect != Dis.MoveOffset.Num)
                {
                    Dis.MoveOffset.Num = MoveSelect;
                }
            }
        }
    }
}
