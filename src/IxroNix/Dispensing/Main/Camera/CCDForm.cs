/*
 * A modal dialog that shows a camera image with a draggable crosshair point and lets the user set
 * an X/Y pixel offset and a C value relative to the origin (org_x, org_y). The point and the three
 * numeric boxes are kept in step: dragging updates the boxes on mouse up, and editing a box moves
 * the point. The result is left in Pos. Jog buttons bound to PLC addresses move axes, and while
 * one is held a timer recaptures the image every 50 ms. The caller must set the axis, origin,
 * title and camera fields before showing the form, because Load reads them. On close, Axis_Pos
 * receives how far each axis travelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IxroNix.Control.Control;
using IxroNix.Control.Forms;
using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.Data.Main.BaseStructure;
using static IxroNix.Data.PLC;
using IxroNix.YKM;
using Vision;

namespace IxroNix.Dispensing.Main.Camera
{
	using Control = System.Windows.Forms.Control;
	using IxroNix.Dispensing.Properties;

	public class CCDForm : PLCForm
	{
		/// <summary>
		/// Provides the settings window (Cam) and, through cloneobject.visionOperates[CameraNum],
		/// image capture and the scale used to size the minimum-circle square.
		/// </summary>
		public readonly Camera Camera;

		/// <summary>
		/// Offset of the ROI point from the origin: X and Y in pixels plus C. Load resets it to
		/// zero, and every numeric change and every capture tick refreshes it.
		/// </summary>
		public XYCPosition Pos;

		/// <summary>
		/// Axis travel between Load and FormClosed. It is written only while YK_Controler.Enable is
		/// true.
		/// </summary>
		public XYPosition Axis_Pos;

		/// <summary>
		/// Pixel column of the crosshair origin. It also bounds the X offset range set in Load.
		/// </summary>
		public int org_x;

		public int org_y;

		public int A;

		public string Str;

		/// <summary>
		/// Index into visionOperates for capture and scale.
		/// </summary>
		public int CameraNum;

		/// <summary>
		/// Axis index for the X jog buttons. A negative value, the constructor default -1, hides
		/// them and skips position tracking.
		/// </summary>
		public int AxisX;

		public int AxisY;

		/// <summary>
		/// Axis position sampled in Load, used as the baseline on close.
		/// </summary>
		public double AxisX_Pos;

		public double AxisY_Pos;

		/// <summary>
		/// When true, Load swaps the captions and bit types of the two X buttons, and FormClosed
		/// reverses the sign of the travel.
		/// </summary>
		public bool AxisX_Negate;

		public bool AxisY_Negate;

		/// <summary>
		/// When above zero, a yellow square MinCircleSize*1000/scale pixels wide is drawn at the
		/// point. For example, 0.5 with a scale of 10 gives 50 px.
		/// </summary>
		internal double MinCircleSize;

		/// <summary>
		/// Set on jog mouse down and cleared by releaseTimer. It keeps captureTimer re-arming
		/// itself.
		/// </summary>
		private bool isJogging;

		/// <summary>
		/// When true, Load hides the offset table and relabels the buttons as Retry / Next NG
		/// Product.
		/// </summary>
		public bool IsRetry;

		/// <summary>
		/// True while a drag is translating the ROI. It stops offset_ValueChanged from writing box
		/// values back into the point, including during the sync run on mouse up, which clears the
		/// flag only afterwards.
		/// </summary>
		private bool roiMoved;

		/// <summary>
		/// Makes FormClosed call F_Mainclose only when the settings window was opened from this
		/// form.
		/// </summary>
		private bool cameraSettingsOpened;

		private IContainer components;

		internal TableLayoutPanel mainTable;

		internal Button cancelButton;

		internal ToolStrip toolStrip;

		internal ToolStripButton actualSizeButton;

		internal ToolStripButton zoomToFitButton;

		internal ToolStripButton zoomInButton;

		internal ToolStripButton zoomOutButton;

		internal ToolStripButton adjustButton;

		internal ToolStripButton panButton;

		internal ToolStripSeparator speedSeparator;

		internal ToolStripButton speedButton;

		internal ImageViewer imageViewer;

		internal TableLayoutPanel offsetTable;

		private MyNumericUpDown numericC;

		private MyNumericUpDown numericY;

		internal Label label5;

		internal Label label6;

		internal Label label7;

		internal Label label9;

		internal Label label8;

		private MyNumericUpDown numericX;

		internal Label label1;

		internal Button confirmButton;

		private PLCButton yPositiveButton;

		internal ImageList buttonImages;

		private PLCButton xNegativeButton;

		private PLCButton xPositiveButton;

		private PLCButton yNegativeButton;

		private Timer captureTimer;

		private Timer releaseTimer;

		private ToolStripSeparator cameraSeparator;

		private ToolStripButton cameraSettingsButton;

		/// <summary>
		/// AxisX and AxisY default to -1 so that a caller who sets neither gets no jog buttons.
		/// </summary>
		public CCDForm(Camera Camera)
		{
			AxisX = -1;
			AxisY = -1;
			InitializeComponent();
			this.Camera = Camera;
			IsRetry = false;
			toolStrip.Renderer = new CustomStripRenderer();
		}

		/// <summary>
		/// Travel is current minus baseline, or baseline minus current when negated. For example, a
		/// baseline of 10.0 and a current position of 12.5 gives 2.5, or -2.5 when negated.
		/// </summary>
		private void CCDForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (YK_Controler.Enable)
			{
				if (AxisX >= 0)
				{
					if (AxisX_Negate)
					{
						Axis_Pos.X = AxisX_Pos - YK_Controler.Card.Axis[AxisX].Position;
					}
					else
					{
						Axis_Pos.X = YK_Controler.Card.Axis[AxisX].Position - AxisX_Pos;
					}
				}
				if (AxisY >= 0)
				{
					if (AxisY_Negate)
					{
						Axis_Pos.Y = AxisY_Pos - YK_Controler.Card.Axis[AxisY].Position;
					}
					else
					{
						Axis_Pos.Y = YK_Controler.Card.Axis[AxisY].Position - AxisY_Pos;
					}
				}
			}
			if (cameraSettingsOpened)
			{
				Camera.Cam.F_Mainclose();
				cameraSettingsOpened = false;
			}
		}

		/// <summary>
		/// A null image leaves the viewer unchanged and returns false.
		/// </summary>
		public bool SetImage(Bitmap image)
		{
			if (image != null)
			{
				imageViewer.Image.SetImage(image);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Any exception during setup, such as a zero image width in the aspect calculations, is
		/// shown in a message box and the form closes.
		/// </summary>
		private void CCDForm_Load(object sender, EventArgs e)
		{
			PointContour pointContour = new PointContour();
			if (Base.IsDesignMode)
			{
				return;
			}
			try
			{
				((Control)(object)imageViewer).Size = new Size(((Control)(object)imageViewer).Width, ((Control)(object)imageViewer).Width * imageViewer.Image.Height / imageViewer.Image.Width);
				// The form height grows or shrinks with the aspect ratio against a 640x480
				// baseline. A 640x480 image gives 620; a 1280x1024 image gives 620+512-480 = 652.
				base.Size = new Size(base.Width, 620 + (int)((double)imageViewer.Image.Height / (double)imageViewer.Image.Width * 640.0 - 480.0));
				if (YK_Controler.Enable)
				{
					if (AxisX >= 0)
					{
						AxisX_Pos = YK_Controler.Card.Axis[AxisX].Position;
					}
					if (AxisY >= 0)
					{
						AxisY_Pos = YK_Controler.Card.Axis[AxisY].Position;
					}
				}
				if (AxisX >= 0)
				{
					((Control)(object)xPositiveButton).Visible = true;
					((Control)(object)xNegativeButton).Visible = true;
					xPositiveButton.RAddr = AxisX;
					xPositiveButton.WAddr = AxisX;
					xNegativeButton.RAddr = AxisX;
					xNegativeButton.WAddr = AxisX;
					// Negation swaps bit types 10 and 11 and the captions between the two buttons,
					// so each button drives the other direction.
					if (AxisX_Negate)
					{
						((IxroNix.Control.Control.MyButton)xPositiveButton).OffShowText = ("X-");
						((IxroNix.Control.Control.MyButton)xPositiveButton).OnShowText = ("X-");
						xPositiveButton.RType = (Bit_Type)11;
						xPositiveButton.WType = (Bit_Type)11;
						((IxroNix.Control.Control.MyButton)xNegativeButton).OffShowText = ("X+");
						((IxroNix.Control.Control.MyButton)xNegativeButton).OnShowText = ("X+");
						xNegativeButton.RType = (Bit_Type)10;
						xNegativeButton.WType = (Bit_Type)10;
					}
				}
				else
				{
					((Control)(object)xPositiveButton).Visible = false;
					((Control)(object)xNegativeButton).Visible = false;
				}
				if (AxisY >= 0)
				{
					((Control)(object)yPositiveButton).Visible = true;
					((Control)(object)yNegativeButton).Visible = true;
					yPositiveButton.RAddr = AxisY;
					yPositiveButton.WAddr = AxisY;
					yNegativeButton.RAddr = AxisY;
					yNegativeButton.WAddr = AxisY;
					if (AxisY_Negate)
					{
						((IxroNix.Control.Control.MyButton)yPositiveButton).OffShowText = ("Y-");
						((IxroNix.Control.Control.MyButton)yPositiveButton).OnShowText = ("Y-");
						yPositiveButton.RType = (Bit_Type)11;
						yPositiveButton.WType = (Bit_Type)11;
						((IxroNix.Control.Control.MyButton)yNegativeButton).OffShowText = ("Y+");
						((IxroNix.Control.Control.MyButton)yNegativeButton).OnShowText = ("Y+");
						yNegativeButton.RType = (Bit_Type)10;
						yNegativeButton.WType = (Bit_Type)10;
					}
				}
				else
				{
					((Control)(object)yPositiveButton).Visible = false;
					((Control)(object)yNegativeButton).Visible = false;
				}
				// Retry mode hides the offset editors, so only Retry / Next is offered.
				offsetTable.Visible = !this.IsRetry;
				speedButton.Visible = AxisX >= 0 || AxisY >= 0;
				// The separator follows speedButton's Available, so both hide together when no
				// axis is configured.
				speedSeparator.Visible = speedButton.Available;
				if (speedButton.Available)
				{
					if (Language.IsDefaultCulture)
					{
						if (YK_Axis.JOG_Fast_Flag)
						{
							speedButton.Text = ("快速");
						}
						else
						{
							speedButton.Text = ("慢速");
						}
					}
					else if (YK_Axis.JOG_Fast_Flag)
					{
						speedButton.Text = ("FastMode");
					}
					else
					{
						speedButton.Text = ("SlowMode");
					}
				}
				if (Language.IsDefaultCulture)
				{
					if (this.IsRetry)
					{
						confirmButton.Text = ("重试");
						cancelButton.Text = ("下一NG产品");
					}
					else
					{
						confirmButton.Text = ("确定");
						cancelButton.Text = ("关闭");
					}
				}
				else if (this.IsRetry)
				{
					confirmButton.Text = ("Retry");
					cancelButton.Text = ("Next NG Product");
				}
				else
				{
					confirmButton.Text = ("Confirm");
					cancelButton.Text = ("Close");
				}
				this.Text = Str;
				imageViewer.ActiveTool = ImageViewer.ViewerTools.Roi_Rotation;
				adjustButton.Checked = true;
				panButton.Checked = false;
				// These ranges keep origin + offset inside the image. For example, with a width of
				// 640 and org_x of 320, X runs from -320 to 319, which is pixel 0 to 639.
				numericX.Maximum = imageViewer.Image.Width - org_x - 1;
				numericX.Minimum = -org_x;
				numericY.Maximum = imageViewer.Image.Height - org_y - 1;
				numericY.Minimum = -org_y;
				pointContour.X = org_x;
				pointContour.Y = org_y;
				pointContour.C = 0f;
				// The crosshair at the origin becomes the only ROI, and it is what the user drags.
				pointContour.symbol = PointContour.PointSymbolType.Crosshair;
				Pos.X = 0.0;
				Pos.Y = 0.0;
				Pos.C = 0.0;
				numericX.Value = decimal.Zero;
				numericY.Value = decimal.Zero;
				numericC.Value = decimal.Zero;
				imageViewer.Image.Overlays.Default.Clear();
				// Yellow reference lines cross the full image through the origin and stay fixed
				// while the point moves.
				imageViewer.Image.Overlays.Default.AddLine(new LineContour(new PointContour(0f, pointContour.Y, PointContour.PointSymbolType.Diamond), new PointContour(imageViewer.Image.Width, pointContour.Y, PointContour.PointSymbolType.Diamond)), Module1.Rgb32Value.YellowColor);
				imageViewer.Image.Overlays.Default.AddLine(new LineContour(new PointContour(pointContour.X, 0f, PointContour.PointSymbolType.Diamond), new PointContour(pointContour.X, imageViewer.Image.Height, PointContour.PointSymbolType.Diamond)), Module1.Rgb32Value.YellowColor);
				imageViewer.Image.Overlays["最小圆检测"].Clear();
				if (MinCircleSize > 0.0)
				{
					imageViewer.Image.Overlays["最小圆检测"].AddRectangle(new RectangleContour(new PointContour(pointContour.X, pointContour.Y, PointContour.PointSymbolType.Diamond), (float)(MinCircleSize * 1000.0 / Camera.cloneobject.visionOperates[CameraNum].GetScale()), (float)(MinCircleSize * 1000.0 / Camera.cloneobject.visionOperates[CameraNum].GetScale())), Module1.Rgb32Value.YellowColor);
				}
				imageViewer.Roi.Clear();
				imageViewer.Roi.Add(pointContour);
				// Centers the dialog on the primary screen's working area, shifted 20 px up and
				// left.
				int height = Screen.PrimaryScreen.WorkingArea.Height;
				int width = Screen.PrimaryScreen.WorkingArea.Width;
				base.Location = new Point(width / 2 - base.Width / 2 - 20, height / 2 - base.Height / 2 - 20);
				imageViewer.ZoomToFit = true;
			}
			catch (Exception value)
			{
				MessageBox.Show(string.Concat(value));
				Close();
			}
		}

		private void confirmButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Button.OnClick applies the designer's Cancel result before raising Click, so this
		/// handler leaves the form with No.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// Syncs the boxes once per drag instead of on every translation event.
		/// </summary>
		private void imageViewer_ImageMouseUp(object sender, MouseEventArgs e)
		{
			if (roiMoved)
			{
				UpdateOffsetsFromRoi();
				roiMoved = false;
			}
		}

		/// <summary>
		/// Only translation marks a move. Other ROI changes do not trigger the mouse-up sync.
		/// </summary>
		private void imageViewer_RoiChanged(object sender, Contour.ContoursChangedAction action)
		{
			if (imageViewer.Roi.Count > 0 && action == Contour.ContoursChangedAction.Translating)
			{
				roiMoved = true;
			}
		}

		/// <summary>
		/// The equality checks skip writes that would not change the point. Pos is refreshed even
		/// when no point exists or a drag is in progress.
		/// </summary>
		private void offset_ValueChanged(object sender, EventArgs e)
		{
			if (imageViewer.Roi.Item.Count > 0 && !roiMoved)
			{
				PointContour pointContour = imageViewer.Roi.Item[0].Shape as PointContour;
				if (pointContour != null)
				{
					if (pointContour.X - org_x != (float)numericX.Value)
					{
						pointContour.X = (float)(numericX.Value + org_x);
					}
					if (pointContour.Y - org_y != (float)numericY.Value)
					{
						pointContour.Y = (float)(numericY.Value + org_y);
					}
					if (pointContour.C != (float)numericC.Value)
					{
						pointContour.C = (float)numericC.Value;
					}
					imageViewer.Image.Overlays["最小圆检测"].Clear();
					if (MinCircleSize > 0.0)
					{
						imageViewer.Image.Overlays["最小圆检测"].AddRectangle(new RectangleContour(new PointContour(pointContour.X, pointContour.Y, PointContour.PointSymbolType.Diamond), (float)(MinCircleSize * 1000.0 / Camera.cloneobject.visionOperates[CameraNum].GetScale()), (float)(MinCircleSize * 1000.0 / Camera.cloneobject.visionOperates[CameraNum].GetScale())), Module1.Rgb32Value.YellowColor);
					}
					imageViewer.OnRefreshImage();
				}
			}
			Pos.X = (double)numericX.Value;
			Pos.Y = (double)numericY.Value;
			Pos.C = (double)numericC.Value;
		}

		/// <summary>
		/// Converts the point back to offsets and clamps them to the box ranges. For example, with
		/// org_x 320 and a maximum of 319, a point dropped at x=700 gives 380, which becomes 319.
		/// </summary>
		private void UpdateOffsetsFromRoi()
		{
			if (imageViewer.Roi.Item.Count <= 0 || !(imageViewer.Roi.Item[0].Shape is PointContour))
			{
				return;
			}
			PointContour pointContour = (PointContour)imageViewer.Roi.Item[0].Shape;
			float num = pointContour.X - (float)org_x;
			float num2 = pointContour.Y - (float)org_y;
			if (num > (float)numericX.Maximum)
			{
				numericX.Value = numericX.Maximum;
			}
			else if (num < (float)numericX.Minimum)
			{
				numericX.Value = numericX.Minimum;
			}
			else if (numericX.Value != (decimal)num)
			{
				numericX.Value = (decimal)num;
			}
			if (num2 > (float)numericY.Maximum)
			{
				numericY.Value = numericY.Maximum;
			}
			else if (num2 < (float)numericY.Minimum)
			{
				numericY.Value = numericY.Minimum;
			}
			else if (numericY.Value != (decimal)num2)
			{
				numericY.Value = (decimal)num2;
			}
		}

		private void imageViewer_ImageZoomed(object sender, double zoom)
		{
			zoomToFitButton.Checked = imageViewer.ZoomToFit;
			// Actual size is shown as checked only at exactly 1.0.
			if (imageViewer.Zoom == 1.0)
			{
				actualSizeButton.Checked = true;
			}
			else
			{
				actualSizeButton.Checked = false;
			}
		}

		private void zoomInButton_Click(object sender, EventArgs e)
		{
			// The steps are not inverses: zooming in then out leaves 1.1*0.9 = 0.99 of the start.
			imageViewer.Zoom *= 1.1;
		}

		private void zoomOutButton_Click(object sender, EventArgs e)
		{
			imageViewer.Zoom *= 0.9;
		}

		private void zoomToFitButton_Click(object sender, EventArgs e)
		{
			imageViewer.ZoomToFit = true;
		}

		private void actualSizeButton_Click(object sender, EventArgs e)
		{
			imageViewer.Zoom = 1.0;
		}

		private void adjustButton_Click(object sender, EventArgs e)
		{
			imageViewer.ActiveTool = ImageViewer.ViewerTools.Roi_Rotation;
			adjustButton.Checked = true;
			panButton.Checked = false;
		}

		private void panButton_Click(object sender, EventArgs e)
		{
			imageViewer.ActiveTool = ImageViewer.ViewerTools.Pan;
			adjustButton.Checked = false;
			panButton.Checked = true;
		}

		/// <summary>
		/// A right click switches to panning and a middle click back to ROI adjusting, mirroring
		/// the toolbar buttons.
		/// </summary>
		private void imageViewer_ImageMouseDown(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
			case MouseButtons.Right:
				imageViewer.ActiveTool = ImageViewer.ViewerTools.Pan;
				panButton.Checked = true;
				adjustButton.Checked = false;
				break;
			case MouseButtons.Middle:
				imageViewer.ActiveTool = ImageViewer.ViewerTools.Roi_Rotation;
				adjustButton.Checked = true;
				panButton.Checked = false;
				break;
			}
		}

		/// <summary>
		/// Starts the live-capture loop. The PLC buttons themselves perform the motion.
		/// </summary>
		private void jogButton_MouseDown(object sender, MouseEventArgs e)
		{
			isJogging = true;
			captureTimer.Start();
		}

		/// <summary>
		/// isJogging is cleared on releaseTimer's first tick, not immediately. Capture continues
		/// for that interval, the default 100 ms because the designer sets none, so the final
		/// position is captured.
		/// </summary>
		private void jogButton_MouseUp(object sender, MouseEventArgs e)
		{
			releaseTimer.Start();
		}

		/// <summary>
		/// The timer is stopped before capturing so a slow capture cannot overlap the next tick. It
		/// is re-armed only while jogging.
		/// </summary>
		private void captureTimer_Tick(object sender, EventArgs e)
		{
			Bitmap image = null;
			captureTimer.Stop();
			Camera.cloneobject.visionOperates[CameraNum].CaptureImage(ref image);
			imageViewer.Image.SetImage(image);
			Pos.X = (double)numericX.Value;
			Pos.Y = (double)numericY.Value;
			Pos.C = (double)numericC.Value;
			if (isJogging)
			{
				captureTimer.Start();
			}
		}

		private void releaseTimer_Tick(object sender, EventArgs e)
		{
			releaseTimer.Stop();
			isJogging = false;
		}

		/// <summary>
		/// JOG_Fast_Flag is a static flag on YK_Axis, so the toggle is not limited to this form.
		/// </summary>
		private void speedButton_Click(object sender, EventArgs e)
		{
			YK_Axis.JOG_Fast_Flag = !YK_Axis.JOG_Fast_Flag;
			if (Language.IsDefaultCulture)
			{
				if (YK_Axis.JOG_Fast_Flag)
				{
					speedButton.Text = ("快速");
				}
				else
				{
					speedButton.Text = ("慢速");
				}
			}
			else if (YK_Axis.JOG_Fast_Flag)
			{
				speedButton.Text = ("FastMode");
			}
			else
			{
				speedButton.Text = ("SlowMode");
			}
		}

		private void cameraSettingsButton_Click(object sender, EventArgs e)
		{
			// Recorded so FormClosed closes this window along with the form.
			Camera.Cam.OpenUImain();
			cameraSettingsOpened = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. C is limited to ±180 in 0.01 steps, while the X/Y limits set here are
		/// replaced in Load. Captions assigned here are overwritten by Load.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new HiddenResourceManager(typeof(CCDForm));
			mainTable = new TableLayoutPanel();
			yPositiveButton = new PLCButton();
			buttonImages = new ImageList(components);
			cancelButton = new Button();
			toolStrip = new ToolStrip();
			actualSizeButton = new ToolStripButton();
			zoomToFitButton = new ToolStripButton();
			zoomInButton = new ToolStripButton();
			zoomOutButton = new ToolStripButton();
			adjustButton = new ToolStripButton();
			panButton = new ToolStripButton();
			speedSeparator = new ToolStripSeparator();
			speedButton = new ToolStripButton();
			cameraSeparator = new ToolStripSeparator();
			cameraSettingsButton = new ToolStripButton();
			imageViewer = new ImageViewer();
			offsetTable = new TableLayoutPanel();
			numericC = new MyNumericUpDown();
			numericY = new MyNumericUpDown();
			label5 = new Label();
			label6 = new Label();
			label7 = new Label();
			label9 = new Label();
			label8 = new Label();
			numericX = new MyNumericUpDown();
			label1 = new Label();
			confirmButton = new Button();
			xNegativeButton = new PLCButton();
			xPositiveButton = new PLCButton();
			yNegativeButton = new PLCButton();
			captureTimer = new Timer(components);
			releaseTimer = new Timer(components);
			mainTable.SuspendLayout();
			toolStrip.SuspendLayout();
			offsetTable.SuspendLayout();
			numericC.BeginInit();
			numericY.BeginInit();
			numericX.BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(mainTable, "主表格");
			mainTable.Controls.Add(yPositiveButton, 2, 2);
			mainTable.Controls.Add(cancelButton, 4, 3);
			mainTable.Controls.Add(toolStrip, 0, 0);
			mainTable.Controls.Add(imageViewer, 0, 1);
			mainTable.Controls.Add(offsetTable, 0, 2);
			mainTable.Controls.Add(confirmButton, 4, 2);
			mainTable.Controls.Add(xNegativeButton, 1, 2);
			mainTable.Controls.Add(xPositiveButton, 3, 2);
			mainTable.Controls.Add(yNegativeButton, 2, 3);
			mainTable.Name = "主表格";
			yPositiveButton.Affirm = false;
			componentResourceManager.ApplyResources(yPositiveButton, "Y正向按钮");
			((IxroNix.Control.Control.MyButton)yPositiveButton).AutoCheck = false;
			((ButtonBase)yPositiveButton).AutoEllipsis = true;
			((Control)(object)yPositiveButton).BackColor = Color.FromArgb(40, 40, 40);
			((IxroNix.Control.Control.MyButton)yPositiveButton).Checked = false;
			((IxroNix.Control.Control.MyButton)yPositiveButton).CheckedProminent = false;
			((IxroNix.Control.Control.MyButton)yPositiveButton).CheckedTextDifferent = true;
			((IxroNix.Control.Control.MyButton)yPositiveButton).ColorTheme = IxroNix.Control.Control.MyButton.ColorThemeEnum.Black;
			((IxroNix.Control.Control.MyButton)yPositiveButton).CustomForeColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)yPositiveButton).Door = false;
			((IxroNix.Control.Control.MyButton)yPositiveButton).EEnabled = true;
			((ButtonBase)yPositiveButton).FlatAppearance.MouseDownBackColor = Color.FromArgb(60, 60, 60);
			((ButtonBase)yPositiveButton).FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 60, 60);
			((Control)(object)yPositiveButton).ForeColor = Color.White;
			((IxroNix.Control.Control.MyButton)yPositiveButton).Home = false;
			((IxroNix.Control.Control.MyButton)yPositiveButton).ImageKeyNum = 0;
			((ButtonBase)yPositiveButton).ImageList = buttonImages;
			((IxroNix.Control.Control.MyButton)yPositiveButton).LogName = "CCD按钮";
			((IxroNix.Control.Control.MyButton)yPositiveButton).Man = false;
			((Control)(object)yPositiveButton).Name = "Y正向按钮";
			((IxroNix.Control.Control.MyButton)yPositiveButton).OffColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)yPositiveButton).OnColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)yPositiveButton).PressDownTime = 0u;
			((IxroNix.Control.Control.MyButton)yPositiveButton).ProgramNum = 0;
			yPositiveButton.RAddr = 0.0;
			yPositiveButton.Reverse = false;
			yPositiveButton.RType = (Bit_Type)10;
			yPositiveButton.SetType = (Base.SetType)3;
			((IxroNix.Control.Control.MyButton)yPositiveButton).StickAlign = ContentAlignment.BottomCenter;
			((IxroNix.Control.Control.MyButton)yPositiveButton).StickDistance = 1;
			((IxroNix.Control.Control.MyButton)yPositiveButton).StickHeight = 1;
			((Control)(object)yPositiveButton).TabStop = false;
			((IxroNix.Control.Control.MyButton)yPositiveButton).UnitNum = 0;
			((IxroNix.Control.Control.MyButton)yPositiveButton).UserClass = UserClass.Initial;
			((ButtonBase)yPositiveButton).UseVisualStyleBackColor = false;
			yPositiveButton.WAddr = 0.0;
			yPositiveButton.WriteEnabled = true;
			yPositiveButton.WType = (Bit_Type)10;
			((Control)(object)yPositiveButton).MouseDown += jogButton_MouseDown;
			((Control)(object)yPositiveButton).MouseUp += jogButton_MouseUp;
			buttonImages.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("按钮标图.ImageStream");
			buttonImages.TransparentColor = Color.White;
			buttonImages.Images.SetKeyName(0, "按钮典 (1).bmp");
			buttonImages.Images.SetKeyName(1, "按钮典 (2).bmp");
			buttonImages.Images.SetKeyName(2, "按钮典 (3).bmp");
			buttonImages.Images.SetKeyName(3, "按钮典 (4).bmp");
			buttonImages.Images.SetKeyName(4, "按钮典 (5).bmp");
			buttonImages.Images.SetKeyName(5, "按钮典 (6).bmp");
			buttonImages.Images.SetKeyName(6, "按钮典 (7).bmp");
			buttonImages.Images.SetKeyName(7, "按钮典 (8).bmp");
			buttonImages.Images.SetKeyName(8, "按钮典 (9).bmp");
			buttonImages.Images.SetKeyName(9, "按钮典 (10).bmp");
			buttonImages.Images.SetKeyName(10, "按钮典 (11).bmp");
			buttonImages.Images.SetKeyName(11, "按钮典 (12).bmp");
			buttonImages.Images.SetKeyName(12, "按钮典 (13).bmp");
			buttonImages.Images.SetKeyName(13, "按钮典 (14).bmp");
			buttonImages.Images.SetKeyName(14, "按钮典 (15).bmp");
			buttonImages.Images.SetKeyName(15, "按钮典 (16).bmp");
			buttonImages.Images.SetKeyName(16, "按钮典 (17).bmp");
			buttonImages.Images.SetKeyName(17, "按钮典 (18).bmp");
			componentResourceManager.ApplyResources(cancelButton, "取消");
			cancelButton.BackColor = Color.FromArgb(40, 40, 40);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Name = "取消";
			cancelButton.UseVisualStyleBackColor = false;
			cancelButton.Click += cancelButton_Click;
			toolStrip.BackColor = Color.DimGray;
			mainTable.SetColumnSpan(toolStrip, 5);
			componentResourceManager.ApplyResources(toolStrip, "工具栏");
			toolStrip.Items.AddRange(new ToolStripItem[10] { actualSizeButton, zoomToFitButton, zoomInButton, zoomOutButton, adjustButton, panButton, speedSeparator, speedButton, cameraSeparator, cameraSettingsButton });
			toolStrip.Name = "工具栏";
			toolStrip.RenderMode = ToolStripRenderMode.System;
			componentResourceManager.ApplyResources(actualSizeButton, "实际缩放");
			actualSizeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			actualSizeButton.Image = Resources.放大镜1;
			actualSizeButton.Name = "实际缩放";
			actualSizeButton.Click += actualSizeButton_Click;
			zoomToFitButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			zoomToFitButton.Image = Resources.自适应;
			componentResourceManager.ApplyResources(zoomToFitButton, "缩放至min图片");
			zoomToFitButton.Name = "缩放至min图片";
			zoomToFitButton.Click += zoomToFitButton_Click;
			zoomInButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			zoomInButton.Image = Resources.放大;
			componentResourceManager.ApplyResources(zoomInButton, "缩小Toolbtn");
			zoomInButton.Name = "缩小Toolbtn";
			zoomInButton.Click += zoomInButton_Click;
			zoomOutButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			zoomOutButton.Image = Resources.缩小;
			componentResourceManager.ApplyResources(zoomOutButton, "放大Toolbtn");
			zoomOutButton.Name = "放大Toolbtn";
			zoomOutButton.Click += zoomOutButton_Click;
			adjustButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			adjustButton.Image = Resources.选择框;
			componentResourceManager.ApplyResources(adjustButton, "调整按钮");
			adjustButton.Name = "调整按钮";
			adjustButton.Click += adjustButton_Click;
			panButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			panButton.Image = Resources.抓手;
			componentResourceManager.ApplyResources(panButton, "平移按钮");
			panButton.Name = "平移按钮";
			panButton.Click += panButton_Click;
			componentResourceManager.ApplyResources(speedSeparator, "采集分隔符");
			speedSeparator.Name = "采集分隔符";
			componentResourceManager.ApplyResources(cameraSeparator, "采集分隔符");
			cameraSeparator.Name = "采集分隔符";
			speedButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			componentResourceManager.ApplyResources(speedButton, "切换快慢按钮");
			speedButton.Name = "切换快慢按钮";
			speedButton.Click += speedButton_Click;

			cameraSettingsButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
			componentResourceManager.ApplyResources(cameraSettingsButton, "相机设置按钮");
			cameraSettingsButton.Name = "相机设置按钮";
			cameraSettingsButton.Click += cameraSettingsButton_Click;
			imageViewer.ActiveTool = ImageViewer.ViewerTools.None;
			componentResourceManager.ApplyResources(imageViewer, "图像可视化");
			((Control)(object)imageViewer).BackColor = SystemColors.WindowFrame;
			((UserControl)(object)imageViewer).BorderStyle = BorderStyle.FixedSingle;
			mainTable.SetColumnSpan(imageViewer, 5);
			imageViewer.LimitMinZoom = true;
			((Control)(object)imageViewer).Name = "图像可视化";
			imageViewer.OverlayAutoDel = false;
			imageViewer.ShowImageInfo = false;
			imageViewer.Zoom = 1.0;
			imageViewer.ZoomToFit = true;
			imageViewer.RoiChanged += imageViewer_RoiChanged;
			imageViewer.ImageZoomed += imageViewer_ImageZoomed;
			imageViewer.ImageMouseDown += imageViewer_ImageMouseDown;
			imageViewer.ImageMouseUp += imageViewer_ImageMouseUp;
			componentResourceManager.ApplyResources(offsetTable, "tableLayoutPanel1");
			offsetTable.Controls.Add(numericC, 1, 2);
			offsetTable.Controls.Add(numericY, 1, 1);
			offsetTable.Controls.Add(label5, 0, 0);
			offsetTable.Controls.Add(label6, 0, 1);
			offsetTable.Controls.Add(label7, 0, 2);
			offsetTable.Controls.Add(label9, 2, 2);
			offsetTable.Controls.Add(label8, 2, 0);
			offsetTable.Controls.Add(numericX, 1, 0);
			offsetTable.Controls.Add(label1, 2, 1);
			offsetTable.Name = "tableLayoutPanel1";
			mainTable.SetRowSpan(offsetTable, 2);
			componentResourceManager.ApplyResources(numericC, "C偏移值");
			((Control)(object)numericC).BackColor = Color.DodgerBlue;
			numericC.ClickEdit = true;
			numericC.DecimalPlaces = 2;
			numericC.Door = false;
			numericC.EEnabled = true;
			((Control)(object)numericC).ForeColor = Color.White;
			numericC.Home = false;
			numericC.Increment = new decimal(new int[4] { 1, 0, 0, 131072 });
			numericC.Man = false;
			numericC.MaxDifferent = 0.0;
			numericC.Maximum = new decimal(new int[4] { 180, 0, 0, 0 });
			numericC.Minimum = new decimal(new int[4] { 180, 0, 0, int.MinValue });
			((Control)(object)numericC).Name = "C偏移值";
			numericC.ProgramNum = 0;
			((Control)(object)numericC).TabStop = false;
			numericC.UnitNum = 0;
			numericC.UserClass = UserClass.System;
			numericC.ValueChanged += offset_ValueChanged;
			componentResourceManager.ApplyResources(numericY, "Y偏移值");
			((Control)(object)numericY).BackColor = Color.DodgerBlue;
			numericY.ClickEdit = true;
			numericY.Door = false;
			numericY.EEnabled = true;
			((Control)(object)numericY).ForeColor = Color.White;
			numericY.Home = false;
			numericY.Man = false;
			numericY.MaxDifferent = 0.0;
			numericY.Maximum = new decimal(new int[4] { 1410065407, 2, 0, 0 });
			numericY.Minimum = new decimal(new int[4] { 1410065407, 2, 0, int.MinValue });
			((Control)(object)numericY).Name = "Y偏移值";
			numericY.ProgramNum = 0;
			((Control)(object)numericY).TabStop = false;
			numericY.UnitNum = 0;
			numericY.UserClass = UserClass.System;
			numericY.ValueChanged += offset_ValueChanged;
			componentResourceManager.ApplyResources(label5, "label5");
			label5.Name = "label5";
			componentResourceManager.ApplyResources(label6, "label6");
			label6.Name = "label6";
			componentResourceManager.ApplyResources(label7, "label7");
			label7.Name = "label7";
			componentResourceManager.ApplyResources(label9, "label9");
			label9.Name = "label9";
			componentResourceManager.ApplyResources(label8, "label8");
			label8.Name = "label8";
			componentResourceManager.ApplyResources(numericX, "X偏移值");
			((Control)(object)numericX).BackColor = Color.DodgerBlue;
			numericX.ClickEdit = true;
			numericX.Door = false;
			numericX.EEnabled = true;
			((Control)(object)numericX).ForeColor = Color.White;
			numericX.Home = false;
			numericX.Man = false;
			numericX.MaxDifferent = 0.0;
			numericX.Maximum = new decimal(new int[4] { 1410065407, 2, 0, 0 });
			numericX.Minimum = new decimal(new int[4] { 1410065407, 2, 0, int.MinValue });
			((Control)(object)numericX).Name = "X偏移值";
			numericX.ProgramNum = 0;
			((Control)(object)numericX).TabStop = false;
			numericX.UnitNum = 0;
			numericX.UserClass = UserClass.System;
			numericX.ValueChanged += offset_ValueChanged;
			componentResourceManager.ApplyResources(label1, "label1");
			label1.Name = "label1";
			componentResourceManager.ApplyResources(confirmButton, "确认坐标偏移值");
			confirmButton.BackColor = Color.FromArgb(40, 40, 40);
			confirmButton.Name = "确认坐标偏移值";
			confirmButton.UseVisualStyleBackColor = false;
			confirmButton.Click += confirmButton_Click;
			xNegativeButton.Affirm = false;
			componentResourceManager.ApplyResources(xNegativeButton, "X负向按钮");
			((IxroNix.Control.Control.MyButton)xNegativeButton).AutoCheck = false;
			((ButtonBase)xNegativeButton).AutoEllipsis = true;
			((Control)(object)xNegativeButton).BackColor = Color.FromArgb(40, 40, 40);
			((IxroNix.Control.Control.MyButton)xNegativeButton).Checked = false;
			((IxroNix.Control.Control.MyButton)xNegativeButton).CheckedProminent = false;
			((IxroNix.Control.Control.MyButton)xNegativeButton).CheckedTextDifferent = true;
			((IxroNix.Control.Control.MyButton)xNegativeButton).ColorTheme = IxroNix.Control.Control.MyButton.ColorThemeEnum.Black;
			((IxroNix.Control.Control.MyButton)xNegativeButton).CustomForeColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)xNegativeButton).Door = false;
			((IxroNix.Control.Control.MyButton)xNegativeButton).EEnabled = true;
			((ButtonBase)xNegativeButton).FlatAppearance.MouseDownBackColor = Color.FromArgb(60, 60, 60);
			((ButtonBase)xNegativeButton).FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 60, 60);
			((Control)(object)xNegativeButton).ForeColor = Color.White;
			((IxroNix.Control.Control.MyButton)xNegativeButton).Home = false;
			((IxroNix.Control.Control.MyButton)xNegativeButton).ImageKeyNum = 4;
			((ButtonBase)xNegativeButton).ImageList = buttonImages;
			((IxroNix.Control.Control.MyButton)xNegativeButton).LogName = "CCD按钮";
			((IxroNix.Control.Control.MyButton)xNegativeButton).Man = false;
			((Control)(object)xNegativeButton).Name = "X负向按钮";
			((IxroNix.Control.Control.MyButton)xNegativeButton).OffColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)xNegativeButton).OnColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)xNegativeButton).PressDownTime = 0u;
			((IxroNix.Control.Control.MyButton)xNegativeButton).ProgramNum = 0;
			xNegativeButton.RAddr = 0.0;
			xNegativeButton.Reverse = false;
			mainTable.SetRowSpan(xNegativeButton, 2);
			xNegativeButton.RType = (Bit_Type)11;
			xNegativeButton.SetType = (Base.SetType)3;
			((IxroNix.Control.Control.MyButton)xNegativeButton).StickAlign = ContentAlignment.BottomCenter;
			((IxroNix.Control.Control.MyButton)xNegativeButton).StickDistance = 1;
			((IxroNix.Control.Control.MyButton)xNegativeButton).StickHeight = 1;
			((Control)(object)xNegativeButton).TabStop = false;
			((IxroNix.Control.Control.MyButton)xNegativeButton).UnitNum = 0;
			((IxroNix.Control.Control.MyButton)xNegativeButton).UserClass = UserClass.Initial;
			((ButtonBase)xNegativeButton).UseVisualStyleBackColor = false;
			xNegativeButton.WAddr = 0.0;
			xNegativeButton.WriteEnabled = true;
			xNegativeButton.WType = (Bit_Type)11;
			((Control)(object)xNegativeButton).MouseDown += jogButton_MouseDown;
			((Control)(object)xNegativeButton).MouseUp += jogButton_MouseUp;
			xPositiveButton.Affirm = false;
			componentResourceManager.ApplyResources(xPositiveButton, "X正向按钮");
			((IxroNix.Control.Control.MyButton)xPositiveButton).AutoCheck = false;
			((ButtonBase)xPositiveButton).AutoEllipsis = true;
			((Control)(object)xPositiveButton).BackColor = Color.FromArgb(40, 40, 40);
			((IxroNix.Control.Control.MyButton)xPositiveButton).Checked = false;
			((IxroNix.Control.Control.MyButton)xPositiveButton).CheckedProminent = false;
			((IxroNix.Control.Control.MyButton)xPositiveButton).CheckedTextDifferent = true;
			((IxroNix.Control.Control.MyButton)xPositiveButton).ColorTheme = IxroNix.Control.Control.MyButton.ColorThemeEnum.Black;
			((IxroNix.Control.Control.MyButton)xPositiveButton).CustomForeColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)xPositiveButton).Door = false;
			((IxroNix.Control.Control.MyButton)xPositiveButton).EEnabled = true;
			((ButtonBase)xPositiveButton).FlatAppearance.MouseDownBackColor = Color.FromArgb(60, 60, 60);
			((ButtonBase)xPositiveButton).FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 60, 60);
			((Control)(object)xPositiveButton).ForeColor = Color.White;
			((IxroNix.Control.Control.MyButton)xPositiveButton).Home = false;
			((IxroNix.Control.Control.MyButton)xPositiveButton).ImageKeyNum = 6;
			((ButtonBase)xPositiveButton).ImageList = buttonImages;
			((IxroNix.Control.Control.MyButton)xPositiveButton).LogName = "CCD按钮";
			((IxroNix.Control.Control.MyButton)xPositiveButton).Man = false;
			((Control)(object)xPositiveButton).Name = "X正向按钮";
			((IxroNix.Control.Control.MyButton)xPositiveButton).OffColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)xPositiveButton).OnColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)xPositiveButton).PressDownTime = 0u;
			((IxroNix.Control.Control.MyButton)xPositiveButton).ProgramNum = 0;
			xPositiveButton.RAddr = 0.0;
			xPositiveButton.Reverse = false;
			mainTable.SetRowSpan(xPositiveButton, 2);
			xPositiveButton.RType = (Bit_Type)10;
			xPositiveButton.SetType = (Base.SetType)3;
			((IxroNix.Control.Control.MyButton)xPositiveButton).StickAlign = ContentAlignment.BottomCenter;
			((IxroNix.Control.Control.MyButton)xPositiveButton).StickDistance = 1;
			((IxroNix.Control.Control.MyButton)xPositiveButton).StickHeight = 1;
			((Control)(object)xPositiveButton).TabStop = false;
			((IxroNix.Control.Control.MyButton)xPositiveButton).UnitNum = 0;
			((IxroNix.Control.Control.MyButton)xPositiveButton).UserClass = UserClass.Initial;
			((ButtonBase)xPositiveButton).UseVisualStyleBackColor = false;
			xPositiveButton.WAddr = 0.0;
			xPositiveButton.WriteEnabled = true;
			xPositiveButton.WType = (Bit_Type)10;
			((Control)(object)xPositiveButton).MouseDown += jogButton_MouseDown;
			((Control)(object)xPositiveButton).MouseUp += jogButton_MouseUp;
			yNegativeButton.Affirm = false;
			componentResourceManager.ApplyResources(yNegativeButton, "Y负向按钮");
			((IxroNix.Control.Control.MyButton)yNegativeButton).AutoCheck = false;
			((ButtonBase)yNegativeButton).AutoEllipsis = true;
			((Control)(object)yNegativeButton).BackColor = Color.FromArgb(40, 40, 40);
			((IxroNix.Control.Control.MyButton)yNegativeButton).Checked = false;
			((IxroNix.Control.Control.MyButton)yNegativeButton).CheckedProminent = false;
			((IxroNix.Control.Control.MyButton)yNegativeButton).CheckedTextDifferent = true;
			((IxroNix.Control.Control.MyButton)yNegativeButton).ColorTheme = IxroNix.Control.Control.MyButton.ColorThemeEnum.Black;
			((IxroNix.Control.Control.MyButton)yNegativeButton).CustomForeColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)yNegativeButton).Door = false;
			((IxroNix.Control.Control.MyButton)yNegativeButton).EEnabled = true;
			((ButtonBase)yNegativeButton).FlatAppearance.MouseDownBackColor = Color.FromArgb(60, 60, 60);
			((ButtonBase)yNegativeButton).FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 60, 60);
			((Control)(object)yNegativeButton).ForeColor = Color.White;
			((IxroNix.Control.Control.MyButton)yNegativeButton).Home = false;
			((IxroNix.Control.Control.MyButton)yNegativeButton).ImageKeyNum = 2;
			((ButtonBase)yNegativeButton).ImageList = buttonImages;
			((IxroNix.Control.Control.MyButton)yNegativeButton).LogName = "CCD按钮";
			((IxroNix.Control.Control.MyButton)yNegativeButton).Man = false;
			((Control)(object)yNegativeButton).Name = "Y负向按钮";
			((IxroNix.Control.Control.MyButton)yNegativeButton).OffColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)yNegativeButton).OnColor = Color.Empty;
			((IxroNix.Control.Control.MyButton)yNegativeButton).PressDownTime = 0u;
			((IxroNix.Control.Control.MyButton)yNegativeButton).ProgramNum = 0;
			yNegativeButton.RAddr = 0.0;
			yNegativeButton.Reverse = false;
			yNegativeButton.RType = (Bit_Type)11;
			yNegativeButton.SetType = (Base.SetType)3;
			((IxroNix.Control.Control.MyButton)yNegativeButton).StickAlign = ContentAlignment.BottomCenter;
			((IxroNix.Control.Control.MyButton)yNegativeButton).StickDistance = 1;
			((IxroNix.Control.Control.MyButton)yNegativeButton).StickHeight = 1;
			((Control)(object)yNegativeButton).TabStop = false;
			((IxroNix.Control.Control.MyButton)yNegativeButton).UnitNum = 0;
			((IxroNix.Control.Control.MyButton)yNegativeButton).UserClass = UserClass.Initial;
			((ButtonBase)yNegativeButton).UseVisualStyleBackColor = false;
			yNegativeButton.WAddr = 0.0;
			yNegativeButton.WriteEnabled = true;
			yNegativeButton.WType = (Bit_Type)11;
			((Control)(object)yNegativeButton).MouseDown += jogButton_MouseDown;
			((Control)(object)yNegativeButton).MouseUp += jogButton_MouseUp;
			captureTimer.Interval = 50;
			captureTimer.Tick += captureTimer_Tick;
			releaseTimer.Tick += releaseTimer_Tick;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(40, 40, 40);
			base.Controls.Add(mainTable);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.Name = "CCDForm";
			FormClosed += CCDForm_FormClosed;
			Load += CCDForm_Load;
			mainTable.ResumeLayout(false);
			mainTable.PerformLayout();
			toolStrip.ResumeLayout(false);
			toolStrip.PerformLayout();
			offsetTable.ResumeLayout(false);
			offsetTable.PerformLayout();
			numericC.EndInit();
			numericY.EndInit();
			numericX.EndInit();
			ResumeLayout(false);
		}
	}
}
