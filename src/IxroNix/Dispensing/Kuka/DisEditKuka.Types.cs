/*
 * Nested helper types and small handlers for the robot dispensing edit control. The two move
 * handlers act only when exactly one tree item is selected with a valid index. They then set the
 * robot's target point from that instruction. RefreshFromDatabase reloads data only while the
 * dispensing form is open, and sets the update flag either way. The matcher classes hold one array
 * or follow entry, so their methods can serve as predicates for searching arrays by number.
 */
using IxroNix.Data.Main.BaseStructure;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        private struct PositionPair
        {
            public XYPosition First;

            public XYPosition Second;
        }

        public enum DirType : ushort
        {
            上,
            下,
            左,
            右
        }

        public delegate bool Work();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshFromDatabase()
        {
            // Read_db runs only when the form reference exists and a form with that name is still
            // among the open forms.
            if (Dis.DisForm != null && Application.OpenForms[Dis.DisForm.Name] != null)
            {
                Read_db();
            }
            // This flag is set even when no reload happened.
            Dis.UpDate = true;
        }

        public delegate void CopyToDisEventHandler(DisEditKuka Control, int CopyNum, int EditNum);

        /// <summary>
        /// 机器人移到所选指令的第一个点位（多段线、曲线取首点）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnMove1st_Click(DisTreeListViewKuka tree)
        {
            // If there is no single selection or the index is negative, the robot target stays
            // unchanged.
            if (tree.SelectedObjects.Count != 1 || SelectionPosition < 0)
            {
                return;
            }
            // The instruction is looked up among the children of the first root node, at
            // SelectionPosition.
            object obj = DispensingKuka.GetObject(tree.Nodes[0].Nodes[SelectionPosition], Dis);
            // A line instruction with at least one point sends the robot to its first point as
            // stored.
            if (obj is DispensingKuka.DJ_Lines lines && lines.Position.Count > 0)
            {
                Dis.Robot.R_Point = lines.Position[0];
            }
            else if (obj is DispensingKuka.DJ_Curve curve && curve.Position.Count > 0)
            {
                // Curve points are converted with ToPosition before assignment.
                Dis.Robot.R_Point = curve.Position[0].ToPosition();
            }
            else
            {
                // An empty point list or any other instruction type falls back to GetPosition, the
                // same point that move-to-last uses.
                Dis.Robot.R_Point = GetPosition(SelectionPosition);
            }
        }

        /// <summary>
        /// 机器人移到所选指令的最后一个点位
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnMoveLast_Click(DisTreeListViewKuka tree)
        {
            if (tree.SelectedObjects.Count == 1 && SelectionPosition >= 0)
            {
                Dis.Robot.R_Point = GetPosition(SelectionPosition);
            }
        }

        /// <summary>
        /// 预览时刷新开关：为 false 时选中、拖动与计时器都不重画
        /// </summary>
        private bool refreshEnabled;

        /// <summary>
        /// 剪切/复制的指令节点
        /// </summary>
        private readonly List<TreeListNode> clipboardNodes = new List<TreeListNode>();

        /// <summary>
        /// 按编号找阵列
        /// </summary>
        private sealed class ArrayMatcher
        {
            public DispensingKuka.DJ_Array Array;

            /// <summary>
            /// Only Num is compared, and Array must be assigned before this is called.
            /// </summary>
            public bool IsSameArray(DispensingKuka.DJ_Array a) => a.Num == Array.Num;
        }

        /// <summary>
        /// 阵列跟随：源阵列按 Num，跟随项按 FollowNum
        /// </summary>
        private sealed class ArrayFollowMatcher
        {
            public DispensingKuka.DJ_ArrayFollow Follow;

            /// <summary>
            /// One Follow entry gives two predicates: its Num picks the source array and its
            /// FollowNum picks the array that follows it.
            /// </summary>
            public bool IsSourceArray(DispensingKuka.DJ_Array a) => a.Num == Follow.Num;

            public bool IsFollowArray(DispensingKuka.DJ_Array a) => a.Num == Follow.FollowNum;
        }
    }
}
