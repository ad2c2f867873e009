/*
 * Event handlers for an arc-dispensing step editor. Mouse and selection events in the tree restart
 * timer1, and when it fires the edits are written back through Write_db. A change of selection
 * turns the selected step into a "go" target stored on Dis. The isDbWritten flag gates both saving
 * and go updates, and UpdateGoPosition clears it while it runs. Toolbar buttons insert a step of a
 * fixed type, but only while PLC.CurrentID is non-zero.
 */
using BrightIdeasSoftware;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.DispensingEx;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroNix.Dispensing.DisArc
{
	using PLC = IxroNix.Data.PLC;

	
	public partial class DisArcEdit : UserControl
	{
		/// <summary>
		/// Stopping first makes each timer start give a single tick; the save is skipped if
		/// isDbWritten is false at that moment.
		/// </summary>
		private void WriteTimer_Tick(object sender, EventArgs e)
		{
			this.timer1.Stop();
			if (this.isDbWritten)
			{
				this.SaveData();
			}
		}

		private void TreeView_NodeMouseDown(object sender, TreeListNode node)
		{
			if (this.isDbWritten)
			{
				// Stop then Start restarts the countdown, so a burst of clicks delays the save
				// until the user pauses.
				this.timer1.Stop();
				this.timer1.Start();
			}
		}

		private void TreeView_NodeMouseUp(object sender, TreeListNode node)
		{
			if (node != null)
			{
				this.VisitNode(node);
			}
			if (this.isDbWritten)
			{
				this.timer1.Stop();
				this.timer1.Start();
			}
		}

		/// <summary>
		/// Recurses only from level-0 nodes, so it reaches the root and its direct children but
		/// never descends below level 1.
		/// </summary>
		private void VisitNode(TreeListNode node)
		{
			if (node != null && node.Level < 1)
			{
				foreach (TreeListNode node2 in node.Nodes)
				{
					this.VisitNode(node2);
				}
			}
		}

		private void TreeView_NodeSelectionChanged(object sender, TreeListNode node)
		{
			((ObjectListView)this.treeView1).SelectObjects(new TreeListNode[]
			{
				node
			});
			if (this.isDbWritten)
			{
				this.timer1.Stop();
				this.timer1.Start();
			}
		}

		private void SaveData()
		{
			this.Write_db();
		}

		private void TreeView_SelectionChanged(object sender, List<TreeListNode> nodes)
		{
			// Position follows the selection even when isDbWritten is false; only the go target is
			// gated.
			this.Position = this.SelectionPosition;
			try
			{
				if (this.isDbWritten)
				{
					// Steps are the children of the first root node, indexed by SelectionPosition;
					// with no children or a negative index, null is passed and Go_Type becomes
					// None.
					if (this.treeView1.Nodes[0].Nodes.Count > 0 && this.SelectionPosition >= 0)
					{
						object param = DispensingArc.GetObject(this.treeView1.Nodes[0].Nodes[this.SelectionPosition], this.Dis);
						this.UpdateGoPosition(param, this.SelectionPosition);
					}
					else
					{
						this.UpdateGoPosition(null, this.SelectionPosition);
					}
				}
			}
			catch (Exception ex)
			{
				// Shows the full exception text, including the stack trace, unlike
				// UpdateGoPosition, which shows only the message.
				MessageBox.Show(this.FindForm(), ex.ToString());
			}
		}

		private void GotoNum_SelectedIndexChanged(object sender, EventArgs e)
		{
			// GoNum picks the R_Offset entry and the mirroring sign used in UpdateGoPosition, so
			// the target is recomputed at once.
			this.Dis.GoNum = this.DisNum.SelectedIndex;
			if (this.treeView1.Nodes.Count > 0 && this.treeView1.Nodes[0].Nodes.Count > 0 && this.SelectionPosition >= 0)
			{
				object param = DispensingArc.GetObject(this.treeView1.Nodes[0].Nodes[this.SelectionPosition], this.Dis);
				this.UpdateGoPosition(param, this.SelectionPosition);
				return;
			}
			this.UpdateGoPosition(null, this.SelectionPosition);
		}

		private void EditNum_SelectedIndexChanged(object Sender, EventArgs e)
		{
			this.Dis.EditNum = (byte)this.toolStripComboBox1.SelectedIndex;
			// The node lists are emptied before Read_db so the reload for the new edit number
			// starts clean.
			this.Dis.pendingNodes.Clear();
			this.Dis.doneNodes.Clear();
			this.Read_db();
			this.UpdateMenuVisibility();
		}

		internal void UpdateGoPosition(object Param, int Index)
		{
			// Cleared so a timer tick or selection event cannot save while the Go fields are half
			// set; the finally block sets it to true even after an exception, whatever it was
			// before.
			this.isDbWritten = false;
			try
			{
				if (Param is DispensingArc.DJ_Circular)
				{
					DispensingArc.DJ_Circular dj_Circular = (DispensingArc.DJ_Circular)Param;
					XYPosition xyposition = default(XYPosition);
					XYPosition rotated = default(XYPosition);
					XYZPosition xyzposition = default(XYZPosition);
					// GoNum 0 mirrors the arc: the radius point goes to -Diameter/2 and the angle
					// is negated. A in degrees becomes radians (57.2958… = 180/π); e.g. A=90 with
					// GoNum 0 rotates (-D/2, Z) by -π/2 about R_Offset[0].
					if (this.Dis.GoNum == 0)
					{
						xyposition.X = -dj_Circular.Diameter / 2.0;
						xyposition.Y = dj_Circular.Z;
						Calculate.OperationPos(xyposition, new XYPosition(this.Dis.DefaultValue.R_Offset[this.Dis.GoNum].X, this.Dis.DefaultValue.R_Offset[this.Dis.GoNum].Y), -dj_Circular.A / 57.29577951308232, ref rotated);
					}
					else
					{
						xyposition.X = dj_Circular.Diameter / 2.0;
						xyposition.Y = dj_Circular.Z;
						Calculate.OperationPos(xyposition, new XYPosition(this.Dis.DefaultValue.R_Offset[this.Dis.GoNum].X, this.Dis.DefaultValue.R_Offset[this.Dis.GoNum].Y), dj_Circular.A / 57.29577951308232, ref rotated);
					}
					// The rotated plane point maps to X and Z of the target; Y is fixed at 0.
					xyzposition.X = rotated.X;
					xyzposition.Y = 0.0;
					xyzposition.Z = rotated.Y;
					this.Dis.Go_X = xyzposition.X;
					this.Dis.Go_Y = xyzposition.Y;
					this.Dis.Go_Z = xyzposition.Z;
					this.Dis.Go_X1 = dj_Circular.X;
					this.Dis.Go_Y1 = dj_Circular.Y;
					// Go_A carries the same sign as the rotation used above.
					this.Dis.Go_A = this.Dis.GoNum == 0 ? -dj_Circular.A : dj_Circular.A;
					this.Dis.Go_C = dj_Circular.C;
					this.Dis.Go_Type = DispensingArcEx.DJ_Type.Circular;
				}
				else if (Param is DispensingArc.DJ_Vision)
				{
					DispensingArc.DJ_Vision dj_Vision = (DispensingArc.DJ_Vision)Param;
					// Vision, AOI and altimetry steps use no rotation: the offsets are zero and
					// only Z and the X1/Y1 stage position come from the step.
					this.Dis.Go_X = 0.0;
					this.Dis.Go_Y = 0.0;
					this.Dis.Go_Z = dj_Vision.Z;
					this.Dis.Go_X1 = dj_Vision.X;
					this.Dis.Go_Y1 = dj_Vision.Y;
					this.Dis.Go_A = 0.0;
					this.Dis.Go_C = 0.0;
					this.Dis.Go_Type = DispensingArcEx.DJ_Type.Vision;
				}
				else if (Param is DispensingArc.DJ_AOI)
				{
					DispensingArc.DJ_AOI dj_AOI = (DispensingArc.DJ_AOI)Param;
					this.Dis.Go_X = 0.0;
					this.Dis.Go_Y = 0.0;
					this.Dis.Go_Z = dj_AOI.Z;
					this.Dis.Go_X1 = dj_AOI.X;
					this.Dis.Go_Y1 = dj_AOI.Y;
					this.Dis.Go_A = 0.0;
					this.Dis.Go_C = 0.0;
					this.Dis.Go_Type = DispensingArcEx.DJ_Type.AOI;
				}
				else if (Param is DispensingArc.DJ_Altimetry)
				{
					DispensingArc.DJ_Altimetry dj_Altimetry = (DispensingArc.DJ_Altimetry)Param;
					this.Dis.Go_X = 0.0;
					this.Dis.Go_Y = 0.0;
					this.Dis.Go_Z = dj_Altimetry.Z;
					this.Dis.Go_X1 = dj_Altimetry.X;
					this.Dis.Go_Y1 = dj_Altimetry.Y;
					this.Dis.Go_A = 0.0;
					this.Dis.Go_C = 0.0;
					this.Dis.Go_Type = DispensingArcEx.DJ_Type.Altimetry;
				}
				else
				{
					// For any other step type, or null, only the type is reset, and the earlier Go
					// coordinates remain.
					this.Dis.Go_Type = DispensingArcEx.DJ_Type.None;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this.FindForm(), ex.Message);
			}
			finally
			{
				this.isDbWritten = true;
			}
		}

		public void OnLoadComplete()
		{
			this.Read_db();
		}

		private void BScanTip_Click(object sender, EventArgs e)
		{
			// Step buttons do nothing while PLC.CurrentID is 0.
			if (PLC.CurrentID == 0L)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.ScanTip);
		}

		private void BAddAction_Click(object sender, EventArgs e)
		{
			// An Action step also needs at least one entry in Dis.Action, as AOI needs Dis.AOI
			// below.
			if (PLC.CurrentID == 0L || this.Dis.Action.Count == 0)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.Action);
		}

		private void BAddCircular_Click(object sender, EventArgs e)
		{
			if (PLC.CurrentID == 0L)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.Circular);
		}

		private void BAddDelay_Click(object sender, EventArgs e)
		{
			if (PLC.CurrentID == 0L)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.Delay);
		}

		private void BAddVision_Click(object sender, EventArgs e)
		{
			if (PLC.CurrentID == 0L)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.Vision);
		}

		private void BAddRotationPush_Click(object sender, EventArgs e)
		{
			if (PLC.CurrentID == 0L)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.RotationPush);
		}

		private void BAddAOIVision_Click(object sender, EventArgs e)
		{
			if (PLC.CurrentID == 0L || this.Dis.AOI.Count == 0)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.AOI);
		}

		private void BAddAltimetry_Click(object sender, EventArgs e)
		{
			if (PLC.CurrentID == 0L)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.Altimetry);
		}

		private void BAddAOICustomAction_Click(object sender, EventArgs e)
		{
			if (PLC.CurrentID == 0L)
			{
				return;
			}
			this.InsertStep(DispensingArcEx.DJ_Type.AOICustomAction);
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose, not from the finalizer path.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
