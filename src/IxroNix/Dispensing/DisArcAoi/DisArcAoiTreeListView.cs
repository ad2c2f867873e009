/*
 * A tree-list editor for dispensing arc and AOI parameters that changes node values when a row is
 * double-clicked. The click handler first checks the user's level, then picks an input pad by the
 * node's value type: a numeric pad for numbers, a direct toggle for booleans, a list pad for int
 * values that have enum terms, and a text pad for strings. A numeric edit to the array row or
 * column count rebuilds the sibling mask and position arrays. A numeric edit to a segment's name
 * index swaps in the matching AOI or Action child nodes. Every accepted edit refreshes the row,
 * writes a log line with the node's path and its old and new values, and raises
 * OnNodeValueChanged.
 */
using BrightIdeasSoftware;
using Garretor.Motion.TrajectoryPlannings;
using Garretor.Repository;
using IxroNix.Control.Forms;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxroNix.Dispensing.DisArcAoi
{
    /// <summary>
    /// 正在使用的表格
    /// </summary>
    public class DisArcAoiTreeListView : MyTreeListView
    {
        /// <summary>
        /// The source of the AOI and Action entries; a name-index node's int value picks an entry
        /// from these, and that entry's child nodes are shown beneath the segment.
        /// </summary>
        internal DispensingArcAoi Data;
        /// <summary>
        /// The owning editor, which supplies the user level that data edits require (UserDJ) and
        /// SaveUndo, which is called before numeric, boolean and enum edits change a value.
        /// </summary>
        public DisArcAoiEdit DisEdit;

        /// <summary>
        /// Routes the base view's click and format events to the private handlers below, so editing
        /// needs no setup beyond assigning Data and DisEdit.
        /// </summary>
        public DisArcAoiTreeListView()
        {
            base.CellClick += CellClick;
            base.FormatRow += FormatRow;
            base.FormatCell += FormatCell;
        }

        /// <summary>
        /// Greys out command rows whose Enabled flag is false. SelectedForeColor is a single
        /// property for the whole view, so each command row that is formatted overwrites it.
        /// </summary>
        private void FormatRow(object sender, FormatRowEventArgs e)
        {
            TreeListNode node = (TreeListNode)e.Item.RowObject;
            if (node.IsCommand)
            {
                if (node.Enabled)
                {
                    this.SelectedForeColor = this.ForeColor;
                    e.Item.ForeColor = this.ForeColor;
                }
                else
                {
                    this.SelectedForeColor = Color.DarkGray;
                    e.Item.ForeColor = Color.DarkGray;
                }
            }
        }
        private void FormatCell(object sender, FormatCellEventArgs e)
        {
            
        }
        /// <summary>
        /// 参数单元格点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据</param>
        private void CellClick(object sender, CellClickEventArgs e)
        {
            // Only a double-click on a real row starts an edit; single clicks and clicks on empty
            // space are ignored.
            if (e.ClickCount < 2 ||  e.Item == null || e.Item.RowObject == null)
            {
                return;
            }
            TreeListNode node = (TreeListNode)e.Item.RowObject;

            // Nodes marked IsNotData skip the level check; any other node needs a PLC user level
            // of at least DisEdit.UserDJ.
            if (IxroNix.Data.PLC.User < DisEdit.UserDJ && !node.IsNotData)//判断权限（不是数据段，且权限不够）
            {
                IxroNix.Control.Main.Language.MessageBox.Show(this.FindForm(), new IxroNix.Control.Main.Language.Message("权限不够", "提示", "您当前的权限不足，无法修改参数值"), MessageBoxButtons.OK);
                return;
            }
            double newValue;

            // int also matches here, so an int reaches the enum branch further down only when it
            // has enum terms and this block does nothing. A number of another type that has enum
            // terms matches no branch and cannot be edited.
            if (node.Value is double || node.Value is float ||
                node.Value is int || node.Value is uint ||
                node.Value is short || node.Value is ushort ||
                node.Value is sbyte || node.Value is byte)//数值类型
            {
                if (node.Enumterm == null)//枚举类型不变动
                {
                    // NumPad is shared through Base, so its position, limits, decimals and
                    // starting value are all set here before each use.
                    Base.NumPad.InputControl = this;
                    Base.NumPad.InputControlOffset = e.Item.Bounds.Location;
                    Base.NumPad.CauseEN = Base.CauseEN;
                    Base.NumPad.MAX = node.Maximum;//设置上下限
                    Base.NumPad.MIN = node.Minimum;
                    Base.NumPad.AddrMaxMin = -2;//避免无效数值
                    Base.NumPad.Float_Num = node.DecimalPlaces;//设置保留小数点
                    Base.NumPad.MaxDifferent = 0;
                    object value = node.Value;
                    // Floating values are shown as they are. Integer values are stored scaled, so
                    // they are divided by 10^DecimalPlaces for display: a short 1250 with
                    // DecimalPlaces 2 shows as 12.5.
                    if (value is double)
                    {
                        double temp = (double)value;
                        Base.NumPad.SourceValue = Math.Round(temp, node.DecimalPlaces);
                    }
                    else if (value is float)
                    {
                        float temp = (float)value;
                        Base.NumPad.SourceValue = Math.Round(temp, node.DecimalPlaces);
                    }
                    else if (value is long)
                    {
                        long temp = (long)value;
                        Base.NumPad.SourceValue = Math.Round(temp / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);
                    }
                    else if (value is ulong)
                    {
                        ulong temp = (ulong)value;
                        Base.NumPad.SourceValue = Math.Round(temp / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);
                    }
                    else if (value is Int32)
                    {
                        Int32 temp = (Int32)value;
                        Base.NumPad.SourceValue = Math.Round(temp / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);
                    }
                    else if (value is uint)
                    {
                        uint temp = (uint)value;
                        Base.NumPad.SourceValue = Math.Round(temp / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);
                    }
                    else if (value is short)
                    {
                        short temp = (short)value;
                        Base.NumPad.SourceValue = Math.Round(temp / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);
                    }
                    else if (value is ushort)
                    {
                        ushort temp = (ushort)value;
                        Base.NumPad.SourceValue = Math.Round(temp / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);

                    }
                    else if (value is sbyte)
                    {
                        sbyte temp = (sbyte)value;
                        Base.NumPad.SourceValue = Math.Round(temp / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);
                    }
                    else if (value is byte)
                    {
                        byte temp = (byte)value;
                        Base.NumPad.SourceValue = Math.Round(temp / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);

                    }

                    // Cancelling the pad leaves the node unchanged, takes no undo snapshot and
                    // writes no log line.
                    if (Base.NumPad.ShowDialog(this.FindForm()) == DialogResult.OK)//成功获取到值
                    {
                        // The undo snapshot is taken after OK but before the node changes, so undo
                        // brings back the value from before the edit.
                        DisEdit.SaveUndo(this);
                        newValue = Base.NumPad.NumOutput;
                        // The new value is scaled back into the node's own type. With
                        // DecimalPlaces 2, entering 12.5 stores 1250. Integer types are rounded,
                        // and the stored type never changes.
                        if (node.Value is double)
                        {
                            node.Value = (double)newValue;
                        }
                        else if (node.Value is float)
                        {
                            node.Value = (float)newValue;
                        }
                        else if (node.Value is long)
                        {
                            node.Value = (long)Math.Round(newValue * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is ulong)
                        {
                            node.Value = (ulong)Math.Round(newValue * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is int)
                        {
                            node.Value = (int)Math.Round(newValue * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is uint)
                        {
                            node.Value = (uint)Math.Round(newValue * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is short)
                        {
                            node.Value = (short)Math.Round(newValue * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is ushort)
                        {
                            node.Value = (ushort)Math.Round(newValue * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is sbyte)
                        {
                            node.Value = (sbyte)Math.Round(newValue * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is byte)
                        {
                            node.Value = (byte)Math.Round(newValue * (Math.Pow(10, node.DecimalPlaces)));
                        }

                        string name = node.Name;
                        // The starting value given to the pad is read back here and used as the
                        // old value in the log line.
                        double onewValue = Base.NumPad.SourceValue;
                        // The parent name is checked as well as the node name, so the same field
                        // name elsewhere in the tree does not trigger a rebuild. The (int) unbox
                        // needs the count node to hold an int.
                        if (node.Name == "AOI阵列行数" && node.Parent.Name == "阵列")
                        {
                            int count = (int)node.Value;
                            // The first two siblings are read by position: Nodes[1] holds the
                            // bool[,] mask and Nodes[2] the XYZ[,] positions, so the child order
                            // under the array node must not change.
                            int axis1Count = ((bool[,])node.Parent.Nodes[1].Value).GetLength(1);
                            // The mask is rebuilt from scratch at the new size with every cell
                            // true, so cells that were cleared before are reset. For example, 3
                            // rows with 4 columns gives a 3x4 mask that is all true.
                            bool[,] bools = new bool[count, axis1Count];
                            for (int axis0 = 0; axis0 < count; axis0++)
                            {
                                for (int axis1 = 0; axis1 < axis1Count; axis1++)
                                {
                                    bools[axis0, axis1] = true;
                                }
                            }
                            node.Parent.Nodes[1].Value = bools;
                            RefreshObject(node.Parent.Nodes[1]);
                            // A new position array of the same shape replaces the old one, so all
                            // taught positions are dropped whenever the row count changes.
                            node.Parent.Nodes[2].Value = new TrajectoryPlanning.XYZ[count, axis1Count];
                            RefreshObject(node.Parent.Nodes[2]);
                        }
                        else if (node.Name == "AOI阵列列数" && node.Parent.Name == "阵列")
                        {

                            // Same as the row case, but the existing row count is kept and the
                            // column count comes from the edited value.
                            int axis0Count = ((bool[,])node.Parent.Nodes[1].Value).GetLength(0);
                            int count = (int)node.Value;
                            bool[,] bools = new bool[axis0Count, count];
                            for (int axis0 = 0; axis0 < axis0Count; axis0++)
                            {
                                for (int axis1 = 0; axis1 < count; axis1++)
                                {
                                    bools[axis0, axis1] = true;
                                }
                            }
                            node.Parent.Nodes[1].Value = bools;
                            RefreshObject(node.Parent.Nodes[1]);
                            node.Parent.Nodes[2].Value = new TrajectoryPlanning.XYZ[axis0Count, count];
                            RefreshObject(node.Parent.Nodes[2]);

                        }
                        else if (node.Name == "名称1段" && node.Parent.Name == "点胶一段")
                        {
                            // The segment's child named CommonData.No holds the selected AOI
                            // entry's nodes. The value is used as an index into Data.AOI, so it
                            // must lie within that list.
                            int index = node.Parent.Nodes.FindIndex(ex => ex.Name == CommonData.No);
                            if (index < 0 && Data.AOI[(int)node.Value].Data != null)
                            {
                                // The new child is marked IsNotData so that editing its contents
                                // skips the level check. It takes the entry's own node objects,
                                // because ToArray copies only the references.
                                TreeListNode newnode = new TreeListNode(CommonData.No, DisLanguage.DataMessage.String) { IsNotData = true };
                                newnode.Nodes.AddRange(Data.AOI[(int)node.Value].Nodes.ToArray());
                                node.Parent.Nodes.Add(newnode);
                            }
                            else if (index >= 0)
                            {
                                // If the child already exists, it is refilled from the newly
                                // selected entry, or removed when that entry has no Data.
                                TreeListNode newnode = node.Parent.Nodes[index];
                                if (Data.AOI[(int)node.Value].Data != null)
                                {
                                    node.Parent.Nodes[newnode.Index].Nodes.Clear();
                                    node.Parent.Nodes[newnode.Index].Nodes.AddRange(Data.AOI[(int)node.Value].Nodes.ToArray());
                                }
                                else
                                {
                                    node.Parent.Nodes.Remove(newnode);
                                }
                            }
                            // The parent is refreshed because a child may have been added,
                            // replaced or removed.
                            RefreshObject(node.Parent);
                        }
                        else if (node.Name == "名称1段" && node.Parent.Name == "AOI动作")
                        {
                            // Works like the AOI segment case above, but takes its nodes from
                            // Data.Action.
                            int index = node.Parent.Nodes.FindIndex(ex => ex.Name == CommonData.No);
                            if (index < 0 && Data.Action[(int)node.Value].Data != null)
                            {
                                TreeListNode newnode = new TreeListNode(CommonData.No, DisLanguage.DataMessage.String) { IsNotData = true };
                                newnode.Nodes.AddRange(Data.Action[(int)node.Value].Nodes.ToArray());
                                node.Parent.Nodes.Add(newnode);
                            }
                            else if (index >= 0)
                            {
                                TreeListNode newnode = node.Parent.Nodes[index];
                                if (Data.Action[(int)node.Value].Data != null)
                                {
                                    node.Parent.Nodes[newnode.Index].Nodes.Clear();
                                    node.Parent.Nodes[newnode.Index].Nodes.AddRange(Data.Action[(int)node.Value].Nodes.ToArray());
                                }
                                else
                                {
                                    node.Parent.Nodes.Remove(newnode);
                                }
                            }
                            RefreshObject(node.Parent);
                        }
                        RefreshObject(node);

                        // Builds the path for the log from the node's ancestors, starting with the
                        // bracketed index of the level-1 ancestor. A level-2 node "X" under "B" at
                        // index 1 under "A" gives "[1]A->B->X". Nodes at other levels are logged
                        // by name alone.
                        switch (node.Level)
                        {
                            case 2: name = "[" + node.Parent.Index + "]" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                            case 3: name = "[" + node.Parent.Parent.Index + "]" + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                            case 4: name = "[" + node.Parent.Parent.Parent.Index + "]" + node.Parent.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                        }
                        // Both values are formatted with the node's decimal places, and the new
                        // value is the raw pad output, not the scaled stored number. With
                        // DecimalPlaces 2 the tail reads like "12.30->12.50".
                        string s = Base.LoginName + ":" + LogName + ":" + name + ":" + Base.NumPad.CauseString + ":" + onewValue.ToString("F" + node.DecimalPlaces) + "->" + newValue.ToString("F" + node.DecimalPlaces);
                        Base.AddLog(s);

                        // Listeners are told only after the value, any dependent nodes and the log
                        // are all updated.
                        this.OnNodeValueChanged(node);
                    }
                    return;
                }
            }
            // A boolean without enum terms flips at once on a double-click, with no dialog; one
            // that has enum terms cannot be changed here.
            if (node.Value is bool)
            {
                bool value = (bool)node.Value;
                if (node.Enumterm == null)//枚举类型不变动
                {
                    DisEdit.SaveUndo(this);
                    // This branch uses node.Text for the logged name, where the numeric and string
                    // branches use node.Name.
                    string name = node.Text;
                    bool boolvalue = value;
                    node.Value = !value;
                    RefreshObject(node);

                    switch (node.Level)
                    {
                        case 2: name = "[" + node.Parent.Index + "]" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                        case 3: name = "[" + node.Parent.Parent.Index + "]" + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                        case 4: name = "[" + node.Parent.Parent.Parent.Index + "]" + node.Parent.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                    }

                    // The log line takes its cause text from TypePad, even though no dialog was
                    // shown.
                    Base.AddLog(string.Format("{0}:{1}:{2}:{3}:{4}->{5}", Base.LoginName, LogName, name, Base.TypePad.CauseString, boolvalue, node.Value));
                    this.OnNodeValueChanged(node);
                }
                return;
            }
            if (node.Value is int)
            {
                int value = (int)node.Value;
                // Only an int with enum terms gets here, since the numeric block handles the
                // others. The stored int is an index into Enumterm and must be in range to
                // preselect the current item.
                if (node.Enumterm != null && node.Enumterm.Length > 0)
                {
                    Base.TypePad.InputControl = this;
                    Base.TypePad.InputControlOffset = e.Item.Bounds.Location;
                    Base.TypePad.CauseEN = Base.CauseEN;
                    Base.TypePad.SetItems(node.Enumterm, node.Enumterm[value]);
                    if (Base.TypePad.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // Choices are compared by their text, so picking the current item again
                        // takes no undo snapshot, writes no log and raises no event.
                        if (node.Enumterm[value] != Base.TypePad.ReturnString)//如果值变化了
                        {
                            DisEdit.SaveUndo(this);
                            string name = node.Text;
                            string oldValue = node.Enumterm[value];//存储起来不然会变
                            // If the terms contain duplicate strings, IndexOf returns the first
                            // match, so a later duplicate can never be stored.
                            int intNewValue = Array.IndexOf(node.Enumterm, Base.TypePad.ReturnString);//存储枚举值
                            node.Value = intNewValue;//将值载入
                            RefreshObject(node);

                            switch (node.Level)
                            {
                                case 2: name = "[" + node.Parent.Index + "]" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                                case 3: name = "[" + node.Parent.Parent.Index + "]" + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                                case 4: name = "[" + node.Parent.Parent.Parent.Index + "]" + node.Parent.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                            }
                            Base.AddLog(Base.LoginName + ":" + LogName + ":" + name + ":" + Base.TypePad.CauseString + ":" + oldValue + "->" + Base.TypePad.ReturnString);
                            this.OnNodeValueChanged(node);

                        }
                    }
                }
                return;
            }
            // A string is replaced by the text pad's output on OK; the log uses the pad's
            // SourceValue as the old value.
            if (node.Value is string)
            {
                string value = (string)node.Value;
                Base.StrKeyPad.InputControl = this;
                Base.StrKeyPad.InputControlOffset = e.Item.Bounds.Location;
                Base.StrKeyPad.SourceValue = (string)value;
                if (Base.StrKeyPad.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    node.Value = Base.StrKeyPad.StrOutput;
                    RefreshObject(node);
                 


                    string name = node.Name;
                    switch (node.Level)
                    {
                        case 2: name = "[" + node.Parent.Index + "]" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                        case 3: name = "[" + node.Parent.Parent.Index + "]" + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                        case 4: name = "[" + node.Parent.Parent.Parent.Index + "]" + node.Parent.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name; break;
                    }
                    // The cause text in this log line comes from NumPad, not from the text pad.
                    Base.AddLog(Base.LoginName + ":" + LogName + ":" + name + ":" + Base.NumPad.CauseString + ":" + Base.StrKeyPad.SourceValue + "->" + Base.StrKeyPad.StrOutput);
                    this.OnNodeValueChanged(node);

                }
                return;
            }
        }
    }
}
