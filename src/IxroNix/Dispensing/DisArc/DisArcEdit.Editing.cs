/*
 * Edits a list of dispensing steps held as the children of treeView1.Nodes[0]: it inserts a step
 * of a chosen kind, copies, cuts, pastes after or in place of the selection, deletes, clears, and
 * moves one step up or down. Each command that changes the list first calls
 * SaveUndoState(treeView1), then edits the root's child list, and most of them then write a line
 * through Base.AddLog built from Base.LoginName, LogName and node names. Copy and cut fill the
 * shared cachedNodes list, and both paste methods insert fresh clones of it, so the same content
 * can be pasted many times. Init links treeView1 and Dis, fills the two combo boxes, copies their
 * indexes into Dis.GoNum and Dis.EditNum, sets menu visibility from EditNum, calls Read_db and
 * starts timer2.
 */
using BrightIdeasSoftware;
using PLC.Viewport;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.DispensingEx;
using static IxroNix.DispensingEx.DispensingArcEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace IxroNix.Dispensing.DisArc
{
    public partial class DisArcEdit : UserControl
    {
        /// <summary>
        /// Asks for confirmation in six language variants, using the label of the step kind from
        /// DispensingArc.CmdMessages.String. Only on OK does anything change. The new node goes at
        /// SelectionPosition + 1, directly below the selected row. For example, with
        /// SelectionPosition 3 the node becomes child index 4 and the old rows from 4 onward shift
        /// down by one. A SelectionPosition of -1 gives index 0, the top of the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertStep(DispensingArcEx.DJ_Type stepType)
        {
            // The label is looked up by casting stepType to int, so the enum's numeric values
            // index CmdMessages.String directly. The same label is reused in every language
            // variant of the prompt.
            if (Language.MessageBox.Show(FindForm(), new Language.Message(string.Concat(new object[]
            {
                DispensingArc.CmdMessages.String[(int)stepType],
                "を挿入しますか？"
            }), string.Concat(new object[]
            {
                DispensingArc.CmdMessages.String[(int)stepType],
                "Insert."
            }), string.Concat(new object[]
            {
                DispensingArc.CmdMessages.String[(int)stepType],
                "Insert."
            }), string.Concat(new object[]
            {
                "将",
                DispensingArc.CmdMessages.String[(int)stepType],
                "添加到下一步吗？"
            }), string.Concat(new object[]
            {
                "Dodati ",
                DispensingArc.CmdMessages.String[(int)stepType],
                " to dodati sljedeći korak?"
            }), string.Concat(new object[]
            {
                "Voulez-vous ajouter ",
                DispensingArc.CmdMessages.String[(int)stepType],
                " au pas suivant ?"
            })), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                // Every case follows the same order: build and initialise the step, call
                // SaveUndoState, insert, log, then select the new node. Logging comes after the
                // insert because it reads the name of the node just placed at SelectionPosition +
                // 1.
                switch (stepType)
                {
                    // Coordinate step: DJ_Init starts from its default value and is filled by
                    // Init(Dis) before ToNode(Dis) turns it into a tree node.
                    case DispensingArcEx.DJ_Type.IsCoordinate:
                        {
                            DispensingArc.DJ_Init dj_Init = default(DispensingArc.DJ_Init);
                            dj_Init.Init(Dis);
                            // The snapshot is taken after the step object is built but before
                            // Insert, so the saved state is the list as it was without the new
                            // row.
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_Init.ToNode(Dis));
                            // The logged row number is SelectionPosition + 1, the index of the new
                            // row. The arrow pair names the root node first and the inserted step
                            // second.
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            // Making the inserted node the selected object gives the user the new
                            // row to work on at once.
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    // Circular step: same pattern as the coordinate case, with DJ_Circular
                    // initialised from Dis.
                    case DispensingArcEx.DJ_Type.IsCircular:
                        {
                            DispensingArc.DJ_Circular dj_Circular = default(DispensingArc.DJ_Circular);
                            dj_Circular.Init(Dis);
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_Circular.ToNode(Dis));
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    // Runway step: DJ_Runway is initialised from Dis and inserted the same way.
                    case DispensingArcEx.DJ_Type.IsRunway:
                        {
                            DispensingArc.DJ_Runway dj_Runway = default(DispensingArc.DJ_Runway);
                            dj_Runway.Init(Dis);
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_Runway.ToNode(Dis));
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    case DispensingArcEx.DJ_Type.IsVision:
                        {
                            // Unlike the cases that start from default, DJ_Vision is created with
                            // new and its Init takes no argument. ToNode still receives Dis.
                            DispensingArc.DJ_Vision dj_Vision = new DispensingArc.DJ_Vision();
                            dj_Vision.Init();
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_Vision.ToNode(Dis));
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    case DispensingArcEx.DJ_Type.Calculate:
                        {
                            // Calculate is the only case whose ToNode takes no Dis argument, and
                            // its Init also takes none.
                            DispensingArc.DJ_Calculate dj_Calculate = default(DispensingArc.DJ_Calculate);
                            dj_Calculate.Init();
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_Calculate.ToNode());
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    // AOI step: DJ_AOI is initialised from Dis, as in the coordinate case.
                    case DispensingArcEx.DJ_Type.IsAOI:
                        {
                            DispensingArc.DJ_AOI dj_AOI = default(DispensingArc.DJ_AOI);
                            dj_AOI.Init(Dis);
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_AOI.ToNode(Dis));
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    case DispensingArcEx.DJ_Type.IsDistanceMeasure:
                        {
                            // The distance-measure case builds a DJ_Altimetry with new, calls Init
                            // without Dis, and passes Dis only to ToNode.
                            DispensingArc.DJ_Altimetry dj_Altimetry = new DispensingArc.DJ_Altimetry();
                            dj_Altimetry.Init();
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_Altimetry.ToNode(Dis));
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    case DispensingArcEx.DJ_Type.isThickMeasure:
                        {
                            // The thickness-measure case follows the same pattern as the distance
                            // case, using DJ_ThkMeas.
                            DispensingArc.DJ_ThkMeas dj_ThkMeas = new DispensingArc.DJ_ThkMeas();
                            dj_ThkMeas.Init();
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_ThkMeas.ToNode(Dis));
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    case DispensingArcEx.DJ_Type.IsAction:
                        {
                            // Action step: DJ_Action is initialised from Dis and inserted the same
                            // way as the other cases.
                            DispensingArc.DJ_Action dj_Action = default(DispensingArc.DJ_Action);
                            dj_Action.Init(Dis);
                            SaveUndoState(treeView1);
                            treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj_Action.ToNode(Dis));
                            Base.AddLog(string.Format("{0}さんが{1}で第{2}行《{3}⇒{4}》を挿入しました。", new object[]
                            {
                                Base.LoginName,
                                LogName,
                                SelectionPosition + 1,
                                treeView1.Nodes[0].Name,
                                treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name
                            }));
                            treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                            return;
                        }
                    // A stepType with no case lands here after the user pressed OK. No node is
                    // built, no undo snapshot is taken and nothing is logged.
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Inserts clones of every cached node as one block directly after the selected row. For
        /// example, with SelectionPosition 2 and three cached nodes, the clones take indexes 3, 4
        /// and 5. Because the tree receives clones, the cached objects themselves never enter the
        /// list and stay available for the next paste. With an empty cache or a SelectionPosition
        /// below 0 nothing happens, not even an undo snapshot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PasteAfterSelection()
        {
            if (cachedNodes.Count > 0 && SelectionPosition >= 0)
            {
                SaveUndoState(treeView1);
                treeView1.Nodes[0].Nodes.InsertRange(SelectionPosition + 1, cachedNodes.Select(n => (TreeListNode)n.Clone()).ToArray());
                // The logged row is SelectionPosition, the selected row the block was placed
                // after.
                Base.AddLog(string.Format("{0}さんが{1}の第{2}行で《{3}⇒{4}》を貼り付けしまた。", new object[]
                {
                    Base.LoginName,
                    LogName,
                    SelectionPosition,
                    treeView1.Nodes[0].Name,
                    treeView1.Nodes[0].Nodes[SelectionPosition].Name
                }));
            }
        }

        /// <summary>
        /// Replaces the cache with clones of the selected nodes, in the order SelectedNodes yields
        /// them. The cache therefore holds separate node objects from the rows in the tree. With
        /// nothing selected, the earlier cache and the paste controls are left as they were.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopySelection()
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                cachedNodes.Clear();
                foreach (TreeListNode treeListNode in treeView1.SelectedNodes)
                {
                    TreeListNode treeListNode2 = (TreeListNode)treeListNode.Clone();
                    cachedNodes.Add(treeListNode2);
                }
                // These four controls enable pasting. Init turns them off, and only this method
                // and CutSelection turn them on, once cachedNodes has been refilled.
                btnPaste.Enabled = true;
                toolStripButton1.Enabled = true;
                toolStripMenuItem5.Enabled = true;
                toolStripMenuItem6.Enabled = true;
            }
        }

        /// <summary>
        /// After confirmation, puts the selected nodes themselves, not clones, into cachedNodes and
        /// removes them from the root's child list. The undo snapshot is taken first, so it still
        /// holds the rows the cut removes. The log line is written before removal because it reads
        /// the name of the row at SelectionPosition. A later paste inserts clones of these cached
        /// nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CutSelection()
        {
            if (Language.MessageBox.Show(FindForm(), new Language.Message("選択した行をカットしますか？", "Cut Selected Line.", "Cut Selected Line.", "选择的行被剪切吗？", "Selektovana linija je izrezana?", "La ligne sélectionnée est-elle coupée ?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && treeView1.SelectedNodes.Count > 0)
            {
                SaveUndoState(treeView1);
                Base.AddLog(string.Format("{0}さんが{1}で第{2}行の《{3}⇒{4}》名をカットしました。", new object[] { Base.LoginName, LogName, SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name }));
                cachedNodes.Clear();
                foreach (TreeListNode treeListNode in treeView1.SelectedNodes)
                {
                    // When a selected node is named "キャリパ検査", its children named "拡張処理" and
                    // "キャリパ補正" get Value 1 before the node is cached. The cached node therefore
                    // carries Value 1 in those children, whatever they held before the cut.
                    if (treeListNode.Name == "キャリパ検査")
                    {
                        foreach (TreeListNode treeListNode2 in treeListNode.Nodes)
                        {
                            if (treeListNode2.Name == "拡張処理")
                            {
                                treeListNode2.Value = 1;
                            }
                            else if (treeListNode2.Name == "キャリパ補正")
                            {
                                treeListNode2.Value = 1;
                            }
                        }
                    }
                    cachedNodes.Add(treeListNode);
                }
                // Removal runs in a second loop, so every selected node is already in cachedNodes
                // before any node is taken out of the tree.
                foreach (TreeListNode treeListNode3 in treeView1.SelectedNodes)
                {
                    treeView1.Nodes[0].Nodes.Remove(treeListNode3);
                }
                btnPaste.Enabled = true;
                toolStripButton1.Enabled = true;
                toolStripMenuItem5.Enabled = true;
                toolStripMenuItem6.Enabled = true;
            }
        }

        /// <summary>
        /// With a row selected, that row is removed and clones of the cache are inserted at its
        /// index, so one row is replaced by the whole block. For example, with SelectionPosition 4
        /// and two cached nodes, the old row 4 is gone and the clones take indexes 4 and 5. The
        /// index is copied into selectionPosition before RemoveAt, so the insert and the log both
        /// use the index the row had before removal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PasteReplaceSelection()
        {
            if (cachedNodes == null)
            {
                return;
            }
            if (SelectionPosition >= 0)
            {
                SaveUndoState(treeView1);
                int selectionPosition = SelectionPosition;
                treeView1.Nodes[0].Nodes.RemoveAt(selectionPosition);
                treeView1.Nodes[0].Nodes.InsertRange(selectionPosition, cachedNodes.Select(n => (TreeListNode)n.Clone()).ToArray());
                Base.AddLog(string.Format("{0}さんが{1}の第{2}行で《{3}⇒{4}》を貼り付けしました。", new object[]
                {
                    Base.LoginName,
                    LogName,
                    selectionPosition,
                    treeView1.Nodes[0].Name,
                    treeView1.Nodes[0].Nodes[selectionPosition].Name
                }));
                return;
            }
            // With no row selected, the clones are appended at the end instead. The log reports
            // Count - 1, the last appended node; with 5 rows before and 2 pasted, Count is 7 and
            // row 6 is logged.
            SaveUndoState(treeView1);
            treeView1.Nodes[0].Nodes.AddRange(cachedNodes.Select(n => (TreeListNode)n.Clone()).ToArray());
            Base.AddLog(string.Format("{0}さんが{1}の第{2}行で《{3}⇒{4}》を貼り付けしました。", new object[]
            {
                Base.LoginName,
                LogName,
                treeView1.Nodes[0].Nodes.Count - 1,
                treeView1.Nodes[0].Name,
                treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name
            }));
        }

        /// <summary>
        /// After confirmation and a single undo snapshot, removes every selected node from the
        /// root's child list. The whole deletion is covered by that one snapshot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteSelection()
        {
            if (Language.MessageBox.Show(FindForm(), new Language.Message("選択した行を削除しますか？", "Delete Selected Line.", "Delete Selected Line.", "删除选定的行吗？", "Izbrisati odabrani red?", "Supprimer la ligne sélectionnée ?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && treeView1.SelectedNodes.Count > 0)
            {
                SaveUndoState(treeView1);
                foreach (TreeListNode treeListNode in treeView1.SelectedNodes)
                {
                    // The log is written before Remove because treeListNode.Index is read for the
                    // row number while the node is still in the list.
                    Base.AddLog(string.Format("{0}さんが{1}で第{2}行の《{3}⇒{4}》名を削除しました。", new object[]
                    {
                        Base.LoginName,
                        LogName,
                        treeListNode.Index,
                        treeView1.Nodes[0].Name,
                        treeListNode.Name
                    }));
                    treeView1.Nodes[0].Nodes.Remove(treeListNode);
                }
            }
        }

        /// <summary>
        /// After confirmation, removes every child of the root. When the list is already empty
        /// there is no snapshot and no log. The root node stays in place, which is why its Name can
        /// still be read for the log after Clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteAll()
        {
            if (Language.MessageBox.Show(FindForm(), new Language.Message("リストをすべて削除しますか？", "Do you remove the entire list?", "Do you remove the entire list?", "是否全部移除列出？", "Da li cete ukloniti čitavu listu?", "Supprimez-vous toute la liste ?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && treeView1.Nodes[0].Nodes.Count > 0)
            {
                SaveUndoState(treeView1);
                treeView1.Nodes[0].Nodes.Clear();
                Base.AddLog(Base.LoginName + "さんが" + LogName + "の《" + treeView1.Nodes[0].Name);
            }
        }

        /// <summary>
        /// Moves the single selected step one place up. It returns without change unless the list
        /// has rows, exactly one node is selected, that node's Level is 1 and SelectionPosition is
        /// above 0. The last check means the first row never moves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveUp()
        {
            if (treeView1.Nodes[0].Nodes.Count == 0)
            {
                return;
            }
            if (treeView1.SelectedNodes.Count != 1)
            {
                return;
            }
            if (treeView1.SelectedNodes[0].Level != 1)
            {
                return;
            }
            if (SelectionPosition <= 0)
            {
                return;
            }
            SaveUndoState(treeView1);
            TreeListNode selectedNode = treeView1.SelectedNodes[0];
            TreeListNode prevNode = selectedNode.PrevNode;
            if (prevNode != null && selectedNode.Parent != null)
            {
                // The previous sibling's index is read before Remove, and removing the later node
                // leaves that index unchanged. For example, with the node at 3 and its neighbour
                // at 2, the node is reinserted at 2 and the neighbour shifts to 3.
                int index = prevNode.Index;
                selectedNode.Parent.Nodes.Remove(selectedNode);
                selectedNode.Parent.Nodes.Insert(index, selectedNode);
            }
        }

        /// <summary>
        /// Moves the single selected step one place down. It uses the same guards as MoveUp, except
        /// that SelectionPosition must be between 0 and Count - 2, so the last row stays put.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveDown()
        {
            if (treeView1.Nodes[0].Nodes.Count == 0)
            {
                return;
            }
            if (treeView1.SelectedNodes.Count != 1)
            {
                return;
            }
            if (treeView1.SelectedNodes[0].Level != 1)
            {
                return;
            }
            if (SelectionPosition >= treeView1.Nodes[0].Nodes.Count - 1)
            {
                return;
            }
            if (SelectionPosition < 0)
            {
                return;
            }
            SaveUndoState(treeView1);
            TreeListNode selectedNode = treeView1.SelectedNodes[0];
            TreeListNode nextNode = selectedNode.NextNode;
            if (nextNode != null && selectedNode.Parent != null)
            {
                // The next sibling's index is read before Remove. For example, with the node at 3
                // and its neighbour at 4, removing the node moves the neighbour to 3, and
                // inserting at 4 puts the node just after it.
                int index = nextNode.Index;
                selectedNode.Parent.Nodes.Remove(selectedNode);
                selectedNode.Parent.Nodes.Insert(index, selectedNode);
            }
        }

        /// <summary>
        /// Event handler that clears isDbWritten and leaves the shared theme, language and
        /// product-load events the constructor joined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisableEditing(object sender, EventArgs e)
        {
            isDbWritten = false;
            Control.Main.BaseTheme.ThemeChage -= ChangeTheme;
            Control.Main.Language.FormLanguageChange -= OnFormLanguageChange;
            Control.Main.Base.LoadProductAfter -= OnLoadProductAfter;
        }

        /// <summary>
        /// Event handler with an empty body; an event wired to it causes no action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IgnoreEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets which context menu items show for Dis.EditNum, the index Init copies from
        /// toolStripComboBox1 (0 to 3). Items 11 and 15 always show and item 13 never shows. With
        /// EditNum 0, items 14 and 17 are added. With 1 or 2, item 12 is added. With 3, item 18
        /// shows, and items 16 and 19 show only when Dis.AOI or Dis.Action has entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateMenuVisibility()
        {
            toolStripMenuItem11.Visible = true;
            toolStripMenuItem12.Visible = Dis.EditNum == 1 || Dis.EditNum == 2;
            toolStripMenuItem13.Visible = false;
            toolStripMenuItem14.Visible = Dis.EditNum == 0;
            toolStripMenuItem15.Visible = true;
            toolStripMenuItem16.Visible = Dis.AOI.Count > 0 && Dis.EditNum == 3;
            toolStripMenuItem17.Visible = Dis.EditNum == 0;
            toolStripMenuItem18.Visible = Dis.EditNum == 3;
            toolStripMenuItem19.Visible = Dis.Action.Count > 0 && Dis.EditNum == 3;
        }

        /// <summary>
        /// Links treeView1 and Dis in both directions and sets LogName from Dis.GroupIndex; group 2
        /// gives "TIF PRG #2". It then passes the program and unit numbers to Base.SetProgramNum.
        /// The paste, undo and redo controls start disabled, and the combo boxes are filled before
        /// their indexes are copied into Dis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            treeView1.Arc = Dis;
            Dis.TreeView = treeView1;
            LogName = "TIF PRG #" + Dis.GroupIndex.ToString();
            Base.SetProgramNum(this, Dis.ProgramNum, Dis.UnitNum);
            // isDbWritten is held false while the combo boxes are filled and Read_db runs. It is
            // set true only once setup is finished.
            isDbWritten = false;
            btnPaste.Enabled = false;
            toolStripButton1.Enabled = false;
            toolStripMenuItem5.Enabled = false;
            toolStripMenuItem6.Enabled = false;
            btnUndo.Enabled = false;
            btnRedo.Enabled = false;
            // The order in which items are added fixes the EditNum values: index 0 is "通信設定1",
            // index 1 is "ShotRefCtrl", and so on up to 3.
            toolStripComboBox1.Items.Clear();
            toolStripComboBox1.Items.Add("通信設定1");
            toolStripComboBox1.Items.Add("ShotRefCtrl");
            toolStripComboBox1.Items.Add("ShotRefCtrl2");
            toolStripComboBox1.Items.Add("固定制御");
            DisNum.Items.Clear();
            DisNum.Items.Add("全行実行");
            DisNum.Items.Add("DoNumber指定");
            DisNum.SelectedIndex = 0;
            // Index 1 is selected before the assignment below, so EditNum starts as 1.
            // UpdateMenuVisibility then shows items 11, 12 and 15. DisNum at index 0 likewise
            // gives GoNum 0.
            toolStripComboBox1.SelectedIndex = 1;
            Dis.GoNum = DisNum.SelectedIndex;
            Dis.EditNum = (byte)toolStripComboBox1.SelectedIndex;
            // This call must come after the EditNum assignment because it reads Dis.EditNum.
            UpdateMenuVisibility();
            Read_db();
            isDbWritten = true;
            // timer2 starts only after Read_db has run and isDbWritten is true.
            timer2.Start();
        }
    }
}
