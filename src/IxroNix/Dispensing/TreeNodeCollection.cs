using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace IxroNix.Dispensing
{
    /// <summary>
    /// 节点的子节点集合。加入或插入的节点以集合所属节点为父节点、随其隶属的视图；
    /// 移除的节点离开视图（父节点保留），清空或替换的节点清除父节点与视图。
    /// </summary>
    [Serializable]
    public class TreeNodeCollection : Collection<TreeListNode>
    {
        /// <summary>集合所属的节点。</summary>
        private readonly TreeListNode ownerNode;

        public TreeNodeCollection(TreeListNode owner)
        {
            ownerNode = owner;
        }

        protected override void InsertItem(int index, TreeListNode item)
        {
            // The node is placed in the list before its parent and view are set, so the view's
            // relayout in Changed already sees it in position.
            base.InsertItem(index, item);
            Attach(item);
            Changed(item, true);
        }

        protected override void SetItem(int index, TreeListNode item)
        {
            // The replaced node is detached first, so it no longer points to this owner or its
            // view.
            Detach(this[index]);
            base.SetItem(index, item);
            Attach(item);
            Changed(item, true);
        }

        protected override void RemoveItem(int index)
        {
            // 移除的节点保留父节点：编辑器移动指令时先 Remove，再以 Parent.Nodes.Insert 放回。
            TreeListNode item = this[index];
            // Only the view is cleared, for the whole subtree. The parent stays, as the comment
            // above explains.
            SetOwner(item, null);
            base.RemoveItem(index);
            Changed(item, false);
        }

        protected override void ClearItems()
        {
            // Every node loses its parent and view before the list is emptied. The view is told
            // once, with a null node.
            foreach (TreeListNode item in this)
            {
                Detach(item);
            }
            base.ClearItems();
            Changed(null, false);
        }

        /// <summary>视图重排显示的行（及指令序号），并引发 NodeAdd / NodeRemove（清空时节点为 null）。</summary>
        private void Changed(TreeListNode item, bool added)
        {
            MyTreeListView view = ownerNode.owner;
            // A node that belongs to no view has its children changed without a relayout or
            // events.
            if (view == null)
            {
                return;
            }
            view.AddItem();
            if (added)
            {
                view.OnNodeAdd(item);
            }
            else
            {
                view.OnNodeRemove(item);
            }
        }

        private void Attach(TreeListNode item)
        {
            item.parent = ownerNode;
            SetOwner(item, ownerNode.owner);
        }

        private static void Detach(TreeListNode item)
        {
            item.parent = null;
            SetOwner(item, null);
        }

        private static void SetOwner(TreeListNode node, MyTreeListView view)
        {
            node.owner = view;
            // The change reaches every descendant, so a moved subtree always follows its new
            // root's view.
            foreach (TreeListNode child in node.Nodes)
            {
                SetOwner(child, view);
            }
        }

        /// <summary>反序列化（如 Clone）后重建子节点的父节点。</summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            foreach (TreeListNode item in this)
            {
                // Only parents are restored here. Owner views are left as the deserializer set
                // them.
                item.parent = ownerNode;
            }
        }

        public void AddRange(IEnumerable<TreeListNode> nodes)
        {
            // The input is copied first, so passing this same collection does not change a list
            // while it is being enumerated.
            foreach (TreeListNode node in new List<TreeListNode>(nodes))
            {
                Add(node);
            }
        }

        public void InsertRange(int index, IEnumerable<TreeListNode> nodes)
        {
            foreach (TreeListNode node in new List<TreeListNode>(nodes))
            {
                // The index advances so the input order is kept: inserting [a, b] at 2 puts a at 2
                // and b at 3.
                Insert(index++, node);
            }
        }

        /// <summary>
        /// The cast relies on the default Collection constructor, which backs Items with a List.
        /// </summary>
        public TreeListNode Find(Predicate<TreeListNode> match) => ((List<TreeListNode>)Items).Find(match);

        public List<TreeListNode> FindAll(Predicate<TreeListNode> match) => ((List<TreeListNode>)Items).FindAll(match);

        public int FindIndex(Predicate<TreeListNode> match) => ((List<TreeListNode>)Items).FindIndex(match);
    }
}
