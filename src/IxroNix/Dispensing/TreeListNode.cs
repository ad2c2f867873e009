/*
 * Models one node of a hierarchical, property-style tree shown in a MyTreeListView. Each node
 * holds a name, display text, a typed value with formatting limits and a collection of child
 * nodes. Position queries such as Parent, Index, Level and the sibling links walk the parent
 * links. The view is found by climbing to the topmost node, reading its owner, and caching it.
 * Expand, collapse and selection go through that view and return early or report false until it
 * exists and has a window handle. ValueText turns the stored value into display text, while
 * ToSaveNode, FormSaveNode and Clone copy a tree out and back in.
 */
using BrightIdeasSoftware;
using SharpDX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing
{
    /// <summary>
    /// Marked Serializable so Clone can copy a node through binary serialization; the fields marked
    /// NonSerialized (the view, the parent link, Tag, Matrixs and AuxiliaryNum) are not carried
    /// into such a copy.
    /// </summary>
    [Serializable]
    public class TreeListNode
    {
		/// <summary>
		/// 节点隶属的目录树列表视图。
		/// </summary>
		[NonSerialized]
		internal MyTreeListView owner;

		/// <summary>
		/// 节点的父节点。
		/// </summary>
		[NonSerialized]
		internal TreeListNode parent;
		/// <summary>
		/// These flags are written only through internal setters, so code outside this assembly can
		/// read them but not change them.
		/// </summary>
		private bool isCommand = false;
		private bool isNotData = false;//无数据
		private bool isMove = false;//移动
		/// <summary>
		/// Backs CanEnanle; it has no initializer and no constructor sets it, so it starts false
		/// from the field default.
		/// </summary>
		private bool Mcanenable;

		/// <summary>
		/// -1 is the starting image index, and every constructor sets ImageIndex to -1 as well.
		/// </summary>
		private int imageIndex = -1;


		/// <summary>
		/// The attributes only shape how designers and property grids treat the field; Tag is not
		/// read anywhere in this class.
		/// </summary>
		[ NonSerialized]
		[Localizable(false)]
		[Browsable(false)]
		[Bindable(true)]
		[DefaultValue(null)]
		[TypeConverter(typeof(StringConverter))]
		public object Tag;


		/// <summary>
		/// 节点隶属的目录树列表如图的相对坐标点序列集合。
		/// </summary>
		[NonSerialized]
		[Browsable(false)]
		[Localizable(false)]
		[Bindable(true)] public List<Matrix> Matrixs;//模型坐标系变换列表

		/// <summary>
		/// 节点隶属的目录树列表如图的辅助变量集合。
		/// </summary>
		[NonSerialized]
		public int AuxiliaryNum;//辅助变量个数
		/// <summary>
		/// Set to None by every constructor except two: the string-value constructor uses Text, and
		/// the OperType constructor takes the caller's choice.
		/// </summary>
		private MyTreeListView.OperationType _operType;
		/// <summary>
		/// 节点数值类型小数位数
		/// </summary>
		private int _decimalPlaces;
		/// <summary>
		/// 节点数值类型最大值
		/// </summary>
		private double _maximum;
		/// <summary>
		/// 节点数值类型最小值
		/// </summary>
		private double _minimum;

		/// <summary>
		/// 节点的枚举字符
		/// </summary>
		private string[] _enumterm;


		/// <summary>
		/// 节点的名称。
		/// </summary>
		private string _name;

		/// <summary>
		/// 节点的文本。
		/// </summary>
		private string _text;

		/// <summary>
		/// 节点的数据对象体。
		/// </summary>
		private object _value;
		/// <summary>
		/// 节点的数值类型。
		/// </summary>
		private Type _valueType;

		/// <summary>
		/// 节点的数值单位。
		/// </summary>
		private string _unit;

		/// <summary>
		/// 节点的代号。
		/// </summary>
		private string _No;
		/// <summary>
		/// 用来存放节点的集合；也就是说，节点的属性集合。
		/// </summary>
		private TreeNodeCollection _nodes;

		/// <summary>
		/// 是否可以编写。
		/// </summary>
		private bool Mvisable;
		//构成属性集合的项；集合的构成形态是一个树形结构，简称目录树。这是一种非常有用的
		//结构，用来罗列目录、性质——大分类、小分类，甚至还可以再分级。其价值在任何应用
		//领域都是工作的有效抽象和忠实反映。

		/// <summary>
		/// 节点的树结构视图控件。
		/// </summary>
		[Browsable(false)]
		public MyTreeListView TreeView
		{
			// Resolves the view lazily. The first call that finds owner null climbs to the top
			// node through GetTreeView and stores the result, so later calls skip the walk. A null
			// result leaves owner null, so a detached node repeats the walk on each call.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (owner == null)
				{
					owner = GetTreeView();
				}
				return owner;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MyTreeListView GetTreeView()
		{
			TreeListNode treeListNode = this;
			// This walk follows the parent links up to the view's root (whose owner is the view),
			// or to the top of a tree that is in no view.
			while (treeListNode.parent != null)
			{
				treeListNode = treeListNode.parent;
			}
			// If the top ancestor belongs to no view, its owner is null, and every caller treats
			// null as meaning there is no view.
			return treeListNode.owner;
		}
		/// <summary>
		/// 获取当前节点在父级集合中的索引
		/// </summary>
		[Browsable(false)]
		public int Index
		{
			// A node reported as parentless returns 0 without looking at any collection; otherwise
			// the position comes from the parent's child collection.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Parent == null)
				{
					return 0;
				}
				return Parent.Nodes.IndexOf(this);
			}
		}

		/// <summary>
		/// 获取当前节点在嵌套结构中的深度级别
		/// </summary>
		[Browsable(false)]
		public int Level
		{
			// Counted by recursing through Parent until it returns null, so top-level children of
			// the view's root are level 0, and a node two steps below one of them is level 2.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Parent == null)
				{
					return 0;
				}
				return Parent.Level + 1;
			}
		}

		/// <summary>
		/// 获取当前节点紧接之后的后继同级节点
		/// </summary>
		[Browsable(false)]
		public TreeListNode NextNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// NextNode and PrevNode compute Index afresh for each use, so each call searches
				// the sibling list more than once. A top-level node, reported parentless, has none.
				if (Parent != null && Index + 1 < Parent.Nodes.Count)
				{
					return Parent.Nodes[Index + 1];
				}
				return null;
			}
		}

		/// <summary>
		/// 获取当前节点紧接之前的前驱同级节点
		/// </summary>
		[Browsable(false)]
		public TreeListNode PrevNode
		{
			// For a parentless node Index is 0, so the test fails and the null Parent is never
			// dereferenced.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Index - 1 >= 0)
				{
					return Parent.Nodes[Index - 1];
				}
				return null;
			}
		}

		/// <summary>
		/// 获取父节点
		/// </summary>
		[Browsable(false)]
		public TreeListNode Parent
		{
			// Hides the view's internal root node: when the stored parent is that root, null is
			// returned, so top-level nodes look parentless to Index, Level, NextNode and PrevNode.
			// The raw parent field is still set, and GetTreeView relies on it to reach the root.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if ((object)TreeView != null && parent == TreeView.RootNode)
				{
					return null;
				}
				return parent;
			}
		}

		/// <summary>
		/// 展开此节点。
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Expand()
		{
			// Returns without effect when there is no view or its window handle does not yet
			// exist, since both the expanded-state query and the expand call go through the view.
			if ((object)TreeView == null || !TreeView.IsHandleCreated)
			{
				return;
			}
			if (!IsExpanded)
			{
				ExpandNode(this);
			}
		}

		/// <summary>
		/// 展开所有所子节点。
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ExpandAll()
		{
			// Besides this node, only the direct children are passed to ExpandNode; grandchildren
			// get no call of their own.
			if ((object)TreeView == null || !TreeView.IsHandleCreated)
			{
				return;
			}
			if (!IsExpanded)
			{
				ExpandNode(this);
			}
			foreach (TreeListNode node in Nodes)
			{
				ExpandNode(node);
			}
		}

		/// <summary>
		/// 折叠此节点。
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Collapse()
		{
			if ((object)TreeView == null || !TreeView.IsHandleCreated)
			{
				return;
			}
			// The view is asked to collapse only when it reports the node as expanded.
			if (IsExpanded)
			{
				TreeView.Collapse(this);
			}
		}

		/// <summary>
		/// 判断此节点是否处于展开状态。
		/// </summary>
		[Browsable(false)]
		public bool IsExpanded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// While no view or handle exists this reports false rather than failing.
				if ((object)TreeView == null || !TreeView.IsHandleCreated)
				{
					return false;
				}
				return TreeView.IsExpanded(this);
			}
		}

		/// <summary>
		/// 判断此节点是否能展开。
		/// </summary>
		[Browsable(false)]
		public bool CanExpand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if ((object)TreeView == null || !TreeView.IsHandleCreated)
				{
					return false;
				}
				return TreeView.CanExpand(this);
			}
		}

		/// <summary>
		/// 展开指定节点。
		/// </summary>
		/// <param name="node">The node.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExpandNode(TreeListNode node)
		{
			if ((object)TreeView == null || !TreeView.IsHandleCreated)
			{
				return;
			}
			// A node the view can expand is expanded directly through owner, which the TreeView
			// check above has just filled in.
			if (node.CanExpand)
			{
				owner.Expand(node);
				return;
			}
			// Otherwise the path of this node, not of the argument, is collected root-first, and
			// each expandable node on it is expanded, ancestors before descendants. For example,
			// if this node is at Level 2, the list is its top-level ancestor, that ancestor's
			// child, then this node.
			List<TreeListNode> list = new List<TreeListNode>();
			PopulateHierarchy(this, list);
			foreach (TreeListNode item in list)
			{
				if (item.CanExpand)
				{
					owner.Expand(item);
				}
			}
		}

		/// <summary>
		/// 填充节点的层级路径。
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="hierarchy">The hierarchy.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PopulateHierarchy(TreeListNode node, List<TreeListNode> hierarchy)
		{
			// A null list is replaced by a new one, which the deeper recursive calls then share.
			if (hierarchy == null)
			{
				hierarchy = new List<TreeListNode>();
			}
			// Inserting at the front while climbing upward leaves the list ordered from the
			// top-level node down to the starting node.
			hierarchy.Insert(0, node);
			// Stops at Level 0, where Parent is null, so the view's root node is never added.
			if (node.Level > 0)
			{
				PopulateHierarchy(node.Parent, hierarchy);
			}
		}

		/// <summary>
		/// 判断此节点是否处于被选中的状态。
		/// </summary>
		[Browsable(false)]
		public bool IsSelected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Selection is read from the view's SelectedObjects, so it reflects the view's
				// current selection rather than a stored flag.
				if ((object)TreeView == null || !TreeView.IsHandleCreated)
				{
					return false;
				}
				return TreeView.SelectedObjects.Contains(this);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((object)TreeView == null || !TreeView.IsHandleCreated)
				{
					return;
				}
				// The view is called only when the requested state differs from membership in
				// SelectedObjects; SelectObject gets true when adding and false when removing.
				if (value)
				{
					if (!TreeView.SelectedObjects.Contains(this))
					{
						TreeView.SelectObject(this, true);
						return;
					}
				}
				else if (TreeView.SelectedObjects.Contains(this))
				{
					TreeView.SelectObject(this, false);
				}
			}
		}

		/// <summary>
		/// 是否是指令标识
		/// </summary>
		public bool IsCommand
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isCommand;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				isCommand = value;
			}
		}

		/// <summary>
		/// 是否是无属性选择
		/// </summary>
		public bool IsNotData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isNotData;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				isNotData = value;
			}
		}

		/// <summary>
		/// 是否是移动指令
		/// </summary>
		public bool IsMove
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isMove;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				isMove = value;
			}
		}
		/// <summary>
		/// 是否可以使用
		/// </summary>
		public bool CanEnanle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Mcanenable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				Mcanenable = value;
			}
		}

		/// <summary>
		/// Gets or sets the image index.
		/// </summary>
		public int ImageIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imageIndex;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imageIndex = value;
			}
		}

		/// <summary>
		/// 操作类型
		/// </summary>
		public MyTreeListView.OperationType OperType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _operType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_operType = value;
			}
		}

		/// <summary>
		/// 数值小数位数
		/// </summary>
		public int DecimalPlaces
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _decimalPlaces;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_decimalPlaces = value;
			}
		}

		/// <summary>
		/// 数值最大值
		/// </summary>
		public double Maximum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _maximum;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_maximum = value;
			}
		}

		/// <summary>
		/// 数值最小值
		/// </summary>
		public double Minimum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _minimum;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_minimum = value;
			}
		}

		/// <summary>
		/// 数值识别枚举类型符合列表
		/// </summary>
		public string[] Enumterm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _enumterm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_enumterm = value;
			}
		}

		/// <summary>
		/// 节点的名称。
		/// </summary>
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// 节点的文本。
		/// </summary>
		public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_text = value;
			}
		}

		/// <summary>
		/// 节点的数据对象体。
		/// </summary>
		public object Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// 节点的数值类型。
		/// </summary>
		public Type ValueType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _valueType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_valueType = value;
			}
		}

		/// <summary>
		/// 节点的数值字符串
		/// </summary>
		public string ValueText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Null values, such as those of nodes built by the OperType or parameterless
				// constructors, display as an empty string.
				if (Value == null)
				{
					return "";
				}
				// Floating values are formatted with DecimalPlaces fixed decimals in the current
				// culture; for example, 3.14159 with DecimalPlaces 2 gives 3.14.
				if (Value is double)
				{
					double num = (double)Value;
					if (Enumterm == null)
					{
						return num.ToString("F" + DecimalPlaces.ToString());
					}
				}
				if (Value is float)
				{
					float num2 = (float)Value;
					if (Enumterm == null)
					{
						return num2.ToString("F" + DecimalPlaces.ToString());
					}
				}
				// Integer kinds are treated as scaled values: each is divided by 10 to the power
				// DecimalPlaces and shown with that many decimals. For example, int 1234 with
				// DecimalPlaces 2 becomes 12.34, and with DecimalPlaces 0 it stays 1234.
				if (Value is long)
				{
					long num3 = (long)Value;
					if (Enumterm == null)
					{
						double num4 = (double)num3 / Math.Pow(10.0, DecimalPlaces);
						return num4.ToString("F" + DecimalPlaces.ToString());
					}
				}
				if (Value is ulong)
				{
					ulong num5 = (ulong)Value;
					if (Enumterm == null)
					{
						double num6 = (double)num5 / Math.Pow(10.0, DecimalPlaces);
						return num6.ToString("F" + DecimalPlaces.ToString());
					}
				}
				if (Value is int)
				{
					int num7 = (int)Value;
					if (Enumterm == null)
					{
						double num8 = (double)num7 / Math.Pow(10.0, DecimalPlaces);
						return num8.ToString("F" + DecimalPlaces.ToString());
					}
				}
				if (Value is uint)
				{
					uint num9 = (uint)Value;
					if (Enumterm == null)
					{
						double num10 = (double)num9 / Math.Pow(10.0, DecimalPlaces);
						return num10.ToString("F" + DecimalPlaces.ToString());
					}
				}
				if (Value is short)
				{
					short num11 = (short)Value;
					if (Enumterm == null)
					{
						double num12 = (double)num11 / Math.Pow(10.0, DecimalPlaces);
						return num12.ToString("F" + DecimalPlaces.ToString());
					}
				}
				if (Value is ushort)
				{
					ushort num13 = (ushort)Value;
					if (Enumterm == null)
					{
						double num14 = (double)num13 / Math.Pow(10.0, DecimalPlaces);
						return num14.ToString("F" + DecimalPlaces.ToString());
					}
				}
				if (Value is sbyte)
				{
					sbyte b = (sbyte)Value;
					if (Enumterm == null)
					{
						double num15 = (double)b / Math.Pow(10.0, DecimalPlaces);
						return num15.ToString("F" + DecimalPlaces.ToString());
					}
				}
				if (Value is byte)
				{
					byte b2 = (byte)Value;
					if (Enumterm == null)
					{
						double num16 = (double)b2 / Math.Pow(10.0, DecimalPlaces);
						return num16.ToString("F" + DecimalPlaces.ToString());
					}
				}
				// Boolean.ToString gives True or False when no Enumterm is set.
				if (Value is bool)
				{
					bool flag = (bool)Value;
					if (Enumterm == null)
					{
						return flag.ToString();
					}
				}
				// An int reaches this branch only when Enumterm is set, because the earlier int
				// branch returns whenever Enumterm is null. The value is used as an index, so 1
				// with terms {a, b} shows b, and a value outside the array throws.
				if (Value is int)
				{
					int num17 = (int)Value;
					if (Enumterm != null && Enumterm.Length != 0)
					{
						return Enumterm[num17];
					}
				}
				// A non-int value with Enumterm set skips its numeric branch and falls through to
				// these checks; unless it is a string or one of the two arrays, the result is an
				// empty string.
				if (Value is string str)
				{
					return str;
				}
				// Two-dimensional arrays show fixed placeholder text instead of their contents.
				if (Value is bool[,])
				{
					return "<矩阵数据>";
				}
				if (Value is PointF[,])
				{
					return "<序列点数据>";
				}
				return "";
			}
		}

		/// <summary>
		/// 节点的数值单位。
		/// </summary>
		public string Unit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _unit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_unit = value;
			}
		}

		/// <summary>
		/// 节点的代号。
		/// </summary>
		public string No
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _No;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_No = value;
			}
		}

		/// <summary>
		/// 节点下的子节点集合。
		/// </summary>
		public TreeNodeCollection Nodes
		{
			// Every constructor creates this collection with the node itself as owner, so Nodes
			// starts non-null; FormSaveNode and ToSaveNode rely on that.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _nodes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_nodes = value;
			}
		}

		/// <summary>
		/// 节点是否编辑，判断是否禁用
		/// </summary>
		public bool Enabled
		{
			// Backed by Mvisable; every constructor sets it to true, and it is one of the four
			// fields ToSaveNode and FormSaveNode carry.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Mvisable;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Mvisable = value;
			}
		}
		/// <summary>
		/// Restores only Name, Text, Value and Enabled; DecimalPlaces, Unit, ValueType, Enumterm
		/// and the other settings keep whatever this node already had. Existing children are
		/// discarded and rebuilt, one for each saved child, through a recursive call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FormSaveNode(IxroNix.DispensingEx.SaveNode sNode)
		{
			Name = sNode.Name;
			Text = sNode.Text;
			Value = sNode.Value;
			Enabled = sNode.Enabled;
			Nodes.Clear();
			if (sNode.Nodes.Count > 0)
			{
				foreach (IxroNix.DispensingEx.SaveNode node in sNode.Nodes)
				{
					// Each child starts from the parameterless constructor, so after filling, its
					// ValueType stays null and its other settings keep their defaults.
					Nodes.Add(new TreeListNode());
					Nodes[Nodes.Count - 1].FormSaveNode(node);
				}
			}
		}
		/// <summary>
		/// Mirror of FormSaveNode: it copies the same four fields and recurses depth-first over the
		/// children in collection order, so a save and restore keeps the tree shape and those
		/// fields only.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IxroNix.DispensingEx.SaveNode ToSaveNode()
		{
			IxroNix.DispensingEx.SaveNode saveNode = new IxroNix.DispensingEx.SaveNode(Name, Text, Value, Enabled);
			if (Nodes.Count > 0)
			{
				foreach (TreeListNode node in Nodes)
				{
					saveNode.Nodes.Add(node.ToSaveNode());
				}
			}
			return saveNode;
		}
		/// <summary>
		/// Makes a deep copy by serializing to binary and back, child collection included; owner
		/// and parent are NonSerialized, so the copy reaches no view until it is attached
		/// somewhere.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone()
		{
			return IxroNix.Data.SerializerTool.BinarySerializer.Deserialize<TreeListNode>(IxroNix.Data.SerializerTool.BinarySerializer.Serialize(this));
		}


		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		/// <param name="Name">节点名称.</param>
		/// <param name="Text">节点显示的文本.</param>
		/// <param name="Value">节点传入的数值.</param>
		/// <param name="DecimalPlaces">数值小数位数.</param>
		/// <param name="Maximum">节点数值最大值.</param>
		/// <param name="Minimum">节点数值最小值.</param>
		/// <param name="Unit">节点数值单位.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode(string Name, string Text, object Value, int DecimalPlaces, double Maximum, double Minimum, string Unit = "")
		{
			// Value must be non-null, since ValueType is taken from Value.GetType(). Maximum and
			// Minimum are stored, but this class does not enforce them anywhere.
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			this.Name = Name;
			this.Text = Text;
			this.Value = Value;
			ValueType = Value.GetType();
			this.DecimalPlaces = DecimalPlaces;
			this.Maximum = Maximum;
			this.Minimum = Minimum;
			this.Unit = Unit;
			No = "";
			OperType = MyTreeListView.OperationType.None;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}

		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		/// <param name="Name">节点名称.</param>
		/// <param name="Text">节点显示的文本.</param>
		/// <param name="Value">节点传入的数值.</param>
		/// <param name="ValueType">节点数值类型.</param>
		/// <param name="Enumterm">节点数据枚举.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode(string Name, string Text, object Value, Type ValueType, string[] Enumterm)
		{
			// ValueType comes from the argument rather than from Value, so Value may be null;
			// DecimalPlaces stays 0 and Unit stays null because this constructor does not set
			// them.
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			this.Name = Name;
			this.Text = Text;
			this.Value = Value;
			this.ValueType = ValueType;
			this.Enumterm = Enumterm;
			No = "";
			OperType = MyTreeListView.OperationType.None;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}

		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		/// <param name="Name">节点名称.</param>
		/// <param name="Text">节点显示的文本.</param>
		/// <param name="Value">节点传入的数值.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode(string Name, string Text, bool Value)
		{
			// Unit is not set here, so it stays null rather than the empty string that other
			// constructors use.
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			this.Name = Name;
			this.Text = Text;
			this.Value = Value;
			ValueType = Value.GetType();
			No = "";
			OperType = MyTreeListView.OperationType.None;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}

		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		/// <param name="Name">节点名称.</param>
		/// <param name="Text">节点显示的文本.</param>
		/// <param name="bools">节点传入的数值.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode(string Name, string Text, bool[,] bools)
		{
			// bools is dereferenced for its type, so a null array throws; ValueText shows such a
			// node as placeholder text.
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			this.Name = Name;
			this.Text = Text;
			Value = bools;
			ValueType = bools.GetType();
			DecimalPlaces = 0;
			Unit = "";
			No = "";
			OperType = MyTreeListView.OperationType.None;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}

		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		/// <param name="Name">节点名称.</param>
		/// <param name="Text">节点显示的文本.</param>
		/// <param name="points">节点传入的数值.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode(string Name, string Text, PointF[,] points)
		{
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			this.Name = Name;
			this.Text = Text;
			Value = points;
			ValueType = points.GetType();
			DecimalPlaces = 0;
			Unit = "";
			No = "";
			OperType = MyTreeListView.OperationType.None;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}

		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		/// <param name="Name">节点名称.</param>
		/// <param name="Text">节点显示的文本.</param>
		/// <param name="OperType">节点操作类型，此处仅判断是否输入类型.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode(string Name, string Text, MyTreeListView.OperationType OperType = MyTreeListView.OperationType.None)
		{
			// A call with only a name and text selects this overload, giving a node with no value
			// whose ValueText is empty.
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			this.Name = Name;
			this.Text = Text;
			Value = null;
			ValueType = null;
			DecimalPlaces = 0;
			Unit = "";
			No = "";
			this.OperType = OperType;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}

		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		/// <param name="Name">节点名称.</param>
		/// <param name="Text">节点显示的文本.</param>
		/// <param name="Value">节点传入的数值.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode(string Name, string Text, string Value)
		{
			// String arguments select this overload over the object one, and it is the only
			// constructor that sets OperType to Text; a null string throws at GetType.
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			this.Name = Name;
			this.Text = Text;
			this.Value = Value;
			ValueType = Value.GetType();
			No = "";
			OperType = MyTreeListView.OperationType.Text;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}

		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		/// <param name="Name">节点名称.</param>
		/// <param name="Text">节点显示的文本.</param>
		/// <param name="Value">节点传入的数值.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode(string Name, string Text, object Value)
		{
			// For any other value the runtime type is recorded, for example Int32 for a boxed int,
			// and a null Value throws at GetType.
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			this.Name = Name;
			this.Text = Text;
			this.Value = Value;
			ValueType = Value.GetType();
			No = "";
			OperType = MyTreeListView.OperationType.None;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}

		/// <summary>
		/// 初始化一个新创建的<see cref="TreeListNode" />类的实例。
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode()
		{
			// FormSaveNode uses this constructor for the children it rebuilds; the values set here
			// match the OperType constructor called with None.
			ImageIndex = -1;
			Matrixs = new List<Matrix>();
			Name = "";
			Text = "";
			Value = null;
			ValueType = null;
			DecimalPlaces = 0;
			Unit = "";
			No = "";
			OperType = MyTreeListView.OperationType.None;
			Nodes = new TreeNodeCollection(this);
			Enabled = true;
		}
	}
}
