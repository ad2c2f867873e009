using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PLC.Viewport.Overlay;
using HelixToolkit.Wpf.SharpDX;
using IxroNix.Dispensing.Main;

namespace IxroNix.Dispensing.Dis
{
    /// <summary>
    /// 编辑界面的状态标志、事件的转接、程序动作与最近点表。
    /// </summary>
    public partial class DisEdit
    {
        /// <summary>
        /// 程序已载入编辑区：为真时编辑与选择会重启自动保存，3D 中拖动的点写回程序。读写数据库时暂为假。
        /// </summary>
        private bool programLoaded;

        /// <summary>显示针头与运行轨迹（ShowRunCurve）。</summary>
        private bool showRunCurve;

        /// <summary>运行中跟踪针头位置（RunStart 置真、RunStop 置假）。</summary>
        private bool showCheckTrack;

        /// <summary>调试选择（UpdateDebugSelection）已完成。</summary>
        private bool boolInited = true;

        /// <summary>子程序检查用的查找表（CheckCommands 每次重建前清空）。</summary>
        private readonly Dictionary<int, int> dict_Sub = new Dictionary<int, int>();
        private readonly Dictionary<int, int> dic_SubSub = new Dictionary<int, int>();

        /// <summary>
        /// 只保留最近加入的 Capacity 个元素的表：[0] 为其中最早的，[ListCount - 1] 为最近的。
        /// </summary>
        private class RunnelList<T>
        {
            private readonly List<T> items = new List<T>();
            private readonly int capacity;

            public RunnelList(int capacity)
            {
                this.capacity = capacity;
            }

            public int ListCount => items.Count;

            /// <summary>
            /// Indexes outside 0 to ListCount - 1 throw ArgumentOutOfRangeException from the
            /// underlying List.
            /// </summary>
            public T this[int index] => items[index];

            /// <summary>
            /// Add appends first and then trims, so the list never holds more than capacity items
            /// once Add returns. With capacity 3, adding a, b, c, d leaves b, c, d. A capacity of 0
            /// or below leaves the list empty after every Add.
            /// </summary>
            public void Add(T item)
            {
                items.Add(item);
                if (items.Count > capacity)
                {
                    // Dropping one item is enough because each Add grows the list by exactly one.
                    items.RemoveAt(0);
                }
            }
        }

        private void Dis_RunStart(Dispensing dispensing)
        {
            ShowCheckTrackStart();
        }

        private void Dis_RunStop(Dispensing dispensing)
        {
            ShowCheckTrackStop();
        }

        private void Dis_MarkChange(Dispensing dispensing, int CurMark)
        {
            Program_Excuting(dispensing);
        }

        /// <summary>3D 中拖动点位：写回对应的指令。</summary>
        private void View3D_RoiChanged(object sender, Element3D element)
        {
            // Elements other than PointContour3D are ignored, so dragging any other kind of
            // element changes no command.
            if (element is PointContour3D point)
            {
                viewPortMain_HandMovedMouseDeltaEvent(sender, point);
            }
        }

        /// <summary>
        /// 按工艺类型重建程序。外部类型（Eexternal）不改程序树，AutoWork 给出真时重读库；
        /// 其余按面板数据生成的类型未接入（需要面板的银胶区数据与 ITO 轨迹库），不改程序。
        /// </summary>
        private void PrivateBtn_Input(DisTreeListView treeListView, Type type)
        {
            try
            {
                switch (type)
                {
                    case Type.Eexternal:
                        // Read_db runs only when AutoWork returns true. A false result does not
                        // reload the editor.
                        if (AutoWork())
                        {
                            Read_db();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from AutoWork or Read_db ends here. It is shown in full with the
                // form as owner and is not rethrown.
                MessageBox.Show(FindForm(), ex.ToString());
            }
        }

        /// <summary>读入显示参数（模型与针头的文件、颜色、位置）。</summary>
        private void LoadSetting()
        {
            DisParameter.ParameterType.Read(this);
        }

        /// <summary>清空程序的全部步骤（先记撤消）。</summary>
        private void ClearNode(DisTreeListView treeView)
        {
            // Only the children of the root are removed. The root node Nodes[0] stays and must
            // exist.
            add_undo(treeView);
            treeView.Nodes[0].Nodes.Clear();
        }

        /// <summary>
        /// 程序动作（工具栏）：1 运行（先存库）、2 暂停、3 继续、4 停止、5 检查程序、6 刷新预览、7 存库、8 重读。
        /// </summary>
        private void ProgramAction1()
        {
            // If Write_db throws, Run is never reached.
            Write_db();
            Dis.Run();
        }

        private void ProgramAction2()
        {
            Dis.Pause();
        }

        private void ProgramAction3()
        {
            Dis.Resume();
        }

        private void ProgramAction4()
        {
            Dis.Stop();
        }

        private void ProgramAction5()
        {
            List<object> commands = new List<object>();
            foreach (TreeListNode node in treeView1.Nodes[0].Nodes)
            {
                // Disabled steps stay in the array as null entries instead of being dropped, so
                // each entry's index equals the step's position in the tree.
                commands.Add(node.Enabled ? Dispensing.GetObject(node, Dis) : null);
            }
            string message = "";
            if (CheckCommands(true, commands.ToArray(), ref message))
            {
                // The colour is reset on success because a failed check leaves the label red.
                toolStripStatusLabel3.ForeColor = IxroNix.Control.Main.BaseTheme.FormForeColor;
                toolStripStatusLabel3.Text = "OK";
            }
            else
            {
                toolStripStatusLabel3.ForeColor = System.Drawing.Color.Red;
                toolStripStatusLabel3.Text = message;
            }
        }

        private void ProgramAction6()
        {
            UpdataViewModel(View3D);
        }

        private void ProgramAction7()
        {
            Write_db();
        }

        private void ProgramAction8()
        {
            Read_db();
        }

        // 批量修改按指令类型选取步骤（TagCondition）与步骤下的点位节点（TagTypeCondition）。
        private bool Is<T>(TreeListNode node) => Dispensing.GetObject(node, Dis) is T;
        private bool TagCondition1(TreeListNode node) => Is<Dispensing.DJ_Move>(node);
        private bool TagCondition2(TreeListNode node) => Is<Dispensing.DJ_Start>(node);
        private bool TagCondition3(TreeListNode node) => Is<Dispensing.DJ_Arc_Cen>(node);
        private bool TagCondition4(TreeListNode node) => Is<Dispensing.DJ_Lines>(node);
        private bool TagCondition5(TreeListNode node) => Is<Dispensing.DJ_Curve>(node);
        private bool TagCondition11(TreeListNode node) => Is<Dispensing.DJ_Altimetry>(node);
        private bool TagCondition13(TreeListNode node) => Is<Dispensing.DJ_Actuate>(node);
        private bool TagCondition14(TreeListNode node) => Is<Dispensing.DJ_Line>(node);
        private bool TagCondition15(TreeListNode node) => Is<Dispensing.DJ_Dot>(node);
        private bool TagCondition16(TreeListNode node) => Is<Dispensing.DJ_GroupLine>(node);
        private bool TagCondition17(TreeListNode node) => Is<Dispensing.DJ_Arc_Pass>(node);
        private bool TagCondition18(TreeListNode node) => Is<Dispensing.DJ_Vision>(node);
        private bool TagCondition19(TreeListNode node) => Is<Dispensing.DJ_AOI>(node);
        /// <summary>
        /// Names are compared with ==, which is exact and case-sensitive.
        /// </summary>
        private static bool TagTypeCondition1(TreeListNode node) => node.Name == "CEN";
        private static bool TagTypeCondition3(TreeListNode node) => node.Name == IxroNix.Data.Model.Param.Speed;
        private static bool TagTypeCondition5(TreeListNode node) => node.OperType == MyTreeListView.OperationType.Dots;
        private static bool TagTypeCondition6(TreeListNode node) => node.Name == "Pass";
        private static bool TagTypeCondition10(TreeListNode node) => node.Name == "Start";
        /// <summary>
        /// Conditions 11, 13 and 15 match the same nodes as condition 5.
        /// </summary>
        private static bool TagTypeCondition11(TreeListNode node) => TagTypeCondition5(node);
        private static bool TagTypeCondition12(TreeListNode node) => node.Name == "End";
        private static bool TagTypeCondition13(TreeListNode node) => TagTypeCondition5(node);
        private static bool TagTypeCondition15(TreeListNode node) => TagTypeCondition5(node);
    }
}
