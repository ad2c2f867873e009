/*
 * Lets the user edit dispensing-arc parameters in a tree list by double-clicking a row. The editor
 * is picked from the node's value type: a numeric keypad for numbers, a direct toggle for bools, a
 * choice pad for ints with an Enumterm list, a text keypad for strings, and OffsetEditForm for
 * double arrays. Most branches follow the same order: take an undo snapshot through DisEdit, write
 * the new value into the node, refresh the row, log a dotted path with the old and new values,
 * then call OnNodeValueChanged. Some numeric edits also rebuild sibling nodes, either resizing a
 * point grid or syncing an unused-recipe child from Arc.
 */
using System;
using System.Collections.Generic;
using IxroNix.Control.Main;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using IxroNix.Dispensing;
using static Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning;
using IxroNix.Data;
using static IxroNix.Control.Main.Language;
using System.Drawing.Printing;
using Garretor.Motion.TrajectoryPlannings;

#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8604
#pragma warning disable CS0168
namespace IxroNix.Dispensing.DisArc
{
    using Main = IxroNix.Control.Main;

    /// <summary>
    /// Tree list for a DispensingArc. Row colouring comes from FormatRow, and all editing is driven
    /// by double clicks in TreeListView_CellClick.
    /// </summary>
    public class DisArcTreeListView: MyTreeListView
    {
        /// <summary>
        /// Holds the AOI and Action recipe lists, which are indexed by the int value of a
        /// recipe-name node.
        /// </summary>
        internal DispensingArc Arc;
        /// <summary>
        /// Created the first time a double[] node is edited, then reused for later edits.
        /// </summary>
        internal OffsetEditForm OffsetForm;
        /// <summary>
        /// Supplies the UserDJ permission threshold and SaveUndoState, so it must be set before any
        /// cell is double-clicked.
        /// </summary>
        public DisArcEdit DisEdit;

        /// <summary>
        /// Handlers are attached once per instance, so no editing or recolouring happens until the
        /// control exists.
        /// </summary>
        public DisArcTreeListView()
        {
            CellClick += TreeListView_CellClick;
            FormatRow += DisArcTreeListView_FormatRow;
            FormatCell += DisArcTreeListView_FormatCell;
        }

        /// <summary>
        /// Greys out disabled command rows and gives enabled ones the control's own ForeColor.
        /// </summary>
        private void DisArcTreeListView_FormatRow(object? sender, FormatRowEventArgs? e)
        {
            //强制使用SubItem的颜色
            TreeListNode treeListNode = (TreeListNode)e.Item.RowObject;
            // Rows that are not commands keep the list's default formatting.
            if (!treeListNode.IsCommand) return;
            if (treeListNode.Enabled)
            {
                // SelectedForeColor belongs to the whole view, so it is reassigned from whichever
                // command row is being formatted.
                SelectedForeColor = this.ForeColor;
                e.Item.ForeColor = this.ForeColor;
            }
            else
            {
                SelectedForeColor = Color.DarkGray;
                e.Item.ForeColor= Color.DarkGray;
            }
        }
        private void DisArcTreeListView_FormatCell(object? sender, FormatCellEventArgs? e)
        {
        }

        /// <summary>
        /// Opens one editor for the double-clicked node, chosen by the runtime type of its Value.
        /// The order of the else-if tests matters: an int with no Enumterm is handled as a number,
        /// and only an int with Enumterm reaches the choice pad.
        /// </summary>
        private void TreeListView_CellClick(object? sender, CellClickEventArgs? e)
        {
            // Single clicks are ignored, and so are rows with no bound object.
            if (e.ClickCount < 2 || e.Item == null || e.Item.RowObject == null) return;
            TreeListNode treeListNode = (TreeListNode)e.Item.RowObject;
            // Users below DisEdit.UserDJ are refused, but nodes marked IsNotData, such as the
            // unused-recipe nodes built below, stay editable at any level.
            if (IxroNix.Data.PLC.User < DisEdit.UserDJ && !treeListNode.IsNotData)
            {
                IxroNix.Control.Main.Language.MessageBox.Show(this.FindForm(), new IxroNix.Control.Main.Language.Message(Resources_Common.InsufficientPermissions, Resources_Common.ShowName, Resources_Common.InsufficientPermissionsTip_ReferToProcurementManagement, Resources_Common.Cancel, null, Resources_Common.Confirm), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
            // Numeric types that have no Enumterm go to the shared NumPad. An int with a non-null
            // but empty Enumterm matches neither this branch nor the choice-pad branch, so a click
            // on it does nothing.
            if ((treeListNode.Value is double || treeListNode.Value is float || treeListNode.Value is int || treeListNode.Value is uint || treeListNode.Value is short || treeListNode.Value is ushort || treeListNode.Value is sbyte || treeListNode.Value is byte) && treeListNode.Enumterm == null)
            {
                // NumPad is one shared instance, so every field it uses is reassigned here before
                // each show.
                Main.Base.NumPad.InputControl = this;
                Main.Base.NumPad.InputControlOffset = e.Item.Bounds.Location;
                Main.Base.NumPad.CauseEN = Main.Base.CauseEN;
                // The limits come straight from the node's Maximum and Minimum.
                Main.Base.NumPad.MAX = treeListNode.Maximum;
                Main.Base.NumPad.MIN = treeListNode.Minimum;
                Main.Base.NumPad.AddrMaxMin = -2;
                Main.Base.NumPad.Float_Num = treeListNode.DecimalPlaces;
                Main.Base.NumPad.MaxDifferent = 0;
                // Integer values are stored scaled by 10^DecimalPlaces and shown unscaled. For
                // example, int 1234 with DecimalPlaces 2 is shown as 12.34, while doubles and
                // floats are only rounded.
                switch(treeListNode.Value)
                {
                    case double dv: Main.Base.NumPad.SourceValue = Math.Round(dv, treeListNode.DecimalPlaces); break;
                    case float fv: Main.Base.NumPad.SourceValue = Math.Round(fv, treeListNode.DecimalPlaces); break;
                    case long lv: Main.Base.NumPad.SourceValue = Math.Round((double)lv / Math.Pow(10, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces); break;
                    case ulong ulv: Main.Base.NumPad.SourceValue = Math.Round((double)ulv / Math.Pow(10, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces); break;
                    case int iv: Main.Base.NumPad.SourceValue = Math.Round((double)iv / Math.Pow(10, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces); break;
                    case uint uiv: Main.Base.NumPad.SourceValue = Math.Round((double)uiv / Math.Pow(10, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces); break;
                    case short sv: Main.Base.NumPad.SourceValue = Math.Round((double)sv / Math.Pow(10, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces); break;
                    case ushort usv: Main.Base.NumPad.SourceValue = Math.Round((double)usv / Math.Pow(10, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces); break;
                    case sbyte sbv: Main.Base.NumPad.SourceValue = Math.Round((double)sbv / Math.Pow(10, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces); break;
                    case byte bv: Main.Base.NumPad.SourceValue = Math.Round((double)bv / Math.Pow(10, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces); break;
                }
                // Cancelling returns before the undo snapshot, so nothing is recorded or changed.
                if (Main.Base.NumPad.ShowDialog(this.FindForm()) != DialogResult.OK)
                    return;
                // The snapshot is taken before the value is written, so undo returns to the
                // pre-edit state.
                DisEdit.SaveUndoState(this);
                double v = Main.Base.NumPad.NumOutput;
                switch(treeListNode.Value)
                {
                    case double dv: treeListNode.Value = v;break;
                    case float fv: treeListNode.Value = (float)v; break;
                    // The keypad result is scaled back up, rounded to the nearest whole number and
                    // cast. For example, 12.34 with DecimalPlaces 2 becomes 1234.
                    case long lv: treeListNode.Value = (long)Math.Round(v * Math.Pow(10, treeListNode.DecimalPlaces)); break;
                    case ulong ulv: treeListNode.Value = (ulong)Math.Round(v * Math.Pow(10, treeListNode.DecimalPlaces)); break;
                    case int iv: treeListNode.Value = (int)Math.Round(v * Math.Pow(10, treeListNode.DecimalPlaces)); break;
                    case uint uiv: treeListNode.Value = (uint)Math.Round(v * Math.Pow(10, treeListNode.DecimalPlaces)); break;
                    case short sv: treeListNode.Value = (short)Math.Round(v * Math.Pow(10, treeListNode.DecimalPlaces)); break;
                    case ushort usv: treeListNode.Value = (ushort)Math.Round(v * Math.Pow(10, treeListNode.DecimalPlaces)); break;
                    case sbyte sbv: treeListNode.Value = (sbyte)Math.Round(v * Math.Pow(10, treeListNode.DecimalPlaces)); break;
                    case byte bv: treeListNode.Value = (byte)Math.Round(v * Math.Pow(10, treeListNode.DecimalPlaces)); break;
                }
                string logName = treeListNode.Name;
                // SourceValue still holds the unscaled value shown before the edit, and it is used
                // as the old value in the log.
                double lastv = Main.Base.NumPad.SourceValue;
                // Changing the horizontal count rebuilds the siblings of this node. By position,
                // Nodes[1] must hold a bool[,] mask and Nodes[2] an XYZ[,] trajectory, and the
                // first dimension is replaced with the new count.
                if(treeListNode.Name == IxroNix.Data.Resources_Data.XYZPoint水平点位个数 &&(treeListNode.Parent.Name == IxroNix.Data.Resources_Data.出胶片轨迹规划))
                {
                    // The cast unboxes, so this point-count node must hold a boxed int.
                    int cols= (int)treeListNode.Value;
                    int rows = ((bool[,])treeListNode.Parent.Nodes[1].Value).GetLength(1);
                    bool[,] nvalue =new bool[cols,rows];
                    for(int i = 0; i < cols; i++)
                    {
                        for(int j = 0; j < rows; j++)
                        {
                            nvalue[i,j] = true;
                        }
                    }
                    // The old mask is thrown away and every point is re-enabled. For example, a
                    // 3x4 mask edited to 5 horizontal points becomes a 5x4 mask that is all true.
                    treeListNode.Parent.Nodes[1].Value = nvalue;
                    RefreshObject(treeListNode.Parent.Nodes[1]);
                    //点位个数改变后需要同步对应轨迹
                    treeListNode.Parent.Nodes[2].Value = new Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning.XYZ[cols, rows];
                    // The trajectory is replaced by a new array of default XYZ entries with the
                    // same shape as the mask.
                    RefreshObject(treeListNode.Parent.Nodes[2]);
                }
                else if(treeListNode.Name == IxroNix.Data.Resources_Data.XYZPoint竖直点位个数 && (treeListNode.Parent.Name == IxroNix.Data.Resources_Data.出胶片轨迹规划))
                {
                    // The vertical count replaces the second dimension and keeps the first. For
                    // example, a 3x4 mask set to 5 becomes 3x5, and the trajectory becomes
                    // XYZ[3,5].
                    int rows = ((bool[,])treeListNode.Parent.Nodes[1].Value).GetLength(0);
                    int cols = (int)treeListNode.Value;
                    bool[,] nvalue = new bool[rows, cols];
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = 0; j < cols; j++)
                        {
                            nvalue[i, j] = true;
                        }
                    }
                    treeListNode.Parent.Nodes[1].Value = nvalue;
                    RefreshObject(treeListNode.Parent.Nodes[1]);
                    //点位个数改变后需要同步对应轨迹
                    treeListNode.Parent.Nodes[2].Value = new Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning.XYZ[rows, cols];
                    RefreshObject(treeListNode.Parent.Nodes[2]);
                }
                else if(treeListNode.Name == IxroNix.Data.Resources_Data.配方名字 && treeListNode.Parent.Name == IxroNix.Data.Resources_Data.配方列表)
                {
                    // The node's int value indexes Arc.AOI. A sibling with the unused-recipe name,
                    // if one exists, mirrors the children of the selected recipe.
                    int ind = treeListNode.Parent.Nodes.FindIndex(a => a.Name == IxroNix.Dispensing.Resources_Dispensing.不在用的配方);
                    //若下一级不存在不在用的配方，则添加该子节点,用NotData标识
                    if (ind < 0 && Arc.AOI[(int)treeListNode.Value].Data != null)
                    {
                        // IsNotData marks this node as display-only, which also lets it skip the
                        // permission check.
                        TreeListNode all = new TreeListNode(IxroNix.Dispensing.Resources_Dispensing.不在用的配方, DisLanguage.DataMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                        // ToArray copies the list, but the child nodes are the same objects held
                        // by the AOI recipe.
                        all.Nodes.AddRange(Arc.AOI[(int)treeListNode.Value].Nodes.ToArray());
                        treeListNode.Parent.Nodes.Add(all);
                    }
                    else if (ind >= 0)
                    {
                        // An existing mirror node is reused. It is either refilled from the newly
                        // selected recipe or removed when that recipe has no Data.
                        TreeListNode all = treeListNode.Parent.Nodes[ind];
                        //当前选择的配方没有数据，直接删除
                        if (Arc.AOI[(int)treeListNode.Value].Data != null)
                        {
                            treeListNode.Parent.Nodes[all.Index].Nodes.Clear();
                            treeListNode.Parent.Nodes[all.Index].Nodes.AddRange(Arc.AOI[(int)treeListNode.Value].Nodes.ToArray());
                        }
                        else
                        {
                            treeListNode.Parent.Nodes.Remove(all);
                        }
                    }
                    // The parent is refreshed because its child list may have gained or lost a
                    // node.
                    RefreshObject(treeListNode.Parent);
                }
                else if (treeListNode.Name == IxroNix.Data.Resources_Data.配方名字 && treeListNode.Parent.Name == IxroNix.Data.Resources_Data.胶水列表)
                {
                    // Same syncing as the recipe list above, but indexed into Arc.Action for the
                    // glue list.
                    int ind = treeListNode.Parent.Nodes.FindIndex(a => a.Name == IxroNix.Dispensing.Resources_Dispensing.不在用的配方);
                    //若下一级不存在不在用的配方，则添加该子节点,用NotData标识
                    if (ind < 0 && Arc.Action[(int)treeListNode.Value].Data != null)
                    {
                        TreeListNode all = new TreeListNode(IxroNix.Dispensing.Resources_Dispensing.不在用的配方, DisLanguage.DataMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                        all.Nodes.AddRange(Arc.Action[(int)treeListNode.Value].Nodes.ToArray());
                        treeListNode.Parent.Nodes.Add(all);
                    }
                    else if (ind >= 0)
                    {
                        TreeListNode all = treeListNode.Parent.Nodes[ind];
                        //当前选择的配方没有数据，直接删除
                        if (Arc.Action[(int)treeListNode.Value].Data != null)
                        {
                            treeListNode.Parent.Nodes[all.Index].Nodes.Clear();
                            treeListNode.Parent.Nodes[all.Index].Nodes.AddRange(Arc.Action[(int)treeListNode.Value].Nodes.ToArray());
                        }
                        else
                        {
                            treeListNode.Parent.Nodes.Remove(all);
                        }
                    }
                    RefreshObject(treeListNode.Parent);
                }
                // Redraws the edited row with its new value.
                RefreshObject(treeListNode);
                // Builds the log path from the root name down. The index always comes from the
                // ancestor just below the outermost name, and nodes at other levels are logged by
                // name only.
                switch (treeListNode.Level)
                {
                    case 2: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Index) + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                    case 3: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Parent.Index) + "." + treeListNode.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                    case 4: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Parent.Parent.Index) + "." + treeListNode.Parent.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                }
                // Logs the user, LogName, the path, the cause, then the old and new values, each
                // formatted to DecimalPlaces digits.
                Main.Base.AddLog(Main.Base.LoginName + "." + LogName + "." + logName + "." + Main.Base.NumPad.CauseString + "." + lastv.ToString("F" + treeListNode.DecimalPlaces) + Resources_Data.HoverToChange + v.ToString("F" + treeListNode.DecimalPlaces));
                // Called only after the value, any rebuilt siblings and the log entry are in
                // place.
                OnNodeValueChanged(treeListNode);
            }
            else if(treeListNode.Value is bool bv)
            {
                // A bool with no Enumterm flips right away with no dialog, and a bool with
                // Enumterm is left alone.
                if (treeListNode.Enumterm == null)
                {
                    DisEdit.SaveUndoState(this);
                    string logName = treeListNode.Text;
                    // r keeps the pre-toggle value for the log message.
                    var r = bv;
                    treeListNode.Value = !bv;
                    RefreshObject(treeListNode);
                    switch (treeListNode.Level)
                    {
                        case 2: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Index) + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                        case 3: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Parent.Index) + "." + treeListNode.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                        case 4: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Parent.Parent.Index) + "." + treeListNode.Parent.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                    }
                    // Unlike the numeric branch, this message comes from a resource format string
                    // and uses Text rather than Name for the path.
                    Main.Base.AddLog(string.Format(Resources_Data.User_Ln_LogName_Ln_VariableName_Ln_Cause_Ln_原本_改变, Main.Base.LoginName, LogName, logName, Main.Base.TypePad.CauseString, r, treeListNode.Value));
                    OnNodeValueChanged(treeListNode);
                }
            }
            else if(treeListNode.Value is int iv)
            {
                // Enumterm lists the choices, and the int value is the position of the current
                // choice in it.
                if (treeListNode.Enumterm != null && treeListNode.Enumterm.Length > 0)
                {
                    Main.Base.TypePad.InputControl = this;
                    Main.Base.TypePad.InputControlOffset = e.Item.Bounds.Location;
                    Main.Base.TypePad.CauseEN = Main.Base.CauseEN;
                    // The pad opens with the current choice preselected.
                    Main.Base.TypePad.SetItems(treeListNode.Enumterm,treeListNode.Enumterm[iv]);
                    // Cancelling or picking the same text leaves the node untouched, with no undo
                    // snapshot and no log entry.
                    if (Main.Base.TypePad.ShowDialog(this.FindForm()) != DialogResult.OK || treeListNode.Enumterm[iv] == Main.Base.TypePad.ReturnString)
                        return;
                    DisEdit.SaveUndoState(this);
                    string logName = treeListNode.Text;
                    string lastv = treeListNode.Enumterm[iv];
                    // The node keeps the index of the chosen text, not the text itself.
                    // Array.IndexOf gives -1 for text that is not in the list.
                    var newindex = Array.IndexOf(treeListNode.Enumterm, Main.Base.TypePad.ReturnString);
                    treeListNode.Value = newindex;
                    RefreshObject(treeListNode);
                    switch (treeListNode.Level)
                    {
                        case 2: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Index) + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                        case 3: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Parent.Index) + "." + treeListNode.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                        case 4: logName = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Parent.Parent.Index) + "." + treeListNode.Parent.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + logName; break;
                    }
                    // Logs the old and new choices as text, not as indexes.
                    Main.Base.AddLog(
                        Main.Base.LoginName + "." +
                       LogName + "." +
                       logName + "." +
                       Main.Base.TypePad.CauseString + "." +
                       lastv + Resources_Data.HoverToChange + Main.Base.TypePad.ReturnString
                        );
                    OnNodeValueChanged(treeListNode);
                }
            }
            else if (treeListNode.Value is string str)
            {
                // Strings are edited on the shared StrKeyPad, positioned at the clicked row.
                Main.Base.StrKeyPad.InputControl = this;
                Main.Base.StrKeyPad.InputControlOffset = e.Item.Bounds.Location;
                Main.Base.StrKeyPad.SourceValue = str;
                // The node only changes when the pad returns OK.
                if(Main.Base.StrKeyPad.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    treeListNode.Value = Main.Base.StrKeyPad.StrOutput;
                    RefreshObject(treeListNode);
                    string ln = treeListNode.Name;
                    switch (treeListNode.Level)
                    {
                        case 2: ln = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Index) + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + ln; break;
                        case 3: ln = IxroNix.Data.Resources_Data.系统+ "." + (treeListNode.Parent.Parent.Index) + "." + treeListNode.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + ln; break;
                        case 4: ln = IxroNix.Data.Resources_Data.系统 + "." + (treeListNode.Parent.Parent.Parent.Index) + "." + treeListNode.Parent.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Parent.Name + "." + treeListNode.Parent.Parent.Name + "." + treeListNode.Parent.Name + "." + ln; break;
                    }
                    // SourceValue was set to the old text before the dialog opened, so it serves
                    // as the previous value here.
                    Main.Base.AddLog(
                        Main.Base.LoginName + "." +
                        LogName + "." +
                        ln + "." +
                        Main.Base.NumPad.CauseString + "." +
                        Main.Base.StrKeyPad.SourceValue + Resources_Data.HoverToChange + Main.Base.StrKeyPad.StrOutput
                        );
                    OnNodeValueChanged(treeListNode);
                }
            }
            else if (treeListNode.Value is double[] offsets)
            {
                // Z 高度补偿（每 30° 一个值）在 OffsetEditForm 中编辑；复位会换成新数组，所以关闭后写回节点。
                if (OffsetForm == null) OffsetForm = new OffsetEditForm();
                // The form is positioned at the clicked row, like the keypads.
                OffsetForm.InputControl = this;
                OffsetForm.InputControlOffset = e.Item.Bounds.Location;
                // Unlike the other editors, the snapshot is taken before the dialog opens, so one
                // is saved even if nothing gets changed.
                DisEdit.SaveUndoState(this);
                OffsetForm.Z_Offset = offsets;
                // The dialog result is not checked, so Z_Offset is always written back to the node
                // after the form closes.
                OffsetForm.ShowDialog(this.FindForm());
                treeListNode.Value = OffsetForm.Z_Offset;
                RefreshObject(treeListNode);
                // This entry records only who changed which node, with no old or new values.
                Main.Base.AddLog(Main.Base.LoginName + "." + LogName + "." + treeListNode.Name);
                OnNodeValueChanged(treeListNode);
            }
        }
    }
}
#pragma warning restore CS0168
#pragma warning restore CS8604
#pragma warning restore CS8603
#pragma warning restore CS8602
#pragma warning restore CS8600
