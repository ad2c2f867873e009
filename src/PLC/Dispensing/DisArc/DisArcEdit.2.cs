/*
 * Recomputes the enabled and visible state of the editor's toolbar buttons and context-menu items
 * each time this handler runs. Most items share three gates: the user level reaching UserDJ, this
 * program being in manual mode, and Dis not being busy. Selection counts in the multi-select tree
 * view add per-item rules. Paired toolbar buttons and menu items reuse one computed value, and the
 * find-current-path caption shows Dis.CurMark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PLC.Control;
using PLC.Control.Extension;
using PLC.Dispensing.Feed;
using PLC.Alarms;
using PLC.Data;
using static PLC.Dispensing.DisArc.DrawArc;
using PLC.Dispensing.DXF;
using System.Linq.Expressions;
using netDxf.Entities;
using PLC.Dispensing.Utils;
using PLC.Dispensing.DXF.DXFParser.Parser;
using static PLC.Dispensing.DXF.DXFParser.Parser.DxfParser;
using Arc = netDxf.Entities.Arc;
using PLC.Dispensing.DXF.DXFParser.ArcApprox;
using Garretor.DXFParser.Tool;
using Garretor.DXFParser.Entity;
using Garretor.DXFParser.Tool.Path;
using Bitmap = System.Drawing.Bitmap;
using Rectangle = System.Drawing.Rectangle;

namespace PLC.Dispensing.DisArc
{
    public partial class DisArcEdit : UserControl
    {
        /// <summary>
        /// 菜单项开启状态刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuStrip_2_DrawItem(object sender, EventArgs e)
        {
            // 根据当前状态更新菜单项的可用性  
            bool state = PLC.Data.PLC.User >= UserDJ;
            // Dis.ProgramNum indexes per-program state; the same index selects the homing flag
            // further down.
            bool isManual = PLC.Data.PLC.Manual[Dis.ProgramNum];

            // The door-permission timer stays stopped until the last line, so it does not tick
            // during the refresh; an exception in between would leave it stopped.
            timer门权限.Stop();

            toolStrip1.Enabled = state;

            打开陀螺仪.Visible = state && isManual && !Dis.Busy;
            陀螺仪校正ToolStripMenuItem.Visible = 打开陀螺仪.Visible;

            带陀螺仪的连续激光ToolStripMenuItem.Visible = state && isManual && !Dis.Busy;
            带陀螺仪的连续激光校正ToolStripMenuItem.Visible = 带陀螺仪的连续激光ToolStripMenuItem.Visible;

            contextMenuStrip2.Enabled = state;

            // Paste needs at least one entry in CopyStr, so an empty copy buffer keeps it disabled
            // even for an authorised manual user.
            粘贴ToolStripButton.Enabled = state && isManual && !Dis.Busy && CopyStr.Count > 0;
            粘贴ToolStripMenuItem.Enabled = 粘贴ToolStripButton.Enabled;

            // Connect needs a non-empty ConnectList and exactly one selected node; the menu item
            // and two related items build on this result.
            连接ToolStripButton.Enabled = state && isManual && !Dis.Busy && ConnectList.Count > 0 && treeView1.SelectedNodes.Count == 1;
            连接ToolStripMenuItem.Enabled = 连接ToolStripButton.Enabled && treeView1.SelectedNodes.Count == 1;
            toolStripMenuItem2.Enabled = 连接ToolStripButton.Enabled && treeView1.SelectedNodes.Count == 1;
            toolStripMenuItem3.Enabled = 连接ToolStripButton.Enabled && treeView1.SelectedNodes.Count == 1;

            编辑ToolStripMenuItem.Enabled = state && isManual && !Dis.Busy && treeView1.SelectedNodes.Count == 1;

            // This button ignores the user level and needs the root to have at least one child; an
            // empty tree short-circuits before Nodes[0] is read.
            toolStripButton1.Enabled = treeView1.Nodes.Count > 0 && treeView1.Nodes[0].Nodes.Count > 0 && isManual && !Dis.Busy;

            // This shared gate covers copy and the bulk items; trim and offset also require
            // exactly one selected node.
            bool enabled = state && isManual && !Dis.Busy && treeView1.SelectedNodes.Count > 0;
            复制ToolStripButton.Enabled = enabled;
            复制ToolStripMenuItem.Enabled = enabled;
            平滑曲线ToolStripMenuItem.Enabled = enabled;
            修剪ToolStripMenuItem.Enabled = enabled && treeView1.SelectedNodes.Count == 1;
            偏移DToolStripMenuItem.Enabled = enabled && treeView1.SelectedNodes.Count == 1;
            toolStripMenuItem4.Enabled = enabled;
            toolStripMenuItem5.Enabled = enabled;

            // Because && binds tighter than ||, edit is allowed with one selected node, or when
            // the tree has exactly one root with no children; this is the value that takes effect.
            编辑ToolStripMenuItem.Enabled = state && isManual && !Dis.Busy
                && (treeView1.SelectedNodes.Count == 1 || treeView1.Nodes.Count == 1 && treeView1.Nodes[0].Nodes.Count == 0);

            toolStripMenuItem6.Enabled = enabled;
            toolStripMenuItem7.Enabled = enabled;
            toolStripMenuItem8.Enabled = enabled;
            toolStripMenuItem9.Enabled = enabled;
            toolStripMenuItem10.Enabled = enabled;

            // Cycle start and stop are only considered when the first selected node sits at level
            // 1, a direct child of a root; every other case disables both.
            if (enabled && treeView1.SelectedNodes.Count > 0 && treeView1.SelectedNodes[0].Level == 1)
            {
                string name = treeView1.SelectedNodes[0].Name;
                if (name == "" || name == "" || name == "" || name == "")
                {
                    // For a matching name, both cycle items follow whether homing has completed
                    // for this program.
                    开始cycleToolStripMenuItem.Enabled = PLC.Data.PLC.回零完成[Dis.ProgramNum];
                    停止cycleToolStripMenuItem.Enabled = PLC.Data.PLC.回零完成[Dis.ProgramNum];
                }
                else
                {
                    开始cycleToolStripMenuItem.Enabled = false;
                    停止cycleToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                开始cycleToolStripMenuItem.Enabled = false;
                停止cycleToolStripMenuItem.Enabled = false;
            }

            // The caption is rebuilt on each refresh so it shows the current Dis.CurMark.
            查找当前路径ToolStripMenuItem.Text = "查找当前路径: " + Dis.CurMark;

            timer门权限.Start();
        }
    }
}
