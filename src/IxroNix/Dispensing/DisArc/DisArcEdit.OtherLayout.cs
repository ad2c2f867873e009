/*
 * Sets up the editor's toolbar and context menu when the control loads. Most commands are enabled
 * only for a user at or above UserDJ, in manual mode for Dis.ProgramNum, with neither Dis.Busy(0)
 * nor Dis.Busy(1) set. Many also depend on how many tree nodes are selected. Afterwards two
 * buttons show Dis.CurMark for channels 0 and 1, and timer1, stopped at the start, is restarted
 * only while the PLC is running.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Numerics;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using IxroNix.Control.CopyableBase;
using System.Collections.Concurrent;
using IxroNix.Control;

namespace IxroNix.Dispensing.DisArc
{
    public partial class DisArcEdit : UserControl
    {
        private void DisArcEdit_Load(object sender, EventArgs e)
        {
            // Both values are dynamic, so every && chain below is resolved at runtime.
            dynamic userDJ = IxroNix.Data.PLC.User >= UserDJ;
            dynamic manual = IxroNix.Data.PLC.Manual[Dis.ProgramNum];
            timer1.Stop();
            toolStrip1.Enabled = userDJ;
            start.Enabled = userDJ && manual && !Dis.Busy(0) && !Dis.Busy(1);
            // This copies start's Visible, not its Enabled.
            AddFigtoolStripButton.Visible = start.Visible;
            F2.Enabled = userDJ && manual && !Dis.Busy(0) && !Dis.Busy(1);
            toolStripButton12.Visible = F2.Visible;
            contextMenuStrip1.Enabled = userDJ;
            tJPointtoolStripButton4.Enabled = userDJ && manual && !Dis.Busy(0) && !Dis.Busy(1) && figureList.Count > 0 && treeView1.SelectedNodes.Count == 1;
            EditParam.Enabled = tJPointtoolStripButton4.Enabled && treeView1.SelectedNodes.Count == 1;
            addFigstoolStripMenuItem2.Enabled = tJPointtoolStripButton4.Enabled && treeView1.SelectedNodes.Count == 1;
            addFigs2ToolStripMenuItem.Enabled = tJPointtoolStripButton4.Enabled && treeView1.SelectedNodes.Count == 1;
            TropMovetoolStripMenuItem11.Enabled = userDJ && manual && !Dis.Busy(0) && !Dis.Busy(1) && treeView1.SelectedNodes.Count == 1;
            // Unlike the other commands, saving does not check the user level. It needs at least
            // one child under the first root node.
            savetoolStripButton1.Enabled = treeView1.Nodes.Count > 0 && treeView1.Nodes[0].Nodes.Count > 0 && manual && !Dis.Busy(0) && !Dis.Busy(1);

            // This is the shared guard for commands that act on the current selection. Some of
            // them further require exactly one selected node.
            bool selected = userDJ && manual && !Dis.Busy(0) && !Dis.Busy(1) && treeView1.SelectedNodes.Count > 0;
            deletetoolStripMenuItem.Enabled = selected;
            cleartoolStripButton2.Enabled = selected;
            cleartoolStripButton3.Enabled = selected;
            singleSelectToolStripItem1.Enabled = selected && treeView1.SelectedNodes.Count == 1;
            singleSelectToolStripItem2.Enabled = selected && treeView1.SelectedNodes.Count == 1;
            copyGatoolStripButton7.Enabled = selected;
            StopMovetoolStripButton9.Enabled = selected;
            TropMovetoolStripMenuItem11.Enabled = userDJ && manual && !Dis.Busy(0) && !Dis.Busy(1) && (treeView1.SelectedNodes.Count == 1 || (treeView1.Nodes.Count == 1 && treeView1.Nodes[0].Nodes.Count == 0));
            selectionToolStripItem1.Enabled = selected;
            selectionToolStripItem2.Enabled = selected;
            selectionToolStripItem3.Enabled = selected;
            selectionToolStripItem4.Enabled = selected;
            selectionToolStripItem5.Enabled = selected;

            // Only the first selected node is tested. Level 1 means it is a direct child of a
            // root.
            if (selected && treeView1.SelectedNodes.Count > 0 && treeView1.SelectedNodes[0].Level == 1)
            {
                string[] types = new string[5] { VTypeName, MTypeName, "Horns", "Nogate", "VLenName" };
                if (types.Contains(treeView1.SelectedNodes[0].Name))
                {
                    // For a matching name, both items follow 回零完成 for the current program.
                    傅ToolStripMenuItem.Enabled = IxroNix.Data.PLC.回零完成[Dis.ProgramNum];
                    removeToolStripMenuItem.Enabled = IxroNix.Data.PLC.回零完成[Dis.ProgramNum];
                }
                else
                {
                    傅ToolStripMenuItem.Enabled = false;
                    removeToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                傅ToolStripMenuItem.Enabled = false;
                removeToolStripMenuItem.Enabled = false;
            }
            toolStripButton19.Text = $"{启动}{Dis.CurMark(0)}";
 
            toolStripButton20.Text = $"{启动2}{Dis.CurMark(1)}";


            if (Data.PLC.Runing)
            {
                timer1.Start();
            }
        }
    }
}
