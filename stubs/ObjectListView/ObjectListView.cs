// Stand-in for ObjectListView (BrightIdeasSoftware): a WinForms ListView that shows model objects
// through column getters, with selection by model, row/cell formatting and cell click events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);

    public delegate object ImageGetterDelegate(object rowObject);

    /// <summary>A column whose cell text comes from AspectGetter and whose image comes from ImageGetter.</summary>
    public class OLVColumn : ColumnHeader
    {
        public OLVColumn(string title, string aspectName)
        {
            Text = title;
        }

        public AspectGetterDelegate AspectGetter { get; set; }

        public ImageGetterDelegate ImageGetter { get; set; }

        public bool Sortable { get; set; } = true;
    }

    /// <summary>A row of the list, bound to its model object.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; set; }
    }

    public class FormatRowEventArgs : EventArgs
    {
        public OLVListItem Item { get; internal set; }
    }

    public class FormatCellEventArgs : FormatRowEventArgs
    {
    }

    public class CellClickEventArgs : EventArgs
    {
        public int ClickCount { get; internal set; }
        public OLVListItem Item { get; internal set; }
    }

    /// <summary>A ListView whose rows are model objects.</summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        private readonly List<object> objects = new List<object>();
        private int selectionLock;
        // Selected models that a rebuild no longer shows, kept until the edit that took them out is done (a step
        // moved is taken out and put back).
        private readonly List<object> takenOut = new List<object>();

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
        }

        public event EventHandler SelectionChanged;
        public event EventHandler<FormatRowEventArgs> FormatRow;
        public event EventHandler<FormatCellEventArgs> FormatCell;
        public event EventHandler<CellClickEventArgs> CellClick;

        public int HeaderMaximumHeight { get; set; } = -1;

        public Color SelectedForeColor { get; set; }

        // Display settings kept for the designer code; rows are always held by the list itself.
        public new bool VirtualMode { get; set; }
        public bool OwnerDrawnHeader { get; set; }
        public bool CellEditUseWholeCell { get; set; }
        public bool ShowImagesOnSubItems { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The row shown at the top: setting it brings that row into view (the WinForms list under Mono
        /// throws when asked to scroll a list whose rows all fit).
        /// </summary>
        public new ListViewItem TopItem
        {
            get { return base.TopItem; }
            set { value?.EnsureVisible(); }
        }

        public object SelectedObject
        {
            get { return SelectedIndices.Count > 0 ? objects[SelectedIndices[0]] : null; }
            set { SelectObject(value, false); }
        }

        public IList SelectedObjects
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (int index in SelectedIndices)
                {
                    list.Add(objects[index]);
                }
                return list;
            }
            set { SelectObjects(value); }
        }

        public virtual void SelectObject(object modelObject, bool setFocus)
        {
            SelectObjects(modelObject == null ? new object[0] : new[] { modelObject });
            OLVListItem item = ModelToItem(modelObject);
            if (setFocus && item != null)
            {
                item.Focused = true;
                Focus();
            }
        }

        public virtual void SelectObjects(IList modelObjects)
        {
            selectionLock++;
            takenOut.Clear();
            try
            {
                SelectedIndices.Clear();
                MarkSelected(modelObjects);
            }
            finally
            {
                selectionLock--;
            }
            TriggerSelectionChanged();
        }

        public OLVListItem ModelToItem(object modelObject)
        {
            int index = modelObject == null ? -1 : objects.IndexOf(modelObject);
            return index < 0 ? null : (OLVListItem)Items[index];
        }

        /// <summary>Re-reads the row of the model from the column getters.</summary>
        public virtual void RefreshObject(object modelObject)
        {
            int index = objects.IndexOf(modelObject);
            if (index >= 0)
            {
                FillItem((OLVListItem)Items[index]);
            }
        }

        public void RefreshObjects(IList modelObjects)
        {
            foreach (object model in modelObjects)
            {
                RefreshObject(model);
            }
        }

        /// <summary>
        /// Shows the given objects as the rows, keeping the selected models selected as ObjectListView does, also one
        /// that the same edit took out and put back.
        /// </summary>
        protected void SetRowObjects(IList<object> rows, Func<object, int> indent)
        {
            IList selected = SelectedObjects;
            selectionLock++;
            try
            {
                BeginUpdate();
                Items.Clear();
                objects.Clear();
                objects.AddRange(rows);
                for (int i = 0; i < objects.Count; i++)
                {
                    OLVListItem item = new OLVListItem(objects[i]) { IndentCount = indent(objects[i]) };
                    Items.Add(item);
                    FillItem(item);
                }
                MarkSelected(selected);
                MarkSelected(takenOut);
                takenOut.RemoveAll(objects.Contains);
                foreach (object model in selected)
                {
                    if (!objects.Contains(model))
                    {
                        takenOut.Add(model);
                    }
                }
                EndUpdate();
            }
            finally
            {
                selectionLock--;
            }
            if (SelectedIndices.Count != selected.Count)
            {
                TriggerSelectionChanged();
            }
        }

        /// <summary>Selects the rows of those models that are shown.</summary>
        private void MarkSelected(IList models)
        {
            foreach (object model in models)
            {
                int index = objects.IndexOf(model);
                if (index >= 0)
                {
                    Items[index].Selected = true;
                }
            }
        }

        private void FillItem(OLVListItem item)
        {
            object model = item.RowObject;
            item.SubItems.Clear();
            item.UseItemStyleForSubItems = false;
            item.ForeColor = ForeColor;
            item.BackColor = BackColor;
            for (int c = 0; c < Columns.Count; c++)
            {
                OLVColumn column = Columns[c] as OLVColumn;
                string text = Convert.ToString(column?.AspectGetter?.Invoke(model));
                if (c == 0)
                {
                    item.Text = text;
                    if (column?.ImageGetter != null)
                    {
                        item.ImageIndex = Convert.ToInt32(column.ImageGetter(model));
                    }
                }
                else
                {
                    item.SubItems.Add(text);
                }
            }
            FormatRow?.Invoke(this, new FormatRowEventArgs { Item = item });
            for (int c = 0; c < item.SubItems.Count; c++)
            {
                item.SubItems[c].ForeColor = item.ForeColor;
                item.SubItems[c].BackColor = item.BackColor;
                FormatCell?.Invoke(this, new FormatCellEventArgs { Item = item });
            }
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        private bool selectionChangePending;

        /// <summary>As in ObjectListView, SelectionChanged comes once after the selection settles (posted to the message queue).</summary>
        private void TriggerSelectionChanged()
        {
            if (!IsHandleCreated)
            {
                OnSelectionChanged(EventArgs.Empty);
                return;
            }
            if (!selectionChangePending)
            {
                selectionChangePending = true;
                BeginInvoke((Action)(() => { selectionChangePending = false; takenOut.Clear(); OnSelectionChanged(EventArgs.Empty); }));
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (selectionLock == 0)
            {
                TriggerSelectionChanged();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            OnCellClick(e, 1);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            OnCellClick(e, 2);
        }

        private void OnCellClick(MouseEventArgs e, int clickCount)
        {
            CellClick?.Invoke(this, new CellClickEventArgs { ClickCount = clickCount, Item = HitTest(e.Location).Item as OLVListItem });
        }
    }
}
