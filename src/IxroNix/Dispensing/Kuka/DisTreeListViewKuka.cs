/*
 * Shows the Kuka dispensing program as a tree list and lets the user edit its values in place by
 * double-clicking a row. Row formatting greys out disabled command rows, colours array commands by
 * their Num value, and gives one other command kind a blue background. A double-click first checks
 * the PLC user level, then picks an editor from the runtime type of node.Value: the shared NumPad,
 * TypePad or StrKeyPad, or the lazily built EnableSelectForm and OffsetEditForm. Each accepted
 * edit writes node.Value, refreshes the row, builds a breadcrumb path, adds a log line and calls
 * OnNodeValueChanged. Number, bool and list edits call DisEdit.ADD_UndoList before the value
 * changes.
 */
using System;
using System.Windows.Forms;
using IxroNix.Data;
using IxroNix.Control.Main;
using System.Drawing;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Dis;
using Garretor.Motion.TrajectoryPlannings;

namespace IxroNix.Dispensing.Kuka
{
    /// <summary>
    /// Tree list for Kuka dispensing data. Both handlers that do work, OnFormatRow and OnCellClick,
    /// are wired in the constructor, and every value change goes through OnCellClick.
    /// </summary>
    public class DisTreeListViewKuka : MyTreeListView
    {
        //输入控件
        internal EnableSelectForm enableSelectForm;//层开关点激活编辑输入控件

        /// <summary>
        /// Built on the first double-click of an XYZ[,] offset node and reused after that. Its
        /// DJArrayK carries the array data into the dialog and back out.
        /// </summary>
        internal OffsetEditForm offsetEditForm;//偏移输入控件
        /// <summary>
        /// Passed with each node to DispensingKuka.GetObject in OnFormatRow to get the array
        /// command object behind that row. This class reads the field but never assigns it, so it
        /// must be set before rows are formatted.
        /// </summary>
        internal DispensingKuka dispensing;

        /// <summary>
        /// Supplies the UserDJ level that OnCellClick compares against PLC.User. It also supplies
        /// ADD_UndoList, which the number, bool and list edits call.
        /// </summary>
        public DisEditKuka DisEdit;

        /// <summary>
        /// Only hooks the handlers. There is no data yet, so rows are formatted once objects are
        /// added to the list.
        /// </summary>
        public DisTreeListViewKuka() : base()
        {
            this.CellClick += OnCellClick;
            this.FormatRow += OnFormatRow;
            this.FormatCell += OnFormatCell;
        }

        /// <summary>
        /// 格式化行，更加点胶轨迹列表类型，设置显示颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormatRow(object sender, BrightIdeasSoftware.FormatRowEventArgs e)
        {
            // Every row object is assumed to be a TreeListNode; any other row type would make this
            // cast throw.
            TreeListNode node = (TreeListNode)e.Item.RowObject;

            // Top-level rows keep their default colours. Neither the disabled grey nor the array
            // colouring below applies to them.
            if (node.Level == 0)
            {
                return;
            }

            // Only command rows, or rows whose node has CanEnanle set, are coloured by their
            // Enabled state. For other rows the switch below can still change the colour.
            if (node.IsCommand || node.CanEnanle)
            {
                if (node.Enabled)
                {
                    // SelectedForeColor belongs to the whole list, not this row. Each formatted
                    // row overwrites it, so the last row formatted sets it. The inequality checks
                    // avoid assigning a value that is already in place.
                    if (this.SelectedForeColor != this.ForeColor)
                    {
                        this.SelectedForeColor = this.ForeColor;
                    }
                    if (e.Item.ForeColor != this.ForeColor)
                    {
                        e.Item.ForeColor = this.ForeColor;
                    }
                }
                else
                {
                    // A disabled row is drawn in DarkGray, both normally and when selected. This
                    // overrides the list's ForeColor.
                    if (this.SelectedForeColor != Color.DarkGray)
                    {
                        this.SelectedForeColor = Color.DarkGray;
                    }
                    if (e.Item.ForeColor != Color.DarkGray)
                    {
                        e.Item.ForeColor = Color.DarkGray;
                    }
                }
            }

            // The array commands below replace the grey or default colour set above with a colour
            // keyed on the command's Num. That only happens when the row is an enabled command.
            switch (node.Name)
            {
                // Matches the node name returned by the PexiJkYfUT lookup. The same lookup result
                // is checked again in OnCellClick as the parent name for the point and layer count
                // edits.
                case string n when n == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(13760):
                    if (node.IsCommand)
                    {
                        // GetObject builds the typed command from the node and the dispensing
                        // data. The cast assumes a row with this name always yields a DJ_Array.
                        var array = (DispensingKuka.DJ_Array)DispensingKuka.GetObject(node, dispensing);
                        if (node.Enabled)
                        {
                            var item = e.Item;
                            // Num maps to a fixed palette: 0 is Red, 1 Lime, 2 YellowGreen, 3
                            // Yellow, 4 Orange and 5 DodgerBlue. Any other value, such as 6 or -1,
                            // gives DimGray.
                            switch (array.Num)
                            {
                                case 0:
                                    item.ForeColor = Color.Red;
                                    break;
                                case 1:
                                    item.ForeColor = Color.Lime;
                                    break;
                                case 2:
                                    item.ForeColor = Color.YellowGreen;
                                    break;
                                case 3:
                                    item.ForeColor = Color.Yellow;
                                    break;
                                case 4:
                                    item.ForeColor = Color.Orange;
                                    break;
                                case 5:
                                    item.ForeColor = Color.DodgerBlue;
                                    break;
                                default:
                                    item.ForeColor = Color.DimGray;
                                    break;
                            }

                            // Keeps the coloured text when the row is selected. Like the grey
                            // case, this changes the list-wide selected colour.
                            this.SelectedForeColor = e.Item.ForeColor;
                        }
                    }
                    break;
                // Follow arrays use the same Num palette as plain arrays, so rows with the same
                // Num match in colour.
                case DispensingKuka.FieldName.DJ_ArrayFollow:
                    if (node.IsCommand)
                    {
                        var array = (DispensingKuka.DJ_ArrayFollow)DispensingKuka.GetObject(node, dispensing);
                        if (node.Enabled)
                        {
                            var item = e.Item;
                            switch (array.Num)
                            {
                                case 0:
                                    item.ForeColor = Color.Red;
                                    break;
                                case 1:
                                    item.ForeColor = Color.Lime;
                                    break;
                                case 2:
                                    item.ForeColor = Color.YellowGreen;
                                    break;
                                case 3:
                                    item.ForeColor = Color.Yellow;
                                    break;
                                case 4:
                                    item.ForeColor = Color.Orange;
                                    break;
                                case 5:
                                    item.ForeColor = Color.DodgerBlue;
                                    break;
                                default:
                                    item.ForeColor = Color.DimGray;
                                    break;
                            }
                            this.SelectedForeColor = e.Item.ForeColor;
                        }
                    }
                    break;
                // End arrays use the same palette again, read from DJ_ArrayEnd.Num.
                case DispensingKuka.FieldName.DJ_ArrayEnd:
                    if (node.IsCommand)
                    {
                        var array = (DispensingKuka.DJ_ArrayEnd)DispensingKuka.GetObject(node, dispensing);
                        if (node.Enabled)
                        {
                            var item = e.Item;
                            switch (array.Num)
                            {
                                case 0:
                                    item.ForeColor = Color.Red;
                                    break;
                                case 1:
                                    item.ForeColor = Color.Lime;
                                    break;
                                case 2:
                                    item.ForeColor = Color.YellowGreen;
                                    break;
                                case 3:
                                    item.ForeColor = Color.Yellow;
                                    break;
                                case 4:
                                    item.ForeColor = Color.Orange;
                                    break;
                                case 5:
                                    item.ForeColor = Color.DodgerBlue;
                                    break;
                                default:
                                    item.ForeColor = Color.DimGray;
                                    break;
                            }
                            this.SelectedForeColor = e.Item.ForeColor;
                        }
                    }
                    break;
                // This command kind sets the background rather than the text colour. Only enabled
                // command rows get DeepSkyBlue. A disabled one keeps its background and the
                // DarkGray text from above.
                case string n when n == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30332):
                    if (node.IsCommand && node.Enabled && e.Item.BackColor != Color.DeepSkyBlue)
                    {
                        e.Item.BackColor = Color.DeepSkyBlue;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 格式化单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormatCell(object sender, BrightIdeasSoftware.FormatCellEventArgs e)
        {
        }

        /// <summary>
        /// 双击的时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellClick(object sender, BrightIdeasSoftware.CellClickEventArgs e)
        {
            // Only double-clicks on a real row open an editor. Single clicks, and clicks on blank
            // space or rows without objects, are ignored.
            if (e.ClickCount < 2 || e.Item == null || e.Item.RowObject == null)
            {
                return;
            }

            // The same TreeListNode cast as in OnFormatRow. From here on every branch reads
            // node.Value and node.Enumterm.
            TreeListNode node = (TreeListNode)e.Item.RowObject;
            // The edit is blocked when the PLC user level is below DisEdit.UserDJ, unless the node
            // is flagged IsNotData. The message shows the required and the current level. For
            // example, with UserDJ 3 and User 1 the edit stops here.
            if (IxroNix.Data.PLC.User < DisEdit.UserDJ && node.IsNotData == false)
            {
                IxroNix.Control.Main.Language.MessageBox.Show(this.FindForm(), new IxroNix.Control.Main.Language.Message(IxroNix.Control.Main.Language.Message.层开关点 +
                    Environment.NewLine + IxroNix.Control.Main.Language.Message.用户权限不足 + DisEdit.UserDJ +
                    Environment.NewLine + IxroNix.Control.Main.Language.Message.当前用户权限 + IxroNix.Data.PLC.User), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                return;
            }

            // Plain numeric types. long and ulong are not in this list, so the 64-bit branches
            // further down are not reached from here.
            if (node.Value is double || node.Value is float ||
               node.Value is int || node.Value is uint ||
               node.Value is short || node.Value is ushort ||
               node.Value is sbyte || node.Value is byte)
            {
                //非枚举的数值类型总和选择
                if (node.Enumterm == null)
                {
                    // NumPad is one shared static pad. Every property has to be set again before
                    // each ShowDialog, or the last edit's limits and value would carry over.
                    IxroNix.Control.Main.Base.NumPad.InputControl = this;//设置输入框
                    IxroNix.Control.Main.Base.NumPad.InputControlOffset = e.Item.Bounds.Location;//设置输入界面的显示位置
                    IxroNix.Control.Main.Base.NumPad.CauseEN = IxroNix.Control.Main.Base.CauseEN;//设置输入的目的


                    // The node's own Maximum, Minimum and DecimalPlaces bound the entry.
                    // AddrMaxMin and MaxDifferent are reset to fixed values on every use.
                    IxroNix.Control.Main.Base.NumPad.MAX = node.Maximum;
                    IxroNix.Control.Main.Base.NumPad.MIN = node.Minimum;
                    IxroNix.Control.Main.Base.NumPad.AddrMaxMin = -2;
                    IxroNix.Control.Main.Base.NumPad.Float_Num = node.DecimalPlaces;
                    IxroNix.Control.Main.Base.NumPad.MaxDifferent = 0;



                    // Branches on the runtime type, because the node stores scaled integers and
                    // plain floats differently.
                    object sourceObject = node.Value;
                    if (sourceObject is double)
                    {
                        double doubleValue = (double)sourceObject;
                        // A floating value is only rounded for display. For example, 1.2345 with
                        // DecimalPlaces 2 shows as 1.23.
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(doubleValue, node.DecimalPlaces);
                    }
                    else if (sourceObject is float)
                    {
                        float floatValue = (float)sourceObject;
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(floatValue, node.DecimalPlaces);
                    }
                    else if (sourceObject is Int64)
                    {
                        // Integer storage holds the value times 10^DecimalPlaces. Dividing turns
                        // it back into the real number.
                        Int64 longValue = (Int64)sourceObject;
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(longValue / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);

                    }
                    else if (sourceObject is UInt64)
                    {
                        UInt64 ulongValue = (UInt64)sourceObject;
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(ulongValue / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);

                    }

                    else if (sourceObject is int)
                    {
                        int intValue = (int)sourceObject;
                        // The int is divided by a double, so the division is not truncated. For
                        // example, 1234 with DecimalPlaces 2 gives 12.34, and short 250 with
                        // DecimalPlaces 1 gives 25.0.
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(intValue / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);

                    }
                    else if (sourceObject is uint)
                    {
                        uint uintValue = (uint)sourceObject;
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(uintValue / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);
                    }
                    else if (sourceObject is short)
                    {
                        short shortValue = (short)sourceObject;
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(shortValue / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);

                    }
                    else if (sourceObject is ushort)
                    {
                        ushort ushortValue = (ushort)sourceObject;
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(ushortValue / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);

                    }
                    else if (sourceObject is sbyte)
                    {
                        sbyte sbyteValue = (sbyte)sourceObject;
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(sbyteValue / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);

                    }
                    else if (sourceObject is byte)
                    {
                        byte byteValue = (byte)sourceObject;
                        IxroNix.Control.Main.Base.NumPad.SourceValue = Math.Round(byteValue / Math.Pow(10, node.DecimalPlaces), node.DecimalPlaces);
                    }

                    // Nothing changes unless the pad returns OK. After a cancel the method still
                    // returns at the end of this branch.
                    if (IxroNix.Control.Main.Base.NumPad.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // Runs before node.Value is overwritten, so the tree still holds the old
                        // value when it is called.
                        DisEdit.ADD_UndoList(this);//记录修改步骤
                        // Integer types are scaled back by 10^DecimalPlaces and cast. For example,
                        // 12.34 with DecimalPlaces 2 is stored as 1234. The product is rounded
                        // to the nearest whole number before the cast.
                        double output = IxroNix.Control.Main.Base.NumPad.NumOutput;
                        // Checks the existing value's type, so the node keeps its original storage
                        // type. A double stays double, and an int receives a rounded, rescaled
                        // int.
                        if (node.Value is double)
                        {
                            //返回浮点数
                            node.Value = output;
                        }
                        else if (node.Value is float)
                        {
                            //返回浮点数
                            node.Value = (float)output;
                        }
                        else if (node.Value is Int64)
                        {
                            //返回整数
                            node.Value = (Int64)Math.Round(output * Math.Pow(10, node.DecimalPlaces));
                        }
                        else if (node.Value is UInt64)
                        {
                            //返回整数
                            node.Value = (UInt64)Math.Round(output * Math.Pow(10, node.DecimalPlaces));

                        }

                        else if (node.Value is int)
                        {
                            //返回整数
                            node.Value = (int)Math.Round(output * Math.Pow(10, node.DecimalPlaces));

                        }
                        else if (node.Value is uint)
                        {
                            //返回整数
                            node.Value = (uint)Math.Round(output * Math.Pow(10, node.DecimalPlaces));

                        }
                        else if (node.Value is short)
                        {
                            //返回整数
                            node.Value = (short)Math.Round(output * Math.Pow(10, node.DecimalPlaces));

                        }
                        else if (node.Value is ushort)
                        {
                            //返回整数
                            node.Value = (ushort)Math.Round(output * Math.Pow(10, node.DecimalPlaces));

                        }
                        else if (node.Value is sbyte)
                        {
                            //返回整数
                            node.Value = (sbyte)Math.Round(output * Math.Pow(10, node.DecimalPlaces));

                        }
                        else if (node.Value is byte)
                        {
                            //返回整数
                            node.Value = (byte)Math.Round(output * Math.Pow(10, node.DecimalPlaces));

                        }


                        // For number edits the log path starts from the node's Name. The bool and
                        // list branches use node.Text instead.
                        string path = node.Name;
                        // SourceValue is the already-scaled display value, so the log shows old
                        // and new in the same units.
                        double sourceValue = IxroNix.Control.Main.Base.NumPad.SourceValue;

                        //数据处理部分,点胶步长和当前点位数关联
                        if (node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30730)
                            && node.Parent.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(13760))
                        {
                            // The edited value becomes the new point count. The cast requires this
                            // node to hold an int. The layer count is kept from the existing
                            // enable grid in the parent's second child.
                            int pointNum = (int)node.Value;
                            // The parent's Nodes[1] must hold the bool[,] enable grid and Nodes[2]
                            // the XYZ[,] offsets. Dimension 0 is points and dimension 1 is layers.
                            int layerNum = ((bool[,])node.Parent.Nodes[1].Value).GetLength(1);
                            // The grid is rebuilt rather than resized, so earlier per-point
                            // choices are lost. For example, changing points to 5 with 3 layers
                            // gives a 5 by 3 grid that is all true.
                            var enables = new bool[pointNum, layerNum];
                            for (int i = 0; i < pointNum; i++)
                            {
                                for (int j = 0; j < layerNum; j++)
                                {
                                    enables[i, j] = true;
                                }
                            }
                            // Refreshes the sibling rows too, because their values change even
                            // though they were not clicked.
                            node.Parent.Nodes[1].Value = enables;
                            this.RefreshObject(node.Parent.Nodes[1]);
                            //偏移值
                            node.Parent.Nodes[2].Value = new TrajectoryPlanning.XYZ[pointNum, layerNum];
                            // Offsets are replaced with a new array of the same shape, with every
                            // element at its default value. Any offsets entered before are
                            // discarded.
                            this.RefreshObject(node.Parent.Nodes[2]);

                        }
                        else if (node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30748)
                            && node.Parent.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(13760))
                        {
                            // Mirror of the point-count case. Here the edited value is the layer
                            // count and the point count comes from the current grid. For example,
                            // 4 points with layers changed to 2 gives bool[4,2] all true and
                            // XYZ[4,2].
                            int pointNum = ((bool[,])node.Parent.Nodes[1].Value).GetLength(0);
                            int layerNum = (int)node.Value;
                            var enables = new bool[pointNum, layerNum];
                            for (int i = 0; i < pointNum; i++)
                            {
                                for (int j = 0; j < layerNum; j++)
                                {
                                    enables[i, j] = true;
                                }
                            }
                            node.Parent.Nodes[1].Value = enables;
                            this.RefreshObject(node.Parent.Nodes[1]);
                            //偏移值
                            node.Parent.Nodes[2].Value = new TrajectoryPlanning.XYZ[pointNum, layerNum];
                            this.RefreshObject(node.Parent.Nodes[2]);
                        }

                        // Refreshes the edited row after any sibling updates, so the row's new
                        // value is shown.
                        this.RefreshObject(node);

                        // Builds a breadcrumb only for levels 2 to 4. It starts with DJ_APlot and
                        // the Index of the level-1 ancestor, then gives the Names from the level-0
                        // ancestor down. For other levels path stays the bare node name.
                        switch (node.Level)
                        {
                            case 2:
                                path = Language.DJ_APlot + node.Parent.Index + " ＞　" + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                                break;
                            case 3:
                                path = Language.DJ_APlot + node.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                                break;
                            case 4:
                                path = Language.DJ_APlot + node.Parent.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                                break;
                        }

                        // The log line has login name, LogName, path, cause, and old -> new, with
                        // IxroNix.Data.PLC.HZhKv8irFxXiWfle between the parts. Both numbers use
                        // the "F" format with DecimalPlaces, so 12.3 with DecimalPlaces 2 is
                        // written as 12.30.
                        IxroNix.Control.Main.Base.AddLog(IxroNix.Control.Main.Base.LoginName + IxroNix.Data.PLC.HZhKv8irFxXiWfle + LogName + IxroNix.Data.PLC.HZhKv8irFxXiWfle
                           + path + IxroNix.Data.PLC.HZhKv8irFxXiWfle //选择
                       + IxroNix.Control.Main.Base.NumPad.CauseString + IxroNix.Data.PLC.HZhKv8irFxXiWfle//原因
                       + sourceValue.ToString("F" + node.DecimalPlaces) + Language.Language2 //"->"
                       + output.ToString("F" + node.DecimalPlaces));

                        //v2 主轴控制配置项和轨迹单独配置改动设置数值触发保存
                        OnNodeValueChanged(node);
                    }
                    // A numeric node without an Enumterm always stops here, whether the pad
                    // returned OK or not. An int with an Enumterm skips this branch and reaches
                    // the list editor below.
                    return;
                }

            }
            // Bool nodes toggle directly, with no dialog. A bool that has an Enumterm falls
            // through to the end, and the click does nothing.
            if (node.Value is Boolean)
            {
                //布尔值

                bool currentValue = (bool)node.Value;
                //aAHM7vR2m5T.Value只会更改修改节点本身，子节点的值不会改变，需要全部递归更改
                if (node.Enumterm == null)
                {
                    //非选择性
                    DisEdit.ADD_UndoList(this);//记录修改步骤

                    // The bool log path uses node.Text, not node.Name.
                    string path = node.Text;
                    // The old value is kept only for the log line, which prints old and new.
                    bool oldValue = currentValue;
                    // Setting Value changes only this node. Enabled on this node and its whole
                    // subtree is set by the recursive calls that follow.
                    node.Value = !currentValue;
                    //将子节点设为 累计权限
                    if (node.Nodes.Count > 0)
                    {
                        // Each child subtree is set to the new bool value. For example, switching
                        // a layer off greys every point under it.
                        foreach (var item in node.Nodes)
                        {
                            SetEnabledRecursive(item, !currentValue);
                        }
                    }
                    // Sets Enabled on the node itself and refreshes it. This call also walks the
                    // children a second time.
                    SetEnabledRecursive(node, !currentValue);
                    switch (node.Level)
                    {
                        case 2:
                            path = Language.DJ_APlot + node.Parent.Index + " ＞　" + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                            break;
                        case 3:
                            path = Language.DJ_APlot + node.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                            break;
                        case 4:
                            path = Language.DJ_APlot + node.Parent.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                            break;
                    }

                    // Uses the DJ_EditTree format string with login, LogName, path,
                    // TypePad.CauseString, and old and new values. The other branches join their
                    // parts by hand.
                    IxroNix.Control.Main.Base.AddLog(String.Format(Language.DJ_EditTree, IxroNix.Control.Main.Base.LoginName, LogName, path
                   , IxroNix.Control.Main.Base.TypePad.CauseString, oldValue, node.Value));

                    //v2 主轴控制配置项和轨迹单独配置改动设置数值触发保存
                    OnNodeValueChanged(node);
                    // Ends the bool branch, so the branches below never see a toggled bool.
                    return;
                }
            }
            // An int that reaches here has an Enumterm. The stored int is an index into that list
            // of choices.
            if (node.Value is int)
            {
                //可选择类型
                int selectedIndex = (int)node.Value;
                string[] items = node.Enumterm;
                // An empty or null list falls through without opening the TypePad, so the click
                // does nothing.
                if (items?.Length > 0)//判断数据是否为null且长度大于0
                {
                    IxroNix.Control.Main.Base.TypePad.InputControl = this;//设置输入框
                    IxroNix.Control.Main.Base.TypePad.InputControlOffset = e.Item.Bounds.Location;//设置输入界面的显示位置
                    IxroNix.Control.Main.Base.TypePad.CauseEN = IxroNix.Control.Main.Base.CauseEN;//设置输入的目的
                    // Enumterm[selectedIndex] requires the stored index to be inside the list. An
                    // out-of-range value would throw here before the pad opens.
                    IxroNix.Control.Main.Base.TypePad.SetItems(items, node.Enumterm[selectedIndex]);//数据集合和当前默认项

                    // TypePad is shared and static like NumPad, so its input control, position and
                    // items are set again on every use.
                    if (IxroNix.Control.Main.Base.TypePad.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // Picking the entry that is already selected changes nothing. No undo
                        // step, log line or OnNodeValueChanged call happens.
                        if (node.Enumterm[selectedIndex] != IxroNix.Control.Main.Base.TypePad.ReturnString)
                        {
                            DisEdit.ADD_UndoList(this);//记录修改步骤
                            string path = node.Text;
                            string oldText = node.Enumterm[selectedIndex];
                            // The new index comes from looking up the returned text. With
                            // duplicate entries, Array.IndexOf gives the first match.
                            int newIndex = Array.IndexOf(node.Enumterm, IxroNix.Control.Main.Base.TypePad.ReturnString);
                            // The node keeps an int index, not the text. For example, choosing the
                            // third entry stores 2.
                            node.Value = newIndex;

                            this.RefreshObject(node);
                            switch (node.Level)
                            {
                                case 2:
                                    path = Language.DJ_APlot + node.Parent.Index + " ＞　" + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                                    break;
                                case 3:
                                    path = Language.DJ_APlot + node.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                                    break;
                                case 4:
                                    path = Language.DJ_APlot + node.Parent.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                                    break;
                            }

                            IxroNix.Control.Main.Base.AddLog(IxroNix.Control.Main.Base.LoginName + IxroNix.Data.PLC.HZhKv8irFxXiWfle + LogName + IxroNix.Data.PLC.HZhKv8irFxXiWfle
                        + path + IxroNix.Data.PLC.HZhKv8irFxXiWfle //选择
                        + IxroNix.Control.Main.Base.TypePad.CauseString + IxroNix.Data.PLC.HZhKv8irFxXiWfle//原因
                        + oldText + Language.Language2//"->"
                        + IxroNix.Control.Main.Base.TypePad.ReturnString);
                            //v2 主轴控制配置项和轨迹单独配置改动设置数值触发保存
                            OnNodeValueChanged(node);
                        }

                    }
                    // Returns whether the pad was accepted or cancelled, as long as the list had
                    // entries.
                    return;
                }


            }
            // Only the enable grid named by the PexiJkYfUT lookup opens the grid editor. Its
            // parent must convert to a DJ_Array through ToObj.
            if (node.Value is bool[,] && //布尔数组
                node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(8204) &&
                node.Enumterm == null)
            {

                // The form is created once and kept in the field, so later edits reuse the same
                // window.
                if (enableSelectForm == null)
                {
                    enableSelectForm = new EnableSelectForm();
                }

                enableSelectForm.InputControl = this;
                enableSelectForm.InputControlOffset = e.Item.Bounds.Location;
                enableSelectForm.IsKuka = true;
                // A fresh DJ_Array is filled from the parent node, so the dialog edits a copy
                // rather than the tree nodes.
                DispensingKuka.DJ_Array arrayData = new DispensingKuka.DJ_Array();
                arrayData.ToObj(node.Parent);

                enableSelectForm.enableSelect1.DJArrayK = arrayData;//传入数据


                // The dialog result is not checked. Whatever the form holds when it closes is
                // written back and logged.
                enableSelectForm.ShowDialog(this.FindForm());

                string path = node.Text;
                // Writes the edited enables back to this node.
                node.Value = enableSelectForm.enableSelect1.DJArrayK.Enables;
                this.RefreshObject(node);
                // Updates the sibling right after this node with the form's offsets. This requires
                // the offsets node to follow the enable grid directly in the parent.
                node.Parent.Nodes[node.Index + 1].Value = enableSelectForm.enableSelect1.DJArrayK.Offset;
                this.RefreshObject(node.Parent.Nodes[node.Index + 1]);
                switch (node.Level)
                {
                    case 2:
                        path = Language.DJ_APlot + node.Parent.Index + " ＞　" + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                        break;
                    case 3:
                        path = Language.DJ_APlot + node.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                        break;
                    case 4:
                        path = Language.DJ_APlot + node.Parent.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                        break;
                }
                // The log text is Chinese under the default culture and English otherwise. Apart
                // from that, both lines are the same.
                if (IxroNix.Control.Main.Language.IsDefaultCulture)
                {
                    IxroNix.Control.Main.Base.AddLog(IxroNix.Control.Main.Base.LoginName + IxroNix.Data.PLC.HZhKv8irFxXiWfle + LogName + IxroNix.Data.PLC.HZhKv8irFxXiWfle
                + path + IxroNix.Data.PLC.HZhKv8irFxXiWfle + "有效性收到修改");
                }
                else
                {
                    IxroNix.Control.Main.Base.AddLog(IxroNix.Control.Main.Base.LoginName + IxroNix.Data.PLC.HZhKv8irFxXiWfle + LogName + IxroNix.Data.PLC.HZhKv8irFxXiWfle
                    + path + IxroNix.Data.PLC.HZhKv8irFxXiWfle + " Validity is received modified");
                }
                //v2 主轴控制配置项和轨迹单独配置改动设置数值触发保存
                OnNodeValueChanged(node);
            }
            else if (node.Value is TrajectoryPlanning.XYZ[,] && //删除、标记、抬枪偏移
                node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7402) &&
                node.Enumterm == null)
            {

                // Created on first use and reused afterwards, like enableSelectForm.
                if (offsetEditForm == null)
                {
                    offsetEditForm = new OffsetEditForm();
                }

                offsetEditForm.InputControl = this;
                offsetEditForm.InputControlOffset = e.Item.Bounds.Location;
                offsetEditForm.IsKuka = true;
                // A fresh DJ_Array copy is filled from the parent node and given to the offset
                // form. The offsets stay in the array until they are copied back.
                DispensingKuka.DJ_Array arrayData = new DispensingKuka.DJ_Array();
                arrayData.ToObj(node.Parent);

                offsetEditForm.DJArrayK = arrayData;//传入数据


                // The result is ignored here as well, so the offsets from the form are always
                // copied back, logged and passed to OnNodeValueChanged.
                offsetEditForm.ShowDialog(this.FindForm());

                string path = node.Text;
                // Reads DJArrayK back from the form in case the form replaced the object. Only its
                // Offset goes into the node.
                arrayData = offsetEditForm.DJArrayK;
                node.Value = arrayData.Offset;
                this.RefreshObject(node);
                switch (node.Level)
                {
                    case 2:
                        path = Language.DJ_APlot + node.Parent.Index + " ＞　" + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                        break;
                    case 3:
                        path = Language.DJ_APlot + node.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                        break;
                    case 4:
                        path = Language.DJ_APlot + node.Parent.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                        break;
                }
                if (IxroNix.Control.Main.Language.IsDefaultCulture)
                {
                    IxroNix.Control.Main.Base.AddLog(IxroNix.Control.Main.Base.LoginName + IxroNix.Data.PLC.HZhKv8irFxXiWfle + LogName + IxroNix.Data.PLC.HZhKv8irFxXiWfle
                + path + IxroNix.Data.PLC.HZhKv8irFxXiWfle + "偏移修改");
                }
                else
                {
                    IxroNix.Control.Main.Base.AddLog(IxroNix.Control.Main.Base.LoginName + IxroNix.Data.PLC.HZhKv8irFxXiWfle + LogName + IxroNix.Data.PLC.HZhKv8irFxXiWfle
                    + path + IxroNix.Data.PLC.HZhKv8irFxXiWfle + " Offset modification");
                }
                //v2 主轴控制配置项和轨迹单独配置改动设置数值触发保存
                OnNodeValueChanged(node);
            }
            else
            if (node.Value is string) //字符串
            {
                // StrKeyPad is shared and static. Setting SourceValue before the dialog makes it
                // show the current text. The same value then serves as the old text in the log.
                IxroNix.Control.Main.Base.StrKeyPad.InputControl = this; //设置输入框
                IxroNix.Control.Main.Base.StrKeyPad.InputControlOffset = e.Item.Bounds.Location;//设置输入界面的显示位置
                IxroNix.Control.Main.Base.StrKeyPad.SourceValue = (string)node.Value;
                // On cancel the string stays unchanged and nothing is logged.
                if (IxroNix.Control.Main.Base.StrKeyPad.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    node.Value = IxroNix.Control.Main.Base.StrKeyPad.StrOutput;//返回得到字符串
                    this.RefreshObject(node);

                    // Uses node.Name for the breadcrumb, the same as the number branch.
                    string path = node.Name;
                    switch (node.Level)
                    {
                        case 2:
                            path = Language.DJ_APlot + node.Parent.Index + " ＞　" + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                            break;
                        case 3:
                            path = Language.DJ_APlot + node.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                            break;
                        case 4:
                            path = Language.DJ_APlot + node.Parent.Parent.Parent.Index + " ＞　" + node.Parent.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Parent.Name + " ＞ " + node.Parent.Parent.Name + " ＞ " + node.Parent.Name + " ＞ " + path;
                            break;
                    }

                    // The cause in this log line is read from NumPad.CauseString. Old and new text
                    // come from StrKeyPad's SourceValue and StrOutput.
                    IxroNix.Control.Main.Base.AddLog(IxroNix.Control.Main.Base.LoginName + IxroNix.Data.PLC.HZhKv8irFxXiWfle + LogName + IxroNix.Data.PLC.HZhKv8irFxXiWfle
                       + path + IxroNix.Data.PLC.HZhKv8irFxXiWfle//选择方法
                   + IxroNix.Control.Main.Base.NumPad.CauseString + IxroNix.Data.PLC.HZhKv8irFxXiWfle//原因
                   + IxroNix.Control.Main.Base.StrKeyPad.SourceValue + Language.Language2//->
                   + IxroNix.Control.Main.Base.StrKeyPad.StrOutput);

                    //v2 主轴控制配置项和轨迹单独配置改动设置数值触发保存
                    OnNodeValueChanged(node);
                }
            }
        }


        /// <summary>
        /// Sets Enabled on a node and its whole subtree, depth first, refreshing each row so it is
        /// drawn again with the grey or normal colour. Recursion goes as deep as the tree.
        /// </summary>
        private void SetEnabledRecursive(TreeListNode node, bool enabled)
        {
            // Sets Enabled before the refresh, so OnFormatRow reads the new state when the row is
            // drawn again.
            node.Enabled = enabled;
            this.RefreshObject(node);
            //将子节点设为 累计权限
            if (node.Nodes.Count > 0)
            {
                // A leaf has no child nodes, so the recursion stops there.
                foreach (var item in node.Nodes)
                {
                    SetEnabledRecursive(item, enabled);
                }
            }
        }
    }
}
