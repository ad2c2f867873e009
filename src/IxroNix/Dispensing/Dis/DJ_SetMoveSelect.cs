/*
 * Table command that selects which move offset later points use. ToObj reads the choice back from
 * an edited tree node, ToNode builds the node shown in the table, and Execute applies it to the
 * running Dispensing object.
 */
using System;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        public struct DJ_SetMoveSelect
        {
            public int MoveSelect;

            public Boolean ToObj(TreeListNode Node, Dispensing Dis)
            {
                if (Node.Name == "SinglePointMove")
                {
                    foreach (TreeListNode n in Node.Nodes)
                    {
                        if (n.Name == "MoveSelect")
                        {
                            // Negative values are raised to 0, but no upper bound is applied, so
                            // MoveSelect must still index MoveOffsetMessages.String when the text
                            // is rebuilt.
                            MoveSelect = (int)n.Value;
                            if (MoveSelect < 0)
                            {
                                MoveSelect = 0;
                            }
                        }
                    }

                    Node.Text = "" + Dispensing.CmdMessages.String[1] + "__偏移选择值:" + Dis.MoveOffsetMessages.String[MoveSelect];
                    return true;
                }
                else
                {
                    // Nodes with any other name are left untouched and MoveSelect keeps its value.
                    return false;
                }
            }

            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                TreeListNode node = new TreeListNode("SinglePointMove",
                    "" + Dispensing.CmdMessages.String[1] + "__偏移选择值:" + Dis.MoveOffsetMessages.String[MoveSelect]
                    + " <=> " + Dis.MoveOffsetMessages.String[MoveSelect], MyTreeListView.OperationType.None);
                node.ImageIndex = 1;
                node.IsCommand = true;
                node.IsNotData = true;
                node.IsMove = true;
                // The child node offers MoveOffsetMessages.String as its choices, and ToObj later
                // reads it back by the name MoveSelect.
                node.Nodes.Add(new TreeListNode("MoveSelect", DisLanguage.SelectMessage.String, MoveSelect, MoveSelect.GetType(), Dis.MoveOffsetMessages.String));

                return node;
            }

            public void Init()
            {
                MoveSelect = 0;
            }

            internal readonly void Execute(Dispensing a)
            {
                // Nothing changes when this offset is already selected; Set_Inv is re-run only in
                // 模板模式.
                if (MoveSelect != a.MoveOffset.Num)
                {
                    a.MoveOffset.Num = MoveSelect;

                    if (a.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.模板模式)
                    {
                        a.Set_Inv(a.MoveOffset.Num);
                    }
                }
            }
        }
    }
}
