/*
 * Handles the dispensing editor's tree-list events. Adding a node selects it and, when NwRQU02uva
 * is set, restarts Vn5QHNneEC. timer1_Tick refreshes the property view from the first selected
 * node, redraws View3D and calls Write_db. Selection changes refresh properties directly under the
 * same flag. GoPosition turns a DJ_Position into an XYZABC target according to the table mode.
 */
using PLC.Viewport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PLC.DispensingEx;
using SharpDX;
using Point = System.Drawing.Point;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        private void treeView1_NodeAdded(object sender, TreeListNode node)
        {
            ((BrightIdeasSoftware.ObjectListView)treeView1).SelectObjects(new TreeListNode[] { node });
            if (NwRQU02uva)
            {
                // Stopping before starting restarts Vn5QHNneEC rather than leaving it running.
                Vn5QHNneEC.Stop();
                Vn5QHNneEC.Start();
            }
        }





        private void timer1_Tick()
        {
            Vn5QHNneEC.Stop();
            // With no child under the root node, or no selection, the property view is cleared by
            // passing null.
            if (treeView1.Nodes[0].Nodes.Count > 0 && treeView1.SelectedNodes.Count > 0)
            {
                RefreshProperty(treeView1.SelectedNodes[0]);
            }
            else
            {
                RefreshProperty(null);
            }
            Update3DModeling(View3D);
            Write_db();
        }

        private void treeView1_SelectObjectsEx(object sender, List<TreeListNode> n)
        {
            // Position is synced first. A negative SelectionPosition clears the property view
            // instead of reading SelectedNodes[0].
            Position = SelectionPosition;
            try
            {
                if (NwRQU02uva)
                {
                    if (treeView1.Nodes[0].Nodes.Count > 0 && SelectionPosition >= 0)
                    {
                        RefreshProperty(treeView1.SelectedNodes[0]);
                    }
                    else
                    {
                        RefreshProperty(null);
                    }

                }
            }
            catch (Exception ed)
            {
                // Any exception from the refresh is shown in a message box owned by the containing
                // form rather than propagated.
                MessageBox.Show(FindForm(), ed.ToString());
            }
        }
        /// <summary>
        /// 항목 이동 시 기준 좌표계
        /// </summary>
        private void toolStripComboBox1_TextChanged(object sender, EventArgs e)
        {
            Dis.Go_MoveOffsetSelect = LkwZDKfTyv.SelectedIndex;
        }

        private Garretor.Motion.TrajectoryPlanning.XYZABC GoPosition(Dispensing.DJ_Position k)
        {
            var v1 = new Garretor.Motion.TrajectoryPlanning.XYZABC();

            switch (Dis.Mode)
            {
                case PLC.DispensingEx.DispensingEx.TableMode._3axis:
                case PLC.DispensingEx.DispensingEx.TableMode._3axis_R_Xtype:
                    v1.X = k.Position.X;
                    v1.Y = k.Position.Y;
                    v1.Z = k.Position.Z;
                    v1.A = k.A;
                    v1.B = k.B;
                    v1.C = k.C;
                    break;
                default:
                    v1 = Dis.Coord_to_Axis(k, true);
                    break;
            }

            return v1;
        }
    }
}
