/*
 * A tree list control for dispensing-arc settings: double-clicking a cell opens an input pad
 * chosen by the node's value type, then writes the result back to the node, logs it and raises
 * OnNodeValueChanged. Numeric nodes go to the shared number pad, booleans toggle at once, ints
 * with an Enumterm go to a list picker, and strings go to the string keypad. For number, boolean
 * and list edits, DisEdit.RecordSourceEdit runs before the node changes, so the edit history holds
 * the state from before the edit. The pads live on Base and are shared, so each use sets up its
 * range, position and starting value again. Command rows are drawn dark gray while disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garretor.Motion.TrajectoryPlanning;
using PLC.Control;
using PLC.Control.Forms;
using PLC.Control.Main;
using PLC.Data;
using BrightIdeasSoftware;



namespace PLC.Dispensing.DisArc
{
    /// <summary>
    /// 显示TreeList的控件
    /// </summary>
    public class DisArcTreeListView : MyTreeListView
    {
        /// <summary>
        /// 对DinArc类进行引用
        /// </summary>
        internal DispensingArc DisArc;
        /// <summary>
        /// 对OFFSetForm类进行引用
        /// </summary>
        internal OffsetEditForm OffsetForm;
        /// <summary>
        /// 对编辑数据类进行引用
        /// </summary>
        public DisArcEdit DisEdit;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DisArcTreeListView()
        {
            // Every cell click goes to LVClick, which ignores single clicks, so editing needs a
            // double-click.
            CellClick += LVClick;
            // Only command nodes are recolored: enabled ones use the control's normal fore color
            // and disabled ones dark gray. The selection fore color is set to match as each such
            // row is formatted.
            this.FormatRow += ((sender, args) =>
            {
                // The row object is cast straight to TreeListNode, so any other type of row object
                // would make this cast throw.
                TreeListNode data = (TreeListNode)args.Item.RowObject;
                if(data.IsCommand)
                {
                    if (data.Enabled)
                    {
                        this.SelectedForeColor = this.ForeColor;
                        args.Item.ForeColor = this.ForeColor;
                    }
                    else
                    {
                        this.SelectedForeColor = Color.DarkGray;
                        args.Item.ForeColor = Color.DarkGray;
                    }
     
                }                
            });

            this.FormatCell += ((sender, args) =>
            {

            });
        }

        /// <summary>
        /// 单元格点击触发的时间，若双击则触发修改事件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void LVClick(object a, CellClickEventArgs b)
        {
            // Only a click count of two or more on a row that has an object goes on; anything else
            // returns with no effect.
            if(b.ClickCount<2 || b.Item == null || b.Item.RowObject == null)
                return;
            
            TreeListNode node = (TreeListNode)b.Item.RowObject;

            // Users whose level is below DisEdit.UserDJ get a no-permission message unless the
            // node is flagged IsNotData. DisEdit is read here on every double-click, so it must be
            // assigned before the control is used.
            if (PLC.Data.PLC.User < DisEdit.UserDJ && !node.IsNotData)
            {
                Control.Main.Language.MessageBox_Show(base.FindForm(), new Control.Main.Language.Message("Tip", "Tip1", "无权限", "No permission", "file_" + this.Name),
                MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            if (node.Value is double || node.Value is float || node.Value is int || node.Value is uint || node.Value is Int16 || node.Value is UInt16 || node.Value is sbyte || node.Value is byte)
            {
                // Numeric nodes that carry an Enumterm skip the number pad; an int with a list
                // falls through to the picker further down.
                if (node.Enumterm == null)
                {
                    // The shared number pad is set up again for this node: it opens at the clicked
                    // row, is limited to the node's Minimum and Maximum, and shows DecimalPlaces
                    // digits.
                    Base.NumPad.InputControl = this;
                    Base.NumPad.InputControlOffset = b.Item.Bounds.Location;
                    Base.NumPad.CauseEN = Base.CauseEN;
                    Base.NumPad.MAX = node.Maximum;
                    Base.NumPad.MIN = node.Minimum;
                    Base.NumPad.AddrMaxMin = -2;
                    Base.NumPad.Float_Num = node.DecimalPlaces;
                    Base.NumPad.MaxDifferent = 0;
                    // Floating values are shown rounded to DecimalPlaces. Integer values are
                    // treated as fixed-point and divided by 10^DecimalPlaces, so an int 1234 with
                    // two places appears as 12.34.
                    if (node.Value is double)
                    {
                        double temp = (double)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp, node.DecimalPlaces);
                    }
                    else if (node.Value is float)
                    {
                        float temp = (float)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp, node.DecimalPlaces);
                    }
                    else if (node.Value is Int64)
                    {
                        Int64 temp = (Int64)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp / (Math.Pow(10, node.DecimalPlaces)), node.DecimalPlaces);
                    }
                    else if (node.Value is UInt64)
                    {
                        UInt64 temp = (UInt64)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp / (Math.Pow(10, node.DecimalPlaces)), node.DecimalPlaces);
                    }
                    else if (node.Value is int)
                    {
                        int temp = (int)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp / (Math.Pow(10, node.DecimalPlaces)), node.DecimalPlaces);
                    }
                    else if (node.Value is UInt32)
                    {
                        UInt32 temp = (UInt32)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp / (Math.Pow(10, node.DecimalPlaces)), node.DecimalPlaces);
                    }
                    else if (node.Value is Int16)
                    {
                        Int16 temp = (Int16)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp / (Math.Pow(10, node.DecimalPlaces)), node.DecimalPlaces);
                    }
                    else if (node.Value is UInt16)
                    {
                        UInt16 temp = (UInt16)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp / (Math.Pow(10, node.DecimalPlaces)), node.DecimalPlaces);
                    }
                    else if (node.Value is sbyte)
                    {
                        sbyte temp = (sbyte)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp / (Math.Pow(10, node.DecimalPlaces)), node.DecimalPlaces);
                    }
                    else if (node.Value is byte)
                    {
                        byte temp = (byte)node.Value;
                        Base.NumPad.SourceValue = Math.Round(temp / (Math.Pow(10, node.DecimalPlaces)), node.DecimalPlaces);
                    }
                    // On Cancel nothing changes. On OK the history is recorded before the node is
                    // written, so the old value can be restored.
                    if (Base.NumPad.ShowDialog(base.FindForm()) == DialogResult.OK)
                    {
                        DisEdit.RecordSourceEdit(this);//加载编辑历史

                        // Integer nodes multiply the entry back up and round. Entering 12.34 with
                        // two places stores round(1234) = 1234. Math.Round rounds halves to even,
                        // so 0.5 with no decimal places stores 0.
                        double num = Base.NumPad.NumOutput;
                        if (node.Value is double)
                        {
                            node.Value = num;
                        }
                        else if (node.Value is float)
                        {
                            node.Value = (float)num;
                        }
                        else if (node.Value is Int64)
                        {
                            node.Value = (Int64)Math.Round(num * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is UInt64)
                        {
                            node.Value = (UInt64)Math.Round(num * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is int)
                        {
                            node.Value = (int)Math.Round(num * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is UInt32)
                        {
                            node.Value = (UInt32)Math.Round(num * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is Int16)
                        {
                            node.Value = (Int16)Math.Round(num * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is UInt16)
                        {
                            node.Value = (UInt16)Math.Round(num * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is sbyte)
                        {
                            node.Value = (sbyte)Math.Round(num * (Math.Pow(10, node.DecimalPlaces)));
                        }
                        else if (node.Value is byte)
                        {
                            node.Value = (byte)Math.Round(num * (Math.Pow(10, node.DecimalPlaces)));
                        }

                        string name = node.Name;
                        // The old value is taken from the pad's SourceValue, which is the rounded
                        // display value. Both sides of the log are therefore in display units, not
                        // raw integers.
                        double oldValue = Base.NumPad.SourceValue;

                        // Changing FixtureCount under Vac rebuilds both sibling grids: Nodes[1] as
                        // bool[fixtures, stations] and Nodes[2] as a new XYZ array of the same
                        // shape. The station count comes from the old grid's second dimension.
                        // Every new flag is true, and the old flags and coordinates are dropped.
                        // For example, 3 fixtures with a 2-station grid give a 3x2 all-true grid
                        // and a new 3x2 XYZ array.
                        if (node.Name == "FixtureCount" && node.Parent.Name == "Vac")//台子个数修改要修改其他状态
                        {
                            // The cast assumes FixtureCount is stored as an int; any other numeric
                            // type would throw here.
                            int target = (int)node.Value;
                            int station = ((bool[,])node.Parent.Nodes[1].Value).GetLength(1);
                            bool[,] newbl = new bool[target, station];
                            for (int i = 0; i < target; i++)
                            {
                                for (int j = 0; j < station;j++)
                                {
                                    newbl[i, j] = true;
                                }
                            }
                            node.Parent.Nodes[1].Value = newbl;//VacGet
                            this.RefreshObject(node.Parent.Nodes[1]);//更新节点信息

                            node.Parent.Nodes[2].Value = new XYZ[target,station];//抓取座标
                            this.RefreshObject(node.Parent.Nodes[2]);//更新节点信息
                        }
                        else if (node.Name == "StationCount" && node.Parent.Name == "Vac")//吸嘴个数修改要刷新
                        {
                            // StationCount works the other way round: the fixture count comes from
                            // the old grid's first dimension and the station count from the edited
                            // node. Both grids are then rebuilt as all true and new.
                            int target = ((bool[,])node.Parent.Nodes[1].Value).GetLength(0);
                            int station = (int)node.Value;
                            bool[,] newbl = new bool[target, station];
                            for (int i = 0; i < target; i++)
                            {
                                for (int j = 0; j < station; j++)
                                {
                                    newbl[i, j] = true;
                                }
                            }
                            node.Parent.Nodes[1].Value = newbl;//VacGet
                            this.RefreshObject(node.Parent.Nodes[1]);//更新节点信息

                            node.Parent.Nodes[2].Value = new XYZ[target, station];//抓取座标
                            this.RefreshObject(node.Parent.Nodes[2]);//更新节点信息
                        }


                        this.RefreshObject(node);//更新节点信息
                        // The log path lists ancestor names from the root down, prefixed with the
                        // index of the level-1 ancestor. For a level-2 node C under B under A, the
                        // path is "Index" plus B's index, then "->A->B->C". Nodes at any other
                        // level are logged by name alone.
                        switch (node.Level)
                        {
                            case 2:
                                name = "Index" + node.Parent.Index + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name;
                                break;
                            case 3:
                                name = "Index" + node.Parent.Parent.Index + "->" + node.Parent.Parent.Parent.Name + "->"
                                    + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name;
                                break;
                            case 4:
                                name = "Index" + node.Parent.Parent.Parent.Index + "->" + node.Parent.Parent.Parent.Parent.Name + "->"
                                     + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->"
                                     + node.Parent.Name + "->" + name;
                                break;
                            default:
                                break;
                        }

                        // The fields are login, LogName, path, cause and old->new, separated by
                        // "||". Both values are formatted with DecimalPlaces zeros; with two
                        // places, 5 prints as 5.00.
                        Base.AddLog(Base.LoginName + "||" + LogName + "||" + name + "||" + Base.NumPad.CauseString + "||" +
                                     oldValue.ToString("#0." + new string('0', node.DecimalPlaces)) + "->" +
                                     num.ToString("#0." + new string('0', node.DecimalPlaces)));

                        // Listeners are told only after the node is refreshed and the log is
                        // written, so they see the stored value.
                        OnNodeValueChanged(node);

                        // Returning here stops the later type checks from running on the same
                        // node. A cancelled pad falls through to them instead.
                        return;
                    }
                }
            }
            // A boolean flips at once with no dialog; a boolean that carries an Enumterm is left
            // alone.
            if (node.Value is bool)
            {
                bool oldValue = (bool)node.Value;
                if (node.Enumterm == null)
                {

                    DisEdit.RecordSourceEdit(this);//加载编辑历史
                    // The boolean and list paths build the log path from the node's Text, where
                    // the number and string paths use Name.
                    string name = node.Text;
                    // newvalue keeps the value from before the toggle, and the log writes it
                    // before the toggled value.
                    bool newvalue = oldValue;
                    node.Value = !oldValue;
                    this.RefreshObject(node);
                    switch (node.Level)
                    {
                        case 2:
                            name = "Index" + node.Parent.Index + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name;
                            break;
                        case 3:
                            name = "Index" + node.Parent.Parent.Index + "->" + node.Parent.Parent.Parent.Name + "->"
                                + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name;
                            break;
                        case 4:
                            name = "Index" + node.Parent.Parent.Parent.Index + "->" + node.Parent.Parent.Parent.Parent.Name + "->"
                                 + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->"
                                 + node.Parent.Name + "->" + name;
                            break;
                        default:
                            break;
                    }
                    // This entry uses '#' between its fields instead of "||", so anything that
                    // parses the log must handle both forms.
                    Base.AddLog(string.Format("{0}#{1}#{2}#{3}#{4}->{5}", Base.LoginName, LogName, name,
                                                                Base.TypePad.CauseString, newvalue, node.Value));

                    OnNodeValueChanged(node);

                    return;

                }

            }
            // An int with a non-empty Enumterm holds an index into that array. The picker lists
            // the strings with the current one already selected, so oldValue must be a valid index
            // or Enumterm[oldValue] throws.
            if (node.Value is int)
            {
                int oldValue = (int)node.Value;
                if (node.Enumterm != null && node.Enumterm.Length > 0)
                {
                    Base.TypePad.InputControl = this;
                    Base.TypePad.InputControlOffset = b.Item.Bounds.Location;
                    Base.TypePad.CauseEN = Base.CauseEN;
                    Base.TypePad.SetItems(node.Enumterm, node.Enumterm[oldValue]);

                    if (Base.TypePad.ShowDialog(base.FindForm()) == DialogResult.OK)
                    {
                        // Choosing the same string does nothing: no history, no log and no change
                        // event.
                        if (node.Enumterm[oldValue] != Base.TypePad.ReturnString)
                        {
                            DisEdit.RecordSourceEdit(this);//加载编辑历史
                            string name = node.Text;
                            string oldstring = node.Enumterm[oldValue];
                            // The chosen string is turned back into its index. If the list holds
                            // the same string twice, IndexOf gives the first match.
                            int newid = Array.IndexOf(node.Enumterm, Base.TypePad.ReturnString);
                            node.Value = newid;
                            this.RefreshObject(node);
                            switch (node.Level)
                            {
                                case 2:
                                    name = "Index" + node.Parent.Index + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name;
                                    break;
                                case 3:
                                    name = "Index" + node.Parent.Parent.Index + "->" + node.Parent.Parent.Parent.Name + "->"
                                        + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name;
                                    break;
                                case 4:
                                    name = "Index" + node.Parent.Parent.Parent.Index + "->" + node.Parent.Parent.Parent.Parent.Name + "->"
                                         + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->"
                                         + node.Parent.Name + "->" + name;
                                    break;
                                default:
                                    break;
                            }
                            Base.AddLog(Base.LoginName + "||" + LogName + "||" + name + "||" + Base.TypePad.CauseString + "||"
                                        + oldstring + "->" + Base.TypePad.ReturnString);


                            OnNodeValueChanged(node);

                            return;
                        }
                    }
                }
            }

            // Strings are edited on the string keypad, starting from the current text; any user
            // who passed the permission check can edit them.
            if (node.Value is string)
            {
                string oldValue = (string)node.Value;

                Base.StrKeyPad.InputControl = this;
                Base.StrKeyPad.InputControlOffset = b.Item.Bounds.Location;
                Base.StrKeyPad.SourceValue = oldValue;

                if (Base.StrKeyPad.ShowDialog(base.FindForm()) == DialogResult.OK)
                {
                    // The keypad's output is stored as-is. The log reads the old text back from
                    // StrKeyPad.SourceValue, which was set to the old value before the dialog
                    // opened.
                    node.Value = Base.StrKeyPad.StrOutput;
                    this.RefreshObject(node);

                    string name = node.Name;
                    switch (node.Level)
                    {
                        case 2:
                            name = "Index" + node.Parent.Index + "->" + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name;
                            break;
                        case 3:
                            name = "Index" + node.Parent.Parent.Index + "->" + node.Parent.Parent.Parent.Name + "->"
                                + node.Parent.Parent.Name + "->" + node.Parent.Name + "->" + name;
                            break;
                        case 4:
                            name = "Index" + node.Parent.Parent.Parent.Index + "->" + node.Parent.Parent.Parent.Parent.Name + "->"
                                 + node.Parent.Parent.Parent.Name + "->" + node.Parent.Parent.Name + "->"
                                 + node.Parent.Name + "->" + name;
                            break;
                        default:
                            break;
                    }
                    Base.AddLog(Base.LoginName + "||" + LogName + "||" + name + "||" + Base.NumPad.CauseString + "||"
                                     + Base.StrKeyPad.SourceValue + "->" + Base.StrKeyPad.StrOutput);

                    OnNodeValueChanged(node);
                }
            }
        }
    }
}
