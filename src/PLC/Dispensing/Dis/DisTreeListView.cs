/*
 * A tree-list editor for dispensing-program parameters that colours command rows and lets the user
 * edit node values by double-clicking. FormatRow greys out disabled command rows, gives the
 * array-style pad commands a text colour chosen by their Num field, and gives padDJPos rows a blue
 * background. CellClick first checks the user level against DisEdit.UserDJ. It then opens an input
 * dialog chosen by the node's value type: numeric pad, boolean toggle, enum picker, enable-grid
 * form, offset form or string keypad. Most branches write the result back into the TreeListNode,
 * refresh the row, append a log line of the form user:LogName:path:cause:old->new and call
 * OnNodeValueChanged. _dispensing and DisEdit must be assigned before rows are formatted or
 * clicked, because both handlers read them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using BrightIdeasSoftware;
using PLC.Control.Main;
using static PLC.Control.Main.Base;
using Garretor.Motion.TrajectoryPlanning;

namespace PLC.Dispensing.Dis
{
    /// <summary>
    /// A tree-list view whose rows are TreeListNode objects. It adds formatting and double-click
    /// editing on top of MyTreeListView, and every edit ends in a refresh, a log entry and a
    /// node-changed notification.
    /// </summary>
    public class DisTreeListView : MyTreeListView
    {
        /// <summary>
        /// Created on the first double-click of a "pad" enable grid and then reused. Each use
        /// assigns its input control, position and DJArray again.
        /// </summary>
        internal EnableSelectForm _enableSelectForm = null;
        /// <summary>
        /// Created on the first double-click of a "padGoBack" offset grid and then reused, with its
        /// DJArray replaced on every use.
        /// </summary>
        internal OffsetEditForm _offsetEditForm = null;
        /// <summary>
        /// Passed to Dispensing.GetObject in FormatRow to turn a pad-type node into its command
        /// object, so it must be set before those rows are drawn.
        /// </summary>
        internal Dispensing _dispensing;

        /// <summary>
        /// Supplies the permission threshold UserDJ and the UndoListAdd snapshot used by CellClick,
        /// so it must be assigned before the user can double-click a cell.
        /// </summary>
        public DisEdit DisEdit;

        /// <summary>
        /// Subscribes the three handlers. FormatCell is subscribed but its handler does nothing.
        /// </summary>
        public DisTreeListView()
        {
            CellClick += new EventHandler<CellClickEventArgs>(This_CellClick);
            FormatRow += new EventHandler<FormatRowEventArgs>(This_FormatRow);
            FormatCell += new EventHandler<FormatCellEventArgs>(This_FormatCell);
        }

        /// <summary>
        /// Runs for each row the view formats. The row object is cast directly to TreeListNode, so
        /// every row must hold one. Command rows get normal or DarkGray text by their Enabled flag,
        /// and enabled pad-type rows then replace that with a colour chosen from the command's Num.
        /// </summary>
        private void This_FormatRow(object sender, FormatRowEventArgs e)
        {
            var obj = (TreeListNode)e.Item.RowObject;
            if (obj.IsCommand)
            {
                if (obj.Enabled)
                {
                    // SelectedForeColor belongs to the whole view, not to one row, so each
                    // formatted command row overwrites it with that row's colour.
                    SelectedForeColor = ForeColor;
                    e.Item.ForeColor = ForeColor;
                }
                else
                {
                    SelectedForeColor = Color.DarkGray;
                    e.Item.ForeColor = Color.DarkGray;
                }
            }

            // Only the five pad command names get extra formatting. Any other name keeps the
            // colours set above.
            switch (obj.Name)
            {
                case "pad":
                    if (obj.IsCommand)
                    {
                        #region
                        // GetObject resolves the node against _dispensing, and the cast assumes
                        // "pad" command nodes always map to DJ_Array. The object is fetched before
                        // the Enabled check, so the cast also runs for disabled rows.
                        Dispensing.DJ_Array dj = (Dispensing.DJ_Array)Dispensing.GetObject(obj, _dispensing);
                        // Disabled rows leave here and keep the DarkGray text set above instead of
                        // a Num colour.
                        if (!obj.Enabled)
                        {
                            return;
                        }

                        OLVListItem lvi = e.Item;
                        Color co;
                        // Palette by Num: 0 Red, 1 Lime, 2 YellowGreen, 3 Yellow, 4 Orange, 5
                        // DodgerBlue, anything else (negative or above 5) DimGray. For example,
                        // Num 3 gives Yellow text and Num 7 gives DimGray. The same table is
                        // repeated for padGoBack, padEnd and padGoPosSub, so a change to the
                        // palette has to be made in all four places.
                        switch (dj.Num)
                        {
                            case 0:
                                co = Color.Red;
                                break;

                            case 1:
                                co = Color.Lime;
                                break;

                            case 2:
                                co = Color.YellowGreen;
                                break;

                            case 3:
                                co = Color.Yellow;
                                break;

                            case 4:
                                co = Color.Orange;
                                break;

                            case 5:
                                co = Color.DodgerBlue;
                                break;

                            default:
                                co = Color.DimGray;
                                break;
                        }
                        lvi.ForeColor = co;
                        // Keeps the selected-row text colour the same as the pad colour, so a
                        // selected row still shows its Num colour.
                        SelectedForeColor = e.Item.ForeColor;
                        #endregion
                    }
                    break;
                case "padGoBack":
                    if (obj.IsCommand)
                    {
                        // padGoBack command nodes resolve to DJ_ArrayFollow and use the same Num
                        // palette as "pad".
                        Dispensing.DJ_ArrayFollow dj = (Dispensing.DJ_ArrayFollow)Dispensing.GetObject(obj, _dispensing);
                        if (!obj.Enabled)
                        {
                            return;
                        }

                        OLVListItem lvi = e.Item;
                        Color co;
                        switch (dj.Num)
                        {
                            case 0:
                                co = Color.Red;
                                break;

                            case 1:
                                co = Color.Lime;
                                break;

                            case 2:
                                co = Color.YellowGreen;
                                break;

                            case 3:
                                co = Color.Yellow;
                                break;

                            case 4:
                                co = Color.Orange;
                                break;

                            case 5:
                                co = Color.DodgerBlue;
                                break;

                            default:
                                co = Color.DimGray;
                                break;
                        }
                        lvi.ForeColor = co;
                        SelectedForeColor = e.Item.ForeColor;
                    }
                    break;
                case "padEnd":
                    if (obj.IsCommand)
                    {
                        // padEnd command nodes resolve to DJ_ArrayEnd and use the same Num
                        // palette.
                        Dispensing.DJ_ArrayEnd dj = (Dispensing.DJ_ArrayEnd)Dispensing.GetObject(obj, _dispensing);
                        if (!obj.Enabled)
                        {
                            return;
                        }

                        OLVListItem lvi = e.Item;
                        Color co;
                        switch (dj.Num)
                        {
                            case 0:
                                co = Color.Red;
                                break;

                            case 1:
                                co = Color.Lime;
                                break;

                            case 2:
                                co = Color.YellowGreen;
                                break;

                            case 3:
                                co = Color.Yellow;
                                break;

                            case 4:
                                co = Color.Orange;
                                break;

                            case 5:
                                co = Color.DodgerBlue;
                                break;

                            default:
                                co = Color.DimGray;
                                break;
                        }
                        lvi.ForeColor = co;
                        SelectedForeColor = e.Item.ForeColor;
                    }
                    break;
                case "padGoPosSub":
                    if (obj.IsCommand)
                    {
                        // padGoPosSub command nodes resolve to DJ_Sub and use the same Num
                        // palette.
                        Dispensing.DJ_Sub dj = (Dispensing.DJ_Sub)Dispensing.GetObject(obj, _dispensing);
                        if (!obj.Enabled)
                        {
                            return;
                        }

                        OLVListItem lvi = e.Item;
                        Color co;
                        switch (dj.Num)
                        {
                            case 0:
                                co = Color.Red;
                                break;

                            case 1:
                                co = Color.Lime;
                                break;

                            case 2:
                                co = Color.YellowGreen;
                                break;

                            case 3:
                                co = Color.Yellow;
                                break;

                            case 4:
                                co = Color.Orange;
                                break;

                            case 5:
                                co = Color.DodgerBlue;
                                break;

                            default:
                                co = Color.DimGray;
                                break;
                        }
                        lvi.ForeColor = co;
                        SelectedForeColor = e.Item.ForeColor;
                    }
                    break;
                case "padDJPos":
                    // padDJPos rows are marked by background colour rather than by text colour.
                    // Only enabled command rows turn blue; disabled ones keep the default
                    // background and the DarkGray text set above.
                    if (obj.IsCommand && obj.Enabled)
                    {
                        // The check only skips a redundant assignment when the row is already
                        // blue; the result is the same either way.
                        if (e.Item.BackColor != Color.Blue)
                        {
                            #region
                            e.Item.BackColor = Color.Blue;
                            #endregion
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Subscribed in the constructor but does nothing, so cells keep the formatting their row
        /// received.
        /// </summary>
        private void This_FormatCell(object sender, FormatCellEventArgs e)
        {
        }

        /// <summary>
        /// Edits happen only on a double-click (ClickCount of 2 or more) on a row that has a row
        /// object; single clicks and clicks on empty space return at once.
        /// </summary>
        private void This_CellClick(object sender, CellClickEventArgs e)
        {
            if (e.ClickCount < 2 || e.Item == null || e.Item.RowObject == null)
            {
                return;
            }
            TreeListNode obj = e.Item.RowObject as TreeListNode;
            // Users whose PLC.Data.PLC.User level is below DisEdit.UserDJ can't edit data nodes.
            // Nodes flagged IsNotData skip this check. The refusal message is given in five
            // language variants and nothing is changed.
            if (PLC.Data.PLC.User < DisEdit.UserDJ && !obj.IsNotData)
            {
                Language.MessageBox_Show(FindForm(), new Language.Message("权限不够！\r", "Insufficient authority！\r",
                            "権限不足！\r", "Insufficient authority！\r", "권한부족!\r"),
                            MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
            // Numeric values go to the number pad only when the node has no Enumterm. An int with
            // Enumterm is handled by the list picker branch further down instead.
            if ((obj.Value is double || obj.Value is float || obj.Value is int || obj.Value is uint || obj.Value is Int16 || obj.Value is UInt16 || obj.Value is sbyte || obj.Value is byte) && obj.Enumterm == null)
            {
                #region
                // The pad is positioned at the clicked row and limited to the node's Minimum and
                // Maximum, with DecimalPlaces as the number of fraction digits shown. The other
                // settings are passed as they stand.
                NumPad.InputControl = this;
                NumPad.InputControlOffset = e.Item.Bounds.Location;
                NumPad.CauseEN = CauseEN;
                NumPad.MAX = obj.Maximum;
                NumPad.MIN = obj.Minimum;
                NumPad.AddrMaxMin = -2;
                NumPad.Float_Num = obj.DecimalPlaces;
                NumPad.MaxDifferent = 0;
                // Floating-point values are shown rounded to DecimalPlaces. Integer values are
                // treated as fixed-point and divided by 10^DecimalPlaces, so an int 1234 with
                // DecimalPlaces 2 is shown as 12.34.
                if (obj.Value is double)
                {
                    double d = (double)obj.Value;
                    NumPad.SourceValue = Math.Round(d, obj.DecimalPlaces);
                }
                else if (obj.Value is float)
                {
                    float f = (float)obj.Value;
                    NumPad.SourceValue = Math.Round(f, obj.DecimalPlaces);
                }
                else if (obj.Value is long)
                {
                    long l = (long)obj.Value;
                    NumPad.SourceValue = Math.Round(l / Math.Pow(10, obj.DecimalPlaces), obj.DecimalPlaces);
                }
                else if (obj.Value is ulong)
                {
                    ulong ul = (ulong)obj.Value;
                    NumPad.SourceValue = Math.Round(ul / Math.Pow(10, obj.DecimalPlaces), obj.DecimalPlaces);
                }
                else if (obj.Value is int)
                {
                    int i = (int)obj.Value;
                    NumPad.SourceValue = Math.Round(i / Math.Pow(10, obj.DecimalPlaces), obj.DecimalPlaces);
                }
                else if (obj.Value is uint)
                {
                    uint i = (uint)obj.Value;
                    NumPad.SourceValue = Math.Round(i / Math.Pow(10, obj.DecimalPlaces), obj.DecimalPlaces);
                }
                else if (obj.Value is Int16)
                {
                    Int16 i = (Int16)obj.Value;
                    NumPad.SourceValue = Math.Round(i / Math.Pow(10, obj.DecimalPlaces), obj.DecimalPlaces);
                }
                else if (obj.Value is UInt16)
                {
                    UInt16 i = (UInt16)obj.Value;
                    NumPad.SourceValue = Math.Round(i / Math.Pow(10, obj.DecimalPlaces), obj.DecimalPlaces);
                }
                else if (obj.Value is sbyte)
                {
                    sbyte i = (sbyte)obj.Value;
                    NumPad.SourceValue = Math.Round(i / Math.Pow(10, obj.DecimalPlaces), obj.DecimalPlaces);
                }
                else if (obj.Value is byte)
                {
                    byte i = (byte)obj.Value;
                    NumPad.SourceValue = Math.Round(i / Math.Pow(10, obj.DecimalPlaces), obj.DecimalPlaces);
                }

                // Nothing changes unless the pad closes with OK.
                if (NumPad.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // The undo snapshot is taken before obj.Value is written, so undo can return
                    // the tree to its state before this edit.
                    DisEdit.UndoListAdd(this);

                    double d = NumPad.NumOutput;

                    // The new value is written back in the node's original type. Integer types are
                    // rescaled, so 12.34 with DecimalPlaces 2 becomes 1234. The scaled value is
                    // rounded before the cast, and values outside the type's range are not checked
                    // here.
                    if (obj.Value is double)
                    {
                        obj.Value = d;
                    }
                    else if (obj.Value is float)
                    {
                        obj.Value = (float)d;
                    }
                    else if (obj.Value is long)
                    {
                        obj.Value = (long)Math.Round(d * Math.Pow(10, obj.DecimalPlaces));
                    }
                    else if (obj.Value is ulong)
                    {
                        obj.Value = (ulong)Math.Round(d * Math.Pow(10, obj.DecimalPlaces));
                    }
                    else if (obj.Value is int)
                    {
                        obj.Value = (int)Math.Round(d * Math.Pow(10, obj.DecimalPlaces));
                    }
                    else if (obj.Value is uint)
                    {
                        obj.Value = (uint)Math.Round(d * Math.Pow(10, obj.DecimalPlaces));
                    }
                    else if (obj.Value is Int16)
                    {
                        obj.Value = (Int16)Math.Round(d * Math.Pow(10, obj.DecimalPlaces));
                    }
                    else if (obj.Value is UInt16)
                    {
                        obj.Value = (UInt16)Math.Round(d * Math.Pow(10, obj.DecimalPlaces));
                    }
                    else if (obj.Value is sbyte)
                    {
                        obj.Value = (sbyte)Math.Round(d * Math.Pow(10, obj.DecimalPlaces));
                    }
                    else if (obj.Value is byte)
                    {
                        obj.Value = (byte)Math.Round(d * Math.Pow(10, obj.DecimalPlaces));
                    }

                    // s starts as the bare node name for the log, and ds keeps the value shown in
                    // the pad before editing, so the log can show the old value after obj.Value
                    // has been replaced.
                    string s = obj.Name;
                    double ds = NumPad.SourceValue;

                    // Changing DisArrayFollowCount under "pad" rebuilds the sibling grids.
                    // Nodes[1] must hold the bool[,] enable grid and Nodes[2] the XYZ[,] offsets.
                    // The new count becomes the first dimension and the column count is kept. For
                    // example, count 3 with 4 existing columns gives a 3x4 grid of true values and
                    // a new 3x4 offset array of default XYZ. Earlier enables and offsets are
                    // discarded, including those for rows that still exist.
                    if (obj.Name == "DisArrayFollowCount" && obj.Parent.Name == "pad")
                    {
                        int a = (int)obj.Value;
                        int w = (obj.Parent.Nodes[1].Value as bool[,]).GetLength(1);
                        bool[,] jg = new bool[a, w];
                        for (int i = 0; i < a; i++)
                        {
                            for (int j = 0; j < w; j++)
                            {
                                jg[i, j] = true;
                            }
                        }
                        obj.Parent.Nodes[1].Value = jg;
                        RefreshObject(obj.Parent.Nodes[1]);

                        obj.Parent.Nodes[2].Value = new XYZ[a, w];
                        RefreshObject(obj.Parent.Nodes[2]);
                    }
                    else if (obj.Name == "DisArrayFollowCount2" && obj.Parent.Name == "pad")
                    {
                        int a = (obj.Parent.Nodes[1].Value as bool[,]).GetLength(0);
                        int w = (int)obj.Value;
                        bool[,] jg = new bool[a, w];
                        for (int i = 0; i < a; i++)
                        {
                            for (int j = 0; j < w; j++)
                            {
                                jg[i, j] = true;
                            }
                        }
                        obj.Parent.Nodes[1].Value = jg;
                        RefreshObject(obj.Parent.Nodes[1]);

                        obj.Parent.Nodes[2].Value = new XYZ[a, w];
                        RefreshObject(obj.Parent.Nodes[2]);
                    }

                    // The edited node is refreshed after any sibling grids, so the view shows both
                    // the new count and the rebuilt arrays.
                    RefreshObject(obj);

                    // Builds a readable path for the log. For depth 2, 3 or 4 it prefixes the
                    // index of the level-1 ancestor and joins the ancestor names from the root
                    // down with "->". Nodes at any other depth are logged by their bare name only.
                    switch (obj.Level)
                    {
                        case 2:
                            s = "第" + obj.Parent.Index + "轨迹，" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + obj.Name;
                            break;
                        case 3:
                            s = "第" + obj.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + obj.Name;
                            break;
                        case 4:
                            s = "第" + obj.Parent.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + obj.Name;
                            break;
                    }
                    // Both old and new values are formatted with DecimalPlaces digits, for example
                    // "F2" giving 12.30->12.50, so the log shows the scaled value rather than the
                    // stored integer.
                    PLC.Control.Main.Base.AddLog(PLC.Control.Main.Base.LoginName + ":" + LogName + ":" + s + ":" + NumPad.CauseString + ":" + ds.ToString("F" + obj.DecimalPlaces) + "->" + d.ToString("F" + obj.DecimalPlaces));

                    // Listeners are notified only after the value, the refresh and the log entry
                    // are all done.
                    OnNodeValueChanged(obj);
                }
                #endregion
            }
            else if (obj.Value is bool && obj.Enumterm == null)
            {
                bool b = (bool)obj.Value;
                #region
                DisEdit.UndoListAdd(this);

                // The log uses the node's display Text here, where the numeric branch uses Name,
                // and it takes the cause string from TypePad, not NumPad.
                string s = obj.Text;
                bool b1 = b;
                obj.Value = !b;
                RefreshObject(obj);
                switch (obj.Level)
                {
                    case 2:
                        s = "第" + obj.Parent.Index + "轨迹，" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                    case 3:
                        s = "第" + obj.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                    case 4:
                        s = "第" + obj.Parent.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                }
                PLC.Control.Main.Base.AddLog(string.Format("{0}:{1}:{2}:{3}:{4}->{5}",
                                                           PLC.Control.Main.Base.LoginName, LogName, s, PLC.Control.Main.Base.TypePad.CauseString, b1, obj.Value));
                OnNodeValueChanged(obj);
                #endregion
            }
            else if (obj.Value is int && obj.Enumterm != null && obj.Enumterm.Length > 0)
            {
                int i = (int)obj.Value;
                #region
                TypePad.InputControl = this;
                TypePad.InputControlOffset = e.Item.Bounds.Location;
                TypePad.CauseEN = CauseEN;
                TypePad.SetItems(obj.Enumterm, obj.Enumterm[i]);
                // The branch continues only on OK with a label different from the current one, so
                // choosing the same entry again adds no undo step, no log line and no
                // notification.
                if (TypePad.ShowDialog(FindForm()) == DialogResult.OK &&
                    obj.Enumterm[i] != TypePad.ReturnString)
                {
                    DisEdit.UndoListAdd(this);

                    string s = obj.Text;
                    string s1 = obj.Enumterm[i];
                    // The chosen label is mapped back to its position in Enumterm. If the same
                    // label appears more than once, the first position is stored.
                    int ii = Array.IndexOf(obj.Enumterm, TypePad.ReturnString);
                    obj.Value = ii;

                    // For a group compare mode, the sibling directly above this node (Index - 1)
                    // holds the threshold. That sibling must hold a boxed double, and it gets a
                    // new Maximum and Unit. Its value is clamped down to the new Maximum, and the
                    // mode node's own children are rebuilt. For example, a threshold of 5000 Pa
                    // switched to Upper becomes 1000 ms.
                    if (obj.ValueType == typeof(PLC.YKM.Group.GROUP_COMPARE_MODE))
                    {
                        switch ((PLC.YKM.Group.GROUP_COMPARE_MODE)ii)
                        {
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.None:
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.Monitor:
                                #region
                                // None and Monitor use no threshold: Maximum and value are set to
                                // 0 and the unit is cleared.
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 0;
                                obj.Parent.Nodes[obj.Index - 1].Value = (double)0;
                                obj.Parent.Nodes[obj.Index - 1].Unit = "";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);
                                #endregion
                                break;
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.Lower:
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.Lower_Absolute:
                                #region
                                // Lower modes allow up to 100000 with unit Pa. Values at or below
                                // the limit are kept, and only larger ones are cut down to it.
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 100000;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "Pa";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);
                                #endregion
                                break;
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.Upper:
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.Upper_Absolute:
                                #region
                                // Upper modes allow up to 1000 with unit ms.
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 1000;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "ms";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);
                                #endregion
                                break;
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.LowerUpper:
                                #region
                                // LowerUpper allows up to 100 with unit %. For example, a value of
                                // 250 becomes 100.
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 100;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "%";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);
                                #endregion
                                break;
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.LowerUpper_Delay:
                                #region
                                // LowerUpper_Delay limits the threshold above to 1000 ms and adds
                                // one child, a second lower threshold starting at 0 with 3 decimal
                                // places, a range of 0 to 1000 and unit Pa. Expand makes the new
                                // child visible at once.
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 1000;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "ms";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);

                                obj.Nodes.Add(new TreeListNode("DisGroupCompareModeLower2", new Language.Message("DisGroupCompareModeLower2").String, (double)0, 3, 1000, 0, "Pa"));
                                obj.Expand();
                                #endregion
                                break;
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.LowerUpper_Stage:
                                #region
                                // LowerUpper_Stage treats the threshold above as Pa with a maximum
                                // of 1000 and adds the same second lower-threshold child as the
                                // delay mode.
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 1000;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "Pa";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);

                                obj.Nodes.Add(new TreeListNode("DisGroupCompareModeLower2", new Language.Message("DisGroupCompareModeLower2").String, (double)0, 3, 1000, 0, "Pa"));
                                obj.Expand();
                                #endregion
                                break;
                            case PLC.YKM.Group.GROUP_COMPARE_MODE.LowerUpper_Absolute:
                                #region
                                // LowerUpper_Absolute limits the threshold above to 1000 ms and
                                // rebuilds three children: a uint delay limited to 10000 and two
                                // double difference values limited to 100, each with 3 decimal
                                // places.
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 1000;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "ms";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);

                                obj.Nodes.Add(new TreeListNode("DisGroupCompareModeLowerInDelay", new Language.Message("下限延时维持", "DisGroupCompareModeLowerInDelay", "下限延时维持", "DisGroupCompareModeLowerInDelay", "DisGroupCompareModeLowerInDelay").String,
                                        (uint)0, 0, 10000, 0, ""));

                                obj.Nodes.Add(new TreeListNode("DisGroupCompareModeLowerInPa", new Language.Message("下限差值", "DisGroupCompareModeLowerInPa", "下限差值", "DisGroupCompareModeLowerInPa", "DisGroupCompareModeLowerInPa").String, (double)0, 3, 100, 0, "ms"));
                                obj.Nodes.Add(new TreeListNode("DisGroupCompareModeLowerInDelay", new Language.Message("上限差值", "DisGroupCompareModeLowerInDelay", "上限差值", "DisGroupCompareModeLowerInDelay", "DisGroupCompareModeLowerInDelay").String, (double)0, 3, 100, 0, "ms"));
                                obj.Expand();
                                #endregion
                                break;
                            // Mode values not listed above fall through with the children and the
                            // threshold sibling unchanged.
                            default:
                                break;
                        }
                    }

                    // The second compare-mode enum uses the same limits and units for its first
                    // four groups, but it never adds child nodes. Its other values leave the tree
                    // unchanged apart from the stored index.
                    if (obj.ValueType == typeof(YKCat2.YKE_GROUP_COMPARE_MODE))
                    {
                        switch ((YKCat2.YKE_GROUP_COMPARE_MODE)ii)
                        {
                            case YKCat2.YKE_GROUP_COMPARE_MODE.None:
                            case YKCat2.YKE_GROUP_COMPARE_MODE.Monitor:
                                #region
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 0;
                                obj.Parent.Nodes[obj.Index - 1].Value = (double)0;
                                obj.Parent.Nodes[obj.Index - 1].Unit = "";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);
                                #endregion
                                break;
                            case YKCat2.YKE_GROUP_COMPARE_MODE.Lower:
                            case YKCat2.YKE_GROUP_COMPARE_MODE.Lower_Absolute:
                                #region
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 100000;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "Pa";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);
                                #endregion
                                break;
                            case YKCat2.YKE_GROUP_COMPARE_MODE.Upper:
                            case YKCat2.YKE_GROUP_COMPARE_MODE.Upper_Absolute:
                                #region
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 1000;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "ms";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);
                                #endregion
                                break;
                            case YKCat2.YKE_GROUP_COMPARE_MODE.LowerUpper:
                                #region
                                obj.Nodes.Clear();
                                obj.Parent.Nodes[obj.Index - 1].Maximum = 100;
                                if ((double)obj.Parent.Nodes[obj.Index - 1].Value > obj.Parent.Nodes[obj.Index - 1].Maximum)
                                {
                                    obj.Parent.Nodes[obj.Index - 1].Value = obj.Parent.Nodes[obj.Index - 1].Maximum;
                                }
                                obj.Parent.Nodes[obj.Index - 1].Unit = "%";
                                RefreshObject(obj.Parent.Nodes[obj.Index - 1]);
                                #endregion
                                break;
                            default:
                                break;
                        }
                    }

                    // The mode node is refreshed last, after its threshold sibling and children
                    // have been updated.
                    RefreshObject(obj);
                    switch (obj.Level)
                    {
                        case 2:
                            s = "第" + obj.Parent.Index + "轨迹，" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                            break;
                        case 3:
                            s = "第" + obj.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                            break;
                        case 4:
                            s = "第" + obj.Parent.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                            break;
                    }
                    // The log records the old and new labels (s1 -> ReturnString) rather than the
                    // stored indexes.
                    PLC.Control.Main.Base.AddLog(PLC.Control.Main.Base.LoginName + ":" + LogName + ":" + s + ":" + PLC.Control.Main.Base.TypePad.CauseString + ":" + s1 + "->" + PLC.Control.Main.Base.TypePad.ReturnString);
                    // The notification fires only after the index, any threshold clamping and the
                    // child rebuild are all in place.
                    OnNodeValueChanged(obj);
                }
                #endregion
            }
            else if (obj.Value is bool[,] && obj.Name == "pad" && obj.Enumterm == null)
            {
                #region
                if (_enableSelectForm == null)
                    _enableSelectForm = new EnableSelectForm();
                _enableSelectForm.InputControl = this;
                _enableSelectForm.InputControlOffset = e.Item.Bounds.Location;
                Dispensing.DJ_Array dj = new Dispensing.DJ_Array();
                dj.ToObj(obj.Parent);
                _enableSelectForm.enableSelect1.DJArray = dj;
                // Once the dialog closes, the enables and offsets it holds are copied back into
                // the tree.
                _enableSelectForm.ShowDialog(FindForm());

                string s = obj.Text;

                obj.Value = _enableSelectForm.enableSelect1.DJArray.Enables;
                RefreshObject(obj);
                // The offsets are written to the sibling directly after the grid (Index + 1). That
                // node must be the XYZ[,] offset array of the same pad.
                obj.Parent.Nodes[obj.Index + 1].Value = _enableSelectForm.enableSelect1.DJArray.Offset;
                RefreshObject(obj.Parent.Nodes[obj.Index + 1]);
                switch (obj.Level)
                {
                    case 2:
                        s = "第" + obj.Parent.Index + "轨迹，" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                    case 3:
                        s = "第" + obj.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                    case 4:
                        s = "第" + obj.Parent.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                }
                // The grid values are too large for a log line, so a fixed marker is written in
                // their place. The marker's language follows Language.IsDefaultCulture.
                if (Language.IsDefaultCulture)
                {
                    PLC.Control.Main.Base.AddLog(PLC.Control.Main.Base.LoginName + ":" + LogName + ":" + s + ":省略");
                }
                else
                {
                    PLC.Control.Main.Base.AddLog(PLC.Control.Main.Base.LoginName + ":" + LogName + ":" + s + ":Omitted");
                }

                OnNodeValueChanged(obj);
                #endregion
            }
            else if (obj.Value is XYZ[,] && obj.Name == "padGoBack" && obj.Enumterm == null)
            {
                #region
                if (_offsetEditForm == null)
                    _offsetEditForm = new OffsetEditForm();
                _offsetEditForm.InputControl = this;
                _offsetEditForm.InputControlOffset = e.Item.Bounds.Location;
                Dispensing.DJ_Array dj = new Dispensing.DJ_Array();
                dj.ToObj(obj.Parent);
                _offsetEditForm.DJArray = dj;
                _offsetEditForm.ShowDialog(FindForm());

                string s = obj.Text;
                // Only the Offset array is read back from the form's DJArray. The enable grid is
                // left as it was.
                dj = _offsetEditForm.DJArray;
                obj.Value = dj.Offset;
                RefreshObject(obj);
                switch (obj.Level)
                {
                    case 2:
                        s = "第" + obj.Parent.Index + "轨迹，" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                    case 3:
                        s = "第" + obj.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                    case 4:
                        s = "第" + obj.Parent.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + s;
                        break;
                }
                // As with the enable grid, a localized marker replaces the offset values in the
                // log.
                if (Language.IsDefaultCulture)
                {
                    PLC.Control.Main.Base.AddLog(PLC.Control.Main.Base.LoginName + ":" + LogName + ":" + s + ":省略");
                }
                else
                {
                    PLC.Control.Main.Base.AddLog(PLC.Control.Main.Base.LoginName + ":" + LogName + ":" + s + ":Omitted");
                }

                OnNodeValueChanged(obj);

                #endregion
            }
            else if (obj.Value != null && obj.Value is string)
            {
                #region
                StrKeyPad.InputControl = this;
                StrKeyPad.InputControlOffset = e.Item.Bounds.Location;

                StrKeyPad.SourceValue = (string)obj.Value;

                if (StrKeyPad.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    obj.Value = StrKeyPad.StrOutput;

                    RefreshObject(obj);

                    string Name = obj.Name;//获取名称

                    // Builds the same ancestor path as the other branches, based on the node's
                    // Name rather than its display Text.
                    switch (obj.Level)
                    {
                        case 2:
                            Name = "第" + obj.Parent.Index + "轨迹，" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + Name;
                            break;
                        case 3:
                            Name = "第" + obj.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + Name;
                            break;
                        case 4:
                            Name = "第" + obj.Parent.Parent.Parent.Index + "轨迹，" + obj.Parent.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Parent.Name + "->" + obj.Parent.Parent.Name + "->" + obj.Parent.Name + "->" + Name;
                            break;
                    }

                    //修改成功，
                    PLC.Control.Main.Base.AddLog(PLC.Control.Main.Base.LoginName + ":" + LogName + ":" +
                        Name + ":" + NumPad.CauseString + ":" +
                        StrKeyPad.SourceValue + "->" + StrKeyPad.StrOutput);

                    // Listeners hear about the new string only after the tree row and the log
                    // entry are updated.
                    OnNodeValueChanged(obj);
                }
                #endregion
            }
        }
    }
}
