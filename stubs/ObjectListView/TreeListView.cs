// Stand-in for ObjectListView's TreeListView (BrightIdeasSoftware): an ObjectListView whose rows are
// the roots and, under each expanded branch, its children from ChildrenGetter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace BrightIdeasSoftware
{
    public delegate bool CanExpandGetterDelegate(object model);

    public delegate IEnumerable ChildrenGetterDelegate(object model);

    /// <summary>
    /// Carries no model here, unlike TreeListView's, which names the branch that opened or closed.
    /// </summary>
    public class TreeBranchExpandedEventArgs : EventArgs
    {
    }

    public class TreeBranchCollapsedEventArgs : TreeBranchExpandedEventArgs
    {
    }

    public class TreeListView : ObjectListView
    {
        private IEnumerable roots = new object[0];
        private readonly HashSet<object> expanded = new HashSet<object>();
        private readonly Dictionary<object, int> levels = new Dictionary<object, int>();

        public event EventHandler<TreeBranchExpandedEventArgs> Expanded;
        public event EventHandler<TreeBranchCollapsedEventArgs> Collapsed;

        public CanExpandGetterDelegate CanExpandGetter { get; set; }

        public ChildrenGetterDelegate ChildrenGetter { get; set; }

        public TreeRenderer TreeColumnRenderer { get; } = new TreeRenderer();

        /// <summary>The top-level models. Setting them shows them again with the branches still expanded.</summary>
        public IEnumerable Roots
        {
            get { return roots; }
            set
            {
                roots = value ?? new object[0];
                Rebuild();
            }
        }

        public bool CanExpand(object model) => model != null && CanExpandGetter != null && CanExpandGetter(model);

        public bool IsExpanded(object model) => model != null && expanded.Contains(model);

        /// <summary>Shows the model's children (read afresh, so children added since show too).</summary>
        public void Expand(object model)
        {
            if (CanExpand(model))
            {
                bool opened = expanded.Add(model);
                Rebuild();
                if (opened)
                {
                    Expanded?.Invoke(this, new TreeBranchExpandedEventArgs());
                }
            }
        }

        public void Collapse(object model)
        {
            if (expanded.Remove(model))
            {
                Rebuild();
                Collapsed?.Invoke(this, new TreeBranchCollapsedEventArgs());
            }
        }

        public void ToggleExpansion(object model)
        {
            if (IsExpanded(model))
            {
                Collapse(model);
            }
            else
            {
                Expand(model);
            }
        }

        public void ExpandAll()
        {
            List<object> all = new List<object>();
            Walk(roots, 0, all, true);
            foreach (object model in all)
            {
                if (CanExpand(model))
                {
                    expanded.Add(model);
                }
            }
            Rebuild();
            Expanded?.Invoke(this, new TreeBranchExpandedEventArgs());
        }

        public void CollapseAll()
        {
            expanded.Clear();
            Rebuild();
            Collapsed?.Invoke(this, new TreeBranchCollapsedEventArgs());
        }

        /// <summary>Re-reads the model's row and, as its children may have changed, the rows under it.</summary>
        public override void RefreshObject(object modelObject)
        {
            if (IsExpanded(modelObject))
            {
                Rebuild();
            }
            else
            {
                base.RefreshObject(modelObject);
            }
        }

        private void Rebuild()
        {
            List<object> rows = new List<object>();
            levels.Clear();
            Walk(roots, 0, rows, false);
            SetRowObjects(rows, model => levels[model]);
        }

        private void Walk(IEnumerable models, int level, List<object> rows, bool all)
        {
            foreach (object model in models)
            {
                rows.Add(model);
                levels[model] = level;
                if ((all || expanded.Contains(model)) && CanExpand(model))
                {
                    Walk(ChildrenGetter(model), level + 1, rows, all);
                }
            }
        }

        /// <summary>Draws the tree column; only its line pen is set by callers.</summary>
        public class TreeRenderer
        {
            /// <summary>
            /// The pen is kept but nothing is drawn; TreeListView's renderer draws the tree lines
            /// with it.
            /// </summary>
            public Pen LinePen { get; } = new Pen(Color.Gray);
        }
    }
}
