/*
 * Keeps the 3D viewport of the DisEdit control in step with its display flags and Parameter
 * settings, and routes toolbar and menu clicks to editing, zoom and program actions. ShowObjectEx
 * keeps either a workpiece model loaded from a file or, when there is none, a panel built from
 * boxes, on one overlay layer. ShowRunCurveEx does the same for the needle group on a second
 * layer. Both read one-shot update flags on Parameter and clear them once handled, so a file
 * reload or recolor runs once per flag set. Pose updates run on every call. The node and program
 * handlers check PLC state before they act.
 */
using HelixToolkit.Wpf.SharpDX;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Main.Camera;
using static IxroNix.Dispensing.Main.DisParameter;
using IxroNix.DispensingEx;
using System;
using System.IO;
using System.Resources;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Point3D = System.Windows.Media.Media3D.Point3D;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Called to refresh the scene. When ShowObject is off it only takes the file model and the
        /// panel off the layer. When ShowObject is on it reloads or recolors the file model on
        /// request, applies its pose, and then shows either the panel (no file model) or the file
        /// model.
        /// </summary>
        public void ShowObjectEx()
        {
            if (ShowObject)
            {
                // A reload first takes the old model off the layer and disposes it. The new model
                // is not added to the layer here; that happens further down, in the branch that
                // runs when Model is not null.
                if (Parameter.IsModelUpdate)
                {
                    if (Model != null && View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Contains(Model))
                    {
                        View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Remove(Model);
                        Model.Dispose();
                        Model = null;
                    }
                    // A null or empty path leaves Model null. The panel branch below can then draw
                    // in its place, if PanleModel_EN is set.
                    if (Parameter.ModelFilePath != null && Parameter.ModelFilePath.Length > 0)
                    {
                        string path = Path.GetFullPath(Parameter.ModelFilePath);
                        DiffuseMaterial material = DiffuseMaterials.GetMaterial(Parameter.ModelColor);
                        Model = new ModelContour3D(path, material);
                    }
                    else
                    {
                        Model?.Dispose();
                        Model = null;
                    }
                    // Clearing the flag makes later calls reuse the loaded model instead of
                    // reading the file again.
                    Parameter.IsModelUpdate = false;
                }
                // A color change only swaps the material on the current model. If no model is
                // loaded the request is dropped, but the flag is still cleared.
                if (Parameter.IsModelColorUpdate)
                {
                    if (Model != null)
                    {
                        DiffuseMaterial material = DiffuseMaterials.GetMaterial(Parameter.ModelColor);
                        Model.Material = material;
                    }
                    Parameter.IsModelColorUpdate = false;
                }
                // The pose is applied on every call, not only after a reload. Edits to
                // ModelPosition or ModelRotationCenter therefore show on the next refresh.
                Model?.Center.UpdataPosition(Parameter.ModelPosition.X, Parameter.ModelPosition.Y, Parameter.ModelPosition.Z, 
                    Parameter.ModelPosition.A, Parameter.ModelPosition.B, Parameter.ModelPosition.C, Parameter.ModelRotationCenter);
                // The panel is drawn only when no file model exists, so the two are never shown
                // together by this method.
                if (Model == null && PanleModel_EN)
                {
                    if (!View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Contains(panleModel))
                    {
                        View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Add(panleModel);
                    }
                    panleModel.Visibility = System.Windows.Visibility.Visible;
                    // num is added to the z center of every box below. It lifts the whole stack by
                    // 0.2 without changing any box height.
                    float num = 0.2f;
                    BoxContour3D boxContour3D = null;
                    // num2 is half the thickness left between the up and down layers. Example:
                    // Thickness 1.0, UpThickness 0.3, DownThickness 0.3 gives num2 = 0.2. This is
                    // the height of each of the two middle boxes.
                    double num2 = (Panle.Thickness - Panle.UpThickness - Panle.DownThickness) / 2;
                    // The children are cleared so the panel is rebuilt from scratch on each call.
                    // Without this, every refresh would stack a second copy of all the boxes.
                    panleModel.Children.Clear();
                    float num3 = (float)(Panle.Width - Panle.ITO_L - Panle.ITO_R);
                    float num4 = (float)(Panle.Length - Panle.ITO_U - Panle.ITO_D);
                    // The top box is the panel area inside the ITO margins. Example: Width 100,
                    // ITO_L 5, ITO_R 3 gives num3 = 92 and an x center of -jz.X + 5 + 46. Its z
                    // center is -UpThickness/2 + 0.2, so it spans from -UpThickness + 0.2 up to
                    // 0.2.
                    boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)(-jz.X + Panle.ITO_L + (double)(num3 / 2f)), (float)(-jz.Y + Panle.ITO_U + (double)(num4 / 2f)), (float)(0.0 - Panle.UpThickness) / 2f + num), num3, num4, (float)Panle.UpThickness)
                    {
                        FillColor = System.Windows.Media.Colors.DarkGray
                    };
                    panleModel.Children.Add(boxContour3D);
                    // The middle layers are drawn only when the stated thickness is more than the
                    // up and down layers together. Otherwise num2 would be zero or negative.
                    if (Panle.Thickness > Panle.DownThickness + Panle.UpThickness)
                    {
                        // The middle box is 0.4 narrower and shorter than the top box, and its
                        // center moves by 0.2. This leaves a 0.2 inset on every side.
                        num3 = (float)(Panle.Width - Panle.ITO_L - Panle.ITO_R - 0.4);
                        num4 = (float)(Panle.Length - Panle.ITO_U - Panle.ITO_D - 0.4);
                        // Its z center is -UpThickness - num2/2 + 0.2, so with height num2 it sits
                        // directly under the top box.
                        boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)(0.2 - jz.X + Panle.ITO_L + (double)(num3 / 2f)), 
                            (float)(0.2 - jz.Y + Panle.ITO_U + (double)(num4 / 2f)), (float)(0.0 - Panle.UpThickness - num2 / 2.0 + num)), num3, num4, 
                            (float)num2)
                        {
                            FillColor = System.Windows.Media.Colors.LightBlue
                        };
                        panleModel.Children.Add(boxContour3D);
                    }
                    // Each IC box is placed from its X,Y corner plus half its size. It is not
                    // shifted by jz like the panel boxes. Its top face is at 0.2 and it extends
                    // Height downward.
                    if (IC_EN & Panle.IC_Count > 0)
                    {
                        for (int i = 0; i < Panle.IC_Count; i++)
                        {
                            num3 = (float)Panle.IC[i].Width;
                            num4 = (float)Panle.IC[i].Length;
                            boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)Panle.IC[i].X + num3 / 2f, (float)Panle.IC[i].Y + num4 / 2f, 
                                0f - (float)Panle.IC[i].Height / 2f + num), num3, num4, (float)Panle.IC[i].Height)
                            {
                                FillColor = System.Windows.Media.Colors.White
                            };
                            panleModel.Children.Add(boxContour3D);
                        }
                    }
                    if (FPC_EN & Panle.FPC_Count > 0)
                    {
                        for (int j = 0; j < Panle.FPC_Count; j++)
                        {
                            num3 = (float)Panle.FPC[j].Width;
                            num4 = (float)Panle.FPC[j].Length;
                            // Every FPC box has the same size and a 0.1 height spanning z 0.1 to
                            // 0.2. Left and Right move the center along Y by minus or plus half
                            // the length. Up and Down move it along X by minus or plus half the
                            // length, and along Y by half the width.
                            switch (Panle.FPC[j].FPC_ITO)
                            {
                                case Panle.ITO_PosType.Left:
                                    boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)Panle.FPC[j].X + num3 / 2f, (float)(Panle.FPC[j].Y - (double)(num4 / 2f)), -0.05f + num), num3, num4, 0.1f);
                                    break;
                                case Panle.ITO_PosType.Right:
                                    boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)Panle.FPC[j].X + num3 / 2f, (float)(Panle.FPC[j].Y + (double)(num4 / 2f)), -0.05f + num), num3, num4, 0.1f);
                                    break;
                                case Panle.ITO_PosType.Up:
                                    boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)(Panle.FPC[j].X - (double)(num4 / 2f)), (float)Panle.FPC[j].Y + num3 / 2f, -0.05f + num), num3, num4, 0.1f);
                                    break;
                                case Panle.ITO_PosType.Down:
                                    boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)(Panle.FPC[j].X + (double)(num4 / 2f)), (float)Panle.FPC[j].Y + num3 / 2f, -0.05f + num), num3, num4, 0.1f);
                                    break;
                            }
                            boxContour3D.FillColor = System.Windows.Media.Colors.DarkOrange;
                            panleModel.Children.Add(boxContour3D);
                        }
                    }
                    // The bottom box uses the full Width and Length with no ITO inset. It spans
                    // from 0.2 up to DownThickness + 0.2 and is drawn with alpha 200, so it is
                    // partly see-through.
                    num3 = (float)Panle.Width;
                    num4 = (float)Panle.Length;
                    boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)(0.0 - jz.X) + num3 / 2f, (float)(0.0 - jz.Y) + num4 / 2f, 
                        (float)Panle.DownThickness / 2f + num), num3, num4, (float)Panle.DownThickness)
                    {
                        FillColor = System.Windows.Media.Color.FromArgb(200, 100, 100, 100)
                    };
                    panleModel.Children.Add(boxContour3D);
                    // The second middle box uses the same inset as the first. It sits directly on
                    // top of the bottom box, from DownThickness + 0.2 to DownThickness + num2 +
                    // 0.2.
                    if (Panle.Thickness > Panle.DownThickness + Panle.UpThickness)
                    {
                        num3 = (float)(Panle.Width - Panle.ITO_L - Panle.ITO_R - 0.4);
                        num4 = (float)(Panle.Length - Panle.ITO_U - Panle.ITO_D - 0.4);
                        boxContour3D = new BoxContour3D(new SharpDX.Vector3((float)(0.2 - jz.X + Panle.ITO_L + (double)(num3 / 2f)),
                            (float)(0.2 - jz.Y + Panle.ITO_U + (double)(num4 / 2f)), (float)((double)Panle.DownThickness + num2 / 2.0 + num)), num3, 
                            num4, (float)num2)
                        {
                            FillColor = System.Windows.Media.Colors.LightBlue
                        };
                        panleModel.Children.Add(boxContour3D);
                    }
                }
                else if (Model != null)
                {
                    // A file model joins the layer here when it is missing, including right after
                    // a reload. Any panel left from an earlier call is taken off.
                    if (!View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Contains(Model))
                    {
                        View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].AddModel(Model);
                    }
                    if (View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Contains(panleModel))
                    {
                        View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Remove(panleModel);
                    }
                }
            }
            else
            {
                // Hiding removes the objects from the layer but does not dispose them. Turning
                // ShowObject back on can add the same instances again.
                if (View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Contains(Model))
                {
                    View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Remove(Model);
                }
                if (View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Contains(panleModel))
                {
                    View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28262)].Remove(panleModel);
                }
            }
        }

        /// <summary>
        /// The setter acts only when the value changes. It syncs the button check state and a
        /// tooltip built from six lookup strings (one set per state), then refreshes the needle
        /// display through ShowRunCurveEx.
        /// </summary>
        public bool ShowRunCurve
        {
            get
            {
                return showRunCurve;
            }
            set
            {
                if (showRunCurve != value)
                {
                    showRunCurve = value;
                    showRunCurveToolStripButton.Checked = ShowRunCurve;
                    if (ShowRunCurve)
                    {
                        showRunCurveToolStripButton.ToolTipText = new Language.Message(
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(61886),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(61898),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(61926),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(61940),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(61956),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(61980)).String;
                    }
                    else
                    {
                        showRunCurveToolStripButton.ToolTipText = new Language.Message(
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(62006),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(62018),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(62042),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(62056),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(62070),
                            zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(62094)).String;
                    }
                    ShowRunCurveEx();
                }
            }
        }

        /// <summary>
        /// The needle counterpart of ShowObjectEx. The file model is a child of the NeedleModel
        /// group, and the group is what goes on the overlay layer. Reload and recolor are driven by
        /// the needle flags on Parameter, which are cleared once handled. The pose is applied on
        /// every call while shown.
        /// </summary>
        public void ShowRunCurveEx()
        {
            if (ShowRunCurve)
            {
                if (Parameter.IsNeedleModelUpdate)
                {
                    // The old needle model is taken out of the group and disposed before a new
                    // file is read.
                    if (needleFileModel != null && NeedleModel.Children.Contains(needleFileModel))
                    {
                        NeedleModel.Children.Remove(needleFileModel);
                        needleFileModel.Dispose();
                        needleFileModel = null;
                    }
                    if (Parameter.NeedleModelFilePath != null && Parameter.NeedleModelFilePath.Length > 0)
                    {
                        string path = Path.GetFullPath(Parameter.NeedleModelFilePath);
                        DiffuseMaterial material = DiffuseMaterials.GetMaterial(Parameter.NeedleModelColor);
                        needleFileModel = new ModelContour3D(path, material);
                        NeedleModel.Children.Add(needleFileModel);
                    }
                    else
                    {
                        needleFileModel?.Dispose();
                        needleFileModel = null;
                    }
                    // Cleared so later refreshes keep the loaded needle model instead of reading
                    // the file again.
                    Parameter.IsNeedleModelUpdate = false;
                }
                if (Parameter.IsNeedleModelColorUpdate)
                {
                    if (needleFileModel != null)
                    {
                        DiffuseMaterial material = DiffuseMaterials.GetMaterial(Parameter.NeedleModelColor);
                        needleFileModel.Material = material;
                    }
                    Parameter.IsNeedleModelColorUpdate = false;
                }
                // Applied on every call, so changes to NeedleModelPosition show on the next
                // refresh.
                needleFileModel?.Center.UpdataPosition(Parameter.NeedleModelPosition.X, Parameter.NeedleModelPosition.Y, Parameter.NeedleModelPosition.Z, Parameter.NeedleModelPosition.A, Parameter.NeedleModelPosition.B, Parameter.NeedleModelPosition.C, Parameter.NeedleModelRotationCenter);
                if (NeedleModel != null && !View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(26516)].Contains(NeedleModel))
                {
                    View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(26516)].Add(NeedleModel);
                }
                // In Dot mode a red marker line is added while the group has exactly one child.
                // After it is added the count is 2, so repeated refreshes do not add more lines.
                if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.Dot && NeedleModel.Children.Count == 1)
                {
                    LineGeometryModel3D model2 = new LineGeometryModel3D
                    {
                        Color = System.Windows.Media.Colors.Red,
                        PostEffects = zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20446)
                    };
                    LineBuilder lineBuilder = new LineBuilder();
                    // The line runs from the origin to (10, 0, 0) in the group's own coordinates.
                    lineBuilder.AddLine(SharpDX.Vector3.Zero, SharpDX.Vector3.UnitX * 10f);
                    model2.Geometry = lineBuilder.ToLineGeometry3D(false);
                    // Two colors are given, one for each endpoint of the single segment.
                    model2.Geometry.Colors = new Color4Collection
                    {
                        System.Windows.Media.Colors.Red.ToColor4(),
                        System.Windows.Media.Colors.Red.ToColor4()
                    };
                    NeedleModel.Children.Add(model2);
                }
                return;
            }
            // Hiding resets showCheckTrack and removes the group from the layer. It does not
            // dispose the group, so its children, including any marker line, stay for the next
            // time it is shown.
            showCheckTrack = false;
            if (NeedleModel != null && View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(26516)].Contains(NeedleModel))
            {
                View3D.Overlays[zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(26516)].Remove(NeedleModel);
            }
        }

        /// <summary>
        /// Uses the resources of the runtime type, so a derived control applies its own localized
        /// strings to the context menu.
        /// </summary>
        public virtual void LanguageEx()
        {
            ResourceManager resources = new ResourceManager(GetType());
            Language.ApplyResouce(contextMenuStrip1, resources);
        }

        /// <summary>
        /// Skipped in the designer. Language strings are applied before LoadSetting runs.
        /// </summary>
        private void DisForm_Load(object a, EventArgs b)
        {
            if (Base.IsDesignMode)
            {
                return;
            }
            LanguageEx();
            LoadSetting();
        }

        /// <summary>
        /// A single undo snapshot is taken before the loop, so one undo restores every selected
        /// node. Each node is logged and enabled even if it was already enabled.
        /// </summary>
        private void EnableItem_Click(object a, EventArgs b)
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                add_undo(treeView1);
                foreach (TreeListNode item in treeView1.SelectedNodes)
                {
                    Base.AddLog(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28550), Base.LoginName, LogName, item.Index, treeView1.Nodes[0].Name, item.Name));
                    item.Enabled = true;
                    treeView1.OnNodeValueChanged(item);
                }
            }
        }

        /// <summary>
        /// One undo snapshot covers the whole selection, and it is taken even if no node changes.
        /// Nodes that are already disabled are skipped, as is the node whose name matches the fixed
        /// string, so that node can never be disabled from here.
        /// </summary>
        private void DisableItem_Click(object a, EventArgs b)
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                add_undo(treeView1);
                foreach (TreeListNode item in treeView1.SelectedNodes)
                {
                    if (item.Enabled && item.Name != zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28620))
                    {
                        Base.AddLog(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28632), Base.LoginName, LogName, item.Index, treeView1.Nodes[0].Name, item.Name));
                        item.Enabled = false;
                        treeView1.OnNodeValueChanged(item);
                    }
                }
            }
        }

        /// <summary>
        /// Each button is flipped on its own, so buttons that start in mixed states each switch to
        /// the opposite. The menu check follows only insertG0ToolStripButton.
        /// </summary>
        private void ToolStripText_Click(object a, EventArgs b)
        {
            foreach (object item in toolStrip5.Items)
            {
                ToolStripButton toolStripButton = item as ToolStripButton;
                if (toolStripButton != null)
                {
                    if (toolStripButton.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                    {
                        toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }
                    else
                    {
                        toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }
                }
            }
            showTextToolStripMenuItem.Checked = insertG0ToolStripButton.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText;
        }

        /// <summary>
        /// Same toggle as ToolStripText_Click, for a mouse-click event.
        /// </summary>
        private void ToolStripText_MouseClick(object a, MouseEventArgs b)
        {
            foreach (object item in toolStrip5.Items)
            {
                ToolStripButton toolStripButton = item as ToolStripButton;
                if (toolStripButton != null)
                {
                    if (toolStripButton.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
                    {
                        toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }
                    else
                    {
                        toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }
                }
            }
            showTextToolStripMenuItem.Checked = insertG0ToolStripButton.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText;
        }

        private void ShowObject_Click(object a, EventArgs b)
        {
            // Goes through the property so that its setter logic runs.
            ShowObject = !ShowObject;
        }

        private void ShowRunCurve_Click(object a, EventArgs b)
        {
            // Goes through the ShowRunCurve setter, which updates the button, the tooltip and the
            // needle display.
            ShowRunCurve = !ShowRunCurve;
        }

        /// <summary>
        /// A minimized form is restored. A hidden form is shown with the containing form as owner.
        /// A form that is already visible and not minimized is left as it is.
        /// </summary>
        private void ParameterForm_Click(object a, EventArgs b)
        {
            if (ParameterForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                ParameterForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            else if (!ParameterForm.Visible)
            {
                ParameterForm.Show(FindForm());
            }
        }

        private void ZoomIn_Click(object a, EventArgs b)
        {
            // Moves the camera to the point Calculate.LineExtend1 returns for the current
            // position, the look direction and a distance of 10. Direction and up vector stay the
            // same, with an animation time of 200.
            View3D.Viewport3D.Camera.AnimateTo(Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (Point3D)View3D.Viewport3D.Camera.LookDirection, 10.0), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200.0);
        }

        private void ZoomOut_Click(object a, EventArgs b)
        {
            // Same move as ZoomIn_Click with a distance of -10, so the camera moves back along the
            // look direction.
            View3D.Viewport3D.Camera.AnimateTo(Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (Point3D)View3D.Viewport3D.Camera.LookDirection, -10.0), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200.0);
        }

        private void ZoomExtents_Click(object a, EventArgs b)
        {
            // Fits the visible scene into view, with the same animation time as the zoom buttons.
            View3D.Viewport3D.ZoomExtents(200.0);
        }

        /// <summary>
        /// Copying nodes is allowed only while the Manual flag for Dis.ProgramNum is set. Otherwise
        /// the click does nothing.
        /// </summary>
        private void ManualNodeAction1_Click(object a, EventArgs b)
        {
            if (!IxroNix.Data.PLC.Manual[Dis.ProgramNum])
            {
                return;
            }
            CopyNodes();
        }

        /// <summary>
        /// Pasting nodes uses the same Manual flag check as copying.
        /// </summary>
        private void ManualNodeAction2_Click(object a, EventArgs b)
        {
            if (!IxroNix.Data.PLC.Manual[Dis.ProgramNum])
            {
                return;
            }
            PasteNodes();
        }

        /// <summary>
        /// All eight program-action handlers do nothing while PLC.CurrentID is 0 and call the
        /// matching action otherwise.
        /// </summary>
        private void ProgramAction1_Click(object a, EventArgs b)
        {
            if (IxroNix.Data.PLC.CurrentID == 0L)
            {
                return;
            }
            ProgramAction1();
        }

        private void ProgramAction2_Click(object a, EventArgs b)
        {
            if (IxroNix.Data.PLC.CurrentID == 0L)
            {
                return;
            }
            ProgramAction2();
        }

        private void ProgramAction3_Click(object a, EventArgs b)
        {
            if (IxroNix.Data.PLC.CurrentID == 0L)
            {
                return;
            }
            ProgramAction3();
        }

        private void ProgramAction4_Click(object a, EventArgs b)
        {
            if (IxroNix.Data.PLC.CurrentID == 0L)
            {
                return;
            }
            ProgramAction4();
        }

        private void ProgramAction5_Click(object a, EventArgs b)
        {
            if (IxroNix.Data.PLC.CurrentID == 0L)
            {
                return;
            }
            ProgramAction5();
        }

        private void ProgramAction6_Click(object a, EventArgs b)
        {
            if (IxroNix.Data.PLC.CurrentID == 0L)
            {
                return;
            }
            ProgramAction6();
        }

        private void ProgramAction7_Click(object a, EventArgs b)
        {
            if (IxroNix.Data.PLC.CurrentID == 0L)
            {
                return;
            }
            ProgramAction7();
        }

        /// <summary>
        /// Last of the eight handlers; it follows the same CurrentID check.
        /// </summary>
        private void ProgramAction8_Click(object a, EventArgs b)
        {
            if (IxroNix.Data.PLC.CurrentID == 0L)
            {
                return;
            }
            ProgramAction8();
        }
    }
}
