/*
 * Shows dispensing program data as a tree list, colours command rows, and lets a double-click edit
 * a node's value through a dialog chosen by that value's runtime type. OnFormatRow looks up the
 * command object behind certain rows through Dispensing.GetObject and the dispensing field to pick
 * a colour. OnCellClick checks the login level against DisEdit.UserDJ, opens the shared
 * Base.NumPad, Base.TypePad or Base.StrKeyPad, or one of two lazily created grid forms, then
 * writes the result into the TreeListNode, refreshes the affected rows and logs one tab-separated
 * line. Numeric, boolean and list edits call DisEdit.add_undo before any node changes, and every
 * committed edit ends with OnNodeValueChanged. DisEdit and dispensing must be assigned before the
 * user double-clicks or rows with those command names are drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BrightIdeasSoftware;
using Garretor.Motion.TrajectoryPlannings;
using IxroNix.Control.Forms;
using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.Dispensing.Main;
using IxroNix.YKM;

namespace IxroNix.Dispensing.Dis
{
    public class DisTreeListView : MyTreeListView
    {
        /// <summary>
        /// Created on the first double-click of a 启用 grid node and then reused for every later one,
        /// so it keeps whatever state the form holds between edits.
        /// </summary>
        internal EnableSelectForm enableSelectForm;

        /// <summary>
        /// Created on the first double-click of a 点集 grid node and reused afterwards, in the same
        /// way as enableSelectForm.
        /// </summary>
        internal OffsetEditForm offsetEditForm;

        /// <summary>
        /// Read when command rows named 阵列点, ポート数, 先頭に戻る or 更新 are formatted, and indexed through
        /// its AOI and Action lists when a Lv下限 value changes; a null reference here throws in
        /// either path.
        /// </summary>
        internal Dispensing dispensing;

        /// <summary>
        /// Supplies the UserDJ login threshold checked on every double-click and the add_undo call
        /// made before edits, so it has to be set before the user can double-click a row.
        /// </summary>
        public DisEdit DisEdit;

        /// <summary>
        /// Hooks the three handlers once per control; OnFormatCell has an empty body, so cell-level
        /// formatting is left to the row settings from OnFormatRow.
        /// </summary>
        public DisTreeListView()
        {
            CellClick += OnCellClick;
            FormatRow += OnFormatRow;
            FormatCell += OnFormatCell;
        }

        /// <summary>
        /// Maps a command's Num to a fixed palette: 0 to 5 each have their own colour and any other
        /// value, negative or above 5, falls to DimGray. For example Num 3 gives Yellow and Num 9
        /// gives DimGray.
        /// </summary>
        private static Color GetNumColor(int num)
        {
            switch (num)
            {
                case 0:
                    return Color.Red;
                case 1:
                    return Color.Lime;
                case 2:
                    return Color.YellowGreen;
                case 3:
                    return Color.Yellow;
                case 4:
                    return Color.Orange;
                case 5:
                    return Color.DodgerBlue;
                default:
                    return Color.DimGray;
            }
        }

        /// <summary>
        /// Command rows are greyed when disabled. Enabled command rows named 阵列点, ポート数, 先頭に戻る or
        /// 更新 take their colour from the Num of their bound command object. SelectedForeColor is a
        /// property of the whole control, so the row formatted last decides the selected-row
        /// colour.
        /// </summary>
        private void OnFormatRow(object sender, FormatRowEventArgs e)
        {
            // Every row object is cast to TreeListNode, so rows bound to any other type would
            // throw here while drawing.
            TreeListNode treeListNode = (TreeListNode)e.Item.RowObject;
            // The enabled or disabled colour is set first so that the name switch below can
            // override it for the four coloured command names; other command rows keep this plain
            // or grey colour.
            if (treeListNode.IsCommand)
            {
                if (treeListNode.Enabled)
                {
                    SelectedForeColor = ForeColor;
                    e.Item.ForeColor = ForeColor;
                }
                else
                {
                    SelectedForeColor = Color.DarkGray;
                    e.Item.ForeColor = Color.DarkGray;
                }
            }
            // The switch runs for non-command rows too, but each case checks IsCommand first, so a
            // data row that happens to share one of these names is never looked up or recoloured.
            switch (treeListNode.Name)
            {
                case "阵列点":
                    {
                        if (!treeListNode.IsCommand)
                        {
                            break;
                        }
                        // The node name decides the concrete command type, so GetObject must
                        // return a DJ_Array for a 阵列点 command row or the cast throws.
                        Dispensing.DJ_Array array = (Dispensing.DJ_Array)Dispensing.GetObject(treeListNode, dispensing);
                        // GetObject and the cast run before this Enabled check, so a row whose
                        // bound object has the wrong type throws even when it is disabled and
                        // would stay grey.
                        if (!treeListNode.Enabled)
                        {
                            break;
                        }
                        // Only enabled rows reach this point, so the grey set above for disabled
                        // rows is never replaced by the Num colour.
                        e.Item.ForeColor = GetNumColor(array.Num);
                        SelectedForeColor = e.Item.ForeColor;
                        break;
                    }
                case "ポート数":
                    {
                        if (!treeListNode.IsCommand)
                        {
                            break;
                        }
                        // Same pattern as the 阵列点 case, with GetObject expected to return a
                        // DJ_ArrayFollow for this name.
                        Dispensing.DJ_ArrayFollow arrayFollow = (Dispensing.DJ_ArrayFollow)Dispensing.GetObject(treeListNode, dispensing);
                        if (!treeListNode.Enabled)
                        {
                            break;
                        }
                        e.Item.ForeColor = GetNumColor(arrayFollow.Num);
                        SelectedForeColor = e.Item.ForeColor;
                        break;
                    }
                case "先頭に戻る":
                    {
                        if (!treeListNode.IsCommand)
                        {
                            break;
                        }
                        // Same pattern again; the bound object for this name must be a
                        // DJ_ArrayEnd.
                        Dispensing.DJ_ArrayEnd arrayEnd = (Dispensing.DJ_ArrayEnd)Dispensing.GetObject(treeListNode, dispensing);
                        if (!treeListNode.Enabled)
                        {
                            break;
                        }
                        e.Item.ForeColor = GetNumColor(arrayEnd.Num);
                        SelectedForeColor = e.Item.ForeColor;
                        break;
                    }
                case "更新":
                    {
                        if (!treeListNode.IsCommand)
                        {
                            break;
                        }
                        // Same pattern; the bound object for this name must be a DJ_Sub, whose Num
                        // picks the colour through GetNumColor.
                        Dispensing.DJ_Sub sub = (Dispensing.DJ_Sub)Dispensing.GetObject(treeListNode, dispensing);
                        if (!treeListNode.Enabled)
                        {
                            break;
                        }
                        e.Item.ForeColor = GetNumColor(sub.Num);
                        SelectedForeColor = e.Item.ForeColor;
                        break;
                    }
                case "キャンセル":
                    {
                        // Only enabled command rows get the DeepSkyBlue background, and the
                        // comparison skips the assignment when it is already that colour; this
                        // handler only sets the background and never restores it.
                        if (treeListNode.IsCommand && treeListNode.Enabled && e.Item.BackColor != Color.DeepSkyBlue)
                        {
                            e.Item.BackColor = Color.DeepSkyBlue;
                        }
                        break;
                    }
            }
        }

        private void OnFormatCell(object sender, FormatCellEventArgs e)
        {
        }

        /// <summary>
        /// Opens an editor for the double-clicked node. The branches are tried in order: plain
        /// numbers, bool, int with a list of choices, the 启用 enable grid, the 点集 offset grid, and
        /// finally strings. Values of any other type are ignored.
        /// </summary>
        private void OnCellClick(object sender, CellClickEventArgs e)
        {
            // A single click returns at once, so only double-clicks (ClickCount of 2 or more) on a
            // real row start an edit.
            if (e.ClickCount < 2 || e.Item == null || e.Item.RowObject == null)
            {
                return;
            }
            TreeListNode treeListNode = (TreeListNode)e.Item.RowObject;
            // Users whose PLC level is below DisEdit.UserDJ are refused and shown the message,
            // unless the node is flagged IsNotData, such as the DataNotMessage nodes built in the
            // Lv下限 branches below, which any level may open.
            if (IxroNix.Data.PLC.User < DisEdit.UserDJ && !treeListNode.IsNotData)
            {
                Language.MessageBox.Show(FindForm(), new Language.Message("＝　この操作を実施できません。　＝", "---この操作を実施できません。ログインLvが不足しています。---", "データの内容を変更しようとしましたが、権限が足りません。管理者を呼んでください。し", "變更數據內容，但沒有權限。請致電管理員, s", "Can't execute this operation.", "＝　このLvを変更できません。　＝"), MessageBoxButtons.OK);
                return;
            }
            // Numbers without a list of choices go to the numeric pad. An int that has Enumterm
            // set fails this test and is handled by the list branch further down instead.
            if ((treeListNode.Value is double || treeListNode.Value is float || treeListNode.Value is int || treeListNode.Value is uint || treeListNode.Value is short || treeListNode.Value is ushort || treeListNode.Value is sbyte || treeListNode.Value is byte) && treeListNode.Enumterm == null)
            {
                if (treeListNode.Enumterm == null)
                {
                    // The shared NumPad is reconfigured on every use: it is anchored at the
                    // clicked row and gets the node's own Maximum, Minimum and DecimalPlaces, so
                    // nothing from an earlier edit of another node carries over except what is set
                    // here.
                    Base.NumPad.InputControl = this;
                    Base.NumPad.InputControlOffset = e.Item.Bounds.Location;
                    Base.NumPad.CauseEN = Base.CauseEN;
                    Base.NumPad.MAX = treeListNode.Maximum;
                    Base.NumPad.MIN = treeListNode.Minimum;
                    Base.NumPad.AddrMaxMin = -2;
                    Base.NumPad.Float_Num = treeListNode.DecimalPlaces;
                    Base.NumPad.MaxDifferent = 0.0;
                    // Floating values are shown as stored, rounded to DecimalPlaces. Integer
                    // values are stored scaled by 10^DecimalPlaces and divided back for display:
                    // an int 1234 with DecimalPlaces 2 is shown as 12.34, and with DecimalPlaces 0
                    // it is shown unchanged.
                    if (treeListNode.Value is double)
                    {
                        double doubleValue = (double)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round(doubleValue, treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is float)
                    {
                        float floatValue = (float)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)floatValue, treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is long)
                    {
                        long longValue = (long)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)longValue / Math.Pow(10.0, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is ulong)
                    {
                        ulong ulongValue = (ulong)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)ulongValue / Math.Pow(10.0, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is int)
                    {
                        int intValue = (int)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)intValue / Math.Pow(10.0, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is uint)
                    {
                        uint uintValue = (uint)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)uintValue / Math.Pow(10.0, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is short)
                    {
                        short shortValue = (short)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)shortValue / Math.Pow(10.0, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is ushort)
                    {
                        ushort ushortValue = (ushort)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)ushortValue / Math.Pow(10.0, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is sbyte)
                    {
                        sbyte sbyteValue = (sbyte)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)sbyteValue / Math.Pow(10.0, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces);
                    }
                    else if (treeListNode.Value is byte)
                    {
                        byte byteValue = (byte)treeListNode.Value;
                        Base.NumPad.SourceValue = Math.Round((double)byteValue / Math.Pow(10.0, treeListNode.DecimalPlaces), treeListNode.DecimalPlaces);
                    }
                    // Only OK commits. Cancelling leaves the node, the undo history and the log
                    // untouched.
                    if (Base.NumPad.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        // The undo call comes before the value is overwritten and before any
                        // sibling grids or child nodes are rebuilt below.
                        DisEdit.add_undo(this);
                        double numOutput = Base.NumPad.NumOutput;
                        if (treeListNode.Value is double)
                        {
                            // A double takes the pad output as it is, without rounding it again to
                            // DecimalPlaces.
                            treeListNode.Value = numOutput;
                        }
                        else if (treeListNode.Value is float)
                        {
                            // A float is narrowed from the pad's double, so digits beyond float
                            // precision are dropped.
                            treeListNode.Value = (float)numOutput;
                        }
                        else if (treeListNode.Value is long)
                        {
                            // The inverse of the display scaling: 12.34 with DecimalPlaces 2
                            // becomes 1234. The product is rounded to the nearest whole number, and
                            // the cast gives no range check beyond the pad's MIN and MAX.
                            treeListNode.Value = (long)Math.Round(numOutput * Math.Pow(10.0, treeListNode.DecimalPlaces));
                        }
                        else if (treeListNode.Value is ulong)
                        {
                            treeListNode.Value = (ulong)Math.Round(numOutput * Math.Pow(10.0, treeListNode.DecimalPlaces));
                        }
                        else if (treeListNode.Value is int)
                        {
                            // Math.Round here uses round-half-to-even: with DecimalPlaces 0 an
                            // output of 2.5 stores 2 and 3.5 stores 4; with DecimalPlaces 2 an
                            // output of 12.34 becomes 1234.
                            treeListNode.Value = (int)Math.Round(numOutput * Math.Pow(10.0, treeListNode.DecimalPlaces));
                        }
                        else if (treeListNode.Value is uint)
                        {
                            treeListNode.Value = (uint)Math.Round(numOutput * Math.Pow(10.0, treeListNode.DecimalPlaces));
                        }
                        else if (treeListNode.Value is short)
                        {
                            treeListNode.Value = (short)Math.Round(numOutput * Math.Pow(10.0, treeListNode.DecimalPlaces));
                        }
                        else if (treeListNode.Value is ushort)
                        {
                            treeListNode.Value = (ushort)Math.Round(numOutput * Math.Pow(10.0, treeListNode.DecimalPlaces));
                        }
                        else if (treeListNode.Value is sbyte)
                        {
                            treeListNode.Value = (sbyte)Math.Round(numOutput * Math.Pow(10.0, treeListNode.DecimalPlaces));
                        }
                        else if (treeListNode.Value is byte)
                        {
                            treeListNode.Value = (byte)Math.Round(numOutput * Math.Pow(10.0, treeListNode.DecimalPlaces));
                        }
                        // The numeric log uses the node's Name, while the bool and list branches
                        // log its Text.
                        string text = treeListNode.Name;
                        // SourceValue still holds the pre-edit display value seeded above, so the
                        // log can show both the old and the new value.
                        double sourceValue = Base.NumPad.SourceValue;
                        // Under a 阵列点 parent, Nodes[1] is the enable grid sized [X count, Y count]
                        // and Nodes[2] is the offset grid of the same size. Changing X轴个数 rebuilds
                        // both grids, which discards earlier per-cell choices.
                        if (treeListNode.Name == "X轴个数" && treeListNode.Parent.Name == "阵列点")
                        {
                            // The unboxing cast needs this node's Value to be a boxed int. The new
                            // X count is taken from it and the Y count from the old enable grid's
                            // second dimension. For example, a grid of [3,4] with X set to 5
                            // becomes [5,4] with every cell set to true.
                            int charCount = (int)treeListNode.Value;
                            int lineCount = ((bool[,])treeListNode.Parent.Nodes[1].Value).GetLength(1);
                            bool[,] enables = new bool[charCount, lineCount];
                            for (int i = 0; i < charCount; i++)
                            {
                                for (int j = 0; j < lineCount; j++)
                                {
                                    enables[i, j] = true;
                                }
                            }
                            treeListNode.Parent.Nodes[1].Value = enables;
                            RefreshObject(treeListNode.Parent.Nodes[1]);
                            // The offset grid is replaced by a new array of the same size whose
                            // elements are all default XYZ values, so every earlier offset is
                            // lost.
                            treeListNode.Parent.Nodes[2].Value = new TrajectoryPlanning.XYZ[charCount, lineCount];
                            RefreshObject(treeListNode.Parent.Nodes[2]);
                        }
                        else if (treeListNode.Name == "Y轴个数" && treeListNode.Parent.Name == "阵列点")
                        {
                            // Mirrors the X case: the X count comes from the old grid's first
                            // dimension and the new Y count from the edited value, so a grid of
                            // [3,4] with Y set to 2 becomes [3,2].
                            int charCount = ((bool[,])treeListNode.Parent.Nodes[1].Value).GetLength(0);
                            int lineCount = (int)treeListNode.Value;
                            bool[,] enables = new bool[charCount, lineCount];
                            for (int k = 0; k < charCount; k++)
                            {
                                for (int l = 0; l < lineCount; l++)
                                {
                                    enables[k, l] = true;
                                }
                            }
                            treeListNode.Parent.Nodes[1].Value = enables;
                            RefreshObject(treeListNode.Parent.Nodes[1]);
                            treeListNode.Parent.Nodes[2].Value = new TrajectoryPlanning.XYZ[charCount, lineCount];
                            RefreshObject(treeListNode.Parent.Nodes[2]);
                        }
                        else if (treeListNode.Name == "Lv下限" && treeListNode.Parent.Name == "認証")
                        {
                            // Keeps at most one DataNotMessage child under 認証 in step with the AOI
                            // entry picked by the new level. If no such child exists and the entry
                            // has Data, one is added. If the child exists, its children are
                            // replaced when Data is present, or the child is removed when Data is
                            // null.
                            int dataIndex = treeListNode.Parent.Nodes.FindIndex((TreeListNode n) => n.Name == "DataNotMessage");
                            // The new value is used directly as an index into dispensing.AOI, so
                            // the pad's MIN and MAX for this node must keep it inside that list.
                            if (dataIndex < 0 && dispensing.AOI[(int)treeListNode.Value].Data != null)
                            {
                                // The IsNotData flag lets users below UserDJ still open this node,
                                // because the permission check skips IsNotData nodes.
                                TreeListNode nodeToAdd = new TreeListNode("DataNotMessage", DisLanguage.DataMessage.String, MyTreeListView.OperationType.None)
                                {
                                    IsNotData = true
                                };
                                // The AOI entry's Nodes are appended as this node's children;
                                // ToArray takes a snapshot of the list for AddRange.
                                nodeToAdd.Nodes.AddRange(dispensing.AOI[(int)treeListNode.Value].Nodes.ToArray());
                                treeListNode.Parent.Nodes.Add(nodeToAdd);
                            }
                            else if (dataIndex >= 0)
                            {
                                TreeListNode dataNode = treeListNode.Parent.Nodes[dataIndex];
                                if (dispensing.AOI[(int)treeListNode.Value].Data != null)
                                {
                                    // Clearing before AddRange stops the children from the
                                    // previous level from piling up beside the new level's
                                    // children.
                                    treeListNode.Parent.Nodes[dataNode.Index].Nodes.Clear();
                                    treeListNode.Parent.Nodes[dataNode.Index].Nodes.AddRange(dispensing.AOI[(int)treeListNode.Value].Nodes.ToArray());
                                }
                                else
                                {
                                    treeListNode.Parent.Nodes.Remove(dataNode);
                                }
                            }
                            // The parent is refreshed because a child row may have been added or
                            // removed, which refreshing the edited node alone would not show.
                            RefreshObject(treeListNode.Parent);
                        }
                        else if (treeListNode.Name == "Lv下限" && treeListNode.Parent.Name == "動作")
                        {
                            // Same synchronisation as the 認証 case, but the new level indexes
                            // dispensing.Action instead of dispensing.AOI.
                            int dataIndex = treeListNode.Parent.Nodes.FindIndex((TreeListNode n) => n.Name == "DataNotMessage");
                            if (dataIndex < 0 && dispensing.Action[(int)treeListNode.Value].Data != null)
                            {
                                TreeListNode nodeToAdd2 = new TreeListNode("DataNotMessage", DisLanguage.DataMessage.String, MyTreeListView.OperationType.None)
                                {
                                    IsNotData = true
                                };
                                nodeToAdd2.Nodes.AddRange(dispensing.Action[(int)treeListNode.Value].Nodes.ToArray());
                                treeListNode.Parent.Nodes.Add(nodeToAdd2);
                            }
                            else if (dataIndex >= 0)
                            {
                                TreeListNode dataNode = treeListNode.Parent.Nodes[dataIndex];
                                if (dispensing.Action[(int)treeListNode.Value].Data != null)
                                {
                                    treeListNode.Parent.Nodes[dataNode.Index].Nodes.Clear();
                                    treeListNode.Parent.Nodes[dataNode.Index].Nodes.AddRange(dispensing.Action[(int)treeListNode.Value].Nodes.ToArray());
                                }
                                else
                                {
                                    treeListNode.Parent.Nodes.Remove(dataNode);
                                }
                            }
                            RefreshObject(treeListNode.Parent);
                        }
                        // Refreshes the edited row after any grid or child changes so that it
                        // shows the value in its display scaling.
                        RefreshObject(treeListNode);
                        // Builds a log path from the ancestors: the Data index is always that of
                        // the level-1 ancestor, followed by the names from the root down. For
                        // example, a level-2 node A under B (index 3) under C gives
                        // "Data[3]C[B[A". Nodes at levels 0, 1 or deeper than 4 log only their own
                        // name.
                        switch (treeListNode.Level)
                        {
                            case 2:
                                text = "Data[" + treeListNode.Parent.Index + "]" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + text;
                                break;
                            case 3:
                                text = "Data[" + treeListNode.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + text;
                                break;
                            case 4:
                                text = "Data[" + treeListNode.Parent.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + text;
                                break;
                        }
                        // The log line holds the login name, LogName, path, cause, old value, "to"
                        // and new value, separated by tabs. Both values are printed with F
                        // followed by DecimalPlaces, so 12.3 with DecimalPlaces 2 is written as
                        // 12.30. The new value is the pad output before integer scaling.
                        Base.AddLog(Base.LoginName + "\t" + LogName + "\t" + text + "\t" + Base.NumPad.CauseString + "\t" + sourceValue.ToString("F" + treeListNode.DecimalPlaces) + "\tto\t" + numOutput.ToString("F" + treeListNode.DecimalPlaces));
                        OnNodeValueChanged(treeListNode);
                    }
                }
            }
            else if (treeListNode.Value is bool)
            {
                bool current = (bool)treeListNode.Value;
                if (treeListNode.Enumterm == null)
                {
                    DisEdit.add_undo(this);
                    string logText = treeListNode.Text;
                    bool previous = current;
                    // The old value is kept in previous before the toggle so that the log can show
                    // the transition, for example True to False.
                    treeListNode.Value = !current;
                    RefreshObject(treeListNode);
                    switch (treeListNode.Level)
                    {
                        case 2:
                            logText = "Data[" + treeListNode.Parent.Index + "]" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                            break;
                        case 3:
                            logText = "Data[" + treeListNode.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                            break;
                        case 4:
                            logText = "Data[" + treeListNode.Parent.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                            break;
                    }
                    Base.AddLog($"{Base.LoginName}\t{LogName}\t{logText}\t{Base.TypePad.CauseString}\t{previous}\tto\t{treeListNode.Value}");
                    OnNodeValueChanged(treeListNode);
                }
            }
            else if (treeListNode.Value is int)
            {
                int selectedIndex = (int)treeListNode.Value;
                // An empty list of choices opens nothing, so the node cannot be edited by
                // double-click.
                if (treeListNode.Enumterm != null && treeListNode.Enumterm.Length != 0)
                {
                    Base.TypePad.InputControl = this;
                    Base.TypePad.InputControlOffset = e.Item.Bounds.Location;
                    Base.TypePad.CauseEN = Base.CauseEN;
                    // The stored int is used as an index into Enumterm to preselect the current
                    // item, so a Value outside 0 to Length-1 throws here.
                    Base.TypePad.SetItems(treeListNode.Enumterm, treeListNode.Enumterm[selectedIndex]);
                    // Both OK and a different choice are needed: picking the item that is already
                    // selected closes the pad with no undo, no change and no log line.
                    if (Base.TypePad.ShowDialog(FindForm()) == DialogResult.OK && treeListNode.Enumterm[selectedIndex] != Base.TypePad.ReturnString)
                    {
                        DisEdit.add_undo(this);
                        string logText = treeListNode.Text;
                        string previousItem = treeListNode.Enumterm[selectedIndex];
                        // The chosen string is turned back into an index by its position in
                        // Enumterm; if the same text appears twice, the first match is stored.
                        int newIndex = Array.IndexOf(treeListNode.Enumterm, Base.TypePad.ReturnString);
                        treeListNode.Value = newIndex;
                        // For compare-mode nodes, the two siblings directly above this node are
                        // tuned to the chosen mode. The sibling two rows up gets its Maximum (and
                        // sometimes its Value) changed, while the sibling one row up gets a new
                        // Maximum and Unit and is clamped down. This node's own children are
                        // cleared and, for some modes, rebuilt.
                        if (treeListNode.ValueType == typeof(Group.GROUP_COMPARE_MODE))
                        {
                            switch ((Group.GROUP_COMPARE_MODE)newIndex)
                            {
                                // These modes set the sibling one row up to Maximum 0 and Value 0
                                // with no unit, and give the sibling two rows up a Maximum of
                                // 100000.
                                case Group.GROUP_COMPARE_MODE.NO_CHK:
                                case Group.GROUP_COMPARE_MODE.NG_IMPORT:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 100000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 0.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = 0.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case Group.GROUP_COMPARE_MODE.HIGH_DIFF_DIST:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 100000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 100000.0;
                                    // The sibling one row up is only clamped from above: a value
                                    // of 150000 becomes 100000, while a value already below the
                                    // new Maximum is left as it is. The (double) unboxing requires
                                    // that sibling's Value to be a boxed double.
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "dot";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case Group.GROUP_COMPARE_MODE.HIGH_SAME_DIST:
                                    treeListNode.Nodes.Clear();
                                    // The SAME and AREA modes fix the sibling two rows up at
                                    // Maximum 1 and Value 1. The value is stored as a boxed uint,
                                    // so code that reads that node expects uint.
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Value = 1u;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 100000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "dot";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case Group.GROUP_COMPARE_MODE.HIGH_DIFF_PIXVALUE:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 100000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 1000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "mAbs";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case Group.GROUP_COMPARE_MODE.HIGH_SAME_PIXVALUE:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Value = 1u;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 1000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "mAbs";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case Group.GROUP_COMPARE_MODE.HIGH_DIFF_AREA:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Value = 1u;
                                    // With a Maximum of 100 and the unit %, a value of 500 in the
                                    // sibling one row up is clamped to 100 when this mode is
                                    // picked.
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 100.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "%";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case Group.GROUP_COMPARE_MODE.BLACK_POQUER:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 100000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 1000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "mAbs";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    // This mode and HASHIMA rebuild the cleared children as a
                                    // single DoNothing node and expand this row so that the new
                                    // child is shown.
                                    treeListNode.Nodes.Add(new TreeListNode("DoNothing", "DoNothing", 10.0, 3, 1000.0, 0.0, "dot"));
                                    treeListNode.Expand();
                                    break;
                                case Group.GROUP_COMPARE_MODE.HASHIMA:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 100000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 1000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "dot";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    treeListNode.Nodes.Add(new TreeListNode("DoNothing", "DoNothing", 10.0, 3, 1000.0, 0.0, "dot"));
                                    treeListNode.Expand();
                                    break;
                                case Group.GROUP_COMPARE_MODE.HIGH_DIFF_BRIGHTNESS:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 100000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 1000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "mAbs";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    // Adds four children, with 時間 and 距離 last. The AlternateType
                                    // branch below relies on that order, because it edits the last
                                    // two children of the 基準値取得モード node's parent.
                                    treeListNode.Nodes.Add(new TreeListNode("基準値取得モード", DisLanguage.ItemTypeMessage.String, 0, typeof(Dispensing.AlternateType), Dispensing.GetEnumItems<Dispensing.AlternateType>()));
                                    treeListNode.Nodes.Add(new TreeListNode("基準値取得回数", DisLanguage.CountMessage.String, 1u, 0, 1000000.0, 1.0, ""));
                                    treeListNode.Nodes.Add(new TreeListNode("時間", "時間", 5.0, 2, 1000.0, 0.01, "dot"));
                                    treeListNode.Nodes.Add(new TreeListNode("距離", "距離", 5.0, 2, 1000.0, 0.01, "dot"));
                                    treeListNode.Expand();
                                    break;
                            }
                        }
                        else if (treeListNode.ValueType == typeof(YKCat2.YKE_GROUP_COMPARE_MODE))
                        {
                            switch ((YKCat2.YKE_GROUP_COMPARE_MODE)newIndex)
                            {
                                case YKCat2.YKE_GROUP_COMPARE_MODE.NO_CHK:
                                case YKCat2.YKE_GROUP_COMPARE_MODE.NG_IMPORT:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 0.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = 0.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case YKCat2.YKE_GROUP_COMPARE_MODE.HIGH_DIFF_DIST:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 100000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "dot";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case YKCat2.YKE_GROUP_COMPARE_MODE.HIGH_SAME_DIST:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Value = 1u;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 100000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "dot";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case YKCat2.YKE_GROUP_COMPARE_MODE.HIGH_DIFF_PIXVALUE:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1000.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 1000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "mAbs";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case YKCat2.YKE_GROUP_COMPARE_MODE.HIGH_SAME_PIXVALUE:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Value = 1u;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 1000.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "mAbs";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                                case YKCat2.YKE_GROUP_COMPARE_MODE.HIGH_DIFF_AREA:
                                    treeListNode.Nodes.Clear();
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Maximum = 1.0;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 2].Value = 1u;
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum = 100.0;
                                    if ((double)treeListNode.Parent.Nodes[treeListNode.Index - 1].Value > treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum)
                                    {
                                        treeListNode.Parent.Nodes[treeListNode.Index - 1].Value = treeListNode.Parent.Nodes[treeListNode.Index - 1].Maximum;
                                    }
                                    treeListNode.Parent.Nodes[treeListNode.Index - 1].Unit = "%";
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 1]);
                                    RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index - 2]);
                                    break;
                            }
                        }
                        else if (treeListNode.ValueType == typeof(Dispensing.AlternateType))
                        {
                            // Only the unit and decimal places of the parent's last two children
                            // change, and their stored values stay the same. Time gives "dot" with
                            // 2 decimals and Dist gives "mAbs" with 4; for a node built by the
                            // HIGH_DIFF_BRIGHTNESS case these children are 時間 and 距離.
                            switch ((Dispensing.AlternateType)newIndex)
                            {
                                case Dispensing.AlternateType.Time:
                                    treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 1].Unit = "dot";
                                    treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 1].DecimalPlaces = 2;
                                    treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 2].Unit = "dot";
                                    treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 2].DecimalPlaces = 2;
                                    break;
                                case Dispensing.AlternateType.Dist:
                                    treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 1].Unit = "mAbs";
                                    treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 1].DecimalPlaces = 4;
                                    treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 2].Unit = "mAbs";
                                    treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 2].DecimalPlaces = 4;
                                    break;
                            }
                            RefreshObject(treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 1]);
                            RefreshObject(treeListNode.Parent.Nodes[treeListNode.Parent.Nodes.Count - 2]);
                        }
                        RefreshObject(treeListNode);
                        switch (treeListNode.Level)
                        {
                            case 2:
                                logText = "Data[" + treeListNode.Parent.Index + "]" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                                break;
                            case 3:
                                logText = "Data[" + treeListNode.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                                break;
                            case 4:
                                logText = "Data[" + treeListNode.Parent.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                                break;
                        }
                        // The log shows the old and new item texts rather than their indices.
                        Base.AddLog(Base.LoginName + "\t" + LogName + "\t" + logText + "\t" + Base.TypePad.CauseString + "\t" + previousItem + "\tto\t" + Base.TypePad.ReturnString);
                        OnNodeValueChanged(treeListNode);
                    }
                }
            }
            else if (treeListNode.Value is bool[,] && treeListNode.Name == "启用" && treeListNode.Enumterm == null)
            {
                if (enableSelectForm == null)
                {
                    enableSelectForm = new EnableSelectForm();
                }
                enableSelectForm.InputControl = this;
                enableSelectForm.InputControlOffset = e.Item.Bounds.Location;
                Dispensing.DJ_Array djArray = default(Dispensing.DJ_Array);
                djArray.ToObj(treeListNode.Parent);
                enableSelectForm.enableSelect1.DJArray = djArray;
                // The dialog result is not checked, so Enables and Offset are read back from the
                // form and written into the nodes however the form was closed.
                enableSelectForm.ShowDialog(FindForm());
                string logText = treeListNode.Text;
                treeListNode.Value = enableSelectForm.enableSelect1.DJArray.Enables;
                RefreshObject(treeListNode);
                // The offset grid sits directly after 启用, matching the Nodes[1] and Nodes[2]
                // layout under 阵列点, and is written back too because the form returns both grids.
                treeListNode.Parent.Nodes[treeListNode.Index + 1].Value = enableSelectForm.enableSelect1.DJArray.Offset;
                RefreshObject(treeListNode.Parent.Nodes[treeListNode.Index + 1]);
                switch (treeListNode.Level)
                {
                    case 2:
                        logText = "Data[" + treeListNode.Parent.Index + "]" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                        break;
                    case 3:
                        logText = "Data[" + treeListNode.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                        break;
                    case 4:
                        logText = "Data[" + treeListNode.Parent.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                        break;
                }
                // Only a culture-dependent suffix is logged for grid edits; unlike the scalar
                // branches, no old or new values are recorded.
                if (Language.IsDefaultCulture)
                {
                    Base.AddLog(Base.LoginName + "\t" + LogName + "\t" + logText + "\tを変更");
                }
                else
                {
                    Base.AddLog(Base.LoginName + "\t" + LogName + "\t" + logText + "\t에 변경");
                }
                OnNodeValueChanged(treeListNode);
            }
            else if (treeListNode.Value is TrajectoryPlanning.XYZ[,] && treeListNode.Name == "点集" && treeListNode.Enumterm == null)
            {
                if (offsetEditForm == null)
                {
                    offsetEditForm = new OffsetEditForm();
                }
                offsetEditForm.InputControl = this;
                offsetEditForm.InputControlOffset = e.Item.Bounds.Location;
                // As with the enable grid, the form is seeded with a DJ_Array rebuilt from the
                // parent node.
                Dispensing.DJ_Array djArray = default(Dispensing.DJ_Array);
                djArray.ToObj(treeListNode.Parent);
                offsetEditForm.DJArray = djArray;
                offsetEditForm.ShowDialog(FindForm());
                string logText = treeListNode.Text;
                // The struct is read back from the form after closing, and only its Offset is
                // written into this node; the enable grid beside it is left unchanged.
                djArray = offsetEditForm.DJArray;
                treeListNode.Value = djArray.Offset;
                RefreshObject(treeListNode);
                switch (treeListNode.Level)
                {
                    case 2:
                        logText = "Data[" + treeListNode.Parent.Index + "]" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                        break;
                    case 3:
                        logText = "Data[" + treeListNode.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                        break;
                    case 4:
                        logText = "Data[" + treeListNode.Parent.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                        break;
                }
                if (Language.IsDefaultCulture)
                {
                    Base.AddLog(Base.LoginName + "\t" + LogName + "\t" + logText + "\tを変更");
                }
                else
                {
                    Base.AddLog(Base.LoginName + "\t" + LogName + "\t" + logText + "\t에 변경");
                }
                OnNodeValueChanged(treeListNode);
            }
            else
            {
                // Any value type not handled above, including null, ends the click here without
                // any effect.
                if (!(treeListNode.Value is string))
                {
                    return;
                }
                string currentText = treeListNode.Value as string;
                Base.StrKeyPad.InputControl = this;
                Base.StrKeyPad.InputControlOffset = e.Item.Bounds.Location;
                // The pad is seeded with the current text, and that same SourceValue is later
                // logged as the old value.
                Base.StrKeyPad.SourceValue = currentText;
                if (Base.StrKeyPad.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // Only OK commits the string, and no undo call is made before it is
                    // overwritten.
                    treeListNode.Value = Base.StrKeyPad.StrOutput;
                    RefreshObject(treeListNode);
                    string logText = treeListNode.Name;
                    switch (treeListNode.Level)
                    {
                        case 2:
                            logText = "Data[" + treeListNode.Parent.Index + "]" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                            break;
                        case 3:
                            logText = "Data[" + treeListNode.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                            break;
                        case 4:
                            logText = "Data[" + treeListNode.Parent.Parent.Parent.Index + "]" + treeListNode.Parent.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Parent.Name + "[" + treeListNode.Parent.Parent.Name + "[" + treeListNode.Parent.Name + "[" + logText;
                            break;
                    }
                    // Uses the same tab-separated log format as the numeric branch, with the old
                    // and new strings in place of formatted numbers.
                    Base.AddLog(Base.LoginName + "\t" + LogName + "\t" + logText + "\t" + Base.NumPad.CauseString + "\t" + Base.StrKeyPad.SourceValue + "\tto\t" + Base.StrKeyPad.StrOutput);
                    OnNodeValueChanged(treeListNode);
                }
            }
        }
    }
}
