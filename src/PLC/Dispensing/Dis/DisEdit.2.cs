/*
 * Applies one batch adjustment, chosen by the user, to the dispensing program shown in treeView1.
 * BatchChange_Click opens BatchChangeForm and, on OK, walks the top-level step nodes under the
 * single root. It picks steps out with a series of type predicates that the form supplies. For
 * each matched step it finds named child parameter nodes and either adds the entered amount to an
 * axis position or overwrites a 速率 or 阀值 value, then redraws that row and passes the node to
 * OnNodeValueChanged. It finishes with a log entry built from the login name, LogName, option and
 * amount, and a completion message.
 */
using BrightIdeasSoftware;
using PLC.Control.Main;
using PLC.Data;
using PLC.Dispensing.Dis.DisInfo;
using PLC.Dispensing.EditInfo;
using PLC.Dispensing.Main;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static BrightIdeasSoftware.TreeListView;
using System.Runtime.CompilerServices;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Handler for the batch change command. The option chosen in the dialog is read once, and
        /// the predicate groups then run in a fixed order over the same step list. A step that
        /// satisfies more than one predicate is changed once per group it falls in. Within a group,
        /// an option its switch does not list reaches the default branch and leaves those steps
        /// untouched. For example, 速度 has no effect on steps found by IsTypeNode_Thick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BatchChange_Click(object sender, EventArgs e)
        {
            // While PLC.Data.PLC.CurrentID is 0 nothing happens: no dialog is shown and the tree
            // is not touched.
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            // Requires exactly one root with at least one child. With an empty tree, several roots
            // or a bare root, the click is ignored silently. Only the root's direct children are
            // searched below, so deeper nodes are reached only through the named child lookups.
            if (this.treeView1.Nodes.Count == 1 && this.treeView1.Nodes[0].Nodes.Count > 0)
            {
                BatchChangeForm batchChangeForm = new BatchChangeForm();
                // Max is set to the highest zero-based child index; with 8 steps under the root,
                // Max becomes 7.
                batchChangeForm.Max = this.treeView1.Nodes[0].Nodes.Count - 1;
                // The dialog is owned by the containing form. Any result other than OK leaves the
                // tree unchanged and writes no log.
                if (batchChangeForm.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    // RefreshTree runs before any predicate filtering, so the FindAll calls below
                    // see the tree as rebuilt by it rather than as it stood when the dialog
                    // opened.
                    RefreshTree(this.treeView1);
                    // MeOption selects which parameter every group edits. Value from the same
                    // dialog is the amount used in all groups below.
                    BatchChangeForm._Option MeOption = batchChangeForm.MeOption;
                    //厚度调整V1ST
                    List<TreeListNode> list4 = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_Thick));
                    // Steps matched by IsTypeNode_Thick respond only to the three axis options.
                    // Each edit adds the dialog value to the step's own child of that name.
                    if (list4.Count > 0)
                    {
                        // Steps are edited one at a time in the order FindAll returned them; an
                        // edit to one step does not depend on any other.
                        foreach (var it in list4)
                        {
                            switch (MeOption)
                            {
                                case BatchChangeForm._Option.X轴位置:
                                    TreeListNode f = it.Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    // Axis edits are relative: Value is unboxed as double and the
                                    // amount is added, so 12.5 with an amount of -0.3 becomes
                                    // 12.2. The node must hold a boxed double and must have a
                                    // child with this exact name, because the lookup result is
                                    // used without a check.
                                    f.Value = (double)f.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(f);
                                    // Each edited node is first redrawn with RefreshObject and
                                    // then handed to OnNodeValueChanged. Every edit in this method
                                    // repeats this pair in this order.
                                    this.treeView1.OnNodeValueChanged(f);
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    TreeListNode y = it.Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    // Y follows the same relative rule as X, reading and writing
                                    // the step's Y轴位置 child.
                                    y.Value = (double)y.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(y);
                                    this.treeView1.OnNodeValueChanged(y);
                                    break;
                                case BatchChangeForm._Option.Z轴位置:
                                    TreeListNode z = it.Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    // Z is shifted the same way; an amount of 0 leaves the value
                                    // as it was but still redraws the row and raises the
                                    // notification.
                                    z.Value = (double)z.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(z);
                                    this.treeView1.OnNodeValueChanged(z);
                                    break;
                                default:
                                    break;

                            }
                        }
                    }
                    //厚度调整ANDI_1
                    List<TreeListNode> l4 = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_K_THICK_10V));
                    // Steps matched by IsTypeNode_K_THICK_10V get the same relative X, Y and Z
                    // shift on their own axis children as the group above, and ignore every other
                    // option.
                    if (l4.Count > 0)
                    {
                        foreach (var it in l4)
                        {
                            switch (MeOption)
                            {
                                case BatchChangeForm._Option.X轴位置:
                                    TreeListNode f = it.Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    f.Value = (double)f.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(f);
                                    this.treeView1.OnNodeValueChanged(f);
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    TreeListNode y = it.Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    y.Value = (double)y.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(y);
                                    this.treeView1.OnNodeValueChanged(y);
                                    break;
                                case BatchChangeForm._Option.Z轴位置:
                                    TreeListNode z = it.Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    z.Value = (double)z.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(z);
                                    this.treeView1.OnNodeValueChanged(z);
                                    break;
                                default:
                                    break;

                            }
                        }
                    }

                    //厚度调整V版HSS
                    List<TreeListNode> list5 = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_K_H));
                    // IsTypeNode_K_H steps accept the three axis shifts and also 速度.
                    if (list5.Count > 0)
                    {
                        foreach (var it in list5)
                        {
                            switch (MeOption)
                            {
                                case BatchChangeForm._Option.X轴位置:
                                    TreeListNode f = it.Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    f.Value = (double)f.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(f);
                                    this.treeView1.OnNodeValueChanged(f);
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    TreeListNode y = it.Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    y.Value = (double)y.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(y);
                                    this.treeView1.OnNodeValueChanged(y);
                                    break;
                                case BatchChangeForm._Option.Z轴位置:
                                    TreeListNode z = it.Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    z.Value = (double)z.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(z);
                                    this.treeView1.OnNodeValueChanged(z);
                                    break;
                                case BatchChangeForm._Option.速度:
                                    TreeListNode v = it.Nodes.Find((TreeListNode obj) => obj.Name == "速率");
                                    // Speed is absolute, not additive: whatever 速率 held is
                                    // replaced by the entered amount, so 35 with an entry of 20
                                    // becomes 20.
                                    v.Value = batchChangeForm.Value;
                                    this.treeView1.RefreshObject(v);
                                    this.treeView1.OnNodeValueChanged(v);
                                    break;
                                default:
                                    break;

                            }
                        }
                    }

                    //厚度调整H_A450B
                    List<TreeListNode> list6 = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_K_HA450B));
                    // IsTypeNode_K_HA450B steps accept the three axis shifts and 阀值.
                    if (list6.Count > 0)
                    {
                        foreach (var it in list6)
                        {
                            switch (MeOption)
                            {
                                // Axis shifts in this group touch only the step's direct axis
                                // children; there is no second copy to keep in step.
                                case BatchChangeForm._Option.X轴位置:
                                    TreeListNode f = it.Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    f.Value = (double)f.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(f);
                                    this.treeView1.OnNodeValueChanged(f);
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    TreeListNode y = it.Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    y.Value = (double)y.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(y);
                                    this.treeView1.OnNodeValueChanged(y);
                                    break;
                                case BatchChangeForm._Option.Z轴位置:
                                    TreeListNode z = it.Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    z.Value = (double)z.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(z);
                                    this.treeView1.OnNodeValueChanged(z);
                                    break;
                                case BatchChangeForm._Option.阀值:
                                    TreeListNode yz = it.Nodes.Find((TreeListNode obj) => obj.Name == "阀值");
                                    // Like speed, the 阀值 child is overwritten with the entered
                                    // amount rather than offset.
                                    yz.Value = batchChangeForm.Value;
                                    this.treeView1.RefreshObject(yz);
                                    this.treeView1.OnNodeValueChanged(yz);
                                    break;
                                default:
                                    break;

                            }
                        }
                    }

                    //厚度调整V
                    List<TreeListNode> list = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_Z));
                    // Steps matched by IsTypeNode_Z hold their coordinates under two children, 第一点
                    // and 补正. An axis option shifts both by the same amount, so the difference
                    // between them is kept. Speed and 阀值 replace values directly on the step.
                    if (list.Count > 0)
                    {
                        foreach (var it in list)
                        {
                            switch (MeOption)
                            {
                                case BatchChangeForm._Option.X轴位置:
                                    // Two-level lookup: first the named child of the step, then
                                    // its axis child, and both must exist. x is declared here but
                                    // its scope is the whole switch block, which is why the Y and
                                    // Z sections assign it without declaring it again.
                                    TreeListNode x = it.Nodes.Find((TreeListNode obj) => obj.Name == "第一点").Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    // The 補正 copy is shifted second. With X at 100.0 under 第一点 and
                                    // 102.0 under 补正 and an amount of 1.5, they end as 101.5 and
                                    // 103.5.
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "补正").Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    // Y section: the 第一点 Y child and the 补正 Y child are both
                                    // shifted, in that order.
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "第一点").Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "补正").Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    break;
                                case BatchChangeForm._Option.Z轴位置:
                                    // Z likewise reaches both children. Unlike the IsTypeNode
                                    // group further down, the 补正 Z copy is shifted too.
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "第一点").Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "补正").Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    break;
                                // 速率 and 阀值 are direct children of the step here, not of 第一点.
                                case BatchChangeForm._Option.速度:
                                    TreeListNode v = it.Nodes.Find((TreeListNode obj) => obj.Name == "速率");
                                    v.Value = batchChangeForm.Value;
                                    this.treeView1.RefreshObject(v);
                                    this.treeView1.OnNodeValueChanged(v);
                                    break;
                                case BatchChangeForm._Option.阀值:
                                    TreeListNode yz = it.Nodes.Find((TreeListNode obj) => obj.Name == "阀值");
                                    yz.Value = batchChangeForm.Value;
                                    this.treeView1.RefreshObject(yz);
                                    this.treeView1.OnNodeValueChanged(yz);
                                    break;
                                default:
                                    break;

                            }
                        }
                    }
                    //厚度调整ANDI
                    List<TreeListNode> l = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_K10V));
                    // IsTypeNode_K10V steps keep their axis values on the step itself and a copy
                    // under 补正. An axis option shifts both, and 速度 overwrites 速率.
                    if (l.Count > 0)
                    {
                        foreach (var it in l)
                        {
                            switch (MeOption)
                            {
                                // The step's own X轴位置 is shifted first, then the one under 补正. For
                                // example, 50.0 and 50.4 with an amount of -1 become 49.0 and
                                // 49.4.
                                case BatchChangeForm._Option.X轴位置:
                                    TreeListNode x = it.Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "补正").Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    // Reuses x from the X section's scope; the step's own Y value
                                    // is shifted first, then the one under 补正.
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "补正").Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    break;
                                case BatchChangeForm._Option.Z轴位置:
                                    // Here Z also shifts the 补正 copy, unlike the 手动补正 group below.
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    x = it.Nodes.Find((TreeListNode obj) => obj.Name == "补正").Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    break;
                                case BatchChangeForm._Option.速度:
                                    TreeListNode v = it.Nodes.Find((TreeListNode obj) => obj.Name == "速率");
                                    v.Value = batchChangeForm.Value;
                                    this.treeView1.RefreshObject(v);
                                    this.treeView1.OnNodeValueChanged(v);
                                    break;
                                default:
                                    break;

                            }
                        }
                    }

                    // IsTypeNode is the general step predicate. X and Y shift both the step's own
                    // value and the one under 手动补正. Z shifts only the step's own Z轴位置.
                    var list3 = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode));
                    if (list3.Count > 0)
                    {
                        foreach (var item in list3)
                        {
                            // These locals are reset for each step, and only the ones the chosen
                            // option needs are assigned.
                            TreeListNode x = null;
                            TreeListNode y = null;
                            TreeListNode z = null;
                            TreeListNode v = null;
                           
                            switch (MeOption)
                            {
                                case BatchChangeForm._Option.X轴位置:
                                    x = item.Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    // X and Y shifts need a 手动补正 child on every matched step,
                                    // because its lookup result is used directly.
                                    x = item.Nodes.Find((TreeListNode obj) => obj.Name == "手动补正").Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    x = item.Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    x.Value = (double)x.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(x);
                                    this.treeView1.OnNodeValueChanged(x);
                                    // y receives the 手动补正 Y node while x still holds the step's
                                    // own Y node; both get the same amount.
                                    y = item.Nodes.Find((TreeListNode obj) => obj.Name == "手动补正").Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                    y.Value = (double)y.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(y);
                                    this.treeView1.OnNodeValueChanged(y);
                                    break;
                                // Only the step's own Z moves. An own Z of 5.0 with an amount of
                                // 0.2 becomes 5.2, while the Z under 手动补正 keeps its value.
                                case BatchChangeForm._Option.Z轴位置:
                                    z = item.Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                    z.Value = (double)z.Value + batchChangeForm.Value;
                                    this.treeView1.RefreshObject(z);
                                    this.treeView1.OnNodeValueChanged(z);
                                    break;
                                case BatchChangeForm._Option.速度:
                                    // The same absolute overwrite of 速率 as in the other groups.
                                    v = item.Nodes.Find((TreeListNode obj) => obj.Name == "速率");
                                    v.Value = batchChangeForm.Value;
                                    this.treeView1.RefreshObject(v);
                                    this.treeView1.OnNodeValueChanged(v);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                    //厚度调整ANDIV2
                    List<TreeListNode> l3 = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_K10VV2));
                    // IsTypeNode_K10VV2 steps hold a list of child nodes under 测高. An axis option
                    // shifts the matching axis child of every one of them, however many there are,
                    // and nothing if the list is empty. 速度 is set only on the step's own 速率.
                    if (l3.Count > 0)
                    {
                        foreach (var it in l3)
                        {
                            switch (MeOption)
                            {
                                case BatchChangeForm._Option.X轴位置:
                                    // The loop variables f, y and z are simply the children of 测高,
                                    // and each must contain the axis child. Three children with X
                                    // at 10, 20 and 30 and an amount of 2 end at 12, 22 and 32.
                                    foreach (TreeListNode f in it.Nodes.Find((TreeListNode obj) => obj.Name == "测高").Nodes)
                                    {
                                        TreeListNode x = f.Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                        x.Value = (double)x.Value + batchChangeForm.Value;
                                        this.treeView1.RefreshObject(x);
                                        this.treeView1.OnNodeValueChanged(x);
                                    }
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    // Y walks the same 测高 children and shifts each one's Y轴位置.
                                    foreach (TreeListNode y in it.Nodes.Find((TreeListNode obj) => obj.Name == "测高").Nodes)
                                    {
                                        TreeListNode x = y.Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                        x.Value = (double)x.Value + batchChangeForm.Value;
                                        this.treeView1.RefreshObject(x);
                                        this.treeView1.OnNodeValueChanged(x);
                                    }
                                    break;
                                case BatchChangeForm._Option.Z轴位置:
                                    // Z walks them again for Z轴位置; 测高 itself must exist for all
                                    // three axis options.
                                    foreach (TreeListNode z in it.Nodes.Find((TreeListNode obj) => obj.Name == "测高").Nodes)
                                    {
                                        TreeListNode x = z.Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                        x.Value = (double)x.Value + batchChangeForm.Value;
                                        this.treeView1.RefreshObject(x);
                                        this.treeView1.OnNodeValueChanged(x);
                                    }
                                    break;
                                // Speed is not applied per child; only the step-level 速率 is
                                // replaced.
                                case BatchChangeForm._Option.速度:
                                    TreeListNode v = it.Nodes.Find((TreeListNode obj) => obj.Name == "速率");
                                    v.Value = batchChangeForm.Value;
                                    this.treeView1.RefreshObject(v);
                                    this.treeView1.OnNodeValueChanged(v);
                                    break;
                                default:
                                    break;

                            }
                        }
                    }

                    //厚度调整KSH20_TP
                    List<TreeListNode> lll = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_KSH20TP));
                    // IsTypeNode_KSH20TP works like the 测高 group, but it iterates the children of
                    // 子点.
                    if (lll.Count > 0)
                    {
                        foreach (var it in lll)
                        {
                            switch (MeOption)
                            {
                                case BatchChangeForm._Option.X轴位置:
                                    // Every child of 子点 is shifted, not only the first, and 子点
                                    // itself must be present on every matched step.
                                    foreach (TreeListNode f in it.Nodes.Find((TreeListNode obj) => obj.Name == "子点").Nodes)
                                    {
                                        TreeListNode x = f.Nodes.Find((TreeListNode obj) => obj.Name == "X轴位置");
                                        x.Value = (double)x.Value + batchChangeForm.Value;
                                        this.treeView1.RefreshObject(x);
                                        this.treeView1.OnNodeValueChanged(x);
                                    }
                                    break;
                                case BatchChangeForm._Option.Y轴位置:
                                    // Y applies the same per-child relative shift to each Y轴位置
                                    // under 子点.
                                    foreach (TreeListNode f in it.Nodes.Find((TreeListNode obj) => obj.Name == "子点").Nodes)
                                    {
                                        TreeListNode y = f.Nodes.Find((TreeListNode obj) => obj.Name == "Y轴位置");
                                        y.Value = (double)y.Value + batchChangeForm.Value;
                                        this.treeView1.RefreshObject(y);
                                        this.treeView1.OnNodeValueChanged(y);
                                    }
                                    break;
                                case BatchChangeForm._Option.Z轴位置:
                                    // Z applies it to each Z轴位置 under 子点.
                                    foreach (TreeListNode f in it.Nodes.Find((TreeListNode obj) => obj.Name == "子点").Nodes)
                                    {
                                        TreeListNode z = f.Nodes.Find((TreeListNode obj) => obj.Name == "Z轴位置");
                                        z.Value = (double)z.Value + batchChangeForm.Value;
                                        this.treeView1.RefreshObject(z);
                                        this.treeView1.OnNodeValueChanged(z);
                                    }
                                    break;
                                case BatchChangeForm._Option.速度:
                                    TreeListNode v = it.Nodes.Find((TreeListNode obj) => obj.Name == "速率");
                                    v.Value = batchChangeForm.Value;
                                    this.treeView1.RefreshObject(v);
                                    this.treeView1.OnNodeValueChanged(v);
                                    break;
                                default:
                                    break;

                            }
                        }
                    }

                    //厚度调整ANDIT
                    List<TreeListNode>  ll3 = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsTypeNode_KAndIT));
                    // IsTypeNode_KAndIT steps react only to 阀值; all other options leave them
                    // unchanged.
                    if (ll3.Count > 0)
                    {
                        foreach (var it in ll3)
                        {
                            // A single if replaces the switch here because only one option applies
                            // to these steps.
                            if (MeOption == BatchChangeForm._Option.阀值)
                            {
                                // The threshold is replaced outright, so 0.8 with an entered 1.2
                                // becomes 1.2.
                                TreeListNode f = it.Nodes.Find((TreeListNode obj) => obj.Name == "阀值");
                                f.Value = batchChangeForm.Value;
                                this.treeView1.RefreshObject(f);
                                this.treeView1.OnNodeValueChanged(f);
                            }
                        }
                    }
                    //写入日志
                    Base.AddLog(string.Format("{0} {1} XY{2} {3}", Base.LoginName, this.LogName, MeOption, batchChangeForm.Value));
                    // The log line above records the login name, LogName, the option's enum name
                    // after the fixed text XY, and the amount. A Z shift of 0.5 therefore ends
                    // with "XYZ轴位置 0.5". This message is shown once, after all groups have run,
                    // whether or not any step matched a predicate.
                    Language.MessageBox_Show(this.FindForm(), new Language.Message("修改完成", "Successfully!", "完成修改!", "Comply with motification! ", "修改完了しました"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

                }
            }
        }

    }
}
