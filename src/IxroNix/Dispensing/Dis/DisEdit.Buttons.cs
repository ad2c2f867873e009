/*
 * Handles the hold-to-run buttons, path generation and batch parameter edits for the dispensing
 * step tree. The manual, up and down buttons set Dis.Go on mouse-down and clear it on mouse-up or
 * when the button loses focus. Before setting it, up and down move the selection to the nearest
 * earlier or later step of a listed type. The new-path button takes a result from a CAD form,
 * rebuilds the tree from it, then calls Write_db and Read_db. SetNode applies one batch option to
 * a step's named child, shifting coordinates or replacing speed and threshold, and refreshes the
 * row after each change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using IxroNix.Data;
using BrightIdeasSoftware;
using static IxroNix.Data.PLC;
using Garretor.DXFParser;
using IxroNix.Data.Model;
using IxroNix.Dispensing.Main;
using IxroNix.DispensingEx;
using static IxroNix.Control.Main.Language;
using MathNet.Numerics.LinearAlgebra;
using MessageBox = IxroNix.Control.Main.Language.MessageBox;
using Message = IxroNix.Control.Main.Language.Message;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        #region 按钮
        //手动
        private void button_Manual_MouseDown(object sender, MouseEventArgs e)
        {
            // A CurrentID of exactly 0 returns before Dis.Go is set, so the press has no effect.
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            Dis.Go = true;
        }
        private void button_Manual_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing Go on release ends the hold that mouse-down began.
            Dis.Go = false;

        }
        private void button_Manual_Leave(object sender, EventArgs e)
        {
            // Leave also clears Go, so losing focus while the button is held down does not leave
            // Go set.
            Dis.Go = false;
        }
        //向上
        private void button_MoveUp_MouseDown(object sender, MouseEventArgs e)
        {
            // The index must be at least 1 because the search walks backward down to index 0,
            // and nothing lies before index 0.
            if (IxroNix.Data.PLC.CurrentID <= 0 || treeView1.SelectedNodes.Count==0||treeView1.SelectedNodes[0].Index<1)
            {
                return;
            }
            // Scans upward from the node just above the selection. Each node is resolved to its
            // step object through GetObject with Dis, and only the listed types count. For
            // example, with the selection at index 5, a non-listed type at 4 and a Line at 3,
            // index 3 becomes selected and Go turns true.
            for (int i = treeView1.SelectedNodes[0].Index - 1; i >= 0; i--)
            {
                // The break inside a case leaves only the switch, so the loop needs its own exit
                // check below.
                switch (Dispensing.GetType(Dispensing.GetObject(treeView1.Nodes[0].Nodes[i], Dis)))
                {
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Move:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Start:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Line:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Lines:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.GroupLine:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Dot:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Arc_Pass:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Arc_Cen:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Curve:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Vision:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.AOI:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Altimetry:
                        treeView1.Nodes[0].Nodes[i].IsSelected = true;
                        Dis.Go = true;
                        break;
                    default: break;
                }
                // Go doubles as the found flag. Once a listed step has been selected, the scan
                // stops. If no earlier node matches, the selection stays where it was.
                if (Dis.Go)
                {
                    break;
                }
            }
        }
        private void button_MoveUp_MouseUp(object sender, MouseEventArgs e)
        {
            Dis.Go = false;
        }
        private void button_MoveUp_Leave(object sender, EventArgs e)
        {
            Dis.Go = false;
        }
        //向下
        private void button_MoveDown_MouseDown(object sender, MouseEventArgs e)
        {
            // A later node must exist: with 10 steps, a selection at index 9 returns at once.
            if (IxroNix.Data.PLC.CurrentID <= 0|| treeView1.SelectedNodes.Count == 0 || treeView1.SelectedNodes[0].Index >= treeView1.Nodes[0].Nodes.Count-1)
            {
                return;
            }
            // Same search as moving up, but walking forward to the last step. The first listed
            // type found becomes selected and Go is set.
            for (int i = treeView1.SelectedNodes[0].Index + 1; i < treeView1.Nodes[0].Nodes.Count; i++)
            {
                switch (Dispensing.GetType(Dispensing.GetObject(treeView1.Nodes[0].Nodes[i], Dis)))
                {
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Move:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Start:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Line:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Lines:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.GroupLine:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Dot:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Arc_Pass:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Arc_Cen:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Curve:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Vision:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.AOI:
                    case IxroNix.DispensingEx.DispensingEx.DJ_Type.Altimetry:
                        treeView1.Nodes[0].Nodes[i].IsSelected = true;
                        Dis.Go = true;
                        break;
                    default: break;
                }
                // Stops at the first match, in the same way as the upward scan.
                if (Dis.Go == true)
                {
                    break;
                }
            }
        }
        private void button_MoveDown_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends the downward hold.
            Dis.Go = false;
        }
        private void button_MoveDown_Leave(object sender, EventArgs e)
        {
            // Clears Go on focus loss, the same as the other hold buttons.
            Dis.Go = false;
        }
        #endregion

        private void button_PNew_Click(object sender, EventArgs e)
        {
            // Without a current ID the CAD form is never opened.
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            // The CAD form receives this control and, out of Kuka mode, builds a new path for it
            // instead of loading one.
            using (CADForm form = new CADForm())
            {
                // IsKuka is set to false, so the form builds a new path for this control rather
                // than loading one.
                form.DisEdit = this;
                form.IsKuka = false;
                try
                {
                    // Any result other than OK returns before the tree is touched, so the existing
                    // steps remain.
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // The old nodes are cleared before Refresh_Group fills the tree from
                    // form.Result. Write_db and Read_db then run in that order.
                    ClearNode(treeView1);
                    Refresh_Group(treeView1, form.Result);
                    Write_db();
                    Read_db();
                    MessageBox.Show(FindForm(), new Message("全吸自动生成成功。", "提示", "路径规划", "确定",
                                "取消", "全吸自动生成完成。"),
                         MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                catch (Exception ex)
                {
                    // Any exception from these steps is shown as its full text. By then the tree
                    // may already have been cleared or refilled.
                    MessageBox.Show(FindForm(), new Message(ex.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
        /// <summary>
        /// 按批量修改选项更新节点参数
        /// </summary>
        private void SetNode(TreeListNode node, double value, BatchChangeForm._Option option)
        {
            // Each case finds the child whose Name matches the option's parameter key. A step
            // without that child returns unchanged, and None changes nothing.
            switch (option)
            {
                case BatchChangeForm._Option.None:
                    return;
                case BatchChangeForm._Option.X偏移:
                    var x = node.Nodes.Find(n => n.Name == Motion.PTP_X);
                    if (x == null)
                    {
                        return;
                    }
                    // X, Y and Z add value as an offset, so an X of 12.5 with a value of -2
                    // becomes 10.5. The child's Value must hold a boxed double, or the cast
                    // throws.
                    x.Value = (double)(x.Value) + value;
                    // The row is redrawn first, then the value-changed handling runs for the
                    // edited node.
                    treeView1.RefreshObject(x);
                    treeView1.OnNodeValueChanged(x);
                    break;
                case BatchChangeForm._Option.Y偏移:
                    var y = node.Nodes.Find(n => n.Name == Motion.PTP_Y);
                    if (y == null)
                    {
                        return;
                    }
                    y.Value = (double)(y.Value) + value;
                    treeView1.RefreshObject(y);
                    treeView1.OnNodeValueChanged(y);
                    break;
                case BatchChangeForm._Option.Z偏移:
                    var z = node.Nodes.Find(n => n.Name == Motion.PTP_Z);
                    if (z == null)
                    {
                        return;
                    }
                    z.Value = (double)(z.Value) + value;
                    treeView1.RefreshObject(z);
                    treeView1.OnNodeValueChanged(z);
                    break;
                case BatchChangeForm._Option.A偏移:
                    var a = node.Nodes.Find(n => n.Name == Motion.PTP_A);
                    if (a == null)
                    {
                        return;
                    }
                    double tempa = (double)(a.Value) + value;
                    // The C# % operator keeps the sign of the dividend, so 350 + 20 wraps to 10
                    // while -30 stays -30. The result is then clamped to the range from Dis.A_Min
                    // to Dis.A_Max.
                    tempa = tempa % (360);
                    if (tempa < Dis.A_Min)
                    {
                        // Values below the minimum are pinned to A_Min rather than wrapped.
                        tempa = Dis.A_Min;
                    }
                    else if (tempa > Dis.A_Max)
                    {
                        tempa = Dis.A_Max;
                    }
                    a.Value = tempa;
                    treeView1.RefreshObject(a);
                    treeView1.OnNodeValueChanged(a);
                    break;
                case BatchChangeForm._Option.B偏移:
                    var b = node.Nodes.Find(n => n.Name == Motion.PTP_B);
                    if (b == null)
                    {
                        return;
                    }
                    double tempb = (double)(b.Value) + value;
                    // B follows the same wrap-then-clamp rule as A, using Dis.B_Min and Dis.B_Max.
                    tempb = tempb % (360);
                    if (tempb < Dis.B_Min)
                    {
                        tempb = Dis.B_Min;
                    }
                    else if (tempb > Dis.B_Max)
                    {
                        tempb = Dis.B_Max;
                    }
                    b.Value = tempb;
                    treeView1.RefreshObject(b);
                    treeView1.OnNodeValueChanged(b);
                    break;
                case BatchChangeForm._Option.C偏移:
                    var c = node.Nodes.Find(n => n.Name == Motion.PTP_C);
                    if (c == null)
                    {
                        return;
                    }
                    // Like the X, Y and Z cases, this cast needs a boxed double in the child's
                    // Value.
                    double tempc = (double)(c.Value) + value;
                    // C uses a fixed range of 0 to 359.999 instead of configured limits. For
                    // example, 350 + 15 gives 365 and wraps to 5, while 5 - 15 gives -10 and is
                    // pinned to 0 rather than 350.
                    tempc = tempc % (360);
                    if (tempc < 0)
                    {
                        tempc = 0;
                    }
                    else if (tempc > 359.999)
                    {
                        tempc = 359.999;
                    }
                    c.Value = tempc;
                    treeView1.RefreshObject(c);
                    treeView1.OnNodeValueChanged(c);
                    break;
                case BatchChangeForm._Option.速度:
                    var s = node.Nodes.Find(n => n.Name == IxroNix.Data.Model.Param.Speed);
                    if (s == null)
                    {
                        return;
                    }
                    // Speed and threshold are replaced by value rather than offset. A batch value
                    // of 20 sets the speed to 20 whatever it was before.
                    s.Value = value;
                    treeView1.RefreshObject(s);
                    treeView1.OnNodeValueChanged(s);
                    break;
                case BatchChangeForm._Option.阀值:
                    var v = node.Nodes.Find(n => n.Name == Packet.Param.Threshold);
                    if (v == null)
                    {
                        return;
                    }
                    // The threshold child is found by the Packet.Param.Threshold key and set
                    // directly, then refreshed like the other cases.
                    v.Value = value;
                    treeView1.RefreshObject(v);
                    treeView1.OnNodeValueChanged(v);
                    break;
            }
        }
    }
}
