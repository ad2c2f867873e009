/*
 * Adds theme-driven icon recoloring, a job selector, a two-tone border painter, and
 * designer-visible PLC option flags to the dispensing control. The enable flags read live from
 * YK_Controler.DisBase.Bit_Base for this control's GroupIndex whenever that controller exists, and
 * otherwise fall back to the cached backing field. Their setters only change the field at design
 * time, then call a matching refresh method to update the control's layout. The axis reversal
 * flags are plain stored values.
 */
using IxroNix.Control.Main;
using IxroNix.YKM;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace IxroNix.Dispensing.Dis
{
	public partial class DisControl : UserControl
	{
		/// <summary>
		/// Recolors every bitmap in both image lists for the current theme: Black passes the bounds
		/// 0 and 20 to Base.InvertColor, White passes 235 and 255. Any other theme leaves the
		/// images untouched.
		/// </summary>
		private void Displaer()
		{
			if (this.ButtonImageList != null)
			{
				switch (IxroNix.Control.Main.BaseTheme.CurrTheme)
				{
				case IxroNix.Control.Main.BaseTheme.ThemeType.Black:
					for (int i2 = 0; i2 < this.ButtonImageList.Images.Count; i2++)
					{
						// The ImageList indexer hands out a copy of the stored image, so the
						// modified bitmap is assigned back at the same index to keep the change.
						Bitmap bitmap2 = (Bitmap)this.ButtonImageList.Images[i2];
						Base.InvertColor(bitmap2, 0, 20);
						this.ButtonImageList.Images[i2] = bitmap2;
					}
					break;
				case IxroNix.Control.Main.BaseTheme.ThemeType.White:
					for (int i2 = 0; i2 < this.ButtonImageList.Images.Count; i2++)
					{
						Bitmap bitmap2 = (Bitmap)this.ButtonImageList.Images[i2];
						Base.InvertColor(bitmap2, 235, byte.MaxValue);
						this.ButtonImageList.Images[i2] = bitmap2;
					}
					break;
				}
			}
			// This early return only skips the camera list; the button list has already been
			// handled above.
			if (this.CamimageList == null)
			{
				return;
			}
			switch (IxroNix.Control.Main.BaseTheme.CurrTheme)
			{
			case IxroNix.Control.Main.BaseTheme.ThemeType.Black:
			{
				for (int i2 = 0; i2 < this.CamimageList.Images.Count; i2++)
				{
					Bitmap bitmap = (Bitmap)this.CamimageList.Images[i2];
					Base.InvertColor(bitmap, 0, 20);
					this.CamimageList.Images[i2] = bitmap;
				}
				break;
			}
			case IxroNix.Control.Main.BaseTheme.ThemeType.White:
			{
				for (int i2 = 0; i2 < this.CamimageList.Images.Count; i2++)
				{
					Bitmap bitmap = (Bitmap)this.CamimageList.Images[i2];
					Base.InvertColor(bitmap, 235, byte.MaxValue);
					this.CamimageList.Images[i2] = bitmap;
				}
				break;
			}
			}
		}

		private void ShowJob()
		{
			// Skipped in the designer, where the project singleton and its engine are not
			// available for reading.
			if (!Base.IsDesignMode)
			{
				// Clearing first keeps repeated calls from stacking duplicate job names.
				this.comboBoxSelect.Items.Clear();
				for (int i2 = 0; i2 < QuintinAvision.Project.Instance.curEngine.L_jobList.Count; i2++)
				{
					this.comboBoxSelect.Items.Add(QuintinAvision.Project.Instance.curEngine.L_jobList[i2].ProjectInfo.ProjectName);
				}
				if (this.comboBoxSelect.Items.Count > 0)
				{
					// Selecting index 0 raises the combo box's selection-changed event, so the
					// first job becomes active immediately; an empty job list leaves nothing
					// selected.
					this.comboBoxSelect.SelectedIndex = 0;
				}
			}
		}

		private void PaintFormBorderIfInPicturebox(object sender, PaintEventArgs e)
		{
			// DrawRectangle includes the far edge, so for a 100×50 client area the light
			// rectangle's right edge lands at x=100, outside the control, and only its top and
			// left lines show.
			Rectangle rec = base.ClientRectangle;
			e.Graphics.DrawRectangle(Pens.WhiteSmoke, rec);
			// Shifted by -1, the dark rectangle's top and left fall at -1 and are clipped while
			// its right and bottom land at 99 and 49, giving a light top-left and dark
			// bottom-right edge.
			rec.Offset(-1, -1);
			using (Pen blackPen = new Pen(Color.FromArgb(60, 60, 60)))
			{
				e.Graphics.DrawRectangle(blackPen, rec);
			}
		}

		[Category("PLC")]
		[Description("是双Y平台使能")]
		[Browsable(true)]
		public bool IsDoubleY
		{
			get
			{
				// Without a controller the getter returns whatever was last cached or set in the
				// designer.
				if (YK_Controler.DisBase != null)
				{
					isDoubleY = YK_Controler.DisBase.Bit_Base[GroupIndex].IsDoubleY;
				}
				return isDoubleY;
			}
			set
			{
				// At run time assignments are ignored, so the controller's bit configuration stays
				// the source of truth.
				if (isDoubleY != value && Base.IsDesignMode)
				{
					isDoubleY = value;
					ExDoubleY();
				}
			}
		}

		[Category("PLC")]
		[Description("是双Panle使能")]
		[Browsable(true)]
		public bool IsDoublePanle
		{
			get
			{
				if (YK_Controler.DisBase != null)
				{
					isDoublePanle = YK_Controler.DisBase.Bit_Base[GroupIndex].IsDoublePanle;
				}
				return isDoublePanle;
			}
			set
			{
				if (isDoublePanle != value && Base.IsDesignMode)
				{
					isDoublePanle = value;
					UpDisControlValuleDoubleY();
				}
			}
		}

		[Category("PLC")]
		[Description("是平台升降气缸使能")]
		[Browsable(true)]
		public bool IsPlatformCylinder
		{
			get
			{
				if (YK_Controler.DisBase != null)
				{
					isPlatformCylinder = YK_Controler.DisBase.Bit_Base[GroupIndex].IsPlatformCylinder;
				}
				return isPlatformCylinder;
			}
			set
			{
				if (isPlatformCylinder != value && Base.IsDesignMode)
				{
					isPlatformCylinder = value;
					UpDisControlValulePlatformCylinder();
				}
			}
		}

		[Browsable(true)]
		[Description("是UV使能")]
		[Category("PLC")]
		public bool IsUV
		{
			get
			{
				if (YK_Controler.DisBase != null)
				{
					isUV = YK_Controler.DisBase.Bit_Base[GroupIndex].IsUV;
				}
				return isUV;
			}
			set
			{
				if (isUV != value && Base.IsDesignMode)
				{
					isUV = value;
					UpDisControlValuleUV();
				}
			}
		}

		[Description("是UV升降气缸使能")]
		[Category("PLC")]
		[Browsable(true)]
		public bool IsUVCylinder
		{
			get
			{
				if (YK_Controler.DisBase != null)
				{
					isUVCylinder = YK_Controler.DisBase.Bit_Base[GroupIndex].IsUVCylinder;
				}
				return isUVCylinder;
			}
			set
			{
				if (isUVCylinder != value && Base.IsDesignMode)
				{
					isUVCylinder = value;
					UpDisControlValuleUVFOF();
				}
			}
		}

		[Description("是FOF使能")]
		[Browsable(true)]
		[Category("PLC")]
		public bool IsFOF
		{
			get
			{
				if (YK_Controler.DisBase != null)
				{
					isFOF = YK_Controler.DisBase.Bit_Base[GroupIndex].IsFOF;
				}
				return isFOF;
			}
			set
			{
				if (isFOF != value && Base.IsDesignMode)
				{
					isFOF = value;
					UpDisControlValuleFOF();
				}
			}
		}

		[Browsable(true)]
		[Category("PLC")]
		[Description("是擦胶升降气缸使能")]
		public bool IsCJCylinder
		{
			get
			{
				if (YK_Controler.DisBase != null)
				{
					isCJCylinder = YK_Controler.DisBase.Bit_Base[GroupIndex].IsCJCylinder;
				}
				return isCJCylinder;
			}
			set
			{
				if (isCJCylinder != value && Base.IsDesignMode)
				{
					isCJCylinder = value;
					// IsCJ and IsCJCylinder both trigger the same refresh method.
					UpDisControlValulecj();
				}
			}
		}

		[Description("是擦胶使能")]
		[Category("PLC")]
		[Browsable(true)]
		public bool IsCJ
		{
			get
			{
				if (YK_Controler.DisBase != null)
				{
					isCJ = YK_Controler.DisBase.Bit_Base[GroupIndex].IsCJ;
				}
				return isCJ;
			}
			set
			{
				if (isCJ != value && Base.IsDesignMode)
				{
					isCJ = value;
					UpDisControlValulecj();
				}
			}
		}

		[Category("PLC")]
		[Description("反转X轴方向")]
		[Browsable(true)]
		public bool IsReversalX
		{
			get
			{
				// Unlike the enable flags above, the reversal flags are never read from the
				// controller and keep whatever value was assigned.
				return this.isReversalX;
			}
			set
			{
				this.isReversalX = value;
			}
		}

		[Category("PLC")]
		[Description("反转Y轴方向")]
		[Browsable(true)]
		public bool IsReversalY
		{
			get
			{
				return this.isReversalY;
			}
			set
			{
				this.isReversalY = value;
			}
		}

		[Category("PLC")]
		[Browsable(true)]
		[Description("反转Z轴方向")]
		public bool IsReversalZ
		{
			get
			{
				return this.isReversalZ;
			}
			set
			{
				this.isReversalZ = value;
			}
		}
	}
}
