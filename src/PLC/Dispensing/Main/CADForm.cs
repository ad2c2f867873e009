/*
 * Shows a parsed DXF drawing as an overlay on a scaled panel image, lets the operator filter its
 * entity groups by colour and set each group's start entity, direction and output slot, then turns
 * the result into dispensing instruction nodes. Opening a file fills dXFEntities and drops groups
 * holding NaN points; SetData then filters a working copy into dxfentities and rebuilds the
 * parallel lists list, list_start and list_entity together with the combo boxes, and Vision and
 * Dxfent redraw from that state. When iseip is true, settings go to the PNET section of PNet.dat
 * and disEditKuka supplies the centre point and instruction context; otherwise the EIP section and
 * disEdit are used. The loadfinish flag keeps control handlers from saving or redrawing while
 * Form2_Load or a file open is changing controls. Generating fills Result, sets DialogResult to OK
 * and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PLC.Control.Forms;
using PLC.Control.Control;
using PLC.Data.Main;
using PLC.Control.Main;
using Garretor.DXFParser;
using Garretor.ZalbetoVision;
using Vision;
using static Vision.Module1;
using PLC.Data;
using PLC.Data.Application;
using PLC.Data.PLC;
using static PLC.Control.Main.Language;

namespace PLC.Dispensing.Main
{
    public partial class CADForm : PLCForm
    {

        #region Global Variable
        /// <summary>
        /// 结果
        /// </summary>
        public List<TreeListNode> Result = new List<TreeListNode>();
        /// <summary>
        /// 界面是否加载完成
        /// </summary>
        bool loadfinish = false;
        /// <summary>
        /// Scale from drawing units to overlay pixels. Form2_Load sets it so that the longer panel
        /// side maps to 1000 pixels. Vision, Dxfent and imageViewer_ImageMouseMove all rely on it,
        /// and it stays 0 until the load handler has run.
        /// </summary>
        double w = 0;
        /// <summary>
        /// 原始图元顺序
        /// </summary>
        private List<DXFWork.DXFEntityArea> dXFEntities = new List<DXFWork.DXFEntityArea>();
        /// <summary>
        /// 按颜色与过滤器结果顺序
        /// </summary>
        private readonly List<DXFWork.DXFEntityArea> dxfentities = new List<DXFWork.DXFEntityArea>();
        /// <summary>
        /// 记录图元开始方式
        /// </summary>
        private readonly List<int> list = new List<int>();
        /// <summary>
        /// 对应选择第一项
        /// </summary>
        private readonly List<int> list_start = new List<int>();
        /// <summary>
        /// 对应grbox列表
        /// </summary>
        private readonly List<int> list_entity = new List<int>();
        /// <summary>
        /// 打开的DXF文件
        /// </summary>
        private string openpath = "";
        /// <summary>
        /// 绘画页面类
        /// </summary>
        internal PLC.Dispensing.Kuka.DisEditKuka disEditKuka;
        /// <summary>
        /// EIP机器人类
        /// </summary>
        internal PLC.Dispensing.Dis.DisEdit disEdit;
        /// <summary>
        /// 检测调用者EIP与PNET
        /// </summary>
        internal bool iseip;
        #endregion

        #region INI文件
        /// <summary>
        /// 读写Ini文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// 读取Ini文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="retVal"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// 获取Ini
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="def"></param>
        /// <param name="iniFilePath"></param>
        /// <returns></returns>
        public static string GetINI(string Section, string Key, string def, string iniFilePath)
        {
            // A missing file returns an empty string rather than def. Callers pass an empty def
            // anyway, so a missing file and a missing key both end as an empty string, which their
            // Convert call then rejects.
            if (System.IO.File.Exists(iniFilePath))
            {
                // The 512-character buffer caps the value; a longer stored value comes back cut to
                // fit.
                System.Text.StringBuilder temp = new System.Text.StringBuilder(512);
                // The return count is ignored; the result is whatever was copied into temp, which
                // is def when the key is absent.
                GetPrivateProfileString(Section, Key, def, temp, 512, iniFilePath);
                // Returned as raw text; parsing is left to the caller, which is why every read in
                // Form2_Load sits inside its own try.
                return temp.ToString();
            }
            else
            {
                // The same empty result as a missing key, so the caller's fallback path handles
                // both cases.
                return string.Empty;
            }
        }
        /// <summary>
        /// 设置Ini
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="val"></param>
        /// <param name="iniFilePath"></param>
        public static void SetINI(string Section, string Key, string val, string iniFilePath)
        {
            // The Win32 call creates the file, section or key as needed. Its result code is not
            // passed back to callers.
            WritePrivateProfileString(Section, Key, val, iniFilePath);
        }
        #endregion

        #region Enum
        /// <summary>
        /// 颜色
        /// </summary>
        public enum DxfColor : short { Red = 1, Yellow = 2, Green = 3, Cyan = 4, Blue = 5, Magenta = 6, Default = 7, DarkGray = 8, LightGray = 9 }
        #endregion

        #region CADForm
        /// <summary>
        /// 结构函数
        /// </summary>
        public CADForm()
        {
            // Load is hooked before InitializeComponent, but the handler only runs when the form
            // is shown. By then iseip must be set, along with disEditKuka when iseip is true or
            // disEdit otherwise, because the handler dereferences the matching one.
            Load += Form2_Load;
            InitializeComponent();
            // Replaces the toolbar's renderer with the custom strip renderer.
            tool.Renderer = new PLC.Control.Control.CustomStripRenderer();
            // Hooks the viewer panel's Paint so ImageViewer_Panel1_Paint can draw the cursor
            // coordinate text after each Refresh called from imageViewer_ImageMouseMove.
            imageViewer.Panel1.Paint += ImageViewer_Panel1_Paint;
        }
        /// <summary>
        /// 界面加载化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form2_Load(object sender, EventArgs e)
        {
            // Skips all file access and drawing when hosted in the forms designer.
            if (this.DesignMode) return;
            // InitializeComponent gives these four boxes light backgrounds (yellow, cyan, white,
            // light gray), so their text is forced to black to stay legible.
            checkBoxYellow.ForeColor = Color.Black;
            checkBoxCyan.ForeColor = Color.Black;
            checkBox19.ForeColor = Color.Black;
            checkBox2.ForeColor = Color.Black;
            #region 获取默认数据
            // iseip picks both the INI section prefix and the editor whose Dis.GroupIndex names
            // the section; each group index gets its own set of saved values.
            if (iseip)
            {
                //GroupIndex
                try { numericUpDown1.Value = Convert.ToDecimal(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "XOffset", "", Base.AppDataPath + "\\PNet.dat")); } catch { numericUpDown1.Value = 0; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "XOffset", this.numericUpDown1.Value.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                // Each value is parsed from PNet.dat. An empty or unparsable string makes Convert
                // throw, and the catch applies a fallback and writes it back, so the next load
                // finds a valid entry. Example: a missing YOffset key returns an empty string,
                // ToDecimal throws, the box is set to 0 and "0" is saved. loadfinish is still
                // false here, so the ValueChanged handler neither saves nor redraws.
                try { numericUpDown2.Value = Convert.ToDecimal(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "YOffset", "", Base.AppDataPath + "\\PNet.dat")); } catch { numericUpDown2.Value = 0; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "YOffset", this.numericUpDown2.Value.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                // Red is the one colour that falls back to checked, so a fresh section shows red
                // groups by default; every other box falls back to unchecked.
                try { checkBoxRed.Checked = Convert.ToBoolean(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Red", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxRed.Checked = true; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Red", this.checkBoxRed.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxYellow.Checked = Convert.ToBoolean(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Yellow", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxYellow.Checked = false; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Yellow", this.checkBoxYellow.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxGreen.Checked = Convert.ToBoolean(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Green", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxGreen.Checked = false; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Green", this.checkBoxGreen.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxCyan.Checked = Convert.ToBoolean(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Cyan", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxCyan.Checked = false; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Cyan", this.checkBoxCyan.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxBlue.Checked = Convert.ToBoolean(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Blue", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxBlue.Checked = false; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Blue", this.checkBoxBlue.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxMagenta.Checked = Convert.ToBoolean(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Magenta", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxMagenta.Checked = false; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Magenta", this.checkBoxMagenta.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                // The ByLayer key belongs to checkBox19, and the Else key on the next line belongs
                // to checkBox2, the catch-all filter.
                try { checkBox19.Checked = Convert.ToBoolean(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "ByLayer", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBox19.Checked = false; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "ByLayer", this.checkBox19.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBox2.Checked = Convert.ToBoolean(GetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Else", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBox2.Checked = false; SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Else", this.checkBox2.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
            }
            else
            {
                // The same keys and fallbacks as the branch above, stored under the EIP section of
                // the same PNet.dat file and keyed by disEdit's group index.
                try { numericUpDown1.Value = Convert.ToDecimal(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "XOffset", "", Base.AppDataPath + "\\PNet.dat")); } catch { numericUpDown1.Value = 0; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "XOffset", this.numericUpDown1.Value.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { numericUpDown2.Value = Convert.ToDecimal(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "YOffset", "", Base.AppDataPath + "\\PNet.dat")); } catch { numericUpDown2.Value = 0; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "YOffset", this.numericUpDown2.Value.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxRed.Checked = Convert.ToBoolean(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "Red", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxRed.Checked = true; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Red", this.checkBoxRed.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxYellow.Checked = Convert.ToBoolean(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "Yellow", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxYellow.Checked = false; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Yellow", this.checkBoxYellow.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxGreen.Checked = Convert.ToBoolean(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "Green", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxGreen.Checked = false; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Green", this.checkBoxGreen.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxCyan.Checked = Convert.ToBoolean(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "Cyan", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxCyan.Checked = false; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Cyan", this.checkBoxCyan.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxBlue.Checked = Convert.ToBoolean(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "Blue", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxBlue.Checked = false; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Blue", this.checkBoxBlue.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBoxMagenta.Checked = Convert.ToBoolean(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "Magenta", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBoxMagenta.Checked = false; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Magenta", this.checkBoxMagenta.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                try { checkBox19.Checked = Convert.ToBoolean(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "ByLayer", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBox19.Checked = false; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "ByLayer", this.checkBox19.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
                // With all values restored, SetData has not run yet because loadfinish is still
                // false, so no groups exist at this point.
                try { checkBox2.Checked = Convert.ToBoolean(GetINI("EIP" + this.disEdit.Dis.GroupIndex, "Else", "", Base.AppDataPath + "\\PNet.dat")); } catch { checkBox2.Checked = false; SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Else", this.checkBox2.Checked.ToString(), Base.AppDataPath + "\\PNet.dat"); }
            }
            #endregion
            //比例
            if (Panle.Width > Panle.Length) w = 1000.00 / Panle.Width;
            else w = 1000.00 / Panle.Length;
            // Example: Width 500 and Length 250 give w = 1000 / 500 = 2 and a 1000 x 500 image.
            // When the sides are equal, Length is used, which gives the same result.
            this.imageViewer.Image.SetSize(Convert.ToInt32(Panle.Width * w), Convert.ToInt32(Panle.Length * w));
            // No groups are loaded yet, so this draws only the centre cross.
            Vision(imageViewer);
            // The generate button stays disabled until SetData finds at least one group.
            toolStripButton5.Enabled = false;
            // From here on, control handlers save settings and redraw.
            loadfinish = true;
        }
        #endregion

        #region 绘画页面函数
        
        /// <summary>
        /// 绘画
        /// </summary>
        /// <param name="imageViewer"></param>
        private void Vision(Vision.ImageViewer imageViewer)
        {
            // The centre point comes from whichever editor matches iseip; Dxfent and the mouse
            // handler repeat the same choice.
            PLC.Data.Main.BaseStructure.XYPosition Report;
            if (iseip)
            {
                Report = disEditKuka.CenterPoint;
            }
            else
            {
                Report = disEdit.CenterPoint;
            }

            try
            {
                // Each redraw starts from an empty default overlay, so any change to offsets,
                // filters, start, direction or selection needs a call to Vision to appear.
                imageViewer.Image.Overlays.Default.Clear();
                // The cross sits at CenterPoint times w with no X/Y offset, while entities are
                // placed relative to this point plus the offsets.
                imageViewer.Image.Overlays.Default.AddPoint(new PointContour((float)(Report.X * w), (float)(Report.Y * w), PointContour.PointSymbolType.Cross));
                // With no groups, only the centre cross is drawn.
                if (dxfentities.Count > 0)
                {
                    // comboBox1 holds one item per group plus one final item, so an index equal to
                    // the group count means "draw every group". Passing i as c keeps each group
                    // paired with its own start index in list.
                    if (comboBox1.SelectedIndex >= dxfentities.Count)
                    {
                        for (int i = 0; i < dxfentities.Count; i++)
                        {
                            Dxfent(imageViewer, dxfentities[i], i);
                        }
                    }
                    else if (comboBox1.SelectedIndex >= 0)
                    {
                        // A single selected group is drawn on its own; a selection of -1 draws no
                        // groups.
                        Dxfent(imageViewer, dxfentities[comboBox1.SelectedIndex], comboBox1.SelectedIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any drawing error is shown in full, including its stack trace, and the overlay
                // keeps whatever was added before the failure.
                MessageBox_Show(this, new Message(ex.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="imageViewer"></param>
        /// <param name="dl"></param>
        /// <param name="c"></param>
        private void Dxfent(Vision.ImageViewer imageViewer, DXFWork.DXFEntityArea dl, int c)
        {
            PLC.Data.Main.BaseStructure.XYPosition Report;
            if (iseip)
            {
                Report = disEditKuka.CenterPoint;
            }
            else
            {
                Report = disEdit.CenterPoint;
            }

            // Label style shared by every entity number drawn below: 9 pt on a transparent
            // background.
            Vision.Overlay.OverlayTextOptions options = new Vision.Overlay.OverlayTextOptions()
            {
                FontSize = 9F,
                BackgroundColor = Rgb32Value.TransparentColor,
                FontName = "宋体"
            };
            // A group with no entities draws nothing. SetData removes such groups, so this only
            // matters for callers passing other groups.
            if (dl.Entities.Count > 0)
            {
                for (int i = 0; i < dl.Entities.Count; i++)
                {
                    int k;

                    //当多段线为闭合时
                    if (dl.IsClose)
                    {
                        // Closed groups are drawn as a loop rotated to begin at the stored start
                        // entity. Example: 5 entities with start 3 visit k = 3, 4, 0, 1, 2.
                        k = i + list[c];
                        if (k >= dl.Entities.Count)
                        {
                            // Wraps once past the end; list[c] never exceeds Count - 1 because
                            // comboBox4 only offers 0 to Count - 1.
                            k = k - dl.Entities.Count;
                        }
                    }
                    else
                    {
                        //当有第一个点选择跳过逻辑
                        if (i < list[c])
                        {
                            // Open groups cannot wrap, so the loop index jumps to the start entity
                            // and the entities before it are not drawn. Example: 5 entities with
                            // start 2 draw k = 2, 3, 4 only.
                            i = list[c];
                        }
                        k = i;
                    }
                    //图元类型
                    DXFWork.Type dXFType = dl.Entities[k].type;
                    // Only LINE, CIRCLE, ARC, SPLINE and POLYLINE are drawn; each case picks a
                    // colour, shifts and scales its points, draws the shape and then the label.
                    switch (dXFType)
                    {
                        case Garretor.DXFParser.DXFWork.Type.LINE:
                            LineContour line = new LineContour();
                            Rgb32Value macthrgb;
                            // Colour comes from the entity's own colour index, tested in this
                            // order. ByLayer entities draw white, and any index that is neither
                            // listed here nor ByLayer draws gray.
                            if (dl.Entities[k].color.Index == (short)DxfColor.Red)
                            {
                                macthrgb = new Rgb32Value(Color.Red);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Green)
                            {
                                macthrgb = new Rgb32Value(Color.Green);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Blue)
                            {
                                macthrgb = new Rgb32Value(Color.Blue);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Cyan)
                            {
                                macthrgb = new Rgb32Value(Color.Cyan);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Magenta)
                            {
                                macthrgb = new Rgb32Value(Color.Magenta);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Yellow)
                            {
                                macthrgb = new Rgb32Value(Color.Yellow);
                            }
                            else if (dl.Entities[k].color.IsByLayer)
                            {
                                macthrgb = new Rgb32Value(Color.White);
                            }
                            else
                            {
                                macthrgb = new Rgb32Value(Color.Gray);
                            }
                            // Drawing coordinates are shifted by the centre point and the user
                            // offsets, then scaled. Example: X 10, Report.X 50, offset 5 and w 2
                            // give (10 + 50 + 5) * 2 = 130.
                            line.Start.X = (float)((dl.Entities[k].points[0].X + Report.X + (double)(double)this.numericUpDown1.Value) * w);
                            // Y is negated before the shift, which mirrors the drawing vertically,
                            // and the same negation is applied to every entity type and in both
                            // command builders.
                            line.Start.Y = (float)((-dl.Entities[k].points[0].Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w);
                            line.End.X = (float)((dl.Entities[k].points[1].X + Report.X + (double)(double)this.numericUpDown1.Value) * w);
                            line.End.Y = (float)((-dl.Entities[k].points[1].Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w);
                            // The number label is anchored at the line's start point.
                            PointContour point1 = new PointContour() { X = line.Start.X, Y = line.Start.Y };
                            // The label is k, the entity's position in the group's list, which is
                            // the same number comboBox4 offers for the start choice.
                            string sr1 = k.ToString();
                            imageViewer.Image.Overlays.Default.AddLine(line, macthrgb);
                            // The start entity's label is set apart from the others: its text uses
                            // the complementary colour of the line.
                            if (k == list[c])
                            {
                                if (dl.Entities[k].color.IsByLayer)
                                {
                                    // ByLayer entities draw white, so their start label uses red
                                    // instead of a complement.
                                    imageViewer.Image.Overlays.Default.AddText(sr1, point1, Rgb32Value.RedColor, options);
                                }
                                else
                                {
                                    imageViewer.Image.Overlays.Default.AddText(sr1, point1, macthrgb.ComplementaryColor, options);
                                }
                            }
                            else
                            {
                                // Labels of all other entities use the entity's own colour.
                                imageViewer.Image.Overlays.Default.AddText(sr1, point1, macthrgb, options);
                            }
                            break;
                        // Circles are drawn as equal-width-and-height ovals centred on the
                        // shifted, scaled centre.
                        case Garretor.DXFParser.DXFWork.Type.CIRCLE:
                            OvalContour oval = new OvalContour();
                            Rgb32Value macthrgb1;
                            if (dl.Entities[k].color.Index == (short)DxfColor.Red)
                            {
                                macthrgb1 = new Rgb32Value(Color.Red);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Green)
                            {
                                macthrgb1 = new Rgb32Value(Color.Green);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Blue)
                            {
                                macthrgb1 = new Rgb32Value(Color.Blue);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Cyan)
                            {
                                macthrgb1 = new Rgb32Value(Color.Cyan);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Magenta)
                            {
                                macthrgb1 = new Rgb32Value(Color.Magenta);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Yellow)
                            {
                                macthrgb1 = new Rgb32Value(Color.Yellow);
                            }
                            else if (dl.Entities[k].color.IsByLayer)
                            {
                                macthrgb1 = new Rgb32Value(Color.White);
                            }
                            else
                            {
                                macthrgb1 = new Rgb32Value(Color.Gray);
                            }
                            // The centre uses the same shift, negation and scale as point
                            // coordinates.
                            oval.Center.X = (float)((dl.Entities[k].center.X + Report.X + (double)(double)this.numericUpDown1.Value) * w);
                            oval.Center.Y = (float)((-dl.Entities[k].center.Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w);
                            // Width and height are the circle's diameter, scaled by w.
                            oval.Width = (float)(dl.Entities[k].radius * 2 * w);
                            oval.Height = (float)(dl.Entities[k].radius * 2 * w);
                            // The label sits at points[0] rather than at the centre, so a circle
                            // entity needs at least one point.
                            PointContour point = new PointContour()
                            {
                                X = (float)((dl.Entities[k].points[0].X + Report.X + (double)(double)this.numericUpDown1.Value) * w),
                                Y = (float)((-dl.Entities[k].points[0].Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w),
                            };
                            string sr = k.ToString();
                            imageViewer.Image.Overlays.Default.AddOval(oval, macthrgb1);
                            if (k == list[c])
                            {
                                if (dl.Entities[k].color.IsByLayer)
                                {
                                    imageViewer.Image.Overlays.Default.AddText(sr, point, Rgb32Value.RedColor, options);
                                }
                                else
                                {
                                    imageViewer.Image.Overlays.Default.AddText(sr, point, macthrgb1.ComplementaryColor, options);
                                }
                            }
                            else
                            {
                                imageViewer.Image.Overlays.Default.AddText(sr, point, macthrgb1, options);
                            }
                            break;
                        case Garretor.DXFParser.DXFWork.Type.ARC:
                            // An open arc is drawn through start, middle and end points rather
                            // than from a centre and angles.
                            Arc1Contour arc = new Arc1Contour() { Type = Arc1Contour.ArcType.Open };
                            Rgb32Value macthrgb2;
                            if (dl.Entities[k].color.Index == (short)DxfColor.Red)
                            {
                                macthrgb2 = new Rgb32Value(Color.Red);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Green)
                            {
                                macthrgb2 = new Rgb32Value(Color.Green);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Blue)
                            {
                                macthrgb2 = new Rgb32Value(Color.Blue);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Cyan)
                            {
                                macthrgb2 = new Rgb32Value(Color.Cyan);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Magenta)
                            {
                                macthrgb2 = new Rgb32Value(Color.Magenta);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Yellow)
                            {
                                macthrgb2 = new Rgb32Value(Color.Yellow);
                            }
                            else if (dl.Entities[k].color.IsByLayer)
                            {
                                macthrgb2 = new Rgb32Value(Color.White);
                            }
                            else
                            {
                                macthrgb2 = new Rgb32Value(Color.Gray);
                            }
                            // Arcs need start, middle and end points. With fewer than three,
                            // continue moves on to the next entity, so neither the arc nor its
                            // number is drawn.
                            if (dl.Entities[k].points.Count < 3)
                            {
                                continue;
                            }
                            arc.StartPoint.X = (float)((dl.Entities[k].points[0].X + Report.X + (double)(double)this.numericUpDown1.Value) * w);
                            arc.StartPoint.Y = (float)((-dl.Entities[k].points[0].Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w);
                            arc.MidPoint.X = (float)((dl.Entities[k].points[1].X + Report.X + (double)(double)this.numericUpDown1.Value) * w);
                            arc.MidPoint.Y = (float)((-dl.Entities[k].points[1].Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w);
                            arc.EndPoint.X = (float)((dl.Entities[k].points[2].X + Report.X + (double)(double)this.numericUpDown1.Value) * w);
                            arc.EndPoint.Y = (float)((-dl.Entities[k].points[2].Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w);
                            PointContour pointarc = new PointContour()
                            {
                                X = arc.StartPoint.X,
                                Y = arc.StartPoint.Y
                            };
                            string strarc = k.ToString();
                            imageViewer.Image.Overlays.Default.AddArc(arc, macthrgb2);
                            if (k == list[c])
                            {
                                if (dl.Entities[k].color.IsByLayer)
                                {
                                    imageViewer.Image.Overlays.Default.AddText(strarc, pointarc, Rgb32Value.RedColor, options);
                                }
                                else
                                {
                                    imageViewer.Image.Overlays.Default.AddText(strarc, pointarc, macthrgb2.ComplementaryColor, options);
                                }
                            }
                            else
                            {
                                imageViewer.Image.Overlays.Default.AddText(strarc, pointarc, macthrgb2, options);
                            }
                            break;
                        // Splines are drawn as a curve through their points after thinning.
                        case Garretor.DXFParser.DXFWork.Type.SPLINE:
                            CurveContour curve = new CurveContour();
                            Rgb32Value macthrgb3;
                            if (dl.Entities[k].color.Index == (short)DxfColor.Red)
                            {
                                macthrgb3 = new Rgb32Value(Color.Red);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Green)
                            {
                                macthrgb3 = new Rgb32Value(Color.Green);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Blue)
                            {
                                macthrgb3 = new Rgb32Value(Color.Blue);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Cyan)
                            {
                                macthrgb3 = new Rgb32Value(Color.Cyan);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Magenta)
                            {
                                macthrgb3 = new Rgb32Value(Color.Magenta);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Yellow)
                            {
                                macthrgb3 = new Rgb32Value(Color.Yellow);
                            }
                            else if (dl.Entities[k].color.IsByLayer)
                            {
                                macthrgb3 = new Rgb32Value(Color.White);
                            }
                            else
                            {
                                macthrgb3 = new Rgb32Value(Color.Gray);
                            }
                            // last holds the last kept point; the thinning below compares scaled
                            // overlay coordinates.
                            PointContour last = new PointContour();
                            for (int j = 0; j < dl.Entities[k].points.Count; j++)
                            {
                                PointContour pl = new PointContour
                                {
                                    X = (float)((dl.Entities[k].points[j].X + Report.X + (double)(double)this.numericUpDown1.Value) * w),
                                    Y = (float)((-dl.Entities[k].points[j].Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w),
                                };
                                // The first point is always kept and seeds the distance check.
                                if (j == 0)
                                {
                                    curve.Points.Add(pl);
                                    last.X = pl.X;
                                    last.Y = pl.Y;
                                }
                                else
                                {
                                    // A point is kept only when it lies at least half of
                                    // numericUpDown3 away from the last kept point, measured after
                                    // scaling by w. Example: numericUpDown3 at 0.10 gives a 0.05
                                    // threshold, so a point 0.03 from the last kept point is
                                    // skipped and the next point is compared against the same last
                                    // point.
                                    if (Module1.GetDistance(pl, last) >= (double)(double)this.numericUpDown3.Value/2)
                                    {
                                        curve.Points.Add(pl);
                                        last.X = pl.X;
                                        last.Y = pl.Y;
                                    }
                                }    
                            }
                            // The label uses the first kept point, which is the spline's first
                            // point.
                            PointContour pointcurve = new PointContour()
                            {
                                X = curve.Points[0].X,
                                Y = curve.Points[0].Y,
                            };
                            string strcurve = k.ToString();
                            imageViewer.Image.Overlays.Default.AddCurve(curve, macthrgb3);
                            if (k == list[c])
                            {
                                if (dl.Entities[k].color.IsByLayer)
                                {
                                    imageViewer.Image.Overlays.Default.AddText(strcurve, pointcurve, Rgb32Value.RedColor, options);
                                }
                                else
                                {
                                    imageViewer.Image.Overlays.Default.AddText(strcurve, pointcurve, macthrgb3.ComplementaryColor, options);
                                }
                            }
                            else
                            {
                                imageViewer.Image.Overlays.Default.AddText(strcurve, pointcurve, macthrgb3, options);
                            }
                            break;
                        case Garretor.DXFParser.DXFWork.Type.POLYLINE:
                            Rgb32Value macthrgb4;
                            // Polylines are drawn through every point with no thinning, unlike
                            // splines.
                            PolylineContour polyline = new PolylineContour();
                            if (dl.Entities[k].color.Index == (short)DxfColor.Red)
                            {
                                macthrgb4 = new Rgb32Value(Color.Red);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Green)
                            {
                                macthrgb4 = new Rgb32Value(Color.Green);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Blue)
                            {
                                macthrgb4 = new Rgb32Value(Color.Blue);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Cyan)
                            {
                                macthrgb4 = new Rgb32Value(Color.Cyan);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Magenta)
                            {
                                macthrgb4 = new Rgb32Value(Color.Magenta);
                            }
                            else if (dl.Entities[k].color.Index == (short)DxfColor.Yellow)
                            {
                                macthrgb4 = new Rgb32Value(Color.Yellow);
                            }
                            else if (dl.Entities[k].color.IsByLayer)
                            {
                                macthrgb4 = new Rgb32Value(Color.White);
                            }
                            else
                            {
                                macthrgb4 = new Rgb32Value(Color.Gray);
                            }
                            // Each point gets the same shift, negation and scale as line end
                            // points.
                            for (int j = 0; j < dl.Entities[k].points.Count; j++)
                            {
                                PointContour pl = new PointContour
                                {
                                    X = (float)((dl.Entities[k].points[j].X + Report.X + (double)(double)this.numericUpDown1.Value) * w),
                                    Y = (float)((-dl.Entities[k].points[j].Y + Report.Y + (double)(double)this.numericUpDown2.Value) * w),
                                };
                                polyline.Points.Add(pl);
                            }
                            PointContour pointpolyline = new PointContour()
                            {
                                X = polyline.Points[0].X,
                                Y = polyline.Points[0].Y,
                            };
                            string strpolyline = k.ToString();
                            imageViewer.Image.Overlays.Default.AddPolyline(polyline, macthrgb4);
                            if (k == list[c])
                            {
                                if (dl.Entities[k].color.IsByLayer)
                                {
                                    imageViewer.Image.Overlays.Default.AddText(strpolyline, pointpolyline, Rgb32Value.RedColor, options);
                                }
                                else
                                {
                                    imageViewer.Image.Overlays.Default.AddText(strpolyline, pointpolyline, macthrgb4.ComplementaryColor, options);
                                }
                            }
                            else
                            {
                                imageViewer.Image.Overlays.Default.AddText(strpolyline, pointpolyline, macthrgb4, options);
                            }
                            break;
                        // Any other entity type is neither drawn nor labelled.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// x偏移量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            //值发生改变写出默认值
            if (loadfinish)
            {
                // Saved before redrawing so the stored XOffset matches what is shown; the section
                // and key pair with the read in Form2_Load.
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "XOffset", this.numericUpDown1.Value.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "XOffset", this.numericUpDown1.Value.ToString(), Base.AppDataPath + "\\PNet.dat");
                }

                // Redraws so shifted entities appear at once. The centre cross does not move
                // because Vision draws it without offsets.
                Vision(imageViewer);
            }
        }

        /// <summary>
        /// y偏移量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            //值发生改变写出默认值
            if (loadfinish)
            {
                if (iseip)
                {
                    // Stores YOffset under the PNET section for the Kuka editor's group index.
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "YOffset", this.numericUpDown2.Value.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "YOffset", this.numericUpDown2.Value.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                // The redraw applies the new Y offset to every entity; generated commands read the
                // same box when they are built.
                Vision(imageViewer);
            }
        }

        /// <summary>
        /// 是否展示红色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox8_CheckedChanged(object sender, EventArgs e)
        {
            //值发生改变写出默认值
            if (loadfinish)
            {
                // SetData refilters from the parsed groups, which resets every group's start
                // entity, direction and output slot to their defaults before the new setting is
                // saved.
                SetData();
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Red", this.checkBoxRed.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Red", this.checkBoxRed.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
            }
        }
        /// <summary>
        /// 是否展示紫色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            // loadfinish stays false during Form2_Load, so restoring Magenta from PNet.dat neither
            // rebuilds the groups nor rewrites the file.
            if (loadfinish)
            {
                SetData();
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Magenta", this.checkBoxMagenta.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Magenta", this.checkBoxMagenta.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
            }
        }
        /// <summary>
        /// 是否展示黄色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            //值发生改变写出默认值
            if (loadfinish)
            {
                // Refilters first, so a yellow group appears or disappears immediately, and only
                // then persists the box state.
                SetData();
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Yellow", this.checkBoxYellow.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Yellow", this.checkBoxYellow.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
            }
        }
        /// <summary>
        /// 是否展示青色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (loadfinish)
            {
                // Cyan groups are matched by the colour index of their first entity only.
                SetData();
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Cyan", this.checkBoxCyan.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Cyan", this.checkBoxCyan.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
            }
        }
        /// <summary>
        /// 是否展示绿色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (loadfinish)
            {
                // Green follows the same pattern: refilter, then save under the active section.
                SetData();
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Green", this.checkBoxGreen.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Green", this.checkBoxGreen.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
            }
        }
        /// <summary>
        /// 是否展示蓝色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox13_CheckedChanged(object sender, EventArgs e)
        {
            if (loadfinish)
            {
                // Blue follows the same pattern; any start, direction or slot choices made earlier
                // are lost on the refilter.
                SetData();
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Blue", this.checkBoxBlue.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Blue", this.checkBoxBlue.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
            }
        }
        /// <summary>
        /// 是否展示其他颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            //值发生改变写出默认值
            if (loadfinish)
            {
                // checkBox2 is the catch-all. SetData keeps every group that no earlier colour
                // test kept, so turning it on also brings back groups whose own colour box is off.
                SetData();
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "Else", this.checkBox2.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "Else", this.checkBox2.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
            }
        }
        /// <summary>
        /// 是否展示图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox19_CheckedChanged(object sender, EventArgs e)
        {
            //值发生改变写出默认值
            if (loadfinish)
            {
                // ByLayer groups are those whose first entity reports IsByLayer; this box is
                // tested after all six named colours.
                SetData();
                if (iseip)
                {
                    SetINI("PNET" + this.disEditKuka.Dis.GroupIndex, "ByLayer", this.checkBox19.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
                else
                {
                    SetINI("EIP" + this.disEdit.Dis.GroupIndex, "ByLayer", this.checkBox19.Checked.ToString(), Base.AppDataPath + "\\PNet.dat");
                }
            }
        }
        /// <summary>
        /// 打开DXF文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            //判断是否用户打开了设计器
            if (this.DesignMode) return;

            // The dialog opens in the application data folder; RestoreDirectory resets the current
            // directory after it closes.
            OpenFileDialog openFileDialog1 = new OpenFileDialog
            {
                InitialDirectory = Base.AppDataPath,
                Filter = "DXF文件|*.dxf",
                FilterIndex = 1,
                RestoreDirectory = true,
            };
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    //关闭绘制
                    loadfinish = false;
                    // openpath is kept for the window title set below.
                    openpath = openFileDialog1.FileName;
                    // Cleared before parsing. If the parse throws, dXFEntities has already been
                    // cleared while dxfentities and the combos still hold the previous file's
                    // groups until SetData runs again.
                    dXFEntities.Clear();
                    // numericUpDown3's current value is passed to the parser and also serves as
                    // the later thinning distance; changing it afterwards does not trigger a
                    // reparse.
                    DXFWork.GetDxfEntities(openpath, ref dXFEntities, 0, (double)numericUpDown3.Value, DXFWork.StartingPositin.Left_bottom);
                    //过滤图元为空的区域
                    for (int i = 0; i < dXFEntities.Count; i++)
                    {
                        // Removing at i and stepping i back re-examines whatever slid into
                        // position i. Example: [A, B(NaN), C] removes B at i = 1, i becomes 0, and
                        // the loop's increment brings it back to 1 to check C.
                        if (!GetDxfBool(dXFEntities[i]))
                        {
                            dXFEntities.Remove(dXFEntities[i]);
                            i--;
                        }
                    }
                    // Builds the filtered groups, fills the combos and selects the all-groups
                    // item.
                    SetData();
                    // The title includes the opened path in each language text.
                    this.Text = new Message("CAD绘制页  " + openpath,
                                    "CAD页面  " + openpath,
                                    "Drawable  " + openpath,
                                    "CAD页面  " + openpath,
                                    "CAD页面  " + openpath).String;
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown here, not the stack trace.
                    MessageBox_Show(this, new Message("打开DXF报错-" + ex.Message,
                                        "Error opening DXF-" + ex.Message,
                                        "错误开放DXF-" + ex.Message,
                                        "错误開放DXF-" + ex.Message,
                                        "错误開放DXF-" + ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                finally
                {
                    //启动绘制
                    loadfinish = true;
                    // Runs whether or not parsing failed, so handlers are re-enabled and the
                    // dialog is released in both cases.
                    openFileDialog1.Dispose();
                }
            }
        }
        /// <summary>
        /// 是否有点没有初始化
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        private bool GetDxfBool(DXFWork.DXFEntityArea area)
        {
            // Returns false at the first NaN X or Y in any entity of the group. A group with no
            // entities, or whose entities have no points, passes.
            foreach (DXFWork.DXFEntity t in area.Entities)
            {
                for (int k = 0; k < t.points.Count; k++)
                {
                    if (Double.IsNaN(t.points[k].X)) return false;
                    if (Double.IsNaN(t.points[k].Y)) return false;
                }
            }
            // Reaching this point means every coordinate is a number.
            return true;
        }
        /// <summary>
        /// 设置数据
        /// </summary>
        private void SetData()
        {
            // Setting the direction combo fires its handler. When a single group is selected and
            // its stored direction is not 0, that handler reverses the group back and zeroes its
            // entry, so the loop below does not reverse it a second time.
            comboBox5.SelectedIndex = 0;
            // list_start entries still line up with the previous dxfentities positions. The bound
            // on both counts keeps the loop within the shorter list.
            for (int i = 0; i < list_start.Count && i < dxfentities.Count; i++)
            {
                if (list_start[i] != 0)
                {
                    // Reversing the entity order and every point list a second time restores the
                    // parsed order, because a double reversal changes nothing.
                    dxfentities[i].Entities.Reverse();
                    for (int k = 0; k < dxfentities[i].Entities.Count; k++)
                    {
                        // Each entity's points flip back as well, so starts and ends return to
                        // their parsed ends.
                        dxfentities[i].Entities[k].points.Reverse();
                    }
                }
            }
            // The three parallel lists are rebuilt below with one entry per kept group.
            list.Clear();
            list_start.Clear();
            list_entity.Clear();
            // dxfentities is cleared after the undo loop because that loop still needs its old
            // contents.
            dxfentities.Clear();
            // Works on a copy of the parsed list, so switching colours off and on again can bring
            // groups back. The group objects themselves are shared, so direction reversals are
            // undone above before the lists are reset.
            dxfentities.AddRange(dXFEntities);
            list.Clear();
            //第一步插入LAYER
            comboBox1.Items.Clear();
            // comboBox3 offers the output slots and is refilled in step with comboBox1.
            comboBox3.Items.Clear();
            //第二步进行筛选
            if (dxfentities.Count > 0)
            {
                // Every branch below either keeps the group and continues, or removes it and steps
                // i back.
                for (int i = 0; i < dxfentities.Count; i++)
                {
                    // Groups with no entities are removed, so indices stay aligned with the list
                    // positions.
                    if (dxfentities[i].Entities.Count <= 0)
                    {
                        dxfentities.RemoveAt(i);
                        i--;
                        continue;
                    }
                    // Only the first entity's colour decides a group's fate; later entities may
                    // have other colours. The tests run in order, and the first one whose box is
                    // checked keeps the group.
                    if (dxfentities[i].Entities[0].color.Index == (short)DxfColor.Red && checkBoxRed.Checked)
                    {
                        // The item is the group's current index after earlier removals, so combo
                        // positions match list positions. Example: groups [red, blue, ByLayer]
                        // with Red and ByLayer checked and Blue and Else unchecked lose blue, and
                        // the items become 0 and 1.
                        comboBox1.Items.Add(i);
                        comboBox3.Items.Add(i);
                        // Each kept group starts at entity 0, direction 0 and an output slot equal
                        // to its index, so the default output order follows the filtered list.
                        list.Add(0);
                        list_start.Add(0);
                        list_entity.Add(i);
                        continue;
                    }
                    if (dxfentities[i].Entities[0].color.Index == (short)DxfColor.Yellow && checkBoxYellow.Checked)
                    {
                        comboBox1.Items.Add(i);
                        comboBox3.Items.Add(i);
                        list.Add(0);
                        list_start.Add(0);
                        list_entity.Add(i);
                        continue;
                    }
                    if (dxfentities[i].Entities[0].color.Index == (short)DxfColor.Green && checkBoxGreen.Checked)
                    {
                        comboBox1.Items.Add(i);
                        comboBox3.Items.Add(i);
                        list.Add(0);
                        list_start.Add(0);
                        list_entity.Add(i);
                        continue;
                    }
                    if (dxfentities[i].Entities[0].color.Index == (short)DxfColor.Cyan && checkBoxCyan.Checked)
                    {
                        comboBox1.Items.Add(i);
                        comboBox3.Items.Add(i);
                        list.Add(0);
                        list_start.Add(0);
                        list_entity.Add(i);
                        continue;
                    }
                    if (dxfentities[i].Entities[0].color.Index == (short)DxfColor.Blue && checkBoxBlue.Checked)
                    {
                        comboBox1.Items.Add(i);
                        comboBox3.Items.Add(i);
                        list.Add(0);
                        list_start.Add(0);
                        list_entity.Add(i);
                        continue;
                    }
                    if (dxfentities[i].Entities[0].color.Index == (short)DxfColor.Magenta && checkBoxMagenta.Checked)
                    {
                        comboBox1.Items.Add(i);
                        comboBox3.Items.Add(i);
                        list.Add(0);
                        list_start.Add(0);
                        list_entity.Add(i);
                        continue;
                    }
                    // Reached only when the first entity matched no checked named colour.
                    if (dxfentities[i].Entities[0].color.IsByLayer && checkBox19.Checked)
                    {
                        comboBox1.Items.Add(i);
                        comboBox3.Items.Add(i);
                        list.Add(0);
                        list_start.Add(0);
                        list_entity.Add(i);
                        continue;
                    }
                    // With Else checked, every group reaching here is kept, whatever its colour.
                    if (checkBox2.Checked)
                    {
                        comboBox1.Items.Add(i);
                        comboBox3.Items.Add(i);
                        list.Add(0);
                        list_start.Add(0);
                        list_entity.Add(i);
                        continue;
                    }
                    // No checked box claimed this group, so it leaves only the working copy; it
                    // stays in dXFEntities for a later refilter.
                    dxfentities.RemoveAt(i);
                    i--;
                    continue;
                }
                // The extra final item stands for all groups. Its position, equal to the group
                // count, is what Vision and comboBox2_SelectedIndexChanged test for.
                comboBox1.Items.Add(Language.English);
                // Selecting it fires comboBox2_SelectedIndexChanged, which hides the point
                // selection box and calls Vision.
                comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
            }
            else
            {
                // No groups remain, so there is nothing to select.
                comboBox1.SelectedIndex = -1;
            }
            // Commands can only be generated once at least one group has survived filtering.
            toolStripButton5.Enabled = dxfentities.Count > 0;
            // Redraws with the new filtered groups.
            Vision(imageViewer);
            // The status bar reports how many groups survived filtering.
            toolStripStatusLabel1.Text = new Message(string.Format("共载入{0}组数据", dxfentities.Count), string.Format("Loaded {0} data sets", dxfentities.Count), string.Format("共加载{0}组數据", dxfentities.Count), string.Format("共加载{0}组数据", dxfentities.Count), string.Format("Total {0} sets of data loaded", dxfentities.Count)).String;
        }
        #endregion

        #region 操作
        /// <summary>
        /// 生成指令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tool1_Click(object sender, EventArgs e)
        {
            // iseip routes to the builder that uses disEditKuka; otherwise the P-point builder,
            // which uses disEdit, runs.
            if (iseip)
            {
                GetKukacommand();
            }
            else
            {
                GetPDispensecommand();
            }
        }
        /// <summary>
        /// 生成KUKA指令
        /// </summary>
        private void GetKukacommand()
        {
            // dXY tracks the last kept spline point, and dP is scratch space for each candidate;
            // both are reused across entities and groups.
            PLC.Data.Main.BaseStructure.XYZPosition dXY = new PLC.Data.Main.BaseStructure.XYZPosition();
            PLC.Data.Main.BaseStructure.XYZPosition dP = new PLC.Data.Main.BaseStructure.XYZPosition();
            //数据获取
            PLC.Dispensing.Kuka.DispensingKuka.DJ_Start DJStart = new PLC.Dispensing.Kuka.DispensingKuka.DJ_Start();
            // Each instruction object is created once and re-initialised before it is reused; the
            // same objects are refilled for every node added to Result.
            DJStart.Init();
            PLC.Dispensing.Kuka.DispensingKuka.DJ_End DJEnd = new PLC.Dispensing.Kuka.DispensingKuka.DJ_End();
            DJEnd.Init();
            PLC.Dispensing.Kuka.DispensingKuka.DJ_Actuate Atv = new PLC.Dispensing.Kuka.DispensingKuka.DJ_Actuate();
            Atv.Init();
            PLC.Dispensing.Kuka.DispensingKuka.DJ_Line Fjl = new PLC.Dispensing.Kuka.DispensingKuka.DJ_Line();
            Fjl.Init();
            PLC.Dispensing.Kuka.DispensingKuka.DJ_Lines Fjls = new PLC.Dispensing.Kuka.DispensingKuka.DJ_Lines();
            Fjls.Init();
            PLC.Dispensing.Kuka.DispensingKuka.DJ_Curve Qx = new PLC.Dispensing.Kuka.DispensingKuka.DJ_Curve();
            Qx.Init();
            PLC.Dispensing.Kuka.DispensingKuka.DJ_Arc_Pass Dh1 = new PLC.Dispensing.Kuka.DispensingKuka.DJ_Arc_Pass();
            Dh1.Init();
            try
            {
                // With no filtered groups, nothing is built and the form stays open.
                if (dxfentities.Count == 0)
                {
                    MessageBox_Show(this, new Message("指令为空，无法生成指令",
                                            "Command is empty and commands cannot be generated.",
                                            "指令为空，无法生成指令",
                                            "指令為空，無法生成指令",
                                            "There are not commands available to be exported."), MessageBoxButtons.OK);
                    return;
                }
                // The operator chooses between Yes, No and Cancel before anything is built.
                DialogResult result = MessageBox_Show(this, new Message("生成KUKA示教指令，避免没有过零点导致机器人崩溃。Yes为自动将Z轴抬起回零，No直接生成指令，Cancel取消",
                        "Generate KUKA teach command to avoid robot crash caused by not crossing the zero point. Yes automatically raises the Z axis back to zero, No generates command directly, Cancel cancels",
                        "生成KUKA示教指令，避免沒有過零點導致機器人崩潰。Yes為自動將Z軸抬起回零，No直接生成指令，Cancel取消",
                        "生成KUKA示教指令，避免没有过零点导致机器人崩溃。Yes为自动将Z轴抬起回零，No直接生成指令，Cancel取消",
                        "ChineseAntiLogic"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.No)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else if (result == DialogResult.Cancel)
                {
                    // Cancel leaves both Result and the form untouched.
                    return;
                }
                
                // Result is cleared so that a second generation does not append to the first.
                Result.Clear();
                // i is an output slot, not a group index; groups are emitted in slot order.
                for (int i = 0; i < dxfentities.Count; i++)
                {
                    // e is the group holding slot i in list_entity. The slots should cover 0 to
                    // Count - 1 once each; a slot no group holds gives -1, and the indexing below
                    // throws into the catch. Example: list_entity [1, 0] emits group 1 first, then
                    // group 0.
                    int e = list_entity.IndexOf(i);
                    int c = 0;

                    //点切换
                    for (int j = 0; j < dxfentities[e].Entities.Count; j++)
                    {
                        //当多段线为闭合时
                        if (dxfentities[e].IsClose)
                        {
                            // Uses the same rotation as Dxfent, so the command order matches what
                            // was drawn.
                            c = j + list[e];
                            if (c >= dxfentities[e].Entities.Count)
                            {
                                c = c - dxfentities[e].Entities.Count;
                            }
                        }
                        else
                        {
                            //当有第一个点选择跳过逻辑
                            if (j < list[e])
                            {
                                // Open groups skip the entities before the start entity, exactly
                                // as in the drawing.
                                j = list[e];
                            }
                            c = j;
                        }
                        DXFWork.Type dXFType = dxfentities[e].Entities[c].type;
                        switch (dXFType)
                        {
                            case Garretor.DXFParser.DXFWork.Type.LINE:
                                // True only for the first entity visited in the group, so the
                                // start node is emitted once per group: at j = 0 for a closed
                                // group and at j = list[e] for an open one.
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    //取料起点
                                    DJStart.Init();
                                    // Command coordinates are drawing units plus the offsets,
                                    // without CenterPoint or w. Example: point (10, 4) with
                                    // offsets 5 and 2 gives X 15 and Y -4 + 2 = -2.
                                    DJStart.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    DJStart.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    // For a line start, Delay is 50 and Value is 100, and no
                                    // actuate node follows, unlike the other entity types here.
                                    DJStart.Delay = 50;
                                    DJStart.Value = 100;
                                    Result.Add(DJStart.ToNode(this.disEditKuka.Dis));
                                }
                                //直线生成+
                                Fjl.X = dxfentities[e].Entities[c].points[1].X + (double)numericUpDown1.Value;
                                Fjl.Y = -dxfentities[e].Entities[c].points[1].Y + (double)numericUpDown2.Value;
                                // Only the line's end point, points[1], becomes a line node; its
                                // start point appears only in the start node above.
                                Result.Add(Fjl.ToNode(this.disEditKuka.Dis));
                                break;
                            case Garretor.DXFParser.DXFWork.Type.CIRCLE:
                                // Circles produce no nodes in this builder, and one message box
                                // appears for each circle entity.
                                MessageBox_Show(this, new Message("圆型图形跳过计算",
                                                        "Circle shape is skipped for calculation",
                                                        "圆型图形跳过计算",
                                                        "圓型圖形跳過計算",
                                                        "Circle shape is skipped for calculation"), MessageBoxButtons.OK);
                                break;
                            case Garretor.DXFParser.DXFWork.Type.ARC:
                                // An arc that opens the group adds a start node and an actuate
                                // node.
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    //取料起点
                                    DJStart.Init();
                                    DJStart.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    DJStart.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    DJStart.Delay = 50;
                                    Result.Add(DJStart.ToNode(this.disEditKuka.Dis));
                                    //绘画
                                    Atv.Init();
                                    // The actuate node gets Value 1 each time a group opens with
                                    // an arc, spline or polyline.
                                    Atv.Value = 1;
                                    Result.Add(Atv.ToNode(this.disEditKuka.Dis));
                                }
                                // Pass comes from points[1] and the end from points[2], so an arc
                                // needs three points. With fewer, the indexer throws and the catch
                                // reports it while the form stays open.
                                Dh1.Init();
                                Dh1.Pass.X = dxfentities[e].Entities[c].points[1].X + (double)numericUpDown1.Value;
                                Dh1.Pass.Y = -dxfentities[e].Entities[c].points[1].Y + (double)numericUpDown2.Value;
                                Dh1.X = dxfentities[e].Entities[c].points[2].X + (double)numericUpDown1.Value;
                                Dh1.Y = -dxfentities[e].Entities[c].points[2].Y + (double)numericUpDown2.Value;
                                Result.Add(Dh1.ToNode(this.disEditKuka.Dis));
                                break;
                            case Garretor.DXFParser.DXFWork.Type.SPLINE:
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    //取料起点
                                    DJStart.Init();
                                    // dXY is set to the spline's first point here, which starts
                                    // the thinning from that point.
                                    dXY.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    dXY.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    DJStart.X = dXY.X;
                                    DJStart.Y = dXY.Y;
                                    DJStart.Delay = 50;
                                    Result.Add(DJStart.ToNode(this.disEditKuka.Dis));
                                    //绘画
                                    Atv.Init();
                                    Atv.Value = 1;
                                    Result.Add(Atv.ToNode(this.disEditKuka.Dis));
                                }
                                //曲线
                                Qx.Init();
                                // Starts at 1; point 0 is emitted only by the start node above.
                                for (int k = 1; k < dxfentities[e].Entities[c].points.Count; k++)
                                {
                                    dP.X = dxfentities[e].Entities[c].points[k].X + (double)numericUpDown1.Value;
                                    dP.Y = -dxfentities[e].Entities[c].points[k].Y + (double)numericUpDown2.Value;

                                    // Thinning here compares drawing units, while Dxfent compares
                                    // scaled overlay coordinates, so the drawn curve and the
                                    // generated one can keep different points. Example: a
                                    // threshold of 0.05 keeps only points at least 0.05 from the
                                    // last kept one.
                                    if (Calculate.GetDistance(dP, dXY) >= (double)(double)this.numericUpDown3.Value / 2)
                                    {
                                        PLC.Data.Main.BaseStructure.XYZABCPosition Position= new PLC.Data.Main.BaseStructure.XYZABCPosition();
                                        Position.X = dP.X;
                                        Position.Y = dP.Y;
                                        Qx.Position.Add(Position);
                                        dXY.X = dP.X;
                                        dXY.Y = dP.Y;
                                    }
                                }
                                // Each spline becomes a single curve node holding its kept points.
                                Result.Add(Qx.ToNode(this.disEditKuka.Dis));
                                break;
                            case Garretor.DXFParser.DXFWork.Type.POLYLINE:
                                //取料起点
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    DJStart.Init();
                                    DJStart.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    DJStart.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    DJStart.Delay = 50;
                                    Result.Add(DJStart.ToNode(this.disEditKuka.Dis));
                                    //绘画
                                    Atv.Init();
                                    Atv.Value = 1;
                                    Result.Add(Atv.ToNode(this.disEditKuka.Dis));
                                }
                                Fjls.Init();
                                // Every point after the first goes into one multi-line node, with
                                // no thinning.
                                for (int k = 1; k < dxfentities[e].Entities[c].points.Count; k++)
                                {
                                    dP.X = dxfentities[e].Entities[c].points[k].X + (double)numericUpDown1.Value;
                                    dP.Y = -dxfentities[e].Entities[c].points[k].Y + (double)numericUpDown2.Value;
                                    PLC.Data.Main.BaseStructure.XYZABCPosition Position = new PLC.Data.Main.BaseStructure.XYZABCPosition();
                                    Position.X = dP.X;
                                    Position.Y = dP.Y;
                                    Fjls.Position.Add(Position);
                                }
                                // One node per polyline, added after the start nodes when the
                                // polyline opens the group.
                                Result.Add(Fjls.ToNode(this.disEditKuka.Dis));
                                break;
                            default:
                                break;
                        }
                    }
                    // One end node closes each group, after its last entity.
                    DJEnd.Init();
                    Result.Add(DJEnd.ToNode());
                }
                // Reached only after every slot is processed; the form closes with OK and Result
                // filled.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox_Show(this, new Message("生成指令报错" + ex.Message,
                                        "Generate command error ",
                                        "生成指令报错" + ex.Message,
                                        "生成指令报错" + ex.Message,
                                        "生成指令报错" + ex.Message), MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// 生成P点指令
        /// </summary>
        private void GetPDispensecommand()
        {
            // These play the same roles as in the KUKA builder: the last kept spline point and a
            // scratch candidate.
            PLC.Data.Main.BaseStructure.XYZPosition dXY = new PLC.Data.Main.BaseStructure.XYZPosition();
            PLC.Data.Main.BaseStructure.XYZPosition dP = new PLC.Data.Main.BaseStructure.XYZPosition();
            //数据获取
            PLC.Dispensing.Dis.Dispensing.DJ_Start DJStart = new PLC.Dispensing.Dis.Dispensing.DJ_Start();
            DJStart.Init();
            PLC.Dispensing.Dis.Dispensing.DJ_End DJEnd = new PLC.Dispensing.Dis.Dispensing.DJ_End();
            // This end node takes the editor's Dis both at Init and at ToNode, unlike the KUKA end
            // node.
            DJEnd.Init(disEdit.Dis);
            PLC.Dispensing.Dis.Dispensing.DJ_Actuate Atv = new PLC.Dispensing.Dis.Dispensing.DJ_Actuate();
            Atv.Init();
            PLC.Dispensing.Dis.Dispensing.DJ_Line Fjl = new PLC.Dispensing.Dis.Dispensing.DJ_Line();
            Fjl.Init();
            PLC.Dispensing.Dis.Dispensing.DJ_Lines Fjls = new PLC.Dispensing.Dis.Dispensing.DJ_Lines();
            Fjls.Init();
            PLC.Dispensing.Dis.Dispensing.DJ_Curve Qx = new PLC.Dispensing.Dis.Dispensing.DJ_Curve();
            Qx.Init();
            PLC.Dispensing.Dis.Dispensing.DJ_Arc_Pass Dh1 = new PLC.Dispensing.Dis.Dispensing.DJ_Arc_Pass();
            Dh1.Init();
            // Dh2 holds the circle node, which this builder emits where the KUKA builder skips
            // circles.
            PLC.Dispensing.Dis.Dispensing.DJ_Arc_Cen Dh2 = new PLC.Dispensing.Dis.Dispensing.DJ_Arc_Cen();
            Dh2.Init();
            try
            {
                // With no filtered groups, nothing is built and the form stays open.
                if (dxfentities.Count == 0)
                {
                    MessageBox_Show(this, new Message("指令为空，无法生成指令",
                                            "Command is empty and commands cannot be generated.",
                                            "指令为空，无法生成指令",
                                            "指令為空，無法生成指令",
                                            "There are not commands available to be exported."), MessageBoxButtons.OK);
                    return;
                }
                DialogResult result = MessageBox_Show(this, new Message("生成PNET示教指令，避免没有过零点导致机器人崩溃。Yes为自动将Z轴抬起回零，No直接生成指令，Cancel取消",
                        "Generate PNET teach command to avoid robot crash caused by not crossing the zero point. Yes automatically raises the Z axis back to zero, No generates command directly, Cancel cancels",
                        "生成PNET示教指令，避免沒有過零點導致機器人崩潰。Yes為自動將Z軸抬起回零，No直接生成指令，Cancel取消",
                        "生成PNET示教指令，避免没有过零点导致机器人崩溃。Yes为自动将Z轴抬起回零，No直接生成指令，Cancel取消",
                        "ChineseAntiLogic"),MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.No)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else if (result == DialogResult.Cancel)
                {
                    // Cancel leaves both Result and the form untouched.
                    return;
                }

                // Cleared so that repeated generation does not accumulate nodes.
                Result.Clear();
                for (int i = 0; i < dxfentities.Count; i++)
                {
                    // The same slot lookup as the KUKA builder; slots must each be held by exactly
                    // one group.
                    int e = list_entity.IndexOf(i);
                    int c = 0;

                    //点切换
                    for (int j = 0; j < dxfentities[e].Entities.Count; j++)
                    {
                        //当多段线为闭合时
                        if (dxfentities[e].IsClose)
                        {
                            // The same wrap-around rotation that Dxfent uses for closed groups.
                            c = j + list[e];
                            if (c >= dxfentities[e].Entities.Count)
                            {
                                c = c - dxfentities[e].Entities.Count;
                            }
                        }
                        else
                        {
                            //当有第一个点选择跳过逻辑
                            if (j < list[e])
                            {
                                j = list[e];
                            }
                            c = j;
                        }
                        // Entities, the start index and the order all use e, the group assigned
                        // slot i.
                        DXFWork.Type dXFType = dxfentities[e].Entities[c].type;
                        switch (dXFType)
                        {
                            case Garretor.DXFParser.DXFWork.Type.LINE:
                                // Unlike the KUKA builder, a line that opens a group also gets an
                                // actuate node.
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    //取料起点
                                    DJStart.Init();
                                    DJStart.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    DJStart.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    DJStart.Delay = 50;
                                    Result.Add(DJStart.ToNode(disEdit.Dis));
                                    //绘画
                                    Atv.Init();
                                    Atv.Value = 1;
                                    Result.Add(Atv.ToNode(disEdit.Dis));
                                }
                                //直线生成+
                                Fjl.X = dxfentities[e].Entities[c].points[1].X + (double)numericUpDown1.Value;
                                Fjl.Y = -dxfentities[e].Entities[c].points[1].Y + (double)numericUpDown2.Value;
                                // Smooth is set on every motion node in this builder.
                                Fjl.Smooth = true;
                                Result.Add(Fjl.ToNode(disEdit.Dis));
                                break;
                            case Garretor.DXFParser.DXFWork.Type.CIRCLE:
                                // A circle that opens the group gets start and actuate nodes at
                                // points[0].
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    //取料起点
                                    DJStart.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    DJStart.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    DJStart.Delay = 50;
                                    Result.Add(DJStart.ToNode(disEdit.Dis));
                                    //绘画
                                    Atv.Init();
                                    Atv.Value = 1;
                                    Result.Add(Atv.ToNode(disEdit.Dis));

                                }
                                Dh2.Init();
                                // The circle node's end point is points[0], shifted by the offsets
                                // with Y negated, which is the same point the start node uses.
                                Dh2.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                Dh2.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                // Cen is built from the circle's center field, not from its
                                // points.
                                Dh2.Cen.X= dxfentities[e].Entities[c].center.X + (double)numericUpDown1.Value;
                                Dh2.Cen.Y= -dxfentities[e].Entities[c].center.Y + (double)numericUpDown2.Value;
                                Dh2.Smooth = true;
                                Result.Add(Dh2.ToNode(disEdit.Dis));
                                break;
                            case Garretor.DXFParser.DXFWork.Type.ARC:
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    //取料起点
                                    DJStart.Init();
                                    DJStart.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    DJStart.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    DJStart.Delay = 50;
                                    Result.Add(DJStart.ToNode(disEdit.Dis));
                                    //绘画
                                    Atv.Init();
                                    Atv.Value = 1;
                                    Result.Add(Atv.ToNode(disEdit.Dis));
                                }
                                // Same three-point rule as in the drawing: pass point from
                                // points[1], end from points[2].
                                Dh1.Init();
                                Dh1.Pass.X = dxfentities[e].Entities[c].points[1].X + (double)numericUpDown1.Value;
                                Dh1.Pass.Y = -dxfentities[e].Entities[c].points[1].Y + (double)numericUpDown2.Value;
                                Dh1.X = dxfentities[e].Entities[c].points[2].X + (double)numericUpDown1.Value;
                                Dh1.Y = -dxfentities[e].Entities[c].points[2].Y + (double)numericUpDown2.Value;
                                Dh1.Smooth = true;
                                Result.Add(Dh1.ToNode(disEdit.Dis));
                                break;
                            case Garretor.DXFParser.DXFWork.Type.SPLINE:
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    //取料起点
                                    DJStart.Init();
                                    // Seeds dXY with the spline's first point so thinning starts
                                    // there.
                                    dXY.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    dXY.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    DJStart.X = dXY.X;
                                    DJStart.Y = dXY.Y;
                                    DJStart.Delay = 50;
                                    Result.Add(DJStart.ToNode(disEdit.Dis));
                                    //绘画
                                    Atv.Init();
                                    Atv.Value = 1;
                                    Result.Add(Atv.ToNode(disEdit.Dis));
                                }
                                //曲线
                                Qx.Init();
                                // Starts at 1; point 0 is emitted only by the start node.
                                for (int k = 1; k < dxfentities[e].Entities[c].points.Count; k++)
                                {
                                    dP.X = dxfentities[e].Entities[c].points[k].X + (double)numericUpDown1.Value;
                                    dP.Y = -dxfentities[e].Entities[c].points[k].Y + (double)numericUpDown2.Value;

                                    // A point is kept when it is at least half of numericUpDown3
                                    // from the last kept point, in drawing units.
                                    if (Calculate.GetDistance(dP, dXY) >= (double)(double)this.numericUpDown3.Value/2)
                                    {
                                        PLC.Data.Main.BaseStructure.XYZABCPosition Position = new PLC.Data.Main.BaseStructure.XYZABCPosition();
                                        Position.X = dP.X;
                                        Position.Y = dP.Y;
                                        Qx.Position.Add(Position);
                                        dXY.X = dP.X;
                                        dXY.Y = dP.Y;
                                    }
                                }
                                Qx.Smooth = true;
                                Result.Add(Qx.ToNode(disEdit.Dis));
                                break;
                            case Garretor.DXFParser.DXFWork.Type.POLYLINE:
                                //取料起点
                                if ((j == 0 && dxfentities[e].IsClose) || (j == list[e] && !dxfentities[e].IsClose))
                                {
                                    DJStart.Init();
                                    DJStart.X = dxfentities[e].Entities[c].points[0].X + (double)numericUpDown1.Value;
                                    DJStart.Y = -dxfentities[e].Entities[c].points[0].Y + (double)numericUpDown2.Value;
                                    DJStart.Delay = 50;
                                    Result.Add(DJStart.ToNode(disEdit.Dis));
                                    //绘画
                                    Atv.Init();
                                    Atv.Value = 1;
                                    Result.Add(Atv.ToNode(disEdit.Dis));

                                }
                                // Every point after the first goes into the lines node, with no
                                // thinning.
                                Fjls.Init();
                                for (int k = 1; k < dxfentities[e].Entities[c].points.Count; k++)
                                {
                                    dP.X = dxfentities[e].Entities[c].points[k].X + (double)numericUpDown1.Value;
                                    dP.Y = -dxfentities[e].Entities[c].points[k].Y + (double)numericUpDown2.Value;
                                    PLC.Data.Main.BaseStructure.XYZABCPosition Position = new PLC.Data.Main.BaseStructure.XYZABCPosition();
                                    Position.X = dP.X;
                                    Position.Y = dP.Y;
                                    Fjls.Position.Add(Position);
                                }
                                Fjls.Smooth = true;
                                Result.Add(Fjls.ToNode(disEdit.Dis));
                                break;
                            default:
                                break;
                        }
                    }
                    // One end node per group, placed after its last entity.
                    DJEnd.Init(disEdit.Dis);
                    Result.Add(DJEnd.ToNode(disEdit.Dis));
                }
                // Closes with OK only after every slot has been processed.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox_Show(this, new Message("生成指令报错" + ex.Message,
                                        "Generate command error ",
                                        "生成指令报错" + ex.Message,
                                        "生成指令报错" + ex.Message,
                                        "生成指令报错" + ex.Message), MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// 筛选区域选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The box title shows the selected index; for the all-groups item that number equals
            // the group count.
            this.myGroupBox3.Text = new Message("点选择-" + comboBox1.SelectedIndex.ToString(),
                                                "Point selection-" + comboBox1.SelectedIndex.ToString(),
                                                "点选择-" + comboBox1.SelectedIndex.ToString(),
                                                "点选择-" + comboBox1.SelectedIndex.ToString(),
                                                "Point selection-" + comboBox1.SelectedIndex.ToString()).String;
            // Cleared first so the start list always matches the group now selected.
            this.comboBox4.Items.Clear();
            // The point selection box is shown only when a single group is selected; the final
            // all-groups item hides it.
            myGroupBox3.Visible = this.dxfentities.Count > 0 && comboBox1.SelectedIndex < dxfentities.Count;
            if (comboBox1.SelectedIndex < dxfentities.Count)
            {
                // comboBox4 lists entity positions 0 to Count - 1 of the selected group, matching
                // the numbers Dxfent draws.
                for (int i = 0; i < dxfentities[comboBox1.SelectedIndex].Entities.Count; i++)
                {
                    comboBox4.Items.Add(i);
                }
                // Setting these three selections fires their handlers. Each one finds the stored
                // value equal to the new selection, so no data changes, and when loadfinish is
                // true the start and direction handlers redraw.
                comboBox4.SelectedIndex = list[comboBox1.SelectedIndex];
                comboBox5.SelectedIndex = list_start[comboBox1.SelectedIndex];
                // comboBox3's items are 0 to Count - 1, so a slot number doubles as its item
                // index.
                comboBox3.SelectedIndex = list_entity[comboBox1.SelectedIndex];
            }
            else
            {
                // Only the all-groups item redraws here; a single group is redrawn by the handlers
                // fired above when loadfinish is true.
                if (comboBox1.SelectedIndex == dxfentities.Count)
                {
                    Vision(imageViewer);
                }
            }
        }
        /// <summary>
        /// 选择起点图元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while loadfinish is false, which covers SetData running during a file open.
            if (loadfinish)
            {
                // Stores the start entity for the selected group. For a closed group, drawing and
                // generation then begin at that entity and wrap around; for an open group, earlier
                // entities are left out.
                this.list[comboBox1.SelectedIndex] = this.comboBox4.SelectedIndex;
                Vision(imageViewer);
            }
        }
        /// <summary>
        /// 选择几何方向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadfinish)
            {
                // Acts only when a single valid group is selected and the chosen direction differs
                // from the stored one, so reselecting the same direction does not reverse the
                // group twice.
                if (dxfentities.Count > 0 && comboBox1.SelectedIndex >= 0 && comboBox1.SelectedIndex < dxfentities.Count && list_start[comboBox1.SelectedIndex] != comboBox5.SelectedIndex)
                {
                    //第一步进行反转
                    dxfentities[comboBox1.SelectedIndex].Entities.Reverse();
                    //第二步进行反转每个图元的起点和终点
                    for (int k = 0; k < dxfentities[comboBox1.SelectedIndex].Entities.Count; k++)
                    {
                        // Reversing both the entity list and each entity's points runs the whole
                        // path backwards. Example: A(p0 to p1), B(q0 to q1) becomes B(q1 to q0),
                        // A(p1 to p0). The stored start index is not remapped, so index 0 now
                        // names what was the last entity.
                        dxfentities[comboBox1.SelectedIndex].Entities[k].points.Reverse();
                    }
                    // Recording the new direction lets SetData undo this reversal before
                    // refiltering.
                    list_start[comboBox1.SelectedIndex] = comboBox5.SelectedIndex;
                }
                // Redraws even when nothing was reversed.
                Vision(imageViewer);
            }
        }
        /// <summary>
        /// 选择区域顺序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while loadfinish is false, so restoring slots during SetData or a selection
            // change does not write to list_entity.
            if (loadfinish)
            {
                if (dxfentities.Count > 0)
                {
                    // Writes the chosen slot for the selected group only. No other group's slot
                    // changes, so giving a slot to a second group leaves two groups sharing it
                    // until one is reassigned, while generation expects each slot to be held once.
                    if (list_entity[comboBox1.SelectedIndex] != comboBox3.SelectedIndex)
                    {
                        list_entity[comboBox1.SelectedIndex] = comboBox3.SelectedIndex;
                    }
                }
            }
        }
        /// <summary>
        /// 放大
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonboth_Click(object sender, EventArgs e)
        {
            // Wired in InitializeComponent to toolStripButton3's Click. Each click multiplies the
            // zoom by 1.1; from 1.0, three clicks give about 1.331.
            imageViewer.Zoom *= 1.1;
        }
        /// <summary>
        /// 缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // Wired to toolStripButton2's Click. Each click multiplies the zoom by 0.9, so 1.0
            // becomes 0.9 and then 0.81.
            imageViewer.Zoom *= 0.9;
        }
        /// <summary>
        /// 适应页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Wired to toolStripButton4's Click; asks the viewer to fit the image to the panel.
            imageViewer.ZoomToFit = true;
        }
        /// <summary>
        /// 适应原始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Wired to toolStripButtonboth's Click; sets the zoom to exactly 1, which
            // ImageViewer_ImageZoomed checks to mark that button.
            imageViewer.Zoom = 1;
        }
        /// <summary>
        /// 调整缩放级别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="zoomLevel"></param>
        private void ImageViewer_ImageZoomed(object sender, double zoomLevel)
        {
            // This is an exact double comparison. Zooming in once by 1.1 and then out by 0.9 gives
            // 0.99, so the button stays unchecked.
            this.toolStripButtonboth.Checked = imageViewer.Zoom == 1;
            // Marks the fit button only while the zoom equals the viewer's fit value exactly.
            this.toolStripButton4.Checked = imageViewer.Zoom == imageViewer.ZoomToFitZoom;
        }
        #endregion

        #region 显示文字
        /// <summary>
        /// 显示文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageViewer_Panel1_Paint(object sender, PaintEventArgs e)
        {
            // Measures the coordinate text with a 1000-pixel width limit to size a black box in
            // the panel's bottom-left corner.
            SizeF size = e.Graphics.MeasureString(MousePointRelative, this.Font, 1000);
            //绘制矩形
            RectangleF rectangleF = new RectangleF(1, imageViewer.Panel1.Height - size.Height - 1, size.Width, size.Height);
            // The box is filled before the white text is drawn, so the text stays readable over
            // the image.
            e.Graphics.FillRectangle(Brushes.Black, rectangleF);

            // 在底部显示文本信息
            e.Graphics.DrawString(MousePointRelative, this.Font, Brushes.White, new PointF(1, imageViewer.Panel1.Height - size.Height - 1));
        }
        //定义成员变量，接收鼠标当前相对坐标
        string MousePointRelative { get; set; } = "";
        /// <summary>
        /// 鼠标显示坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void imageViewer_ImageMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Uses the same centre point choice as Vision.
            PLC.Data.Main.BaseStructure.XYPosition Report;
            if (iseip)
            {
                Report = disEditKuka.CenterPoint;
            }
            else
            {
                Report = disEdit.CenterPoint;
            }

            //给鼠标相对坐标赋值
            double rePositionX, rePositionY;
            // Example: w = 2, e.X = 500 and Report.X = 0.1 give 500 * 0.001 / 2 - 0.1 = 0.15. The
            // X/Y offsets are not subtracted here.
            rePositionX = e.X * 0.001 / w - Report.X;
            rePositionY = e.Y * 0.001 / w - Report.Y;
            // Both values are shown with two decimals, separated by a comma.
            MousePointRelative = rePositionX.ToString("f2") + "," + rePositionY.ToString("f2");
            // Refresh triggers ImageViewer_Panel1_Paint, which draws the new text.
            imageViewer.Panel1.Refresh();
        }
        #endregion
    }
}
