/*
 * A tree-and-grid control built on ObjectListView's TreeListView that shows a hierarchy of
 * TreeListNode objects in four columns: name, value, unit and a number. The nodes hang under a
 * hidden root node, and the root's children become the view's Roots. When the selection changes,
 * each selected row is mapped up to its nearest command ancestor and its nearest move ancestor.
 * The command nodes are then published through NodeSelectionChanged. Column headers are rebuilt
 * from per-language message objects when the language changes, and the colors, line pen and image
 * lists follow the current theme.
 */
namespace PLC.Dispensing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using BrightIdeasSoftware;
    using PLC.Control.Main;

    [Serializable]
    public class MyTreeListView : TreeListView
    {
        // Fields
        internal TreeListNode _rootNode;
        internal bool _lastAnimate;

        /// <summary>
        /// The four column objects are kept so their getters can be set after creation; setColumn
        /// adds them in the order name, value, unit, number, and Language_FormLanguageChange relies
        /// on that order.
        /// </summary>
        private OLVColumn _Commandname;
        private OLVColumn _Commandvalue;
        private OLVColumn _Commandunit;
        private OLVColumn _Commandindex;
        /// <summary>
        /// Cached by the Expanded and Collapsed handlers and read by the header-click toggle; it is
        /// false until one of those events fires.
        /// </summary>
        private bool _IsExpand;

        [Browsable(false)]
        public List<TreeListNode> SelectedNodes;
        [Browsable(false)]
        public List<TreeListNode> SelectedMoveNodes;

        /// <summary>
        /// Backing field for LogName; the constructor sets it to an empty string, so the first read
        /// of LogName falls back to the control's Name.
        /// </summary>
        private string _Name;

        /// <summary>
        /// Handler lists behind the four public events; each is null while nothing is subscribed.
        /// </summary>
        private NodeAddEventHandler NodeAddEvent;
        private NodeRemoveEventHandler NodeRemoveEvent;
        private NodeValueChangedEventHandler NodeValueChangedEvent;
        private NodeSelectionChangedEventHandler NodeSelectionChangedEvent;

        /// <summary>
        /// Header texts for the four columns; the first three carry a separate text per language,
        /// while the number header uses a single text.
        /// </summary>
        private Language.Message Message_Name;
        private Language.Message Message_Value;
        private Language.Message Message_Unit;
        private Language.Message Message_NO;

        [Browsable(false)]
        public TreeNodeCollection Nodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Nodes added here get their Tree_Object and No only when SetTreeListNodeText runs
                // InitNode again.
                return this._rootNode.Nodes;
            }
        }

        public bool IsExpand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._IsExpand;
            }
        }

        [Category("PLC"), Description("记录Log时的名称"), Browsable(true)]
        public string LogName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null or empty name is replaced by a copy of the control's Name and cached, so
                // a later rename of the control does not change LogName once it has been read.
                if (string.IsNullOrEmpty(this._Name))
                {
                    this._Name = this.Name.Clone().ToString();
                }

                return this._Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null is ignored, so LogName can't be cleared back to the fallback through the
                // setter.
                if (value != null && this._Name != value)
                {
                    this._Name = value;
                }
            }
        }

        [Category("外观"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("图标列表"), DefaultValue(null)]
        public new ImageList ImageList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each of the five View values maps to one list: LargeIcon and Tile use
                // LargeImageList, and the other three use SmallImageList; the getter and setter
                // therefore always act on the list the current view draws from.
                switch (this.View)
                {
                    case View.LargeIcon:
                    case View.Tile:
                        return base.LargeImageList;
                    case View.Details:
                    case View.SmallIcon:
                    case View.List:
                        return base.SmallImageList;
                }

                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                switch (this.View)
                {
                    case View.LargeIcon:
                    case View.Tile:
                        base.LargeImageList = value;
                        break;
                    case View.Details:
                    case View.SmallIcon:
                    case View.List:
                        base.SmallImageList = value;
                        break;
                }
            }
        }

        public event NodeAddEventHandler NodeAdd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free add: read the current delegate, build the combined one, and store it
                // only if the field still holds what was read. If another thread changed it first,
                // CompareExchange returns the newer value, and the loop retries with it so no
                // subscription is lost.
                NodeAddEventHandler handler2;
                NodeAddEventHandler nodeAddEvent = this.NodeAddEvent;

                while (true)
                {
                    NodeAddEventHandler handler3 = (NodeAddEventHandler)Delegate.Combine(nodeAddEvent, value);
                    handler2 = Interlocked.CompareExchange<NodeAddEventHandler>(ref this.NodeAddEvent, handler3, nodeAddEvent);

                    if (ReferenceEquals(handler2, nodeAddEvent))
                    {
                        return;
                    }
                    nodeAddEvent = handler2;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NodeAddEventHandler handler2;
                NodeAddEventHandler nodeAddEvent = this.NodeAddEvent;

                while (true)
                {
                    // Same compare-and-retry loop as add, using Delegate.Remove; removing a
                    // handler that was never added leaves the list unchanged.
                    NodeAddEventHandler handler3 = (NodeAddEventHandler)Delegate.Remove(nodeAddEvent, value);
                    handler2 = Interlocked.CompareExchange<NodeAddEventHandler>(ref this.NodeAddEvent, handler3, nodeAddEvent);

                    if (ReferenceEquals(handler2, nodeAddEvent))
                    {
                        return;
                    }

                    nodeAddEvent = handler2;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnNodeAdd(TreeListNode Node)
        {
            // Reads the handler field once, so it does nothing when there are no subscribers and
            // is unaffected by a handler unsubscribing mid-call.
            NodeAddEvent?.Invoke(this, Node);
        }

        public event NodeRemoveEventHandler NodeRemove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-and-retry subscription loop as NodeAdd, applied to the remove-node
                // handlers.
                NodeRemoveEventHandler handler2;
                NodeRemoveEventHandler nodeRemoveEvent = this.NodeRemoveEvent;

                while (true)
                {
                    NodeRemoveEventHandler handler3 = (NodeRemoveEventHandler)Delegate.Combine(nodeRemoveEvent, value);
                    handler2 = Interlocked.CompareExchange<NodeRemoveEventHandler>(ref this.NodeRemoveEvent, handler3, nodeRemoveEvent);

                    if (ReferenceEquals(handler2, nodeRemoveEvent))
                    {
                        return;
                    }

                    nodeRemoveEvent = handler2;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NodeRemoveEventHandler handler2;
                NodeRemoveEventHandler nodeRemoveEvent = this.NodeRemoveEvent;

                while (true)
                {
                    NodeRemoveEventHandler handler3 = (NodeRemoveEventHandler)Delegate.Remove(nodeRemoveEvent, value);
                    handler2 = Interlocked.CompareExchange<NodeRemoveEventHandler>(ref this.NodeRemoveEvent, handler3, nodeRemoveEvent);

                    if (ReferenceEquals(handler2, nodeRemoveEvent))
                    {
                        return;
                    }

                    nodeRemoveEvent = handler2;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnNodeRemove(TreeListNode Node)
        {
            // Raises NodeRemove with this control as sender; does nothing when nothing is
            // subscribed.
            NodeRemoveEvent?.Invoke(this, Node);
        }

        public event NodeValueChangedEventHandler NodeValueChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-and-retry subscription loop as NodeAdd, applied to the
                // value-changed handlers.
                NodeValueChangedEventHandler handler2;
                NodeValueChangedEventHandler nodeValueChangedEvent = this.NodeValueChangedEvent;

                while (true)
                {
                    NodeValueChangedEventHandler handler3 = (NodeValueChangedEventHandler)Delegate.Combine(nodeValueChangedEvent, value);
                    handler2 = Interlocked.CompareExchange<NodeValueChangedEventHandler>(ref this.NodeValueChangedEvent, handler3, nodeValueChangedEvent);
                    if (ReferenceEquals(handler2, nodeValueChangedEvent))
                    {
                        return;
                    }

                    nodeValueChangedEvent = handler2;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NodeValueChangedEventHandler handler2;
                NodeValueChangedEventHandler nodeValueChangedEvent = this.NodeValueChangedEvent;

                while (true)
                {
                    NodeValueChangedEventHandler handler3 = (NodeValueChangedEventHandler)Delegate.Remove(nodeValueChangedEvent, value);
                    handler2 = Interlocked.CompareExchange<NodeValueChangedEventHandler>(ref this.NodeValueChangedEvent, handler3, nodeValueChangedEvent);

                    if (ReferenceEquals(handler2, nodeValueChangedEvent))
                    {
                        return;
                    }

                    nodeValueChangedEvent = handler2;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnNodeValueChanged(TreeListNode Node)
        {
            // Raises NodeValueChanged with this control as sender; does nothing when nothing is
            // subscribed.
            NodeValueChangedEvent?.Invoke(this, Node);
        }

        public event NodeSelectionChangedEventHandler NodeSelectionChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-and-retry subscription loop as NodeAdd, applied to the selection
                // handlers that TreeListView_SelectionChanged invokes.
                NodeSelectionChangedEventHandler handler2;
                NodeSelectionChangedEventHandler nodeSelectionChangedEvent = this.NodeSelectionChangedEvent;

                while (true)
                {
                    NodeSelectionChangedEventHandler handler3 = (NodeSelectionChangedEventHandler)Delegate.Combine(nodeSelectionChangedEvent, value);
                    handler2 = Interlocked.CompareExchange<NodeSelectionChangedEventHandler>(ref this.NodeSelectionChangedEvent, handler3, nodeSelectionChangedEvent);

                    if (ReferenceEquals(handler2, nodeSelectionChangedEvent))
                    {
                        return;
                    }

                    nodeSelectionChangedEvent = handler2;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                NodeSelectionChangedEventHandler handler2;
                NodeSelectionChangedEventHandler nodeSelectionChangedEvent = this.NodeSelectionChangedEvent;

                while (true)
                {
                    NodeSelectionChangedEventHandler handler3 = (NodeSelectionChangedEventHandler)Delegate.Remove(nodeSelectionChangedEvent, value);
                    handler2 = Interlocked.CompareExchange<NodeSelectionChangedEventHandler>(ref this.NodeSelectionChangedEvent, handler3, nodeSelectionChangedEvent);

                    if (ReferenceEquals(handler2, nodeSelectionChangedEvent))
                    {
                        return;
                    }

                    nodeSelectionChangedEvent = handler2;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MyTreeListView()
        {
            this._Name = "";

            // The messages must exist before setColumn, which reads their String for the header
            // texts.
            this.Message_Name = new Language.Message("名称", "名称", "名称", "Commandname", "コマンド名称");
            this.Message_Value = new Language.Message("参数", "参数", "参数", "Commandvalue", "コマンド参数");
            this.Message_Unit = new Language.Message("单位", "单位", "单位", "Unit", "単位");
            this.Message_NO = new Language.Message("NO");

            // Double buffering the painting cuts flicker when rows are expanded or redrawn.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            this.HeaderMaximumHeight = 20;

            this.SelectedNodes = new List<TreeListNode>();
            this.SelectedMoveNodes = new List<TreeListNode>();

            // Every model object must be a TreeListNode: the as-cast gives null for anything else,
            // and these lambdas would then throw. A node can expand only when it has at least one
            // child.
            base.CanExpandGetter = new CanExpandGetterDelegate(m => (m as TreeListNode).Nodes.Count > 0);
            base.ChildrenGetter = new ChildrenGetterDelegate(m => (m as TreeListNode).Nodes);

            // The getters above are set first so they are in place when initRootNode assigns
            // Roots. setColumn must run before the language handler can ever fire, because that
            // handler renames existing columns.
            this.setColumn();
            this.initRootNode();
            this.ThemeChage();
            base.ColumnClick += this.TreeColumnNodesForm_ColumnClick;
            base.SelectionChanged += this.TreeListView_SelectionChanged;
            base.Expanded += this.MyTreeListView_Expanded;
            base.Collapsed += this.MyTreeListView_Collapsed;
            base.ItemActivate += this.ItemActivate;
            this.PreviewKeyDown += this.TreePartView_PreviewKeyDown;

            // This subscription to a static event is removed in Dispose, so the Language event
            // keeps a reference to the control only until it is disposed.
            Language.FormLanguageChange += this.Language_FormLanguageChange;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only a disposing call detaches from the language event; a finalizer call leaves
                // the static event alone.
                Language.FormLanguageChange -= this.Language_FormLanguageChange;
            }

            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Language_FormLanguageChange(string theme, string language)
        {
            // Columns are matched by position, so index 0 to 3 must stay name, value, unit and
            // number as created in setColumn; the theme and language arguments are not used.
            foreach (BrightIdeasSoftware.OLVColumn Col in base.Columns)
            {
                switch (Col.Index)
                {
                    case 0:
                        Col.Text = Message_Name.String;
                        break;

                    case 1:
                        Col.Text = Message_Value.String;
                        break;

                    case 2:
                        Col.Text = Message_Unit.String;
                        break;

                    case 3:
                        Col.Text = Message_NO.String;
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setColumn()
        {
            // Cleared first so calling this again never leaves duplicate columns.
            base.Columns.Clear();

            // Each column reads one property of the row's TreeListNode; sorting is turned off on
            // all four so the rows keep the tree's own order.
            this._Commandname = new OLVColumn(this.Message_Name.String, this.Message_Name.String)
            {
                AspectGetter = new AspectGetterDelegate(m => (m as TreeListNode).Text),
                Width = 245,
                Sortable = false
            };
            base.Columns.Add(this._Commandname);

            this._Commandvalue = new OLVColumn(this.Message_Value.String, this.Message_Value.String)
            {
                AspectGetter = new AspectGetterDelegate(m => (m as TreeListNode).ValueText),
                Width = 60,
                Sortable = false,
                TextAlign = HorizontalAlignment.Right
            };
            base.Columns.Add(this._Commandvalue);

            this._Commandunit = new OLVColumn(this.Message_Unit.String, this.Message_Unit.String)
            {
                AspectGetter = new AspectGetterDelegate(m => (m as TreeListNode).Unit),
                Width = 40,
                Sortable = false
            };
            base.Columns.Add(this._Commandunit);

            this._Commandindex = new OLVColumn(this.Message_NO.String, this.Message_NO.String)
            {
                AspectGetter = new AspectGetterDelegate(m => (m as TreeListNode).No),
                Width = 30,
                Sortable = false
            };
            base.Columns.Add(this._Commandindex);

            // The name column shows the node's ImageIndex, looked up in the image list that
            // matches the current view.
            this._Commandname.ImageGetter = new ImageGetterDelegate(m => (m as TreeListNode).ImageIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initRootNode()
        {
            // The root is created with OperationType.None and points back at this control, like
            // every node InitNode visits.
            this._rootNode = new TreeListNode(@"機構部", @"機構部", OperationType.None)
            {
                Tree_Object = this
            };
            this.SetTreeListNodeText();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetTreeListNodeText()
        {
            //設定樹狀圖文字
            this.InitNode(this._rootNode);
            // Assigning Roots makes the view rebuild its top-level rows from the root's children.
            this.Roots = this._rootNode.Nodes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitNode(TreeListNode node)
        {
            // Walks the whole subtree depth first. Each node gets a back-reference to this
            // control, and command nodes show their Index as the number column. For example, a
            // command node with Index 3 shows "3", while any other node shows an empty string.
            node.Tree_Object = this;
            if (node.IsCommand)
            {
                node.No = node.Index.ToString();
            }
            else
            {
                node.No = "";
            }

            if (node.Nodes.Count() > 0)
            {
                foreach (TreeListNode n in node.Nodes)
                {
                    this.InitNode(n);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SelectObject(object modelObject, bool setFocus)
        {
            // With setFocus the selected row is also scrolled to the top, and SelectionChanged is
            // raised right away. That rebuilds SelectedNodes and SelectedMoveNodes and fires
            // NodeSelectionChanged.
            base.SelectObject(modelObject, setFocus);

            if (setFocus)
            {
                base.TopItem = this.ModelToItem(modelObject);
                this.OnSelectionChanged(new EventArgs());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ItemActivate(object sender, EventArgs e)
        {
            // Activating a row, for example by double-click or Enter, flips its expanded state;
            // with nothing selected it does nothing.
            if (this.SelectedObject != null)
            {
                this.ToggleExpansion(this.SelectedObject);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreePartView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // With Ctrl, Shift or Alt held, the key is marked as an input key, so it reaches this
            // control's key handling instead of being used by the form.
            if (e.Control || e.Shift || e.Alt)
            {
                e.IsInputKey = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MyTreeListView_Collapsed(object sender, TreeBranchCollapsedEventArgs e)
        {
            if (this._rootNode.Nodes.Count > 0)
            {
                // Counts the visible rows against one level of expansion: the first top-level node
                // plus its children. For example, if that node has 3 children, 4 visible rows give
                // false, and a 5th row, from a deeper branch or another top-level node, gives
                // true.
                this._IsExpand = base.Items.Count > (this._rootNode.Nodes[0].Nodes.Count + 1);
            }
            else
            {
                this._IsExpand = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MyTreeListView_Expanded(object sender, TreeBranchExpandedEventArgs e)
        {
            if (this._rootNode.Nodes.Count > 0)
            {
                // Same rule as the Collapsed handler, so IsExpand is recomputed after each expand
                // or collapse.
                this._IsExpand = base.Items.Count > (this._rootNode.Nodes[0].Nodes.Count + 1);
            }
            else
            {
                this._IsExpand = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeColumnNodesForm_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the name header toggles the view. When more than one level is open,
            // everything collapses and the top-level nodes are reopened one level; otherwise the
            // whole tree is expanded.
            if (e.Column == 0)
            {
                if (this.IsExpand)
                {
                    base.CollapseAll();
                    if (this._rootNode.Nodes.Count > 0)
                    {
                        foreach (TreeListNode node in this._rootNode.Nodes)
                        {
                            this.Expand(node);
                        }
                    }
                }
                else
                {
                    base.ExpandAll();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeListView_SelectionChanged(object sender, EventArgs e)
        {
            if (this._lastAnimate)
            {
                this._lastAnimate = false;
            }

            // Both lists are emptied first, so they hold only what the current selection maps to.
            this.SelectedNodes.Clear();
            this.SelectedMoveNodes.Clear();

            if (this.SelectedObjects.Count > 0)
            {
                // A selected node that is neither a command nor a move node adds its nearest such
                // ancestor. Several selected rows under the same command therefore add that
                // command once.
                foreach (TreeListNode node in this.SelectedObjects)
                {
                    this.AddSelectedCommandNode(node);
                    this.AddSelectedMoveNode(node);
                }
            }

            // Handlers receive the SelectedNodes list itself, not a copy, and it is cleared and
            // refilled on the next selection change.
            this.NodeSelectionChangedEvent?.Invoke(this, this.SelectedNodes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSelectedCommandNode(TreeListNode node)
        {
            // Climbs through Parent until a command node is found; the climb stops once Level
            // reaches 0, and then nothing is added.
            if (node.IsCommand)
            {
                if (!this.SelectedNodes.Contains(node))
                {
                    this.SelectedNodes.Add(node);
                }
            }
            else
            {
                if (node.Level > 0)
                {
                    this.AddSelectedCommandNode(node.Parent);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSelectedMoveNode(TreeListNode node)
        {
            // Same upward search as AddSelectedCommandNode, but for nodes whose IsMove is set.
            if (node.IsMove)
            {
                if (!this.SelectedMoveNodes.Contains(node))
                {
                    this.SelectedMoveNodes.Add(node);
                }
            }
            else
            {
                if (node.Level > 0)
                {
                    this.AddSelectedMoveNode(node.Parent);
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ThemeChage()
        {
            // Colors are taken from BaseTheme's current values; the line pen is only changed for
            // the Dark and Default themes, and any other theme keeps its previous color.
            this.BackColor = BaseTheme.FormBackHighLightColor;
            this.ForeColor = BaseTheme.FormForeColor;

            this.ReverseImages();

            switch (BaseTheme.CurrTheme)
            {
                case BaseTheme.ThemeType.Dark:
                    TreeColumnRenderer.LinePen.Color = Color.LightGray;
                    break;
                case BaseTheme.ThemeType.Default:
                    TreeColumnRenderer.LinePen.Color = Color.Black;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReverseImages()
        {
            // Every image in each non-null list goes through Base.InvertColor with a range chosen
            // by the theme: 0 to 20 for Dark and 235 to 255 for Default. An ImageList returns a
            // copy when an image is read, so each processed bitmap is written back at the same
            // index.
            if (base.LargeImageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.Dark:
                        for (int i = 0; i < base.LargeImageList.Images.Count; i++)
                        {
                            Bitmap B = (Bitmap)base.LargeImageList.Images[i];
                            Base.InvertColor(B, 0, 20);
                            base.LargeImageList.Images[i] = B;
                        }
                        break;
                    case BaseTheme.ThemeType.Default:
                        for (int i = 0; i < base.LargeImageList.Images.Count; i++)
                        {
                            Bitmap B = (Bitmap)base.LargeImageList.Images[i];
                            Base.InvertColor(B, 235, 255);
                            base.LargeImageList.Images[i] = B;
                        }
                        break;
                }
            }

            // Same processing for the small list, which the Details, SmallIcon and List views draw
            // from.
            if (base.SmallImageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.Dark:
                        for (int i = 0; i < base.SmallImageList.Images.Count; i++)
                        {
                            Bitmap B = (Bitmap)base.SmallImageList.Images[i];
                            Base.InvertColor(B, 0, 20);
                            base.SmallImageList.Images[i] = B;
                        }
                        break;
                    case BaseTheme.ThemeType.Default:
                        for (int i = 0; i < base.SmallImageList.Images.Count; i++)
                        {
                            Bitmap B = (Bitmap)base.SmallImageList.Images[i];
                            Base.InvertColor(B, 235, 255);
                            base.SmallImageList.Images[i] = B;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The kind given to a TreeListNode when it is created; the hidden root uses None.
        /// </summary>
        public enum OperationType
        {
            None,
            /// <summary>
            /// 運算部
            /// </summary>
            CanImport,
            /// <summary>
            /// 繪圖描點
            /// </summary>
            Dots,
            /// <summary>
            /// 指令內容
            /// </summary>
            Text
        }

        /// <summary>
        /// Signatures for the four events; the first three pass a single node, and the selection
        /// event passes the whole SelectedNodes list.
        /// </summary>
        public delegate void NodeAddEventHandler(object sender, TreeListNode Node);
        public delegate void NodeRemoveEventHandler(object sender, TreeListNode Node);
        public delegate void NodeValueChangedEventHandler(object sender, TreeListNode Node);
        public delegate void NodeSelectionChangedEventHandler(object sender, List<TreeListNode> Nodes);
    }
}
