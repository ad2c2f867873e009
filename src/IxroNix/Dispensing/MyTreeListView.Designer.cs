namespace IxroNix.Dispensing
{
    using BrightIdeasSoftware;
    using IxroNix.Control.Main;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    [Serializable]
    public class MyTreeListView : TreeListView, ILanguage
    {
        internal TreeListNode RootNode;
        internal bool ImagelBlock;
        private OLVColumn NameColumn;
        private OLVColumn ValueColumn;
        private OLVColumn UnitColumn;
        private OLVColumn ModeColumn;
        private bool IsExpanded;
        [Browsable(false)]
        public List<TreeListNode> SelectedNodes;
        [Browsable(false)]
        public List<TreeListNode> SelectedMoveNodes;
        private string _LogName;
        private NodeAddEventHandler _NodeAdd;
        private NodeRemoveEventHandler _NodeRemove;
        private NodeValueChangedEventHandler _NodeValueChanged;
        private NodeSelectionChangedEventHandler _NodeSelectionChanged;
        private static Language.Message NameColumnM;
        private static Language.Message ValueColumnM;
        private static Language.Message UnitColumnM;
        private static Language.Message ModeColumnM;

        [Browsable(false)]
        public TreeNodeCollection Nodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.RootNode.Nodes;
            }
        }

        public bool IsExpand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.IsExpanded;
            }
        }

        [Category("PLC"), Browsable(true), Description("记录Log时的名称")]
        public string LogName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (string.IsNullOrEmpty(this._LogName))
                {
                    this._LogName = ((Control)this).Name.Clone().ToString();
                }
                return this._LogName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if ((value != null) && (this._LogName != value))
                {
                    this._LogName = value;
                }
            }
        }

        [DefaultValue((string)null), Category("外观"), RefreshProperties(RefreshProperties.Repaint), Description("图标列表"), Browsable(true)]
        public System.Windows.Forms.ImageList ImageList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                System.Windows.Forms.View view = base.View;
                switch (view)
                {
                    case System.Windows.Forms.View.List:
                    case System.Windows.Forms.View.Details:
                    case System.Windows.Forms.View.SmallIcon:
                        return base.SmallImageList;

                    case System.Windows.Forms.View.LargeIcon:
                    case System.Windows.Forms.View.Tile:
                        return base.LargeImageList;
                }
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                System.Windows.Forms.View view = base.View;
                switch (view)
                {
                    case System.Windows.Forms.View.List:
                    case System.Windows.Forms.View.Details:
                    case System.Windows.Forms.View.SmallIcon:
                        base.SmallImageList = value;
                        break;

                    case System.Windows.Forms.View.LargeIcon:
                    case System.Windows.Forms.View.Tile:
                        base.LargeImageList = value;
                        break;
                }
            }
        }

        public event NodeAddEventHandler NodeAdd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                NodeAddEventHandler handler2;
                NodeAddEventHandler nodeAdd = this._NodeAdd;
                do
                {
                    handler2 = nodeAdd;
                    NodeAddEventHandler handler3 = (NodeAddEventHandler)Delegate.Combine((Delegate)handler2, (Delegate)value);
                    nodeAdd = Interlocked.CompareExchange<NodeAddEventHandler>(ref this._NodeAdd, handler3, handler2);
                }
                while (nodeAdd != handler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NodeAddEventHandler handler2;
                NodeAddEventHandler nodeAdd = this._NodeAdd;
                do
                {
                    handler2 = nodeAdd;
                    NodeAddEventHandler handler3 = (NodeAddEventHandler)Delegate.Remove((Delegate)handler2, (Delegate)value);
                    nodeAdd = Interlocked.CompareExchange<NodeAddEventHandler>(ref this._NodeAdd, handler3, handler2);
                }
                while (nodeAdd != handler2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnNodeAdd(TreeListNode Node)
        {
            this._NodeAdd?.Invoke(this, Node);
        }

        public event NodeRemoveEventHandler NodeRemove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                NodeRemoveEventHandler handler2;
                NodeRemoveEventHandler nodeRemove = this._NodeRemove;
                do
                {
                    handler2 = nodeRemove;
                    NodeRemoveEventHandler handler3 = (NodeRemoveEventHandler)Delegate.Combine((Delegate)handler2, (Delegate)value);
                    nodeRemove = Interlocked.CompareExchange<NodeRemoveEventHandler>(ref this._NodeRemove, handler3, handler2);
                }
                while (nodeRemove != handler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NodeRemoveEventHandler handler2;
                NodeRemoveEventHandler nodeRemove = this._NodeRemove;
                do
                {
                    handler2 = nodeRemove;
                    NodeRemoveEventHandler handler3 = (NodeRemoveEventHandler)Delegate.Remove((Delegate)handler2, (Delegate)value);
                    nodeRemove = Interlocked.CompareExchange<NodeRemoveEventHandler>(ref this._NodeRemove, handler3, handler2);
                }
                while (nodeRemove != handler2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnNodeRemove(TreeListNode Node)
        {
            this._NodeRemove?.Invoke(this, Node);
        }

        public event NodeValueChangedEventHandler NodeValueChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                NodeValueChangedEventHandler handler2;
                NodeValueChangedEventHandler nodeValueChanged = this._NodeValueChanged;
                do
                {
                    handler2 = nodeValueChanged;
                    NodeValueChangedEventHandler handler3 = (NodeValueChangedEventHandler)Delegate.Combine((Delegate)handler2, (Delegate)value);
                    nodeValueChanged = Interlocked.CompareExchange<NodeValueChangedEventHandler>(ref this._NodeValueChanged, handler3, handler2);
                }
                while (nodeValueChanged != handler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NodeValueChangedEventHandler handler2;
                NodeValueChangedEventHandler nodeValueChanged = this._NodeValueChanged;
                do
                {
                    handler2 = nodeValueChanged;
                    NodeValueChangedEventHandler handler3 = (NodeValueChangedEventHandler)Delegate.Remove((Delegate)handler2, (Delegate)value);
                    nodeValueChanged = Interlocked.CompareExchange<NodeValueChangedEventHandler>(ref this._NodeValueChanged, handler3, handler2);
                }
                while (nodeValueChanged != handler2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnNodeValueChanged(TreeListNode Node)
        {
            this._NodeValueChanged?.Invoke(this, Node);
        }

        public event NodeSelectionChangedEventHandler NodeSelectionChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                NodeSelectionChangedEventHandler handler2;
                NodeSelectionChangedEventHandler nodeSelectionChanged = this._NodeSelectionChanged;
                do
                {
                    handler2 = nodeSelectionChanged;
                    NodeSelectionChangedEventHandler handler3 = (NodeSelectionChangedEventHandler)Delegate.Combine((Delegate)handler2, (Delegate)value);
                    nodeSelectionChanged = Interlocked.CompareExchange<NodeSelectionChangedEventHandler>(ref this._NodeSelectionChanged, handler3, handler2);
                }
                while (nodeSelectionChanged != handler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NodeSelectionChangedEventHandler handler2;
                NodeSelectionChangedEventHandler nodeSelectionChanged = this._NodeSelectionChanged;
                do
                {
                    handler2 = nodeSelectionChanged;
                    NodeSelectionChangedEventHandler handler3 = (NodeSelectionChangedEventHandler)Delegate.Remove((Delegate)handler2, (Delegate)value);
                    nodeSelectionChanged = Interlocked.CompareExchange<NodeSelectionChangedEventHandler>(ref this._NodeSelectionChanged, handler3, handler2);
                }
                while (nodeSelectionChanged != handler2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MyTreeListView()
        {
            this._LogName = "";
            base.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            base.HeaderMaximumHeight = 20;
            this.SelectedNodes = new List<TreeListNode>();
            this.SelectedMoveNodes = new List<TreeListNode>();
            base.CanExpandGetter = m => ((TreeListNode)m).Nodes.Count > 0;
            base.ChildrenGetter = m => ((TreeListNode)m).Nodes;
            this.InitColumn();
            this.CreateRootNode();
            this.ThemeChage();
            base.ColumnClick += new ColumnClickEventHandler(this.MyTreeListView_ColumnClick);
            base.SelectionChanged += new EventHandler(this._SelectionChanged);
            base.Expanded += new EventHandler<TreeBranchExpandedEventArgs>(this._Expanded);
            base.Collapsed += new EventHandler<TreeBranchCollapsedEventArgs>(this._Collapsed);
            base.ItemActivate += new EventHandler(this.MyTreeListView_ItemActivate);
            base.PreviewKeyDown += new PreviewKeyDownEventHandler(this.MyTreeListView_PreviewKeyDown);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LanguageEx(System.Resources.ResourceManager res)
        {
            foreach (OLVColumn column in base.Columns)
            {
                switch (column.Index)
                {
                    case 0:
                        column.Text = NameColumnM.String;
                        break;

                    case 1:
                        column.Text = ValueColumnM.String;
                        break;

                    case 2:
                        column.Text = UnitColumnM.String;
                        break;

                    case 3:
                        column.Text = ModeColumnM.String;
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitColumn()
        {
            base.Columns.Clear();
            this.NameColumn = new OLVColumn(NameColumnM.String, NameColumnM.String)
            {
                AspectGetter = m => ((TreeListNode)m).Text,
                Width = 0xf5,
                Sortable = false
            };
            base.Columns.Add(this.NameColumn);
            this.ValueColumn = new OLVColumn(ValueColumnM.String, ValueColumnM.String)
            {
                AspectGetter = m => ((TreeListNode)m).ValueText,
                Width = 60,
                Sortable = false,
                TextAlign = HorizontalAlignment.Right
            };
            base.Columns.Add(this.ValueColumn);
            this.UnitColumn = new OLVColumn(UnitColumnM.String, UnitColumnM.String)
            {
                AspectGetter = m => ((TreeListNode)m).Unit,
                Width = 40,
                Sortable = false
            };
            base.Columns.Add(this.UnitColumn);
            this.ModeColumn = new OLVColumn(ModeColumnM.String, ModeColumnM.String)
            {
                AspectGetter = m => ((TreeListNode)m).No,
                Width = 30,
                Sortable = false
            };
            base.Columns.Add(this.ModeColumn);
            this.NameColumn.ImageGetter = m => ((TreeListNode)m).ImageIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateRootNode()
        {
            this.RootNode = new TreeListNode("", "", OperationType.None)
            {
                owner = this
            };
            this.AddItem();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ThemeChage()
        {
            base.BackColor = BaseTheme.FormBackHighLightColor;
            base.ForeColor = BaseTheme.FormForeColor;
            this.ThemeImageChange();
            switch (BaseTheme.CurrTheme)
            {
                case BaseTheme.ThemeType.BrightTheme:
                    TreeColumnRenderer.LinePen.Color = Color.LightGray;
                    break;

                case BaseTheme.ThemeType.DarkTheme:
                    TreeColumnRenderer.LinePen.Color = Color.Black;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThemeImageChange()
        {
            if (base.LargeImageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.BrightTheme:
                        for (int i = 0; i < base.LargeImageList.Images.Count; i++)
                        {
                            Bitmap image = (Bitmap)base.LargeImageList.Images[i];
                            Base.InvertColor(image, 0, 20);
                            base.LargeImageList.Images[i] = image;
                        }
                        break;

                    case BaseTheme.ThemeType.DarkTheme:
                        for (int j = 0; j < base.LargeImageList.Images.Count; j++)
                        {
                            Bitmap bitmap2 = (Bitmap)base.LargeImageList.Images[j];
                            Base.InvertColor(bitmap2, 0xeb, 0xff);
                            base.LargeImageList.Images[j] = bitmap2;
                        }
                        break;
                }
            }
            if (base.SmallImageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.BrightTheme:
                        for (int k = 0; k < base.SmallImageList.Images.Count; k++)
                        {
                            Bitmap image = (Bitmap)base.SmallImageList.Images[k];
                            Base.InvertColor(image, 0, 20);
                            base.SmallImageList.Images[k] = image;
                        }
                        break;

                    case BaseTheme.ThemeType.DarkTheme:
                        for (int m = 0; m < base.SmallImageList.Images.Count; m++)
                        {
                            Bitmap bitmap2 = (Bitmap)base.SmallImageList.Images[m];
                            Base.InvertColor(bitmap2, 0xeb, 0xff);
                            base.SmallImageList.Images[m] = bitmap2;
                        }
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddItem()
        {
            this.AddItem(this.RootNode);
            base.Roots = this.RootNode.Nodes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddItem(TreeListNode Node)
        {
            Node.owner = this;
            Node.No = Node.IsCommand ? Node.Index.ToString() : "";
            if (Node.Nodes.Count<TreeListNode>() > 0)
            {
                foreach (TreeListNode node in Node.Nodes)
                {
                    this.AddItem(node);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SelectObject(object modelObject, bool setFocus)
        {
            base.SelectObject(modelObject, setFocus);
            if (setFocus)
            {
                base.TopItem = this.ModelToItem(modelObject);
                base.OnSelectionChanged(new EventArgs());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MyTreeListView_ItemActivate(object sender, EventArgs e)
        {
            object selectedObject = this.SelectedObject;
            if (selectedObject != null)
            {
                this.ToggleExpansion(selectedObject);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MyTreeListView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control || (e.Shift || e.Alt))
            {
                e.IsInputKey = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Collapsed(object sender, TreeBranchCollapsedEventArgs e)
        {
            this.IsExpanded = (this.RootNode.Nodes.Count <= 0) ? false : base.Items.Count > (this.RootNode.Nodes[0].Nodes.Count + 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Expanded(object sender, TreeBranchExpandedEventArgs e)
        {
            this.IsExpanded = (this.RootNode.Nodes.Count <= 0) ? false : base.Items.Count > (this.RootNode.Nodes[0].Nodes.Count + 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MyTreeListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                if (IsExpand)
                {
                    this.CollapseAll();
                    if (this.RootNode.Nodes.Count > 0)
                    {
                        foreach (TreeListNode node in this.RootNode.Nodes)
                        {
                            this.Expand(node);
                        }
                    }
                }
                else
                {
                    this.ExpandAll();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _SelectionChanged(object sender, EventArgs e)
        {
            if (this.ImagelBlock)
            {
                this.ImagelBlock = false;
            }
            this.SelectedNodes.Clear();
            this.SelectedMoveNodes.Clear();
            if (this.SelectedObjects.Count > 0)
            {
                foreach (TreeListNode node in this.SelectedObjects)
                {
                    this._SelectionChanged(node);
                    this._SelectionMoveChanged(node);
                }
            }
            this._NodeSelectionChanged?.Invoke(this, this.SelectedNodes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _SelectionChanged(TreeListNode Node)
        {
            if (Node.IsCommand)
            {
                if (!this.SelectedNodes.Contains(Node))
                {
                    this.SelectedNodes.Add(Node);
                }
            }
            else if (Node.Level > 0)
            {
                this._SelectionChanged(Node.Parent);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _SelectionMoveChanged(TreeListNode Node)
        {
            if (Node.IsMove)
            {
                if (!this.SelectedMoveNodes.Contains(Node))
                {
                    this.SelectedMoveNodes.Add(Node);
                }
            }
            else if (Node.Level > 0)
            {
                this._SelectionMoveChanged(Node.Parent);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MyTreeListView()
        {
            NameColumnM = new Language.Message("", "", "", "", "", "");
            ValueColumnM = new Language.Message("", "", "", "", "", "");
            UnitColumnM = new Language.Message("", "", "", "", "", "");
            ModeColumnM = new Language.Message("");
        }

        public delegate void NodeAddEventHandler(object sender, TreeListNode Node);

        public delegate void NodeRemoveEventHandler(object sender, TreeListNode Node);

        public delegate void NodeSelectionChangedEventHandler(object sender, List<TreeListNode> Nodes);

        public delegate void NodeValueChangedEventHandler(object sender, TreeListNode Node);

        public enum OperationType
        {
            None,
            CanImport,
            Dots,
            Text,
            Move,
            Calibration
        }
    }
}
