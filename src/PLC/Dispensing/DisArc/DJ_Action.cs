/*
 * Holds a generic action step: an index Num into Dis.Action plus ten custom int values. ToObj
 * reads an edited tree node back into the fields, and ToNode builds that node. ExeAction checks
 * the index, stores it in the shared Dis.ActAOI and flags the chosen action entry State.无效.
 */
using PLC.Control.Main.Language;
using PLC.DispensingEx;
using System;
using System.Linq;
using BrightIdeasSoftware;

namespace PLC.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {
        #region=====通用动作

        public struct DJ_Action
        {
            public int Num;
            public int[] Data;

            public bool ToObj(TreeListNode Node)
            {
                if (Data == null) Data = new int[10];
                // Only a node named DJ32 with children is read; any other node leaves the fields
                // untouched and returns false.
                if (Node.Name == "DJ32" && Node.Nodes.Count > 0)
                {
                    // Init runs first, so any child absent from the node leaves its default: Num 0
                    // and every Data value zero.
                    Init();
                    foreach (var It in Node.Nodes)
                    {
                        switch (It.Name)
                        {
                            case "Num": Num = (int)It.Value; break;
                            case "Data":
                                {
                                    // Children are matched by position: i counts every child, and
                                    // a child is stored only if named Data plus its position. A
                                    // child Data2 in third place lands in Data[2], while a
                                    // misnamed child is skipped but still advances i.
                                    int i = 0;
                                    foreach (var Itm in It.Nodes)
                                    {
                                        var Nm = "Data" + i.ToString();
                                        if (Itm.Name == Nm)
                                            Data[i] = (int)Itm.Value;
                                        i++;
                                    }
                                }
                                break;
                        }
                    }
                    // The caption is rebuilt so the tree shows the new Num.
                    Node.Text = string.Format("{0}{1}",
                        CmdMessages.String[8], new Message(
                        "相机抓拍AOI指令。当DRC/PRC设置为移动时。", "與PRC/DRC 設定為移動時",
                        "Camera capture AOI command. When DRC/PRC is set to move.", "相機捕捉AOI指令。當DRC/PRC設置為移動時。",
                        "Приузпход команда ВНП камеры. При установке DRC/PRC в режим движения.").String, Num);
                    return true;
                }
                return false;
            }

            public TreeListNode ToNode(DispensingArc Dis)
            {
                if (Data == null) Data = new int[10];
                var N = new TreeListNode("DJ32",
                string.Format("{0}{1}",
                    CmdMessages.String[8], new Message(
                        "相机抓拍AOI指令。当DRC/PRC设置为移动时。", "與PRC/DRC 設定為移動時",
                        "Camera capture AOI command. When DRC/PRC is set to move.", "相機捕捉AOI指令。當DRC/PRC設置為移動時。",
                        "Приузпход команда ВНП камеры. При установке DRC/PRC в режим движения.").String, Num), MyTreeListView.OperationType.None)
                { ImageIndex = 8, IsCommand = true, IsNotData = true, IsMove = true };
                // Num's editor range is 0 to Action.Count - 1, so an empty list gives a maximum of
                // -1.
                N.Nodes.Add(new TreeListNode("Num", "Num",
                    Num, 0, Dis.Action.Count - 1, 0, ""));

                var X = new TreeListNode("Data", new Message(
                 "自定义数据", "自定義數據", "Custom Data", "自定義數據", "Пользовательские данные").String, MyTreeListView.OperationType.None)
                { IsNotData = true };
                for (int i = 0; i < 10; i++)
                {
                    X.Nodes.Add(new TreeListNode("Data" + i.ToString(), new Message(
                    "自定义数据", "自定義數據", "Custom Data", "自定義數據", "Пользовательские данные").String + i.ToString(),
                            Data[i], 0, 2147483647, -2147483648, ""));

                }
                N.Nodes.Add(X);
                return N;
            }

            public void Init()
            {
            
                if (Data == null) Data = new int[10];
                Num = 0; 
                // Array.Clear keeps the same array and zeroes all of its ten values.
                Array.Clear(Data,0, Data.Length);
            }
            internal readonly unsafe bool ExeAction(DispensingArc Dis)
            {
                // Refuses a negative Num, an empty action list, or a Num at or above
                // Count.
                if (this.Num < 0 || Dis.Action.Count <= 0 || this.Num >= Dis.Action.Count) return false;

                // ActAOI is the same field ExeAOI sets, so after this call it holds an action
                // index.
                Dis.ActAOI = this.Num;
                Dis.Action[Dis.ActAOI].Flag = Dispensing.Dis.Dispensing.State.无效;
                return true;
            }
        }

        #endregion
    }
}
