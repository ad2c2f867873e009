/*
 * Converts a follow-array command between its editor tree node and the DJ_ArrayFollow struct,
 * which holds its own number, the number of the array it follows and two delays. ToObj resets the
 * fields with Init and then reads recognized children by name. ToNode writes the same four
 * children back, so the names in the two methods must match.
 */
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        /// <summary>
        ///点胶跟随阵列
        /// </summary>
        public partial struct DJ_ArrayFollow
        {
            /// <summary>
            /// 阵列编号
            /// </summary>
            public int Num;
            /// <summary>
            /// 跟随阵列编号
            /// </summary>
            public int FollowNum;
            /// <summary>
            /// 首次高度延时
            /// </summary>
            public int FirstDelay;
            /// <summary>
            /// 延时
            /// </summary>
            public int Delay;
            /// <summary>
            /// ToObj, ToNode and Init leave EndRow, StartRow and FirstDelayDone untouched, so
            /// loading a node keeps their earlier values.
            /// </summary>
            internal int EndRow;
            internal int StartRow;
            internal bool FirstDelayDone;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Returns false without changes unless the node is named "点胶跟随阵列" and has
                // children. A child whose value is not the boxed int its field expects makes the
                // cast throw.
                if (Node.Name == "点胶跟随阵列" && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            case "编号":
                                Num = (int)node.Value;
                                break;
                            case "跟随编号":
                                FollowNum = (int)node.Value;
                                break;
                            case "首次高度延时[ms]":
                                FirstDelay = (int)node.Value;
                                break;
                            case "延时[ms]":
                                Delay = (int)node.Value;
                                break;
                        }
                    }
                    Node.Text = string.Format("{0} {1}：{2}", "{3[#92DB92|" + CmdMessages.String[24] + "}", DisLanguage.NumMessage.String + " ", Num);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Unlike the array command, this command has no grids to default, so ToNode builds the
            /// node without changing the struct and can be readonly.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                var fillRateNode = new TreeListNode("点胶跟随阵列", string.Format("{0} {1}：{2}", "{3[#92DB92|" + CmdMessages.String[24] + "}", DisLanguage.NumMessage.String + " ", Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 24,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode("编号", DisLanguage.NumMessage.String, Num, 0, 99, 0,"") ,
                        new TreeListNode("跟随编号", DisLanguage.FollowNumMessage.String, FollowNum, 0, 99, 0,"") ,
                        new TreeListNode("首次高度延时[ms]", DisLanguage.FirstDelayMessage.String, FirstDelay, 0, 1000000, 0, "[ms]") ,
                        new TreeListNode("延时[ms]", DisLanguage.DelayMessage.String, Delay, 0, 1000000, 0, "[ms]") ,
                    }
                };
                return fillRateNode;
            }

            /// <summary>
            /// Resets only the four editable fields.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                Num = 0;
                FollowNum = 0;
                FirstDelay = 0;
                Delay = 0;
            }
        }
    }
}
