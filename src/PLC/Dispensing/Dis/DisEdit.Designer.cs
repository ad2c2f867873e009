using System;
using System.Numerics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.OleDb;
using BrightIdeasSoftware;
using System.Linq;

using PLC.Control.Main;
using PLC.Dispensing.Main;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using PLC.Data.Main;

using HelixToolkit.Wpf.SharpDX;

using Garretor.DXFParser;
using SharpDX;
using System.Windows.Media;
using Matrix = SharpDX.Matrix;
using Vector3 = SharpDX.Vector3;
using Point = PLC.Data.Main.BaseStructure.XYPosition;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        public void ShowObjectEx()
        {
            if (Model != null && !View3D.Overlays["Mark"].Contains(Model))
            {
                View3D.Overlays["Mark"].AddModel(Model);
            }
            if (ShowObject)
            {
                if (!View3D.Overlays["Mark"].Contains(gFPQT52bia))
                {
                    View3D.Overlays["Mark"].Add(gFPQT52bia);
                }

                float h = 0.2f;

                BoxContour3D box = null;
                double db_height = (Data.Panle.Thickness - Data.Panle.UpThickness - Data.Panle.DownThickness) / 2;

                gFPQT52bia.Children.Clear();

                float width = (float)(Data.Panle.Width - Data.Panle.ITO_L - Data.Panle.ITO_R);
                float length = (float)(Data.Panle.Length - Data.Panle.ITO_U - Data.Panle.ITO_D);
                box = new BoxContour3D(new Vector3((float)(-jz.X + Data.Panle.ITO_L + width / 2), (float)(-jz.Y + Data.Panle.ITO_U + length / 2), (float)(-Data.Panle.UpThickness) / 2f + h), width, length, (float)Data.Panle.UpThickness)
                {
                    FillColor = Colors.DarkGray
                };
                gFPQT52bia.Children.Add(box);
                if (Data.Panle.Thickness > Data.Panle.DownThickness + Data.Panle.UpThickness)
                {
                    width = (float)(Data.Panle.Width - Data.Panle.ITO_L - Data.Panle.ITO_R - 0.4);
                    length = (float)(Data.Panle.Length - Data.Panle.ITO_U - Data.Panle.ITO_D - 0.4);
                    box = new BoxContour3D(new Vector3((float)(-jz.X + Data.Panle.ITO_L + width / 2 + 0.2), (float)(-jz.Y + Data.Panle.ITO_U + length / 2 + 0.2), (float)(-Data.Panle.UpThickness - db_height / 2 + h)), width, length, (float)db_height)
                    {
                        FillColor = Colors.LightBlue
                    };
                    gFPQT52bia.Children.Add(box);
                }

                if (IC_EN & Data.Panle.IC_Count > 0)
                {
                    for (int n = 0; n < Data.Panle.IC_Count; n++)
                    {
                        width = (float)Data.Panle.IC[n].Width;
                        length = (float)Data.Panle.IC[n].Length;
                        box = new BoxContour3D(new Vector3((float)Data.Panle.IC[n].X + width / 2, (float)Data.Panle.IC[n].Y + length / 2, -(float)Data.Panle.IC[n].Height / 2f + h), width, length, (float)Data.Panle.IC[n].Height)
                        {
                            FillColor = Colors.White
                        };
                        gFPQT52bia.Children.Add(box);
                    }
                }

                if (FPC_EN & Data.Panle.FPC_Count > 0)
                {
                    for (int n = 0; n < Data.Panle.FPC_Count; n++)
                    {
                        width = (float)Data.Panle.FPC[n].Width;
                        length = (float)Data.Panle.FPC[n].Length;
                        switch (Data.Panle.FPC[n].FPC_ITO)
                        {
                            case Data.Panle.ITO_PosType.UpLeft:
                                box = new BoxContour3D(new Vector3((float)Data.Panle.FPC[n].X + width / 2, (float)(Data.Panle.FPC[n].Y - length / 2), -0.05f + h), width, length, 0.1f);
                                break;
                            case Data.Panle.ITO_PosType.UpRight:
                                box = new BoxContour3D(new Vector3((float)Data.Panle.FPC[n].X + width / 2, (float)(Data.Panle.FPC[n].Y + length / 2), -0.05f + h), width, length, 0.1f);
                                break;
                            case Data.Panle.ITO_PosType.DownLeft:
                                box = new BoxContour3D(new Vector3((float)(Data.Panle.FPC[n].X - length / 2), (float)Data.Panle.FPC[n].Y + width / 2, -0.05f + h), width, length, 0.1f);
                                break;
                            case Data.Panle.ITO_PosType.DownRight:
                                box = new BoxContour3D(new Vector3((float)(Data.Panle.FPC[n].X + length / 2), (float)Data.Panle.FPC[n].Y + width / 2, -0.05f + h), width, length, 0.1f);
                                break;
                        }
                        box.FillColor = Colors.DarkOrange;
                        gFPQT52bia.Children.Add(box);
                    }
                }

                width = (float)Data.Panle.Width;
                length = (float)Data.Panle.Length;
                box = new BoxContour3D(new Vector3((float)(-jz.X) + width / 2, (float)(-jz.Y) + length / 2, (float)Data.Panle.DownThickness / 2f + h), width, length, (float)Data.Panle.DownThickness)
                {
                    FillColor = System.Windows.Media.Color.FromArgb(200, 100, 100, 100)
                };
                gFPQT52bia.Children.Add(box);
                if (Data.Panle.Thickness > Data.Panle.DownThickness + Data.Panle.UpThickness)
                {
                    width = (float)(Data.Panle.Width - Data.Panle.ITO_L - Data.Panle.ITO_R - 0.4);
                    length = (float)(Data.Panle.Length - Data.Panle.ITO_U - Data.Panle.ITO_D - 0.4);
                    box = new BoxContour3D(new Vector3((float)(-jz.X + Data.Panle.ITO_L + width / 2 + 0.2), (float)(-jz.Y + Data.Panle.ITO_U + length / 2 + 0.2), (float)(Data.Panle.DownThickness + db_height / 2 + h)), width, length, (float)db_height)
                    {
                        FillColor = Colors.LightBlue
                    };
                    gFPQT52bia.Children.Add(box);
                }
            }
            else
            {
                if (View3D.Overlays["Mark"].Contains(gFPQT52bia))
                {
                    View3D.Overlays["Mark"].Remove(gFPQT52bia);
                }
            }
        }

        public bool ShowRunCurve
        {
            get { return P7WQC0dKo9; }
            set
            {
                if (P7WQC0dKo9 != value)
                {
                    P7WQC0dKo9 = value;
                    j5kQVc2Oxt.Checked = ShowRunCurve;

                    if (ShowRunCurve)
                    {
                        if (NeedleModel != null && !View3D.Overlays["Mark"].Contains(NeedleModel))
                        {
                            View3D.Overlays["Mark"].Add(NeedleModel);
                        }
                        j5kQVc2Oxt.ToolTipText = new Language.Message("隐藏移动轨迹", "Hide motion trajectory", "HideTrackDisplay", "이동궤적 숨기기", "移動軌跡を非表示").String;
                    }
                    else
                    {
                        oxTQZGBJsW = false;
                        if (NeedleModel != null && View3D.Overlays["Mark"].Contains(NeedleModel))
                        {
                            View3D.Overlays["Mark"].Remove(NeedleModel);
                        }
                        j5kQVc2Oxt.ToolTipText = new Language.Message("显示移动轨迹", "Display motion trajectory", "CurrentTrackDisplay", "표시 이동궤적", "以下を実行しますか?").String;
                    }
                }
            }
        }

        public virtual void LanguageEx()
        {
           var lang = new System.Resources.ResourceManager(GetType());

            Language.ApplyResouce(pZRQbe3hFo, lang);
        }
        
        void DisEdit_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            LanguageEx();

            Table_DB();
        }

        void Enable_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                ImplicitAcceptChanges(treeView1);
                foreach (var t in treeView1.SelectedNodes)
                {
                    Control.Main.Base.AddLog(string.Format("{0}: {1} Index({2},{3}) -> ON", Control.Main.Base.LoginName, LogName, t.Index, treeView1.Nodes[0].Name, t.Name));
                    t.Enabled = true;
                    treeView1.OnNodeValueChanged(t);
                }
            }
        }

        void Disable_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                ImplicitAcceptChanges(treeView1);
                foreach (var t in treeView1.SelectedNodes)
                {
                    if (t.Enabled == true && t.Name != "@")
                    {
                        Control.Main.Base.AddLog(string.Format("{0}: {1} Index({2},{3}) -> OFF", Control.Main.Base.LoginName, LogName, t.Index, treeView1.Nodes[0].Name, t.Name));
                        t.Enabled = false;
                        treeView1.OnNodeValueChanged(t);
                    }
                }
            }
        }

        void ShowText_Click(object sender, EventArgs e)
        {
            foreach (var c in toolStrip5.Items)
            {
                var t = c as ToolStripButton;
                if (t != null)
                {
                    if (t.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                    {
                        t.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }
                    else
                    {
                        t.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }
                }
            }

            LxhZhTBv0Y.Checked = rYXCbmtjLJ.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText;
        }

        void ShowObject_Click(object sender, EventArgs e)
        {
            ShowObject = !ShowObject;
        }

        void ShowRunCurve_Click(object sender, EventArgs e)
        {
            ShowRunCurve = !ShowRunCurve;
        }

        void ZoomIn_Click(object sender, EventArgs e)
        {
            View3D.Viewport3D.Camera.AnimateTo(Main.Camera.Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (System.Windows.Media.Media3D.Point3D)View3D.Viewport3D.Camera.LookDirection, 10), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200);
        }

        void ZoomOut_Click(object sender, EventArgs e)
        {
            View3D.Viewport3D.Camera.AnimateTo(Main.Camera.Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (System.Windows.Media.Media3D.Point3D)View3D.Viewport3D.Camera.LookDirection, -10), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200);
        }

        void ZoomExtents_Click(object sender, EventArgs e)
        {
            View3D.Viewport3D.ZoomExtents(200);
        }

        void Copy_Click(object sender, EventArgs e)
        {
            if (!Data.PLC.Manual[Dis.ProgramNum])
            {
                return;
            }

            CopyRows(treeView1);
        }

        void Paste_Click(object sender, EventArgs e)
        {
            if (!Data.PLC.Manual[Dis.ProgramNum])
            {
                return;
            }

            PasteRows(treeView1);
        }

        void Operation1_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Operation1();
        }

        private void Operation2_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Operation2();
        }

        private void Operation3_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Operation3();
        }

        private void Operation4_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Operation4();
        }

        private void Operation5_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Operation5();
        }

        private void Operation6_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Operation6();
        }

        private void Operation7_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Operation7();
        }

        private void Operation8_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Operation8();
        }

        private void Go_MouseDown(object sender, MouseEventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            Dis.Go = true;
        }

        private void Go_MouseUp(object sender, MouseEventArgs e)
        {
            Dis.Go = false;
        }

        private void Go_MouseLeave(object sender, EventArgs e)
        {
            Dis.Go = false;
        }

        private void Previous_MouseDown(object sender, MouseEventArgs e)
        {
            if (Data.PLC.CurrentID == 0 || treeView1.SelectedNodes.Count == 0 || treeView1.SelectedNodes[0].Index < 1)
            {
                return;
            }

            for (int i = treeView1.SelectedNodes[0].Index - 1; i >= 0; i--)
            {
                switch (treeView1.Nodes[0].Nodes[i].Name)
                {
                    case "@":
                    case "Delay":
                    case "MoveU":
                    case "MoveD":
                    case "SMove":
                    case "LMove":
                    case "Light":
                    case "Camera1":
                    case "Camera2":
                        {
                            treeView1.Nodes[0].Nodes[i].IsSelected = true;
                            Dis.Go = true;
                        }
                        break;
                }

                if (Dis.Go)
                {
                    break;
                }
            }
        }

        private void Previous_MouseUp(object sender, MouseEventArgs e)
        {
            Dis.Go = false;
        }

        private void Previous_MouseLeave(object sender, EventArgs e)
        {
            Dis.Go = false;
        }

        private void Next_MouseDown(object sender, MouseEventArgs e)
        {
            if (Data.PLC.CurrentID == 0 || treeView1.SelectedNodes.Count == 0 || treeView1.SelectedNodes[0].Index >= treeView1.Nodes[0].Nodes.Count - 1)
            {
                return;
            }

            for (int i = treeView1.SelectedNodes[0].Index + 1; i < treeView1.Nodes[0].Nodes.Count; i++)
            {
                switch (treeView1.Nodes[0].Nodes[i].Name)
                {
                    case "@":
                    case "Delay":
                    case "MoveU":
                    case "MoveD":
                    case "SMove":
                    case "LMove":
                    case "Light":
                    case "Camera1":
                    case "Camera2":
                        {
                            treeView1.Nodes[0].Nodes[i].IsSelected = true;
                            Dis.Go = true;
                        }
                        break;
                }

                if (Dis.Go)
                {
                    break;
                }
            }
        }

        private void Next_MouseUp(object sender, MouseEventArgs e)
        {
            Dis.Go = false;
        }

        private void Next_MouseLeave(object sender, EventArgs e)
        {
            Dis.Go = false;
        }

        private void ImportCad_Click(object sender, EventArgs e)
        {
            if (Data.PLC.CurrentID == 0)
            {
                return;
            }

            using (CADForm Dt_input = new CADForm { ParentEdit = this, IsEditMode = false })
            {
                try
                {
                    if (Dt_input.ShowDialog() == DialogResult.OK)
                    {
                        ImplicitAcceptChanges(treeView1);
                        AddProgram(treeView1, Dt_input.Result);
                        Write_db();
                        Read_db();

                        Language.MessageBox_Show(FindForm(), new Language.Message("执行完成", "Execution precomputed", "Finished", "이미 실행되었습니다", "実行が完了しました"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                }
                catch (Exception err)
                {
                    Language.MessageBox_Show(FindForm(), new Language.Message(err.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
    }
}
