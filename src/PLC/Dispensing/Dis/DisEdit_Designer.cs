/*
 * Event handlers of the DisEdit form for editing a point tree shown in treeView1: clearing it,
 * deleting or adding a selected point, copying the current machine position into a selected node's
 * children, keyboard shortcuts, and reading or writing .cpt files. Most actions follow one path:
 * check a guard, ask for confirmation in a three-language message box, call pD1Ywl8PUk(treeView1),
 * change the tree nodes, then call Write_db. The handlers share treeView1, the Dis object (axes,
 * origin pointer, table mode, program number) and the static PLC.Data.PLC state (CurrentID, User,
 * Manual). Coordinate updates depend on Dis.Mode, which sets how many child values a node gets and
 * where they come from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using SharpDX;
using PLC.Data;
using PLC.Control;
using static PLC.Control.Main;
using PLC.DispensingEx;
using Garretor.Motion;
using PLC.Viewport;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using PLC.YKM;
using System.Runtime.CompilerServices;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit
    {
        //---------------------------------------------------------------
        #region 右鍵 - 清空

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void POLYtobJ8B(Object sender, EventArgs e)
        {
            // A CurrentID of 0 makes the clear handler return before any prompt, so nothing
            // changes.
            if (PLC.Data.PLC.CurrentID == 0)
                return;

            // Nothing happens unless the user picks OK; Cancel or closing the box leaves the tree
            // and storage as they were.
            if (Main.Language.MessageBox_Show(this.FindForm(), new Main.Language.Message("Clear?", "要清空嗎?", "Warteschlange entfernen?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                //---------------------------------------------------------------
                OpNYmrGNvv(treeView1, Auto_Type);
                //---------------------------------------------------------------
                Write_db();
                // Write_db runs before Read_db, so the cleared tree is written before the reload.
                // The delete and add handlers below call only Write_db and keep their edited tree
                // as it is.
                Read_db();
                //---------------------------------------------------------------
                Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message("Done!", "完成了!", "Fertig!"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        //---------------------------------------------------------------
        #region 右鍵 - 刪除

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void W7tYH2ivgP(object sender, EventArgs e)
        {
            // Exactly one selected object is required; with none or several the handler returns
            // silently, before the prompt.
            if (treeView1.SelectedObjects.Count != 1)
                return;

            // The handler returns on anything but OK, so a cancelled prompt leaves the tree
            // unchanged and calls neither pD1Ywl8PUk nor Write_db.
            if (PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new Main.Language.Message("Are you sure you want to delete 「Point」 and subitems?", "確定要刪除 「點位」 及子項?", "Möchten Sie 「Point」 und Unterelemente löschen?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                return;

            // The single selected object is cast to TreeListNode; its parent's child list is what
            // the removal changes.
            TreeListNode node = (TreeListNode)treeView1.SelectedObjects[0];

            //-------------------------------------------------------

            pD1Ywl8PUk(treeView1);

            // Removing the node from its parent's Nodes takes all of its children with it, as the
            // prompt states.
            node.Parent.Nodes.Remove(node);

            // Write_db runs right after the removal, so the deletion is stored with no second
            // confirmation.
            Write_db();

        }
        #endregion
        //---------------------------------------------------------------
        #region 右鍵 - 新增

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MffYbHNUwO(Object sender, EventArgs e)
        {
            // The add handler keeps the same rule as delete: one selected node or nothing happens.
            if (treeView1.SelectedObjects.Count != 1)
                return;

            if (PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new Main.Language.Message("Add a 「Point」?", "要新增一個 「點位」?", "Ist ein Ziel hinzuzufügen?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                return;

            // The selected node becomes the parent, and the new point is added as its last child.
            TreeListNode node = (TreeListNode)treeView1.SelectedObjects[0];

            //-------------------------------------------------------

            pD1Ywl8PUk(treeView1);

            // SelectionPosition is read once into a local, and c6WYuR7TRe turns it into the data
            // given to the new point.
            var position = SelectionPosition;
            var temp_data = c6WYuR7TRe(position);
            // The first argument is the child count before the add. A node with 3 children passes
            // 3, which is also the index the appended child takes.
            node.Nodes.Add(Dis.NewPositionDot(node.Nodes.Count, temp_data));

            // The new child is stored at once through Write_db.
            Write_db();

        }
        #endregion            
        //---------------------------------------------------------------
        #region 右鍵 - 更新座標
        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe void zkyYv3Kjek(Object sender, EventArgs e)
        {
            // The update only goes ahead after OK. The method is unsafe because Dis.OriginPos is a
            // pointer read with ->.
            if (Main.Language.MessageBox_Show(this.FindForm(), new Main.Language.Message("Update coordinates for child?", "要更新子項的座標嗎?", "Koordinaten von Kindern aktualisieren?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                return;

            // The first selected object is the node whose children get new values; which branch
            // below runs depends on its name and its parent's name.
            TreeListNode node = (TreeListNode)treeView1.SelectedObjects[0];

            // The branches are tested in order and the first match wins. A node whose name and
            // parent's name match no branch gets no change, and pD1Ywl8PUk is not called.
            if (node.Name == "DotSetting" || node.Name == "DotCenter" || node.Name == "DotOffset" || node.Name == "DotGlight" || node.Name == "DotPallet" || node.Name == "DotOne_Pallet" || node.Name == "DotPallet_Array" || node.Name == "DotGlight_p1")
            {
                //-------------------------------------------------------
                pD1Ywl8PUk(treeView1);
                //-------------------------------------------------------
                switch (Dis.Mode)
                {
                    // In Single mode only X and Y are written, each as the axis position minus the
                    // origin. With AxisX at 125.0 and OriginPos->X at 20.0, child 0 gets 105.0.
                    case Dispensing.TableMode.Single:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        // The changed children are refreshed together, then each child written is
                        // passed to OnNodeValueChanged, one call per value.
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case Dispensing.TableMode.Tli:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        // Z is the Z axis position minus the origin Z, minus CamPos_Z. With AxisZ
                        // 50, origin Z 10 and CamPos_Z 5, child 2 gets 35.
                        node.Nodes[2].Value = (Dis.AxisZ.Position - Dis.OriginPos->Z) - Dis.CamPos_Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;

                    // Coord5 writes five children from Axis_to_Coord: position X, Y, Z, then A and
                    // C. B is not used in this mode.
                    case Dispensing.TableMode.Coord5:
                        var temp5 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp5.Position.X;
                        node.Nodes[1].Value = temp5.Position.Y;
                        node.Nodes[2].Value = temp5.Position.Z;
                        node.Nodes[3].Value = temp5.A;
                        node.Nodes[4].Value = temp5.C;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        treeView1.OnNodeValueChanged(node.Nodes[3]);
                        treeView1.OnNodeValueChanged(node.Nodes[4]);
                        break;
                    // Coord6 writes six children in the order X, Y, Z, A, B, C, so the node must
                    // have six children in that order.
                    case Dispensing.TableMode.Coord6:
                        var temp6 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp6.Position.X;
                        node.Nodes[1].Value = temp6.Position.Y;
                        node.Nodes[2].Value = temp6.Position.Z;
                        node.Nodes[3].Value = temp6.A;
                        node.Nodes[4].Value = temp6.B;
                        node.Nodes[5].Value = temp6.C;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        treeView1.OnNodeValueChanged(node.Nodes[3]);
                        treeView1.OnNodeValueChanged(node.Nodes[4]);
                        treeView1.OnNodeValueChanged(node.Nodes[5]);
                        break;
                }
                //-------------------------------------------------------
            }
            else if (node.Parent.Name == "DotSetting" || node.Name == "DotCenter")
            {
                //-------------------------------------------------------
                pD1Ywl8PUk(treeView1);
                //-------------------------------------------------------
                switch (Dis.Mode)
                {
                    // For children of DotSetting, Single writes X and Y, the same as above.
                    case Dispensing.TableMode.Single:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    // Tli also writes the camera-corrected Z into child 2.
                    case Dispensing.TableMode.Tli:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        node.Nodes[2].Value = (Dis.AxisZ.Position - Dis.OriginPos->Z) - Dis.CamPos_Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    // In the Coord modes this branch writes only the converted position X, Y and
                    // Z, not the angles, so the node needs only three children.
                    case Dispensing.TableMode.Coord5:
                        var temp5 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp5.Position.X;
                        node.Nodes[1].Value = temp5.Position.Y;
                        node.Nodes[2].Value = temp5.Position.Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    case Dispensing.TableMode.Coord6:
                        var temp6 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp6.Position.X;
                        node.Nodes[1].Value = temp6.Position.Y;
                        node.Nodes[2].Value = temp6.Position.Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                }
                //-------------------------------------------------------
            }
            else if (node.Parent.Name == "DotCenter" && node.Name == "DotOrigin")
            {
                //-------------------------------------------------------
                pD1Ywl8PUk(treeView1);
                //-------------------------------------------------------
                switch (Dis.Mode)
                {
                    case Dispensing.TableMode.Single:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case Dispensing.TableMode.Tli:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        node.Nodes[2].Value = (Dis.AxisZ.Position - Dis.OriginPos->Z) - Dis.CamPos_Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    case Dispensing.TableMode.Coord5:
                        var temp5 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp5.Position.X;
                        node.Nodes[1].Value = temp5.Position.Y;
                        node.Nodes[2].Value = temp5.Position.Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    case Dispensing.TableMode.Coord6:
                        var temp6 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp6.Position.X;
                        node.Nodes[1].Value = temp6.Position.Y;
                        node.Nodes[2].Value = temp6.Position.Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                }
                //-------------------------------------------------------
            }
            else if (node.Parent.Name == "DotOffset" && node.Name == "DotOffset_Value")
            {
                //-------------------------------------------------------
                pD1Ywl8PUk(treeView1);
                //-------------------------------------------------------
                switch (Dis.Mode)
                {
                    // Single and Tli share one case here, so Tli writes no Z for this node.
                    case Dispensing.TableMode.Single:
                    case Dispensing.TableMode.Tli:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    // Coord5 and Coord6 share one case and take X and Y from the converted
                    // position, not from axis minus origin.
                    case Dispensing.TableMode.Coord5:
                    case Dispensing.TableMode.Coord6:
                        var temp5 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp5.Position.X;
                        node.Nodes[1].Value = temp5.Position.Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                }
                //-------------------------------------------------------
            }
            else if (node.Parent.Name == "DotPallet" && (node.Name == "DotPallet_a1" || node.Name == "DotPallet_a2" || node.Name == "DotPallet_a3"))
            {
                //-------------------------------------------------------
                pD1Ywl8PUk(treeView1);
                //-------------------------------------------------------
                switch (Dis.Mode)
                {
                    case Dispensing.TableMode.Single:
                    case Dispensing.TableMode.Tli:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case Dispensing.TableMode.Coord5:
                    case Dispensing.TableMode.Coord6:
                        var temp5 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp5.Position.X;
                        node.Nodes[1].Value = temp5.Position.Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                }
                //-------------------------------------------------------
            }
            else if (node.Parent.Name == "DotPallet_Array" && node.Nodes.Count > 0)
            {
                //-------------------------------------------------------
                pD1Ywl8PUk(treeView1);
                //-------------------------------------------------------
                switch (Dis.Mode)
                {
                    case Dispensing.TableMode.Single:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    // Tli writes X, Y and the camera-corrected Z here, while the Coord modes below
                    // write only X and Y.
                    case Dispensing.TableMode.Tli:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        node.Nodes[2].Value = (Dis.AxisZ.Position - Dis.OriginPos->Z) - Dis.CamPos_Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    case Dispensing.TableMode.Coord5:
                    case Dispensing.TableMode.Coord6:
                        var temp5 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp5.Position.X;
                        node.Nodes[1].Value = temp5.Position.Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                }
                //-------------------------------------------------------
            }
        }
        #endregion
        //---------------------------------------------------------------
        #region 熱鍵
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pU8YeTCK7v(object sender, KeyEventArgs e)
        {
            // The shortcuts do nothing while CurrentID is 0.
            if (PLC.Data.PLC.CurrentID == 0)
                return;

            // Both conditions must hold: the user level must be at least UserDJ, and the Manual
            // flag for Dis.ProgramNum must be set.
            if (PLC.Data.PLC.User >= UserDJ && PLC.Data.PLC.Manual[Dis.ProgramNum])
            {
                // Control is tested first, so Ctrl+Delete enters the switch, matches no case and
                // does nothing.
                if (e.Control)
                {
                    // Each shortcut runs its handler only when the matching item's Enabled is
                    // true, so a disabled item also disables its key.
                    switch (e.KeyCode)
                    {
                        case Keys.Up:
                            if (JjfCZoAM3b.Enabled)
                                duYYOgHdK9();
                            break;
                        case Keys.Down:
                            if (VYPC90ifk3.Enabled)
                                keZYiFyKKM();
                            break;

                        case Keys.I:
                            pZRQbe3hFo.Show();
                            UHgQvE81Bm.ShowDropDown();
                            break;
                        case Keys.X:
                            if (LwlCSuf4Mg.Enabled)
                                vTdY016LbT();
                            break;
                        case Keys.C:
                            if (AZHCNwhMd6.Enabled)
                                dWpYIel6ud();
                            break;
                        case Keys.V:
                            if (oqbC5vluDL.Enabled)
                                euIY1s8XIA();
                            break;
                        case Keys.Z:
                            if (ghMCPYcZEy.Enabled)
                                EJMYgw89Ck();
                            break;

                        // Ctrl+U and Ctrl+R pass treeView1 to their handlers; the other shortcuts
                        // call handlers with no arguments.
                        case Keys.U:
                            if (GBwChe3S2m.Enabled)
                                qJUYaSw8xt(treeView1);
                            break;
                        case Keys.R:
                            if (fq7CfG7p9O.Enabled)
                                EVUYoXxyfD(treeView1);
                            break;
                        // Ctrl+Y, W, S and T are caught and do nothing. Other Ctrl keys with no
                        // case fall through with the same result.
                        case Keys.Y:
                        case Keys.W:
                        case Keys.S:
                        case Keys.T:
                            break;

                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // Delete without Control runs bsdY3qH6gn, but only while JRxCRtpbFl is
                    // enabled.
                    if (JRxCRtpbFl.Enabled)
                        bsdY3qH6gn();
                }
            }
        }
        #endregion
        //---------------------------------------------------------------
        #region 匯出匯入

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void jCNYd1iqXu(Object sender, EventArgs e)
        {
            // The dialog's result is not checked; the file-name test below is the only guard.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "虹泰工點檔(*.cpt)|*.cpt";
            openFileDialog.ShowDialog();

            // Read_file runs only if the chosen name contains ".cpt". A cancelled dialog gives no
            // such name, so nothing is read. The test is Contains, so ".cpt" anywhere in the name
            // passes.
            if (openFileDialog.FileName.Contains(".cpt"))
                Read_file(openFileDialog.FileName);

        }

        /// <summary>
        /// Export uses the same filter and the same ".cpt" name test before Write_file is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RjLYMcRyb4(Object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "虹泰工點檔(*.cpt)|*.cpt";
            saveFileDialog.ShowDialog();

            // A cancelled save dialog leaves no name containing ".cpt", so Write_file is skipped
            // and no file is written.
            if (saveFileDialog.FileName.Contains(".cpt"))
                Write_file(saveFileDialog.FileName);
        }
        #endregion
        //---------------------------------------------------------------
    }
}
