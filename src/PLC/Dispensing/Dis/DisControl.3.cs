/*
 * Part of a WinForms user control that shows or hides its panels from machine configuration flags
 * and passes camera commands to Camera.Cam. Each Update method recomputes Visible from flags such
 * as IsDoublePanle, IsDoubleY, IsUV and IsUVCylinder, and B-side controls also need IsDoubleY. The
 * camera handlers read c_NdividualImage1.TextStr as a 1-based camera number and subtract one to
 * index visionOperates. LogNameEx walks a control tree and prefixes each logging name.
 */
using PLC.Control.Control;
using PLC.Dispensing.Main.Camera;
using QuintinAvision;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace PLC.Dispensing.Dis
{
	public partial class DisControl : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateDoublePanelControls()
		{
			// B-side controls need both flags, while their A-side counterparts need only
			// IsDoublePanle.
			p基准B2.Visible = IsDoubleY && IsDoublePanle;
			p基准A2.Visible = IsDoublePanle;
			p平台B真空2.Visible = IsDoubleY && IsDoublePanle;
			p平台A真空2.Visible = IsDoublePanle;
			间距AText.Visible = IsDoublePanle;
			间距AText1.Visible = IsDoublePanle;
			L间距A.Visible = IsDoublePanle;

			间距BText.Visible = IsDoublePanle && IsDoubleY;
			间距BText1.Visible = IsDoublePanle && IsDoubleY;
			L间距B.Visible = IsDoublePanle && IsDoubleY;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdatePlatformCylinderControls()
		{
			p平台A升降.Visible = IsPlatformCylinder;
			p平台B升降.Visible = IsPlatformCylinder && IsDoubleY;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateWipeCylinderControls()
		{
			p擦胶气缸.Visible = IsCJCylinder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateFofControls()
		{
			pFOF检测1.Visible = IsFOF;
			pFOF检测2.Visible = IsFOF;
			pFOF启用.Visible = IsFOF;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateUvControls()
		{
			p固化启用.Visible = IsUV;
			// The lift panels also need IsUVCylinder, so with IsUV true and IsUVCylinder false the
			// UV position and UV panels show but both lifts stay hidden.
			p固化A升降.Visible = IsUV && IsUVCylinder;
			p固化A位置.Visible = IsUV;
			pUVA.Visible = IsUV;
			p固化B升降.Visible = IsUV && IsDoubleY && IsUVCylinder;
			p固化B位置.Visible = IsUV && IsDoubleY;
			pUVB.Visible = IsUV && IsDoubleY;
			luv1.Visible = IsUV;
			luv2.Visible = IsUV;
			D固化时间.Visible = IsUV;
			luv3.Visible = IsUV;
			luv4.Visible = IsUV;
			L固化位置A.Visible = IsUV;
			luv5.Visible = IsUV;
			luv6.Visible = IsUV;
			L固化位置B.Visible = IsUV;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateUvCylinderControls()
		{
			// Recomputes only the two lift panels, using the same expressions as UpdateUvControls,
			// and leaves the other UV controls as they are.
			p固化A升降.Visible = IsUV && IsUVCylinder;
			p固化B升降.Visible = IsUV && IsDoubleY && IsUVCylinder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TriggerButton_Click(object sender, EventArgs e)
		{
			// A TextStr of 0 or no selection in yOWTsWY17T does nothing; a TextStr of 2 triggers
			// camera index 1 with the ProjectID of the selected job in curEngine.L_jobList.
			if (!DesignMode && Camera.Cam != null && c_NdividualImage1.TextStr > 0 && yOWTsWY17T.SelectedIndex >= 0)
			{
				Camera.Cam.SetTrigger(c_NdividualImage1.TextStr - 1, Project.Instance.curEngine.L_jobList[yOWTsWY17T.SelectedIndex].ProjectInfo.ProjectID);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CameraEnableButton_Click(object sender, EventArgs e)
		{
			if (!DesignMode && Camera.Cam != null && c_NdividualImage1.TextStr > 0)
			{
				// Flips the selected camera's Cambool, then mirrors the new value into gQgTkufpZs
				// so the checkbox matches the vision state.
				Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool = !Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool;
				gQgTkufpZs.Checked = Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearRoiButton_Click(object sender, EventArgs e)
		{
			if (!DesignMode && Camera.Cam != null)
			{
				Camera.Cam.ClearRoi();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisControl_Load(object sender, EventArgs e)
		{
			// The theme is applied before the DesignMode check, so the designer view also gets it.
			M3cTpNGDOp(PLC.Control.Main.BaseTheme.CurrTheme);
			if (DesignMode)
			{
				tjkT6Qo1Gn();
				return;
			}
			// Clearing first keeps a repeated Load from adding the values twice; the loop adds 21
			// items, from 0 to 20 inclusive.
			U间隔.Items.Clear();
			for (int j = 0; j <= 20; j++)
			{
				U间隔.Items.Add(j);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRedrawRequested(object sender, EventArgs e)
		{
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CameraIndex_Changed(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}
			if (!DesignMode && Camera.Cam != null && c_NdividualImage1.TextStr > 0)
			{
				// Only reads Cambool to sync the checkbox with the newly selected camera and does
				// not change it.
				gQgTkufpZs.Checked = Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LogNameEx(System.Windows.Forms.Control parent, string Name)
		{
			foreach (System.Windows.Forms.Control control in parent.Controls)
			{
				// Containers are recursed into but are not renamed themselves; only leaf controls
				// of the four PLC types get a prefix. For example, Name "Dis" turns LogName
				// "Speed" into "Dis.参数.Speed", and a second call would add the prefix again.
				if (control.HasChildren)
				{
					LogNameEx(control, Name);
					continue;
				}
				if (control is PLCButton pLCButton)
				{
					pLCButton.LogName = Name + ".参数." + pLCButton.LogName;
					continue;
				}
				if (control is PLCNumInput pLCNumInput)
				{
					pLCNumInput.LogName = Name + ".参数." + pLCNumInput.LogName;
					continue;
				}
				if (control is PLCComboBox pLCComboBox)
				{
					pLCComboBox.LogName = Name + ".参数." + pLCComboBox.LogName;
					continue;
				}
				PLCCheckBox pLCCheckBox = control as PLCCheckBox;
				if (pLCCheckBox != null)
				{
					pLCCheckBox.LogName = Name + ".参数." + pLCCheckBox.LogName;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// myhTO99uUH is disposed only on an explicit dispose, while base.Dispose always runs.
			if (disposing && (myhTO99uUH != null))
			{
				myhTO99uUH.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
