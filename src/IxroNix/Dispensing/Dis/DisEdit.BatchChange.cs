/*
 * Applies three button actions to the step tree in treeView1: a batch change that pushes one value
 * from BatchChangeForm into selected nodes under the single root, a confirmed save, and a
 * confirmed delete of the selected node. The batch change and the delete both call add_undo on the
 * tree before any node is touched, so the recorded state is the one before the edit. The batch
 * change and the save do nothing while IxroNix.Data.PLC.CurrentID is 0. The batch change walks the
 * root's direct children through a fixed sequence of tag filters, each with its own rule for which
 * option reaches which node or sub-node. It then logs the option and value and shows a localized
 * success message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IxroNix.Control;
using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.Dispensing.Main;
using BrightIdeasSoftware;
using IxroNix.DispensingEx;
using static IxroNix.Control.Main.Language;

using static DisEditStrings;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Batch-change handler. It asks BatchChangeForm for one option and one value, then runs
        /// through a series of groups. Each group filters the root's direct children with a
        /// TagCondition predicate and maps the chosen option onto either the matched node itself or
        /// one of its sub-nodes found by a TagTypeCondition predicate. SetNode does the per-node
        /// write. A node that satisfies more than one group's filter is handed to SetNode once for
        /// each of those groups.
        /// </summary>
        private void Button5_Click(object sender, EventArgs e)
        {
            // With no current PLC id, the handler returns before any dialog opens, so nothing is
            // recorded and nothing changes.
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            // The batch change only runs when the tree has exactly one root and that root has at
            // least one child. A tree with two roots, or one empty root, silently does nothing.
            if (treeView1.Nodes.Count == 1 && treeView1.Nodes[0].Nodes.Count > 0)
            {
                BatchChangeForm batchChangeForm = new BatchChangeForm();
                // Max receives the index of the root's last child. For example, with 10 children
                // Max is 9. The form's own use of Max is outside this method.
                batchChangeForm.Max = treeView1.Nodes[0].Nodes.Count - 1;
                // The dialog is owned by the form that hosts this control. Any result other than
                // OK leaves the tree as it was, with no undo entry and no log line.
                if (batchChangeForm.ShowDialog(base.FindForm()) == DialogResult.OK)
                {
                    // The undo snapshot is taken after the user confirms but before the first
                    // SetNode call, so it holds the whole pre-batch tree. Moving this below any
                    // loop would record a partly changed tree.
                    add_undo(treeView1);
                    // The option is read once and reused by every group below. Each group's switch
                    // ignores any option it does not list.
                    BatchChangeForm.@_Option option = batchChangeForm.MeOption;
                    // FindAll looks only at the root's direct children, so nodes nested deeper are
                    // reached only where a group explicitly descends into sub-nodes.
                    List<TreeListNode> tl = treeView1.Nodes[0].Nodes.FindAll(TagCondition1);
                    if (tl.Count > 0)
                    {
                        foreach (TreeListNode _node in tl)
                        {
                            // Group rule for TagCondition1 nodes: X偏移, Y偏移 and Z偏移 always reach
                            // the node. A偏移, C偏移 and B偏移 reach it only in the listed table modes.
                            // 速度 and 阀值 are not listed, so they leave these nodes alone.
                            switch (option)
                            {
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    // A偏移 applies only when Dis.Mode is 三轴 or 三轴双线. In any other
                                    // mode the node is skipped without a message, yet the log and
                                    // success box still appear at the end.
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    // C偏移 also accepts 贴合. So choosing A偏移 in 贴合 mode changes no
                                    // TagCondition1 node, while C偏移 in the same mode does.
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    // B偏移 is the narrowest gate: only 三轴双线 lets it through.
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                            }
                        }
                    }
                    // TagCondition2 nodes follow exactly the same option-to-node and mode rules as
                    // the TagCondition1 group above.
                    List<TreeListNode> tl2 = treeView1.Nodes[0].Nodes.FindAll(TagCondition2);
                    if (tl2.Count > 0)
                    {
                        foreach (TreeListNode _node in tl2)
                        {
                            switch (option)
                            {
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                            }
                        }
                    }
                    // TagCondition14 nodes also use the same X/Y/Z-always, A/C/B-by-mode rule,
                    // with 速度 and 阀值 ignored.
                    List<TreeListNode> tl3 = treeView1.Nodes[0].Nodes.FindAll(TagCondition14);
                    if (tl3.Count > 0)
                    {
                        foreach (TreeListNode _node in tl3)
                        {
                            switch (option)
                            {
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                            }
                        }
                    }
                    // TagCondition15 nodes repeat that same mapping. Only the filter differs from
                    // the previous group.
                    List<TreeListNode> tl4 = treeView1.Nodes[0].Nodes.FindAll(TagCondition15);
                    if (tl4.Count > 0)
                    {
                        foreach (TreeListNode _node in tl4)
                        {
                            switch (option)
                            {
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                            }
                        }
                    }
                    // TagCondition16 group. Here the axis options never touch the matched node
                    // itself, and A偏移, C偏移 and B偏移 are ignored entirely. Only the options listed
                    // below have an effect.
                    List<TreeListNode> tl5 = treeView1.Nodes[0].Nodes.FindAll(TagCondition16);
                    if (tl5.Count > 0)
                    {
                        foreach (TreeListNode _node in tl5)
                        {
                            switch (option)
                            {
                                // The three axis options fall through to one shared block, so X, Y
                                // and Z are routed identically. SetNode receives the option, which
                                // keeps them apart.
                                case BatchChangeForm.@_Option.X偏移:
                                case BatchChangeForm.@_Option.Y偏移:
                                case BatchChangeForm.@_Option.Z偏移:
                                    {
                                        // The axis value goes to two sub-nodes, the first child
                                        // matching TagTypeCondition10 and the first matching
                                        // TagTypeCondition12. The order of these two calls is the
                                        // only order in which they are written.
                                        TreeListNode node = _node.Nodes.Find(TagTypeCondition10);
                                        SetNode(node, batchChangeForm.Value, option);
                                        TreeListNode node2 = _node.Nodes.Find(TagTypeCondition12);
                                        SetNode(node2, batchChangeForm.Value, option);
                                    }
                                    break;
                                // 速度 and 阀值 are written to the matched node itself rather than to
                                // its sub-nodes.
                                case BatchChangeForm.@_Option.速度:
                                case BatchChangeForm.@_Option.阀值:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                            }
                        }
                    }
                    // TagCondition17 group. The axis options go both to the node and to its
                    // TagTypeCondition6 sub-node, A/C/B go to the node alone under the usual mode
                    // gates, and 速度 goes only to a sub-node.
                    List<TreeListNode> tl8 = treeView1.Nodes[0].Nodes.FindAll(TagCondition17);
                    if (tl8.Count > 0)
                    {
                        foreach (TreeListNode _node in tl8)
                        {
                            switch (option)
                            {
                                // The node is set first and then its TagTypeCondition6 child, with
                                // the same value and option for both.
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    {
                                        TreeListNode node = _node.Nodes.Find(TagTypeCondition6);
                                        SetNode(node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    {
                                        TreeListNode node = _node.Nodes.Find(TagTypeCondition6);
                                        SetNode(node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    {
                                        TreeListNode node = _node.Nodes.Find(TagTypeCondition6);
                                        SetNode(node, batchChangeForm.Value, option);
                                    }
                                    break;
                                // The mode gates here match the earlier groups: A偏移 in 三轴 or 三轴双线,
                                // C偏移 also in 贴合, B偏移 only in 三轴双线.
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                // 速度 is the one case in this method that bypasses SetNode. It
                                // writes the value straight onto the TagTypeCondition3 sub-node.
                                case BatchChangeForm.@_Option.速度:
                                    {
                                        TreeListNode node = _node.Nodes.Find(TagTypeCondition3);
                                        // The raw form value is assigned as the node's Value, so
                                        // any conversion or option-specific handling that SetNode
                                        // performs elsewhere does not apply here.
                                        node.Value = batchChangeForm.Value;
                                        // Because the value was set directly, the ObjectListView
                                        // row must be refreshed by hand to show the new value.
                                        treeView1.RefreshObject(node);
                                        // Raising the node-changed notification lets whatever
                                        // listens for edits react to this direct write, as it
                                        // would for a normal edit.
                                        treeView1.OnNodeValueChanged(node);
                                    }
                                    break;
                            }
                        }
                    }
                    // TagCondition3 group. The axis options reach the node and its
                    // TagTypeCondition1 sub-node, A/C/B reach the node under the mode gates, and
                    // 速度 reaches the node itself.
                    List<TreeListNode> tl9 = treeView1.Nodes[0].Nodes.FindAll(TagCondition3);
                    if (tl9.Count > 0)
                    {
                        foreach (TreeListNode _node in tl9)
                        {
                            switch (option)
                            {
                                // As in the previous group, the node is written before its
                                // sub-node, here the first child matching TagTypeCondition1.
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    {
                                        TreeListNode node = _node.Nodes.Find(TagTypeCondition1);
                                        SetNode(node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    {
                                        TreeListNode node = _node.Nodes.Find(TagTypeCondition1);
                                        SetNode(node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    {
                                        TreeListNode node = _node.Nodes.Find(TagTypeCondition1);
                                        SetNode(node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                // Unlike the TagCondition17 group, 速度 here goes through SetNode on
                                // the matched node itself.
                                case BatchChangeForm.@_Option.速度:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                            }
                        }
                    }
                    // TagCondition4 group. Offsets are never written to the matched node. Each
                    // axis option picks one container sub-node by TagTypeCondition and writes
                    // every child of that container, while 速度 goes to the matched node.
                    List<TreeListNode> tl10 = treeView1.Nodes[0].Nodes.FindAll(TagCondition4);
                    if (tl10.Count > 0)
                    {
                        foreach (TreeListNode _node in tl10)
                        {
                            switch (option)
                            {
                                // X, Y and Z all use the TagTypeCondition5 container. SetNode is
                                // called once per child, so a container with 4 children gets 4
                                // calls.
                                case BatchChangeForm.@_Option.X偏移:
                                    foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition5).Nodes)
                                    {
                                        SetNode(_node_inner, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition5).Nodes)
                                    {
                                        SetNode(_node_inner, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition5).Nodes)
                                    {
                                        SetNode(_node_inner, batchChangeForm.Value, option);
                                    }
                                    break;
                                // A偏移 uses a different container, the TagTypeCondition11 child,
                                // and is still limited to 三轴 and 三轴双线.
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition11).Nodes)
                                        {
                                            SetNode(_node_inner, batchChangeForm.Value, option);
                                        }
                                    }
                                    break;
                                // C偏移 walks the children of the TagTypeCondition13 container,
                                // under the three-mode gate that includes 贴合.
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition13).Nodes)
                                        {
                                            SetNode(_node_inner, batchChangeForm.Value, option);
                                        }
                                    }
                                    break;
                                // B偏移 walks the children of the TagTypeCondition15 container, and
                                // only in 三轴双线 mode.
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition15).Nodes)
                                        {
                                            SetNode(_node_inner, batchChangeForm.Value, option);
                                        }
                                    }
                                    break;
                                // 速度 is the only option this group applies to the matched node
                                // itself.
                                case BatchChangeForm.@_Option.速度:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                            }
                        }
                    }
                    // TagCondition5 nodes use exactly the container mapping of the TagCondition4
                    // group: TagTypeCondition5 for X/Y/Z, 11 for A, 13 for C, 15 for B, and the
                    // node itself for 速度.
                    List<TreeListNode> tl11 = treeView1.Nodes[0].Nodes.FindAll(TagCondition5);
                    if (tl11.Count > 0)
                    {
                        foreach (TreeListNode _node in tl11)
                        {
                            switch (option)
                            {
                                case BatchChangeForm.@_Option.X偏移:
                                    foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition5).Nodes)
                                    {
                                        SetNode(_node_inner, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition5).Nodes)
                                    {
                                        SetNode(_node_inner, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition5).Nodes)
                                    {
                                        SetNode(_node_inner, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition11).Nodes)
                                        {
                                            SetNode(_node_inner, batchChangeForm.Value, option);
                                        }
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition13).Nodes)
                                        {
                                            SetNode(_node_inner, batchChangeForm.Value, option);
                                        }
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        foreach (TreeListNode _node_inner in _node.Nodes.Find(TagTypeCondition15).Nodes)
                                        {
                                            SetNode(_node_inner, batchChangeForm.Value, option);
                                        }
                                    }
                                    break;
                                case BatchChangeForm.@_Option.速度:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                            }
                        }
                    }
                    // TagCondition13 nodes react only to 阀值. Every other option, including the
                    // axis offsets, leaves them unchanged.
                    List<TreeListNode> tl12 = treeView1.Nodes[0].Nodes.FindAll(TagCondition13);
                    if (tl12.Count > 0)
                    {
                        foreach (TreeListNode _node in tl12)
                        {
                            // An if takes the place of a switch because 阀值 is the only option this
                            // group handles.
                            if (option == BatchChangeForm.@_Option.阀值)
                            {
                                SetNode(_node, batchChangeForm.Value, option);
                            }
                        }
                    }
                    // TagCondition18 nodes return to the simple rule: axis options always reach
                    // the node, and A/C/B reach it by mode.
                    List<TreeListNode> tl13 = treeView1.Nodes[0].Nodes.FindAll(TagCondition18);
                    if (tl13.Count > 0)
                    {
                        foreach (TreeListNode _node in tl13)
                        {
                            switch (option)
                            {
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                            }
                        }
                    }
                    // TagCondition19 nodes follow that same simple rule, with 速度 and 阀值 ignored.
                    List<TreeListNode> tl14 = treeView1.Nodes[0].Nodes.FindAll(TagCondition19);
                    if (tl14.Count > 0)
                    {
                        foreach (TreeListNode _node in tl14)
                        {
                            switch (option)
                            {
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                            }
                        }
                    }
                    // TagCondition11 group, the last one processed. It uses the same simple rule
                    // as the two groups before it.
                    List<TreeListNode> tl15 = treeView1.Nodes[0].Nodes.FindAll(TagCondition11);
                    if (tl15.Count > 0)
                    {
                        foreach (TreeListNode _node in tl15)
                        {
                            switch (option)
                            {
                                case BatchChangeForm.@_Option.X偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Y偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.Z偏移:
                                    SetNode(_node, batchChangeForm.Value, option);
                                    break;
                                case BatchChangeForm.@_Option.A偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.C偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.贴合 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴 || Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                                case BatchChangeForm.@_Option.B偏移:
                                    if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.三轴双线)
                                    {
                                        SetNode(_node, batchChangeForm.Value, option);
                                    }
                                    break;
                            }
                        }
                    }
                    // Logged once after all groups have run, with the login name, LogName, the
                    // option and the value. It is written even if no node matched any filter.
                    Base.AddLog(string.Format(Msg_06_操作者_05_区间_002__点击批量修改_06_操作者_05_区间_002__选项_05_区间_002_0__06_操作者_05_区间_002__修改值_05_区间_002_1_, Base.LoginName, LogName, option, batchChangeForm.Value));
                    // The success box is shown unconditionally once the dialog returned OK. It is
                    // not tied to how many nodes were actually changed.
                    IxroNix.Control.Main.Language.MessageBox.Show(base.FindForm(), new IxroNix.Control.Main.Language.Message(Lang_提示, Msg_批量修改成功_, Lang_确定, Lang_取消, Lang_流水线文件工位列表_批量修改成功_, Lang_流水线文件工位列表_批量修改完成_), MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
        }

        /// <summary>
        /// Save handler. After the user confirms, it runs PrivateBtn_Input on the tree with
        /// Auto_Type, then Write_db, then Read_db, and finally reports success.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            // As with the batch change, saving is skipped entirely while the current PLC id is 0.
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            // Only an explicit OK proceeds. Cancel or closing the box leaves the tree and storage
            // untouched.
            if (IxroNix.Control.Main.Language.MessageBox.Show(base.FindForm(), new IxroNix.Control.Main.Language.Message(Lang_保存, Msg_是否确定保存数据_, Lang_确定, Lang_取消, Lang_流水线文件工位列表_保存, Lang_流水线文件工位列表_确定保存该工位参数_高级参数_), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // This step runs before Write_db, so whatever it takes from the tree is in place
                // by the time the write happens.
                PrivateBtn_Input(treeView1, Auto_Type);
                Write_db();
                // Read_db runs only after Write_db has returned, so anything it reloads reflects
                // the state after the write.
                Read_db();
                // This message appears only if all three preceding calls return normally. An
                // exception in any of them skips it.
                IxroNix.Control.Main.Language.MessageBox.Show(base.FindForm(), new IxroNix.Control.Main.Language.Message(Lang_保存, Lang_流水线文件工位列表_保存_Msg, Lang_确定, Lang_取消, Lang_流水线文件工位列表_保存, Lang_流水线文件工位列表_保存成功_Msg), MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// Delete handler. It removes the single selected node from its parent's collection and
        /// then calls Write_db straight away.
        /// </summary>
        private void Button4_Click(object sender, EventArgs e)
        {
            // Exactly one selected object is required. With none selected or several selected, the
            // handler returns without asking.
            if (treeView1.SelectedObjects.Count != 1)
            {
                return;
            }
            // Any answer other than OK ends the handler before the undo snapshot, so a cancelled
            // delete leaves no undo entry.
            if (IxroNix.Control.Main.Language.MessageBox.Show(base.FindForm(), new IxroNix.Control.Main.Language.Message(Lang_删除, Msg_是否确定删除该项数据_, Lang_确定, Lang_取消, Lang_流水线文件工位列表_初始化_Msg, Lang_流水线文件工位列表_确定删除该工位参数高级参数_), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            // The selected object is cast to TreeListNode, so the rows of this view are expected
            // to be TreeListNode instances.
            TreeListNode treeListNode = (TreeListNode)treeView1.SelectedObjects[0];
            // The snapshot is taken before Remove so that undo can bring the deleted node back.
            add_undo(treeView1);
            // The node is removed through its parent's Nodes collection, which takes its whole
            // subtree with it.
            treeListNode.Parent.Nodes.Remove(treeListNode);
            // Write_db follows the removal directly, without the confirmation or the
            // PrivateBtn_Input step that Button1_Click performs before its write.
            Write_db();
        }
    }
}
