using BaseStructure = IxroNix.Data.Main.BaseStructure;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroNix.DispensingEx;
using static IxroNix.Control.Main.Language;
using IxroNix.Control.Forms;
using IxroNix.Control.Control;
using static IxroNix.Data.PLC;
using IxroNix.Data.Main;
using static IxroNix.Dispensing.Dis.Dispensing;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.DisArc
{
    /// <summary>
    ///     圆弧点胶类
    /// </summary>
    public partial class DispensingArc : DispensingArcEx
    {

        #region 枚举

        /// <summary>
        /// None (0) is the default for an unset path end.
        /// </summary>
        public enum EndObj_Type
        {
            None = 0,
            /// <summary>
            ///     胶阀停点
            /// </summary>
            Dot = 1,
            /// <summary>
            ///     直线
            /// </summary>
            Line = 2,

            /// <summary>
            ///     圆弧
            /// </summary>
            Arc = 3,

            /// <summary>
            ///     中心圆弧
            /// </summary>
            ArcCen = 4,

            /// <summary>
            ///     曲线
            /// </summary>
            Curve = 5
        }

        /// <summary>
        /// 运动模式
        /// 控制胶阀Z/C/CZ运动
        /// </summary>
        public enum MoveMode
        {
            /// <summary>
            /// Z模式
            /// </summary>
            Z,
            /// <summary>
            /// C模式
            /// </summary>
            C,
            /// <summary>
            /// CZ模式
            /// </summary>
            CZ,
            /// <summary>
            /// XYZ模式
            /// 图像拍照等
            ///　XYZ定位
            ///　CA计算
            /// </summary>
            XYZCA,
        }

        #endregion

        #region 委托

        /// <summary>
        /// Handlers return a height measurement for the given angle and tolerance; IsThkMeas
        /// selects the thickness measurement variant.
        /// </summary>
        public delegate AltimetryStatic GetAltimetryEventHandler(DispensingArc Dis, bool IsThkMeas, double Angle, double Tolerance);
        public delegate void MoveOffsetChangeEventHandler(DispensingArc Dis);
        public delegate void MarkChangeEventHandler(DispensingArc Dis, int CurMark);
        public delegate void DisStartEventHandler(DispensingArc Dis);
        public delegate void DisCompleteEventHandler(DispensingArc Dis, DJ_ALM ALM_Code);
        public delegate void PathChangeEventHandler(DispensingArc Dis);

        #endregion

        #region 结构
        /// <summary>
        /// 执行来料补偿的D胶阀程序
        /// </summary>
        public partial struct DJ_Action
        {
            /// <summary>
            /// 将自身添加到TreeListView节点中
            /// </summary>
            public TreeListNode ToNode(DispensingArc Dis)
            {
                // Builds the command node; its Num child is bounded to 0..Action.Count-1, so Num
                // always selects an existing action when edited through the tree.
                TreeListNode Node = new TreeListNode(Root, string.Format("{0}{1}{2}", Conversion.MessageLine(101924) + CmdMessages.String[8] + Conversion.MessageLine(31800), DisLanguage.NumMessage.String /*Num*/ + Conversion.MessageLine(104498), Num),
                    MyTreeListView.OperationType.None)
                {
                    ImageIndex = 8,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                };

                // The upper bound is Action.Count - 1, which becomes -1 when no actions exist.
                Node.Nodes.Add(new TreeListNode("Num", "Num", Num, 0, Dis.Action.Count - 1, 0, ""));

                // Actions without parameters get no Data subtree; the node then holds only the Num
                // child.
                if (Dis.Action[Num].Data != null)
                {
                    TreeListNode N = new TreeListNode("Data", DisLanguage.DataMessage.String/*Data*/,
                        MyTreeListView.OperationType.None) { IsNotData = true };

                    // The child nodes are copies of the action's nodes, so each step keeps its own
                    // values.
                    N.Nodes.AddRange(Dis.Action[Num].Nodes.ConvertAll(n => (TreeListNode)n.Clone()));

                    // Data is filled from the action's default values only the first time; after
                    // that the step keeps its own edited values even if defaults change.
                    if (Data == null)
                    {
                        Data = new double[Dis.Action[Num].Data.Length];
                        for (int j = 0; j < Dis.Action[Num].Data.Length; j++)
                            Data[j] = Dis.Action[Num].Data[j].DefaultValue;
                    }

                    // Assumes Data and the action's Nodes list are at least as long as the
                    // action's Data array; a shorter array from an earlier action would throw
                    // here.
                    for (int j = 0; j < Dis.Action[Num].Data.Length; j++)
                        N.Nodes[j].Value = Data[j];

                    Node.Nodes.Add(N);
                }
                return Node;
            }
            /// <summary>
            /// Resets the selected action to the first one; Data is left untouched.
            /// </summary>
            public void Init(DispensingArc Dis)
            {
                Num = 0;
            }
            /// <summary>
            /// 获取执行脚本
            /// </summary>
            internal bool GetAction(int a, DispensingArc Dis)
            {
                // Returns false when Num is negative, no actions are defined or Num is at or above
                // their count, so the caller can skip this step.
                if (Num >= 0 && Dis.Action.Count > 0 && Num < Dis.Action.Count)
                {
                    // Records which action slot a was mapped to before the action's flag is reset.
                    Dis.OldAction[a] = Num;
                    Dis.Action[Num].Flag = IxroNix.Dispensing.Dis.Dispensing.State.无效;
                    // Copies the step's stored parameters into the selected action Num.
                    if (Dis.Action[Num].Data != null)
                        for (int j = 0; j < Dis.Action[Num].Data.Length; j++)
                            Dis.Action[Num].Data[j].Value = Data[j];

                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 模型数据
        /// 工具栏中提供编辑
        /// </summary>
        public struct My_Default
        {
            /// <summary>
            /// R_Offset is a per-model XY offset array edited from the toolbar.
            /// </summary>
            public BaseStructure.XYPosition[] R_Offset;
            /// <summary>
            /// 高度是否限制，如果限制超出此值对边飞边点胶
            /// </summary>
            public double Altimetry_limit;

            /// <summary>
            /// 点胶延长值
            /// </summary>
            public double Extend;
            /// <summary>
            /// 点胶速度(点击"开始"时重新赋值)
            /// </summary>
            public double DispensingVel;
        }

        /// <summary>
        /// 指令标题的前缀（与 DJ_Init、DJ_Action 标题的前缀为同一隐藏文本）
        /// </summary>
        internal static class Cmd
        {
            internal static readonly string DJ = Conversion.MessageLine(101924);
        }

        #endregion
        /// <summary>
        /// Values are fixed at 0, 1 and 2; keep them stable if they are stored or sent as numbers.
        /// </summary>
        public enum LightSelect
        {
            全开 = 0,
            只背光 = 1,

            只同轴 = 2,
        }

    }
}
