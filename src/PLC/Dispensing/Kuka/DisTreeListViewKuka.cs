/*
 * Shows a dispensing program as a tree list and lets the operator edit node values in place. Row
 * formatting colors rows by enabled state and, for the three dispenser command kinds, by the Num
 * of their backing object. A double-click checks the user level, then picks an editor from the
 * node's value type: the shared number, choice or text pad, a bool toggle, or the enable and
 * offset forms. Each accepted edit is written into the node, the row is refreshed, a log line
 * naming the node's path is added, and OnNodeValueChanged is called last.
 */
using BrightIdeasSoftware;
using Garretor.Motion.TrajectoryPlanning;
using PLC.Control.Forms;
using PLC.Control.Main;
using PLC.Dispensing.Dis;
using PLC.Dispensing.Kuka.View;
using System;
using System.Drawing;
using System.Windows.Forms;
using Main = PLC.Control.Main;

namespace PLC.Dispensing.Kuka
{
    /// <summary>
    /// Tree view whose rows are TreeListNode objects. DisEdit is read on every double-click and
    /// owner is used while formatting, so the code that creates the view is expected to set both.
    /// </summary>
    public class DisTreeListViewKuka : MyTreeListView
    {
        /// <summary>
        /// Supplies the user level needed for edits (UserDJ) and the backup run before each change.
        /// It is dereferenced on every double-click, so it must be assigned before the view takes
        /// input.
        /// </summary>
        public DisEditKuka DisEdit;

        /// <summary>
        /// Hooks the ObjectListView events. FormatRow is raised for each row as the list builds or
        /// refreshes it, and CellClick carries the click count used to detect double-clicks.
        /// </summary>
        public DisTreeListViewKuka()
        {
            this.CellClick += DisObjectTree_CellClick;
            this.FormatRow += DisObjectTree_FormatRow;
            this.FormatCell += DisObjectTree_FormatCell;
        }
        /// <summary>
        /// Sets a row's text color in two passes: first by enabled state, then, for the dispenser
        /// commands, by their Num value. The second pass runs later, so its color wins for those
        /// rows.
        /// </summary>
        private void DisObjectTree_FormatRow(object sender, FormatRowEventArgs e)
        {
            var node = (TreeListNode)e.Item.RowObject;

            // Top-level rows keep their default look and skip every rule below.
            if (node.Level == 0)
                return;

            // Only command rows and rows that can be switched on or off are grayed. Other rows
            // keep whatever color they already have.
            if (node.IsCommand || node.CanEnanle)
            {
                if (node.Enabled)
                {
                    // SelectedForeColor belongs to the whole view, not to this row, so every
                    // formatted row overwrites it and the last row formatted decides the selection
                    // text color. Each color is assigned only when it differs from the current
                    // one.
                    if (this.SelectedForeColor != ForeColor)
                        this.SelectedForeColor = ForeColor;
                    if (e.Item.ForeColor != ForeColor)
                        e.Item.ForeColor = ForeColor;
                }
                else
                {
                    if (this.SelectedForeColor != Color.DarkGray)
                        this.SelectedForeColor = Color.DarkGray;
                    if (e.Item.ForeColor != Color.DarkGray)
                        e.Item.ForeColor = Color.DarkGray;
                }
            }

            // The node name picks a per-command color scheme. Names not listed keep the colors
            // from the pass above.
            switch (node.Name)
            {
                case "JDIS":
                    // Disabled rows stay DarkGray from the pass above. Only enabled commands get
                    // the Num-based color.
                    if (node.IsCommand && node.Enabled)
                    {
                        // GetObject resolves the row to its backing object through owner. The
                        // direct cast throws InvalidCastException if that object is not a
                        // DJ_Array.
                        var dj = (DispensingKuka.DJ_Array)DispensingKuka.GetObject(node, owner);
                        var it = e.Item;
                        // Num 0 to 5 map to six fixed colors, and any other value, including
                        // negatives, maps to DimGray; for example, Num 3 gives Yellow. The same
                        // table is repeated for the follow and end commands below, so a change
                        // here must be copied there.
                        switch (dj.Num)
                        {
                            case 0:
                                it.ForeColor = Color.Red;
                                break;
                            case 1:
                                it.ForeColor = Color.Lime;
                                break;
                            case 2:
                                it.ForeColor = Color.YellowGreen;
                                break;
                            case 3:
                                it.ForeColor = Color.Yellow;
                                break;
                            case 4:
                                it.ForeColor = Color.Orange;
                                break;
                            case 5:
                                it.ForeColor = Color.DodgerBlue;
                                break;
                            default:
                                it.ForeColor = Color.DimGray;
                                break;
                        }

                        // The selection color is set to match, so a selected dispenser row keeps
                        // its Num color.
                        SelectedForeColor = e.Item.ForeColor;
                    }

                    break;
                // Same coloring as JDIS, but the backing object must be a DJ_ArrayFollow or the
                // cast throws.
                case "JDIS_Follow":
                    if (node.IsCommand && node.Enabled)
                    {
                        var dj = (DispensingKuka.DJ_ArrayFollow)DispensingKuka.GetObject(node, owner);
                        var it = e.Item;
                        switch (dj.Num)
                        {
                            case 0:
                                it.ForeColor = Color.Red;
                                break;
                            case 1:
                                it.ForeColor = Color.Lime;
                                break;
                            case 2:
                                it.ForeColor = Color.YellowGreen;
                                break;
                            case 3:
                                it.ForeColor = Color.Yellow;
                                break;
                            case 4:
                                it.ForeColor = Color.Orange;
                                break;
                            case 5:
                                it.ForeColor = Color.DodgerBlue;
                                break;
                            default:
                                it.ForeColor = Color.DimGray;
                                break;
                        }

                        SelectedForeColor = e.Item.ForeColor;
                    }

                    break;
                // Same coloring again, with the backing object cast to DJ_ArrayEnd.
                case "JDIS_End":
                    if (node.IsCommand && node.Enabled)
                    {
                        var dj = (DispensingKuka.DJ_ArrayEnd)DispensingKuka.GetObject(node, owner);
                        var it = e.Item;
                        switch (dj.Num)
                        {
                            case 0:
                                it.ForeColor = Color.Red;
                                break;
                            case 1:
                                it.ForeColor = Color.Lime;
                                break;
                            case 2:
                                it.ForeColor = Color.YellowGreen;
                                break;
                            case 3:
                                it.ForeColor = Color.Yellow;
                                break;
                            case 4:
                                it.ForeColor = Color.Orange;
                                break;
                            case 5:
                                it.ForeColor = Color.DodgerBlue;
                                break;
                            default:
                                it.ForeColor = Color.DimGray;
                                break;
                        }

                        SelectedForeColor = e.Item.ForeColor;
                    }

                    break;
                // Enabled ENABLE_SELECT commands get a blue background. The color is written only
                // when it differs.
                case "ENABLE_SELECT":
                    if (node.IsCommand && node.Enabled && e.Item.BackColor != Color.Blue)
                    {
                        e.Item.BackColor = Color.Blue;
                    }

                    break;
            }
        }
        private void DisObjectTree_FormatCell(object sender, FormatCellEventArgs e)
        {

        }

        /// <summary>
        /// Handles every edit in the tree. Only clicks with a count of two or more on a row with an
        /// object proceed, and the editor is chosen by the node's value type in a fixed order.
        /// Numeric values without Enumterm go to the number pad, bools toggle, ints with Enumterm
        /// go to the choice pad, JShieldInformation and OffsetPosition arrays open their forms, and
        /// strings open the text pad. Any other value type is ignored.
        /// </summary>
        private void DisObjectTree_CellClick(object sender, CellClickEventArgs e)
        {
            // The owning form is the parent of every dialog and message box opened below.
            var form = this.FindForm();
            if (e.ClickCount >= 2 && e.Item != null && e.Item.RowObject != null)
            {
                // Users whose level is below DisEdit.UserDJ are stopped on data rows. Rows flagged
                // IsNotData skip this check and go on to the branches below.
                if (PLC.Data.PLC.User < DisEdit.UserDJ && !((TreeListNode)e.Item.RowObject).IsNotData)
                {
                    Main.Language.MessageBox_Show(form,
                                   new Main.Language.Message("System.Info", "Permission denied.", "权限不足", "권한불충분", "Permission denied."),
                                                           System.Windows.Forms.MessageBoxButtons.OK,
                                                           System.Windows.Forms.MessageBoxIcon.None,
                                                           MessageBoxDefaultButton.Button1);
                    return;
                }

                // The number pad takes only values with no Enumterm. An int that carries an
                // Enumterm fails this test and reaches the choice branch further down.
                if ((((TreeListNode)e.Item.RowObject).Value is double || ((TreeListNode)e.Item.RowObject).Value is float
                    || ((TreeListNode)e.Item.RowObject).Value is int || ((TreeListNode)e.Item.RowObject).Value is uint
                    || ((TreeListNode)e.Item.RowObject).Value is short || ((TreeListNode)e.Item.RowObject).Value is ushort
                    || ((TreeListNode)e.Item.RowObject).Value is sbyte || ((TreeListNode)e.Item.RowObject).Value is byte)
                    && ((TreeListNode)e.Item.RowObject).Enumterm == null)
                {
                    // The number pad is one shared instance, so every setting it reads is
                    // overwritten here on each use. InputControl and InputControlOffset are set
                    // from this view and the clicked row's bounds.
                    Main.Base.NumPad.InputControl = this;
                    Main.Base.NumPad.InputControlOffset = e.Item.Bounds.Location;
                    Main.Base.NumPad.CauseEN = Main.Base.CauseEN;
                    // Maximum, Minimum and DecimalPlaces come from the node itself, so each node
                    // carries its own range and precision.
                    Main.Base.NumPad.MAX = ((TreeListNode)e.Item.RowObject).Maximum;
                    Main.Base.NumPad.MIN = ((TreeListNode)e.Item.RowObject).Minimum;
                    Main.Base.NumPad.AddrMaxMin = -2;
                    Main.Base.NumPad.Float_Num = ((TreeListNode)e.Item.RowObject).DecimalPlaces;
                    Main.Base.NumPad.MaxDifferent = 0;
                    // SourceValue is the value handed to the pad. Floating values are only rounded
                    // to DecimalPlaces. Integer values are fixed-point and are first divided by
                    // 10^DecimalPlaces; for example, an int 1235 with DecimalPlaces 2 is shown as
                    // 12.35.
                    if (((TreeListNode)e.Item.RowObject).Value is double)
                    {
                        var value = (double)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round(value, ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is float)
                    {
                        var value = (float)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round(value, ((TreeListNode)e.Item.RowObject).DecimalPlaces);

                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is long)
                    {
                        var value = (long)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round((double)value / Math.Pow(10,
                                ((TreeListNode)e.Item.RowObject).DecimalPlaces), ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is ulong)
                    {
                        var value = (ulong)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round((double)value / Math.Pow(10,
                                ((TreeListNode)e.Item.RowObject).DecimalPlaces), ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is int)
                    {
                        var value = (int)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round((double)value / Math.Pow(10,
                                ((TreeListNode)e.Item.RowObject).DecimalPlaces), ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is uint)
                    {
                        var value = (uint)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round((double)value / Math.Pow(10,
                                ((TreeListNode)e.Item.RowObject).DecimalPlaces), ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is short)
                    {
                        var value = (short)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round((double)value / Math.Pow(10,
                                ((TreeListNode)e.Item.RowObject).DecimalPlaces), ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is ushort)
                    {
                        var value = (ushort)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round((double)value / Math.Pow(10,
                                ((TreeListNode)e.Item.RowObject).DecimalPlaces), ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is sbyte)
                    {
                        var value = (sbyte)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round((double)value / Math.Pow(10,
                                ((TreeListNode)e.Item.RowObject).DecimalPlaces), ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }
                    else if (((TreeListNode)e.Item.RowObject).Value is byte)
                    {
                        var value = (byte)((TreeListNode)e.Item.RowObject).Value;
                        Main.Base.NumPad.SourceValue =
                            Math.Round((double)value / Math.Pow(10,
                                ((TreeListNode)e.Item.RowObject).DecimalPlaces), ((TreeListNode)e.Item.RowObject).DecimalPlaces);
                    }

                    // Only OK applies the edit. On any other result nothing is backed up, written
                    // or logged.
                    if (Main.Base.NumPad.ShowDialog(form) == DialogResult.OK)
                    {
                        // The backup runs before the node changes, so it holds the pre-edit state.
                        this.DisEdit.BackupForShowAndRecover(this);
                        var val = Main.Base.NumPad.NumOutput;
                        // The stored type is kept. Integers are scaled back, so entering 12.35
                        // with DecimalPlaces 2 stores 1235. Any fraction left beyond
                        // DecimalPlaces is rounded to the nearest integer.
                        if (((TreeListNode)e.Item.RowObject).Value is double)
                        {
                            ((TreeListNode)e.Item.RowObject).Value = val;
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is float)
                        {
                            ((TreeListNode)e.Item.RowObject).Value = (float)val;
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is long)
                        {
                            ((TreeListNode)e.Item.RowObject).Value =
                                (long)Math.Round(val * Math.Pow(10, ((TreeListNode)e.Item.RowObject).DecimalPlaces));
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is ulong)
                        {
                            ((TreeListNode)e.Item.RowObject).Value =
                                (ulong)Math.Round(val * Math.Pow(10, ((TreeListNode)e.Item.RowObject).DecimalPlaces));
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is int)
                        {
                            ((TreeListNode)e.Item.RowObject).Value =
                                (int)Math.Round(val * Math.Pow(10, ((TreeListNode)e.Item.RowObject).DecimalPlaces));
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is uint)
                        {
                            ((TreeListNode)e.Item.RowObject).Value =
                                (uint)Math.Round(val * Math.Pow(10, ((TreeListNode)e.Item.RowObject).DecimalPlaces));
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is short)
                        {
                            ((TreeListNode)e.Item.RowObject).Value =
                                (short)Math.Round(val * Math.Pow(10, ((TreeListNode)e.Item.RowObject).DecimalPlaces));
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is ushort)
                        {
                            ((TreeListNode)e.Item.RowObject).Value
                                = (ushort)Math.Round(val * Math.Pow(10, ((TreeListNode)e.Item.RowObject).DecimalPlaces));
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is sbyte)
                        {
                            ((TreeListNode)e.Item.RowObject).Value
                                = (sbyte)Math.Round(val * Math.Pow(10, ((TreeListNode)e.Item.RowObject).DecimalPlaces));
                        }
                        else if (((TreeListNode)e.Item.RowObject).Value is byte)
                        {
                            ((TreeListNode)e.Item.RowObject).Value
                                = (byte)Math.Round(val * Math.Pow(10, ((TreeListNode)e.Item.RowObject).DecimalPlaces));
                        }

                        // The name and the old value are captured for the log. The name is widened
                        // into a path below, and the old value is the one handed to the pad.
                        var numname = ((TreeListNode)e.Item.RowObject).Name;
                        var num1 = Main.Base.NumPad.SourceValue;

                        // AntiStaticDispensers and NDispenser under a JDIS node set the two sizes
                        // of its grids. This relies on the parent's Nodes[1] holding a bool[,]
                        // enable grid and Nodes[2] holding an XYZ[,] offset grid. It also relies
                        // on this node's Value being a boxed int, because the unboxing casts fail
                        // otherwise.
                        if (((TreeListNode)e.Item.RowObject).Name == "AntiStaticDispensers"
                            && ((TreeListNode)e.Item.RowObject).Parent.Name == "JDIS")
                        {
                            // The new count becomes the row count, and the column count is kept.
                            // For example, 3 with an existing 2x4 grid gives a 3x4 grid of true
                            // values and a fresh 3x4 offset grid. Earlier enable flags and offsets
                            // are not carried over.
                            var x = (int)((TreeListNode)e.Item.RowObject).Value;
                            var N = ((bool[,])((TreeListNode)e.Item.RowObject).Parent.Nodes[1].Value)
                                .GetLength(1);

                            // A count of zero gives empty grids.
                            bool[,] enable = new bool[x, N];
                            for (int i = 0; i < x; i++)
                            {
                                for (int j = 0; j < N; j++)
                                {
                                    enable[i, j] = true;
                                }
                            }

                            ((TreeListNode)e.Item.RowObject).Parent.Nodes[1].Value = enable;
                            // Each replaced child is refreshed so the list redraws it with its new
                            // value.
                            this.RefreshObject(((TreeListNode)e.Item.RowObject).Parent.Nodes[1]);

                            ((TreeListNode)e.Item.RowObject).Parent.Nodes[2].Value = new XYZ[x, N];
                            this.RefreshObject(((TreeListNode)e.Item.RowObject).Parent.Nodes[2]);
                        }
                        else if (((TreeListNode)e.Item.RowObject).Name == "NDispenser"
                            && ((TreeListNode)e.Item.RowObject).Parent.Name == "JDIS")
                        {
                            // Here the row count is kept and the new count sets the columns. For
                            // example, 5 with an existing 2x4 grid gives 2x5, again all true, with
                            // new default offsets.
                            var M = ((bool[,])((TreeListNode)e.Item.RowObject).Parent.Nodes[1].Value)
                                .GetLength(0);
                            var x = (int)((TreeListNode)e.Item.RowObject).Value;

                            bool[,] enable = new bool[M, x];
                            for (int i = 0; i < M; i++)
                            {
                                for (int j = 0; j < x; j++)
                                {
                                    enable[i, j] = true;
                                }
                            }

                            ((TreeListNode)e.Item.RowObject).Parent.Nodes[1].Value = enable;
                            this.RefreshObject(((TreeListNode)e.Item.RowObject).Parent.Nodes[1]);

                            ((TreeListNode)e.Item.RowObject).Parent.Nodes[2].Value = new XYZ[M, x];
                            this.RefreshObject(((TreeListNode)e.Item.RowObject).Parent.Nodes[2]);
                        }

                        // The edited row itself is refreshed after its siblings so the list shows
                        // the new number.
                        this.RefreshObject(((TreeListNode)e.Item.RowObject));
                        // Rows at levels 2 to 4 are logged with a path: the index of their level-1
                        // ancestor in brackets, then the names from the level-0 ancestor down. For
                        // example, a level-3 node Speed under Seg, under JDIS at index 4, under
                        // root Prog gives "[4] Prog.JDIS.Seg.Speed". Rows at other levels log the
                        // bare name.
                        switch (((TreeListNode)e.Item.RowObject).Level)
                        {
                            case 2:
                                numname = "[" + ((TreeListNode)e.Item.RowObject).Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + numname;
                                break;
                            case 3:
                                numname = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + numname;
                                break;
                            case 4:
                                numname = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + numname;
                                break;
                        }
                        // The log line joins the login name, LogName, the path, the pad's
                        // CauseString, and the old and new values. Both values are formatted with
                        // DecimalPlaces digits (F2 for 2) and separated by a fixed text.
                        Main.Base.AddLog(Main.Base.LoginName + " " +
                                         LogName + " " + numname + " " +
                                         Main.Base.NumPad.CauseString + " " + num1.ToString("F" + ((TreeListNode)e.Item.RowObject).DecimalPlaces) +
                                         " 改为 " + val.ToString(
                                             "F" + ((TreeListNode)e.Item.RowObject).DecimalPlaces));

                        // Called last, after the write, refresh and log, so anything it triggers
                        // sees the stored value.
                        OnNodeValueChanged(((TreeListNode)e.Item.RowObject));
                    }
                }
                else if (((TreeListNode)e.Item.RowObject).Value is bool)
                {
                    // A bool flips on each double-click without a dialog. A bool that carries an
                    // Enumterm is left untouched.
                    var result = (bool)((TreeListNode)e.Item.RowObject).Value;
                    if (((TreeListNode)e.Item.RowObject).Enumterm == null)
                    {
                        this.DisEdit.BackupForShowAndRecover(this);
                        string oldstr = ((TreeListNode)e.Item.RowObject).Text;
                        // The value before the flip is kept for the log, which prints it as
                        // old=>new.
                        var RightAction = result;
                        ((TreeListNode)e.Item.RowObject).Value = !result;
                        // After the flip, the node and its whole subtree take the new value as
                        // their Enabled state. For example, switching true to false grays the node
                        // and every descendant that is a command or can be enabled.
                        if (((TreeListNode)e.Item.RowObject).Nodes.Count > 0)
                        {
                            foreach (var t in ((TreeListNode)e.Item.RowObject).Nodes)
                            {
                                EnableAll(t, !result);
                            }
                        }

                        EnableAll(((TreeListNode)e.Item.RowObject), !result);

                        // Same path scheme as the numeric branch, but built from the node's Text
                        // instead of its Name.
                        switch (((TreeListNode)e.Item.RowObject).Level)
                        {
                            case 2:
                                oldstr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Index + "]" + " "
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                              + (oldstr);
                                break;
                            case 3:
                                oldstr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Index + "]" + " "
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                              + (oldstr);
                                break;
                            case 4:
                                oldstr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + (oldstr);
                                break;
                        }

                        Main.Base.AddLog(string.Format("{0} {1} {2} {3} {4}=>{5}",
                            Main.Base.LoginName, LogName, oldstr, Main.Base.TypePad.CauseString, RightAction, ((TreeListNode)e.Item.RowObject).Value));
                        OnNodeValueChanged(((TreeListNode)e.Item.RowObject));
                    }
                }
                else if (((TreeListNode)e.Item.RowObject).Value is int)
                {
                    // Only ints that carry an Enumterm reach this branch, because ints without one
                    // took the numeric branch. Value is an index into Enumterm, and an empty
                    // Enumterm does nothing.
                    var result = (int)((TreeListNode)e.Item.RowObject).Value;
                    if (((TreeListNode)e.Item.RowObject).Enumterm != null
                        && ((TreeListNode)e.Item.RowObject).Enumterm.Length > 0)
                    {
                        Main.Base.TypePad.InputControl = this;
                        Main.Base.TypePad.InputControlOffset = e.Item.Bounds.Location;
                        Main.Base.TypePad.CauseEN = Main.Base.CauseEN;
                        // The pad lists every Enumterm entry and preselects the one at the current
                        // index.
                        Main.Base.TypePad.SetItems(((TreeListNode)e.Item.RowObject).Enumterm,
                            ((TreeListNode)e.Item.RowObject).Enumterm[result]);
                        // Choosing the entry already set counts as no change, so there is no
                        // backup, write or log.
                        if (Main.Base.TypePad.ShowDialog(form) == DialogResult.OK
                            && ((TreeListNode)e.Item.RowObject).Enumterm[result] != Main.Base.TypePad.ReturnString)
                        {
                            this.DisEdit.BackupForShowAndRecover(this);
                            string oldstr = ((TreeListNode)e.Item.RowObject).Text;
                            // The old label is saved before Value is replaced by the chosen
                            // entry's position. Array.IndexOf gives -1 if ReturnString is not in
                            // Enumterm.
                            var RightAction = ((TreeListNode)e.Item.RowObject).Enumterm[result];
                            ((TreeListNode)e.Item.RowObject).Value = Array.IndexOf(((TreeListNode)e.Item.RowObject).Enumterm,
                                Main.Base.TypePad.ReturnString);

                            // Refreshed so the row shows the new label before the log and change
                            // call.
                            this.RefreshObject(((TreeListNode)e.Item.RowObject));
                            switch (((TreeListNode)e.Item.RowObject).Level)
                            {
                                case 2:
                                    oldstr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Index + "]" + " "
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                              + (oldstr);
                                    break;
                                case 3:
                                    oldstr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Index + "]" + " "
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                              + (oldstr);
                                    break;
                                case 4:
                                    oldstr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Index + "]" + " "
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                              + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                              + (oldstr);
                                    break;

                            }
                            // Logs the old and new labels, not their indexes.
                            Main.Base.AddLog(Main.Base.LoginName + " " +
                                             LogName + " " +oldstr + " " +
                                                 Main.Base.TypePad.CauseString + " " + RightAction +
                                                 " 改为 " + Main.Base.TypePad.ReturnString);
                            OnNodeValueChanged(((TreeListNode)e.Item.RowObject));
                        }
                    }
                }
                else if (((TreeListNode)e.Item.RowObject).Value is bool[,]
                         && ((TreeListNode)e.Item.RowObject).Name == "JShieldInformation")
                {
                    // The grid is edited through a DJ_Array rebuilt from the parent node by ToObj,
                    // so the form sees the enables together with their sibling values.
                    if (((TreeListNode)e.Item.RowObject).Enumterm == null)
                    {
                        // The form is created on first use and kept in enableSelectForm. Its
                        // position and data are set again here on each use.
                        if (enableSelectForm == null)
                        {
                            enableSelectForm = new EnableSelectForm();
                        }

                        enableSelectForm.InputControl = this;
                        enableSelectForm.InputControlOffset = e.Item.Bounds.Location;
                        enableSelectForm.EditPruningmachineVisible(true);
                        DispensingKuka.DJ_Array jD = new DispensingKuka.DJ_Array();
                        jD.ToObj(((TreeListNode)e.Item.RowObject).Parent);
                        enableSelectForm.enableSelect1.DJArrayK = jD;
                        enableSelectForm.ShowDialog(form);

                        var oldStr = ((TreeListNode)e.Item.RowObject).Text;
                        ((TreeListNode)e.Item.RowObject).Value = enableSelectForm.enableSelect1.DJArrayK.Enables;
                        // Enables go into this node, then the form's Offset goes into the next
                        // sibling (Index + 1). The offset node must therefore directly follow this
                        // one under the parent.
                        this.RefreshObject(((TreeListNode)e.Item.RowObject));
                        ((TreeListNode)e.Item.RowObject).Parent.Nodes[((TreeListNode)e.Item.RowObject).Index + 1].Value = enableSelectForm.enableSelect1.DJArrayK.Offset;
                        this.RefreshObject(((TreeListNode)e.Item.RowObject).Parent.Nodes[((TreeListNode)e.Item.RowObject).Index + 1]);
                        switch (((TreeListNode)e.Item.RowObject).Level)
                        {
                            case 2:
                                oldStr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + (oldStr);
                                break;
                            case 3:
                                oldStr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + (oldStr);
                                break;
                            case 4:
                                oldStr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + (oldStr);
                                break;
                        }

                        // The log text depends on the UI culture and names only the node, not its
                        // old or new grid.
                        if (Main.Language.IsDefaultCulture)
                            Main.Base.AddLog(Main.Base.LoginName + " " +
                                             LogName + " " +oldStr + " " +
                                             "修改了" + " ");
                        else
                            Main.Base.AddLog(Main.Base.LoginName + " " +
                                               LogName + " " +oldStr + " " +
                                               "changed" + " ");



                        OnNodeValueChanged(((TreeListNode)e.Item.RowObject));
                    }
                }
                else if (((TreeListNode)e.Item.RowObject).Value is XYZ[,]
                         && ((TreeListNode)e.Item.RowObject).Name == "OffsetPosition")
                {
                    if (((TreeListNode)e.Item.RowObject).Enumterm == null)
                    {
                        // Like the enable form, the offset form is created once and reused. Its
                        // data comes from a DJ_Array rebuilt from the parent.
                        if (offsetEditForm == null)
                        {
                            offsetEditForm = new OffsetEditForm();
                        }

                        offsetEditForm.InputControl = this;
                        offsetEditForm.InputControlOffset = e.Item.Bounds.Location;
                        offsetEditForm.EditVisible = true;
                        var jD = new DispensingKuka.DJ_Array();
                        jD.ToObj(((TreeListNode)e.Item.RowObject).Parent);
                        offsetEditForm.DJArrayK = jD;
                        offsetEditForm.ShowDialog(form);

                        var oldStr = ((TreeListNode)e.Item.RowObject).Text;
                        // Only the Offset grid is taken back into this node. Other members of the
                        // edited DJ_Array are not written to the tree.
                        var value = offsetEditForm.DJArrayK;
                        ((TreeListNode)e.Item.RowObject).Value = (value).Offset;
                        this.RefreshObject(((TreeListNode)e.Item.RowObject));
                        switch (((TreeListNode)e.Item.RowObject).Level)
                        {
                            case 2:
                                oldStr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + (oldStr);
                                break;
                            case 3:
                                oldStr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + (oldStr);
                                break;
                            case 4:
                                oldStr = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + (oldStr);
                                break;
                        }

                        if (Main.Language.IsDefaultCulture)
                            Main.Base.AddLog(Main.Base.LoginName + " " +
                                             LogName + " " +oldStr + " " +
                                             "Offset Position Changed" + " ");
                        else
                            Main.Base.AddLog(Main.Base.LoginName + " " +
                                             LogName + " " +oldStr + " " +
                                             "Offset Position Changed" + " ");



                        OnNodeValueChanged(((TreeListNode)e.Item.RowObject));
                    }
                }
                else if (((TreeListNode)e.Item.RowObject).Value is string str)
                {
                    // Strings go to the shared text pad, seeded with the current text.
                    Main.Base.StrKeyPad.InputControl = this;
                    Main.Base.StrKeyPad.InputControlOffset = e.Item.Bounds.Location;
                    Main.Base.StrKeyPad.SourceValue = str;
                    // On OK the new text is stored, refreshed and logged as the pad's old and new
                    // strings, with the same path scheme as above.
                    if (Main.Base.StrKeyPad.ShowDialog(form) == DialogResult.OK)
                    {
                        ((TreeListNode)e.Item.RowObject).Value = Main.Base.StrKeyPad.StrOutput;
                        this.RefreshObject(((TreeListNode)e.Item.RowObject));
                        var numname = ((TreeListNode)e.Item.RowObject).Name;
                        switch (((TreeListNode)e.Item.RowObject).Level)
                        {
                            case 2:
                                numname = "[" + ((TreeListNode)e.Item.RowObject).Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + numname;
                                break;
                            case 3:
                                numname = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + numname;
                                break;
                            case 4:
                                numname = "[" + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Index + "]" + " "
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Parent.Name + "."
                                          + ((TreeListNode)e.Item.RowObject).Parent.Name + "."
                                          + numname;
                                break;
                        }
                        Main.Base.AddLog(Main.Base.LoginName + " " +
                                         LogName + " " +numname + " " +
                                         Main.Base.NumPad.CauseString + " " +Main.Base.StrKeyPad.SourceValue +
                                         " 改为 " + Main.Base.StrKeyPad.StrOutput);
                        OnNodeValueChanged(((TreeListNode)e.Item.RowObject));
                    }
                }
            }
        }

        /// <summary>
        /// Sets Enabled on the node and all its descendants, depth first, and refreshes each one so
        /// FormatRow recolors it. Recursion depth equals the subtree's height.
        /// </summary>
        private void EnableAll(TreeListNode node, bool b)
        {
            node.Enabled = b;
            RefreshObject(node);
            if (node.Nodes.Count > 0)
            {
                foreach (var t in node.Nodes)
                {
                    EnableAll(t, b);
                }
            }
        }

        /// <summary>
        /// The DispensingKuka instance passed to GetObject when FormatRow resolves a dispenser row
        /// to its backing object.
        /// </summary>
        internal DispensingKuka owner;

        /// <summary>
        /// Created on the first JShieldInformation edit and reused afterwards.
        /// </summary>
        internal EnableSelectForm enableSelectForm;

        /// <summary>
        /// Created on the first OffsetPosition edit and reused afterwards.
        /// </summary>
        internal OffsetEditForm offsetEditForm;
    }
}
