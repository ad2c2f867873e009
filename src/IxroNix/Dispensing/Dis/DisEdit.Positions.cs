/*
 * Teaches and edits positions in the dispensing program tree, and opens and saves program files.
 * The position handlers read the selected `treeView1` node and the shared `Dis` state (table mode,
 * axis positions, origin and camera offset). Each one asks for confirmation, then records an undo
 * snapshot with `add_undo` before it changes the tree. The update handler writes the machine's
 * current coordinates into the selected node's child value nodes, then refreshes the view and
 * raises a value-changed notification for each child it wrote. Keyboard shortcuts reach the same
 * editing actions only when the user level, the program's manual flag and the matching menu item's
 * enabled state allow it.
 */
using MathNet.Numerics.LinearAlgebra;
using Microsoft.Win32;
using PLC.Viewport;
using IxroNix.Control.Control;
using static IxroNix.Control.Main.Language;
using static IxroNix.Data.PLC;
using IxroNix.DispensingEx;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Windows.Forms;
using IxroNix.Control;
using BrightIdeasSoftware;
using System.Runtime.Remoting.Messaging;
using HelixToolkit.Wpf.SharpDX;
using TableMode = IxroNix.DispensingEx.DispensingEx.TableMode;
namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Appends a new position dot under the selected node, using the position that
        /// `GetLastPosition` derives from `SelectionPosition`, and then saves the tree through
        /// `Write_db`.
        /// </summary>
        private void AddPositionDot_Click(object a, System.EventArgs b)
        {
            // Adding needs exactly one parent, so an empty selection or a selection of several
            // nodes does nothing and shows no dialog.
            if (treeView1.SelectedObjects.Count != 1) return;
            // Any answer other than OK leaves the tree and the undo history unchanged.
            if (Control.Main.Language.MessageBox.Show(this.FindForm(), new Control.Main.Language.Message(R.DispensingALERT, R.DispensingADD_DJ, R.DispensingADD_DJ_QUESTION, R.OK, R.DispensingADD_DJ_TEXT_1, R.DispensingADD_DJ_TEXT_2), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK) return;

            TreeListNode node = (TreeListNode) treeView1.SelectedObjects[0];
            // The snapshot is taken before the child is added, so undo restores the tree without
            // the new dot.
            add_undo(treeView1);

            Dispensing.DJ_Position P= GetLastPosition(this.SelectionPosition);

            // The current child count becomes the new dot's index, so a node with 3 children gets
            // a dot built with index 3, appended at the end.
            node.Nodes.Add(Dis.NewPositionDot(node.Nodes.Count, P));
            // Persists the edited tree right away; the update handler below only refreshes the
            // view and notifies.
            Write_db();
        }


        /// <summary>
        /// Overwrites the coordinate children of the first selected node with the live machine
        /// position. The node kind, found from its own name or its parent's name, and the table
        /// mode decide how many children are written and what goes into each. It is `unsafe`
        /// because the origin is read through the `OriginPos` pointer. Only the first matching
        /// branch runs, and a node that matches none is left alone with no undo entry.
        /// </summary>
        private unsafe void UpdateNodePosition_Click(object a, System.EventArgs b)
        {
            // The confirmation comes before the selection check, so with nothing selected the
            // dialog still appears and nothing changes after OK.
            if (Control.Main.Language.MessageBox.Show(this.FindForm(), new Control.Main.Language.Message(R.DispensingALERT, R.DispensingRRi,
                                                         R.DispensingADD_MC_QUESTION, R.OK, R.DispensingADD_MC_TEXT_1, R.DispensingADD_MC_TEXT_2), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK) return;
            
            // This handler, unlike AddPositionDot_Click, acts with several items selected; it only
            // returns when none is selected. Item 0 of the selection is used.
            if (treeView1.SelectedObjects.Count == 0) return;
            TreeListNode node = (TreeListNode)treeView1.SelectedObjects[0];

            // The node's own name is compared with eight localized resource strings. For these
            // nodes the number of children written grows with the mode: Normal 2, Cross 3, E_1C 4,
            // E_5C 5, E_6C 6. The node must have at least that many children, because they are
            // indexed directly.
            if(node.Name == R.Get(30308) ||
               node.Name == R.Get(4346)  ||
               node.Name == R.Get(30320) ||
               node.Name == R.Get(30332)     ||
               node.Name == R.Get(63310)        ||
               node.Name == R.Get(63336)         ||
               node.Name == R.Get(30156)        ||
               node.Name == R.Get(30176)
               )
            {
                // Each branch records the undo snapshot only after it has matched, so undo brings
                // back the values that were there before the overwrite.
                add_undo(treeView1);
                switch (Dis.Mode)
                {
                    case TableMode.Normal:
                        // Normal and Cross store positions relative to the origin. For example,
                        // `AxisX.Position` 125.0 with origin X 20.0 stores 105.0 in child 0.
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        // The children are redrawn first, and then each written child raises its
                        // own change notification. Children that are not written get no
                        // notification.
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case TableMode.Cross:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        // Z also takes away the camera's Z offset. For example, axis Z 50, origin
                        // Z 10 and `CamPos_Z` 5 store 35.
                        node.Nodes[2].Value = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    case TableMode.E_1C:
                        // The E modes skip the origin arithmetic and take the whole coordinate
                        // from `Axis_to_Coord`, including the rotary values of the returned
                        // position.
                        Dispensing.DJ_Position temp1 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp1.Position.X;
                        node.Nodes[1].Value = temp1.Position.Y;
                        node.Nodes[2].Value = temp1.Position.Z;
                        // In E_1C the fourth child receives C, not A; only the E_5C and E_6C
                        // layouts include A.
                        node.Nodes[3].Value = temp1.C;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        treeView1.OnNodeValueChanged(node.Nodes[3]);
                        break;
                    case TableMode.E_5C:
                        Dispensing.DJ_Position temp2 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp2.Position.X;
                        node.Nodes[1].Value = temp2.Position.Y;
                        node.Nodes[2].Value = temp2.Position.Z;
                        node.Nodes[3].Value = temp2.A;
                        node.Nodes[4].Value = temp2.C;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        treeView1.OnNodeValueChanged(node.Nodes[3]);
                        treeView1.OnNodeValueChanged(node.Nodes[4]);
                        break;
                    case TableMode.E_6C:
                        Dispensing.DJ_Position temp3 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp3.Position.X;
                        node.Nodes[1].Value = temp3.Position.Y;
                        node.Nodes[2].Value = temp3.Position.Z;
                        node.Nodes[3].Value = temp3.A;
                        node.Nodes[4].Value = temp3.B;
                        node.Nodes[5].Value = temp3.C;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        treeView1.OnNodeValueChanged(node.Nodes[3]);
                        treeView1.OnNodeValueChanged(node.Nodes[4]);
                        treeView1.OnNodeValueChanged(node.Nodes[5]);
                        break;
                }
            }
            else if(node.Parent.Name == R.Get(30156) || node.Name == "CEN" )
            {
                add_undo(treeView1);
                switch (Dis.Mode)
                {
                    case TableMode.Normal:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case TableMode.Cross:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        node.Nodes[2].Value = Dis.AxisZ.Position - Dis.OriginPos->Z -  Dis.CamPos_Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    // E_1C and E_5C share one body, which writes the same three values as the E_6C
                    // case below.
                    case TableMode.E_1C:
                    case TableMode.E_5C:
                        Dispensing.DJ_Position temp1 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp1.Position.X;
                        node.Nodes[1].Value = temp1.Position.Y;
                        node.Nodes[2].Value = temp1.Position.Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    case TableMode.E_6C:
                        Dispensing.DJ_Position temp2 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp2.Position.X;
                        node.Nodes[1].Value = temp2.Position.Y;
                        node.Nodes[2].Value = temp2.Position.Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                }

            }
            else if (node.Parent.Name == "CircleMoveNode" && node.Name == "CircleMove")
            {
                add_undo(treeView1);
                switch (Dis.Mode)
                {
                    case TableMode.Normal:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case TableMode.Cross:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        node.Nodes[2].Value = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    case TableMode.E_1C:
                    case TableMode.E_5C:
                    case TableMode.E_6C:
                        Dispensing.DJ_Position temp1 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp1.Position.X;
                        node.Nodes[1].Value = temp1.Position.Y;
                        node.Nodes[2].Value = temp1.Position.Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                }

            }
            else if (node.Parent.Name == "__IOTrigger" && node.Name == "OP_Trigger")
            {
                add_undo(treeView1);
                switch (Dis.Mode)
                {
                    case TableMode.Normal:
                    case TableMode.Cross:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case TableMode.E_1C:
                    case TableMode.E_5C:
                    case TableMode.E_6C:
                        Dispensing.DJ_Position temp1 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp1.Position.X;
                        node.Nodes[1].Value = temp1.Position.Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                }
            }
            else if (node.Parent.Name == "阵列点" &&
                     (node.Name == "A" || node.Name == "B" || node.Name == "C"))
            {
                add_undo(treeView1);
                switch (Dis.Mode)
                {
                    case TableMode.Normal:
                    case TableMode.Cross:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case TableMode.E_1C:
                    case TableMode.E_5C:
                    case TableMode.E_6C:
                        Dispensing.DJ_Position temp1 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp1.Position.X;
                        node.Nodes[1].Value = temp1.Position.Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                }
            }
            else if(node.Parent.Name == "ArcMoveNode_Child" && node.Nodes.Count >0)
            {
                add_undo(treeView1);
                switch (Dis.Mode)
                {
                    case TableMode.Normal:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                    case TableMode.Cross:
                        node.Nodes[0].Value = Dis.AxisX.Position - Dis.OriginPos->X;
                        node.Nodes[1].Value = Dis.AxisY.Position - Dis.OriginPos->Y;
                        // In Cross mode X, Y and Z are written and reported as changed.
                        node.Nodes[2].Value = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        treeView1.OnNodeValueChanged(node.Nodes[2]);
                        break;
                    case TableMode.E_1C:
                    case TableMode.E_5C:
                    case TableMode.E_6C:
                        // In the E modes only X and Y are written for these nodes. The Z returned
                        // by `Axis_to_Coord` is not used.
                        Dispensing.DJ_Position temp1 = Dis.Axis_to_Coord();
                        node.Nodes[0].Value = temp1.Position.X;
                        node.Nodes[1].Value = temp1.Position.Y;
                        
                        treeView1.RefreshObjects(node.Nodes);
                        treeView1.OnNodeValueChanged(node.Nodes[0]);
                        treeView1.OnNodeValueChanged(node.Nodes[1]);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps Ctrl shortcuts and the Delete key to the tree editing actions. Each action runs
        /// only if the menu item or button tested before it is enabled, so the shortcuts follow the
        /// current UI state.
        /// </summary>
        private void TreeView_KeyDown(object a, KeyEventArgs b)
        {
            // A `CurrentID` of 0 turns off all keyboard editing.
            if (CurrentID == 0) return;

            // Editing needs a user level of at least `UserDJ` and the manual flag set for the
            // current `Dis.ProgramNum`. `Manual` is indexed by that program number.
            if (User >= UserDJ && Manual[Dis.ProgramNum])
            {
                if (b.Control)
                {
                    switch (b.KeyCode)
                    {
                        case Keys.Up:
                            if (moveUpToolStripMenuItem.Enabled) MoveNodeUp();
                            break;
                        case Keys.Down:
                            if (moveDownToolStripMenuItem.Enabled) MoveNodeDown();
                            break;
                        case Keys.I:
                            contextMenuStrip1.Show();
                            insertToolStripMenuItem.ShowDropDown();
                            break;
                        case Keys.X:
                            if (cutToolStripMenuItem.Enabled) CutNodes();
                            break;
                        case Keys.C:
                            if (copyToolStripMenuItem.Enabled) CopyNodes();
                            break;
                        case Keys.V:
                            if (pasteToolStripMenuItem.Enabled) PasteNodes();
                            break;
                        case Keys.Z:
                            if (pasteToolStripButton.Enabled) undo(treeView1);
                            break;
                        case Keys.U:
                            // Ctrl+U calls the click handler directly, so its confirmation dialog
                            // and selection rules still apply.
                            if (undoToolStripMenuItem.Enabled) UpdateNodePosition_Click(treeView1, EventArgs.Empty);
                            break;
                        case Keys.R:
                            if (redoToolStripMenuItem.Enabled) RefreshEditor();
                            break;

                    }
                }
                else
                {
                    // Without Ctrl, only Delete is handled, and only when the delete menu item is
                    // enabled.
                    if (b.KeyCode == Keys.Delete)
                    {
                        if (deleteToolStripMenuItem.Enabled) DeleteNodes();
                    }
                }

            }

        }

        /// <summary>
        /// Lets the user pick a program file and loads it through `Read_file`.
        /// </summary>
        private void OpenFile_Click(object a, System.EventArgs b)
        {

            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Filter = Module.R.DispensingNX48dNKuUm5s;

            // The dialog result is discarded. Whether anything is loaded depends only on the check
            // of the chosen file name below.
            _ = dialog.ShowDialog();

            // The file is read only if the chosen name contains the resource string; any other
            // name is ignored.
            if (dialog.FileName.Contains(R.Dispensing_fDlc07OT))
            {
                Read_file(dialog.FileName);

            }
        }
        /// <summary>
        /// Asks for a target name and writes the current program there through `Write_file`.
        /// </summary>
        private void SaveFile_Click(object a, System.EventArgs b)
        {
            System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Filter = Module.R.DispensingNX48dNKuUm5s;
            // As with opening, the dialog result is ignored, and the name check below alone
            // decides whether anything is written.
            _ = dialog.ShowDialog();
            // A name that does not contain the resource string is silently skipped, so no file is
            // created.
            if (dialog.FileName.Contains(R.Dispensing_fDlc07OT))
            {
                Write_file(dialog.FileName);
            }
        }
    }
}
