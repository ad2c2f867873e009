/*
 * Switches the dispensing control between single-Y and double-Y layouts, driven by the IsDoubleY,
 * IsDoublePanle, IsPlatformCylinder, IsUV and IsUVCylinder flags and by which axes on Dis are
 * non-null. In double-Y mode it inserts side markers into the ON and OFF texts of A-side buttons
 * and B-side reference buttons, and appends them to A-side group box titles. In single-Y mode it
 * strips those markers out again. In both modes the SumRear suffix follows IsDoublePanle. Every
 * text change is guarded by a Contains check, so the method can be called again after any flag
 * changes without stacking markers. It then relabels the axis readouts, attaches or detaches 平台B,
 * and sets the visibility of the B-side and optional controls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IxroNix.Control.Control;
using IxroNix.Dispensing;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisControl : UserControl
    {
        /// <summary>
        /// 双Y切换：显示/隐藏 B 侧控件（取料B/放料B/平台B升降/平台B/B侧真空等），调整文本前缀
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExDoubleY()
        {
            // The whole text pass is chosen by IsDoubleY; the visibility assignments after the
            // if/else run in both modes.
            if (IsDoubleY)
            {
                // 双Y时：给单侧控件的文本插入A/B侧标识（去重）
                if (!p单元A启用.OffShowText.Contains(Resource.CommonA))
                    p单元A启用.OffShowText = p单元A启用.OffShowText.Insert(2, Resource.CommonA);
                if (!p固化A升降.OffShowText.Contains(Resource.CommonA))
                    p固化A升降.OffShowText = p固化A升降.OffShowText.Insert(2, Resource.CommonA);
                if (!p固化A位置.OffShowText.Contains(Resource.CommonA))
                    p固化A位置.OffShowText = p固化A位置.OffShowText.Insert(2, Resource.CommonA);
                // The UV button uses Resource.UVA as its marker instead of CommonA, and the
                // single-Y branch removes that same marker.
                if (!pUVA.OffShowText.Contains(Resource.UVA))
                    pUVA.OffShowText = pUVA.OffShowText.Insert(2, Resource.UVA);
                if (!p取料A位置.OffShowText.Contains(Resource.CommonA))
                    p取料A位置.OffShowText = p取料A位置.OffShowText.Insert(2, Resource.CommonA);
                if (!p放料A位置.OffShowText.Contains(Resource.CommonA))
                    p放料A位置.OffShowText = p放料A位置.OffShowText.Insert(2, Resource.CommonA);
                if (!p平台A升降.OffShowText.Contains(Resource.CommonA))
                    p平台A升降.OffShowText = p平台A升降.OffShowText.Insert(2, Resource.CommonA);
                if (!p平台A真空1.OffShowText.Contains(Resource.CommonA))
                    p平台A真空1.OffShowText = p平台A真空1.OffShowText.Insert(2, Resource.CommonA);
                if (!p平台A真空2.OffShowText.Contains(Resource.CommonA))
                    p平台A真空2.OffShowText = p平台A真空2.OffShowText.Insert(2, Resource.CommonA);
                if (!p校准A.OffShowText.Contains(Resource.CommonA))
                    p校准A.OffShowText = p校准A.OffShowText.Insert(2, Resource.CommonA);
                if (!p基准A1.OffShowText.Contains(Resource.CommonA))
                    p基准A1.OffShowText = p基准A1.OffShowText.Insert(2, Resource.CommonA);
                // The B-side reference buttons get CommonB. They are the only controls in this
                // pass that receive a B marker.
                if (!p基准B1.OffShowText.Contains(Resource.CommonB))
                    p基准B1.OffShowText = p基准B1.OffShowText.Insert(2, Resource.CommonB);
                if (!p基准A2.OffShowText.Contains(Resource.CommonA))
                    p基准A2.OffShowText = p基准A2.OffShowText.Insert(2, Resource.CommonA);
                if (!p基准B2.OffShowText.Contains(Resource.CommonB))
                    p基准B2.OffShowText = p基准B2.OffShowText.Insert(2, Resource.CommonB);
                // 双板状态：文本末尾追加后缀（去重）
                if (IsDoublePanle)
                {
                    // The rear suffix goes at the end of the text, after the side marker inserted
                    // above, and is applied only to the first reference and first vacuum button of
                    // each side.
                    if (!p基准A1.OffShowText.Contains(Resource.SumRear))
                        p基准A1.OffShowText = p基准A1.OffShowText + Resource.SumRear;
                    if (!p基准B1.OffShowText.Contains(Resource.SumRear))
                        p基准B1.OffShowText = p基准B1.OffShowText + Resource.SumRear;
                    if (!p平台A真空1.OffShowText.Contains(Resource.SumRear))
                        p平台A真空1.OffShowText = p平台A真空1.OffShowText + Resource.SumRear;
                    if (!p平台B真空1.OffShowText.Contains(Resource.SumRear))
                        p平台B真空1.OffShowText = p平台B真空1.OffShowText + Resource.SumRear;
                }
                else
                {
                    // With one panel, the suffix is removed again. Replace deletes every
                    // occurrence of SumRear in the text, not only the one appended earlier.
                    if (p基准A1.OffShowText.Contains(Resource.SumRear))
                        p基准A1.OffShowText = p基准A1.OffShowText.Replace(Resource.SumRear, ""); 
                    if (p基准B1.OffShowText.Contains(Resource.SumRear))
                        p基准B1.OffShowText = p基准B1.OffShowText.Replace(Resource.SumRear, ""); 
                    if (p平台A真空1.OffShowText.Contains(Resource.SumRear))
                        p平台A真空1.OffShowText = p平台A真空1.OffShowText.Replace(Resource.SumRear, ""); 
                    if (p平台B真空1.OffShowText.Contains(Resource.SumRear))
                        p平台B真空1.OffShowText = p平台B真空1.OffShowText.Replace(Resource.SumRear, ""); 
                }
                // ON 状态同样添加/去除前缀
                if (!p单元A启用.OnShowText.Contains(Resource.CommonA))
                    p单元A启用.OnShowText = p单元A启用.OnShowText.Insert(2, Resource.CommonA);
                if (!p固化A升降.OnShowText.Contains(Resource.CommonA))
                    p固化A升降.OnShowText = p固化A升降.OnShowText.Insert(2, Resource.CommonA);
                if (!p固化A位置.OnShowText.Contains(Resource.CommonA))
                    p固化A位置.OnShowText = p固化A位置.OnShowText.Insert(2, Resource.CommonA);
                if (!pUVA.OnShowText.Contains(Resource.UVA))
                    pUVA.OnShowText = pUVA.OnShowText.Insert(2, Resource.UVA);
                if (!p取料A位置.OnShowText.Contains(Resource.CommonA))
                    p取料A位置.OnShowText = p取料A位置.OnShowText.Insert(2, Resource.CommonA);
                if (!p放料A位置.OnShowText.Contains(Resource.CommonA))
                    p放料A位置.OnShowText = p放料A位置.OnShowText.Insert(2, Resource.CommonA);
                if (!p平台A升降.OnShowText.Contains(Resource.CommonA))
                    p平台A升降.OnShowText = p平台A升降.OnShowText.Insert(2, Resource.CommonA);
                if (!p平台A真空1.OnShowText.Contains(Resource.CommonA))
                    p平台A真空1.OnShowText = p平台A真空1.OnShowText.Insert(2, Resource.CommonA);
                if (!p平台A真空2.OnShowText.Contains(Resource.CommonA))
                    p平台A真空2.OnShowText = p平台A真空2.OnShowText.Insert(2, Resource.CommonA);
                if (!p校准A.OnShowText.Contains(Resource.CommonA))
                    p校准A.OnShowText = p校准A.OnShowText.Insert(2, Resource.CommonA);
                if (!p基准A1.OnShowText.Contains(Resource.CommonA))
                    p基准A1.OnShowText = p基准A1.OnShowText.Insert(2, Resource.CommonA);
                if (!p基准A2.OnShowText.Contains(Resource.CommonA))
                    p基准A2.OnShowText = p基准A2.OnShowText.Insert(2, Resource.CommonA);
                if (!p基准B1.OnShowText.Contains(Resource.CommonB))
                    p基准B1.OnShowText = p基准B1.OnShowText.Insert(2, Resource.CommonB);
                if (!p基准B2.OnShowText.Contains(Resource.CommonB))
                    p基准B2.OnShowText = p基准B2.OnShowText.Insert(2, Resource.CommonB);
                // 双板状态：ON文本末尾追加后缀
                if (IsDoublePanle)
                {
                    // The += form is the same guarded append used for the OFF texts.
                    if (!p基准A1.OnShowText.Contains(Resource.SumRear))
                        p基准A1.OnShowText += Resource.SumRear;
                    if (!p基准B1.OnShowText.Contains(Resource.SumRear))
                        p基准B1.OnShowText += Resource.SumRear;
                    if (!p平台A真空1.OnShowText.Contains(Resource.SumRear))
                        p平台A真空1.OnShowText += Resource.SumRear;
                    if (!p平台B真空1.OnShowText.Contains(Resource.SumRear))
                        p平台B真空1.OnShowText += Resource.SumRear;
                }
                else
                {
                    // This mirrors the OFF-text removal, so after the call the ON and OFF texts
                    // agree on whether the suffix is present.
                    if (p基准A1.OnShowText.Contains(Resource.SumRear))
                        p基准A1.OnShowText = p基准A1.OnShowText.Replace(Resource.SumRear, ""); 
                    if (p基准B1.OnShowText.Contains(Resource.SumRear))
                        p基准B1.OnShowText = p基准B1.OnShowText.Replace(Resource.SumRear, ""); 
                    if (p平台A真空1.OnShowText.Contains(Resource.SumRear))
                        p平台A真空1.OnShowText = p平台A真空1.OnShowText.Replace(Resource.SumRear, ""); 
                    if (p平台B真空1.OnShowText.Contains(Resource.SumRear))
                        p平台B真空1.OnShowText = p平台B真空1.OnShowText.Replace(Resource.SumRear, "");
                }
                // A侧GroupBox文本追加A侧标识（去重）
                if (!平台A.Text.Contains(Resource.CommonA))
                {
                    平台A.Text += Resource.CommonA;
                }
                if (!myGroupBoxA2.Text.Contains(Resource.CommonA))
                {
                    myGroupBoxA2.Text += Resource.CommonA;
                }
                if (!myGroupBoxA1.Text.Contains(Resource.CommonA))
                {
                    myGroupBoxA1.Text += Resource.CommonA;
                }
                // Jog texts are assigned outright from resources, with no guard, so each call
                // resets them to the Y-direction wording.
                JogAYU.OffShowText = Resource.JogYU; JogAYU.OnShowText = Resource.JogYU;
                JogAYD.OffShowText = Resource.JogYD; JogAYD.OnShowText = Resource.JogYD;
                // In double-Y mode the axis rows are labelled for command and actual values, and
                // position slots 3, 4 and 5 correspond to AxisZ, AxisA and AxisC.
                lAxis1.Text = Resource.CompCmdValue; lAxis2.Text = Resource.CompActValue;
                lAxis3.Text = Resource.OrigPos; lAxis4.Text = Resource.CommonA; lAxis5.Text = Resource.GripperPos;
                // The trailing unit labels for slots 3, 4 and 5 take their text from firMark and
                // secMark.
                l1Axis3.Text = Resource.firMark; l1Axis4.Text = Resource.secMark; l1Axis5.Text = Resource.secMark;
                // When Dis is null, the slot visibilities are left as they were before the call.
                if (Dis != null)
                {
                    // A position row, its labels and its readout are shown only if the matching
                    // axis object exists on Dis.
                    lAxis3.Visible = Dis.AxisZ != null; l1Axis3.Visible = Dis.AxisZ != null; Axis3_Position.Visible = Dis.AxisZ != null;
                    lAxis4.Visible = Dis.AxisA != null; l1Axis4.Visible = Dis.AxisA != null; Axis4_Position.Visible = Dis.AxisA != null;
                    lAxis5.Visible = Dis?.AxisC != null; l1Axis5.Visible = Dis?.AxisC != null; Axis5_Position.Visible = Dis?.AxisC != null;
                }
                // Re-attaching 平台B to DismyTabControl1 happens only while it has no parent. The
                // single-Y branch detaches it, which prevents it from being added twice.
                if (平台B.Parent == null) { 平台B.Parent = DismyTabControl1; }
                // myGroupBox8 is shown only in double-Y mode and hidden in the single-Y branch.
                myGroupBox8.Visible = true;
            }
            else
            {
                // 单Y时移除A/B侧标识，ON与OFF各自处理
                if (p单元A启用.OffShowText.Contains(Resource.CommonA))
                    p单元A启用.OffShowText = p单元A启用.OffShowText.Replace(Resource.CommonA, "");
                if (p固化A升降.OffShowText.Contains(Resource.CommonA))
                    p固化A升降.OffShowText = p固化A升降.OffShowText.Replace(Resource.CommonA, "");
                if (p固化A位置.OffShowText.Contains(Resource.CommonA))
                    p固化A位置.OffShowText = p固化A位置.OffShowText.Replace(Resource.CommonA, "");
                if (pUVA.OffShowText.Contains(Resource.UVA))
                    pUVA.OffShowText = pUVA.OffShowText.Replace(Resource.UVA, "");
                if (p取料A位置.OffShowText.Contains(Resource.CommonA))
                    p取料A位置.OffShowText = p取料A位置.OffShowText.Replace(Resource.CommonA, "");
                if (p放料A位置.OffShowText.Contains(Resource.CommonA))
                    p放料A位置.OffShowText = p放料A位置.OffShowText.Replace(Resource.CommonA, "");
                if (p平台A升降.OffShowText.Contains(Resource.CommonA))
                    p平台A升降.OffShowText = p平台A升降.OffShowText.Replace(Resource.CommonA, "");
                if (p平台A真空1.OffShowText.Contains(Resource.CommonA))
                    p平台A真空1.OffShowText = p平台A真空1.OffShowText.Replace(Resource.CommonA, "");
                if (p平台A真空2.OffShowText.Contains(Resource.CommonA))
                    p平台A真空2.OffShowText = p平台A真空2.OffShowText.Replace(Resource.CommonA, "");
                if (p校准A.OffShowText.Contains(Resource.CommonA))
                    p校准A.OffShowText = p校准A.OffShowText.Replace(Resource.CommonA, "");
                if (p基准A1.OffShowText.Contains(Resource.CommonA))
                    p基准A1.OffShowText = p基准A1.OffShowText.Replace(Resource.CommonA, "");
                if (p基准A2.OffShowText.Contains(Resource.CommonA))
                    p基准A2.OffShowText = p基准A2.OffShowText.Replace(Resource.CommonA, "");
                // In single-Y mode the suffix is handled only for the A-side first reference and
                // first vacuum buttons. The B-side counterparts are left as they are and are
                // hidden at the end of the method.
                if (IsDoublePanle)
                {
                    if (!p基准A1.OffShowText.Contains(Resource.SumRear))
                        p基准A1.OffShowText = p基准A1.OffShowText + Resource.SumRear;
                    if (!p平台A真空1.OffShowText.Contains(Resource.SumRear))
                        p平台A真空1.OffShowText = p平台A真空1.OffShowText + Resource.SumRear;
                }
                else
                {
                    if (p基准A1.OffShowText.Contains(Resource.SumRear))
                        p基准A1.OffShowText = p基准A1.OffShowText.Replace(Resource.SumRear, ""); 
                    if (p平台A真空1.OffShowText.Contains(Resource.SumRear))
                        p平台A真空1.OffShowText = p平台A真空1.OffShowText.Replace(Resource.SumRear, ""); 
                }
                // On the ON texts, the CommonB marker is also stripped from both B reference
                // buttons.
                if (p单元A启用.OnShowText.Contains(Resource.CommonA))
                    p单元A启用.OnShowText = p单元A启用.OnShowText.Replace(Resource.CommonA, "");
                if (p固化A升降.OnShowText.Contains(Resource.CommonA))
                    p固化A升降.OnShowText = p固化A升降.OnShowText.Replace(Resource.CommonA, "");
                if (p固化A位置.OnShowText.Contains(Resource.CommonA))
                    p固化A位置.OnShowText = p固化A位置.OnShowText.Replace(Resource.CommonA, "");
                if (pUVA.OnShowText.Contains(Resource.UVA))
                    pUVA.OnShowText = pUVA.OnShowText.Replace(Resource.UVA, "");
                if (p取料A位置.OnShowText.Contains(Resource.CommonA))
                    p取料A位置.OnShowText = p取料A位置.OnShowText.Replace(Resource.CommonA, "");
                if (p放料A位置.OnShowText.Contains(Resource.CommonA))
                    p放料A位置.OnShowText = p放料A位置.OnShowText.Replace(Resource.CommonA, "");
                if (p平台A升降.OnShowText.Contains(Resource.CommonA))
                    p平台A升降.OnShowText = p平台A升降.OnShowText.Replace(Resource.CommonA, "");
                if (p平台A真空1.OnShowText.Contains(Resource.CommonA))
                    p平台A真空1.OnShowText = p平台A真空1.OnShowText.Replace(Resource.CommonA, "");
                if (p平台A真空2.OnShowText.Contains(Resource.CommonA))
                    p平台A真空2.OnShowText = p平台A真空2.OnShowText.Replace(Resource.CommonA, "");
                if (p校准A.OnShowText.Contains(Resource.CommonA))
                    p校准A.OnShowText = p校准A.OnShowText.Replace(Resource.CommonA, "");
                if (p基准A1.OnShowText.Contains(Resource.CommonA))
                    p基准A1.OnShowText = p基准A1.OnShowText.Replace(Resource.CommonA, "");
                if (p基准A2.OnShowText.Contains(Resource.CommonA))
                    p基准A2.OnShowText = p基准A2.OnShowText.Replace(Resource.CommonA, "");
                if (p基准B1.OnShowText.Contains(Resource.CommonB))
                    p基准B1.OnShowText = p基准B1.OnShowText.Replace(Resource.CommonB, "");
                if (p基准B2.OnShowText.Contains(Resource.CommonB))
                    p基准B2.OnShowText = p基准B2.OnShowText.Replace(Resource.CommonB, "");
                if (IsDoublePanle)
                {
                    if (!p基准A1.OnShowText.Contains(Resource.SumRear))
                        p基准A1.OnShowText = p基准A1.OnShowText + Resource.SumRear;
                    if (!p平台A真空1.OnShowText.Contains(Resource.SumRear))
                        p平台A真空1.OnShowText = p平台A真空1.OnShowText + Resource.SumRear;
                }
                else
                {
                    if (p基准A1.OnShowText.Contains(Resource.SumRear))
                        p基准A1.OnShowText = p基准A1.OnShowText.Replace(Resource.SumRear, ""); 
                    if (p平台A真空1.OnShowText.Contains(Resource.SumRear))
                        p平台A真空1.OnShowText = p平台A真空1.OnShowText.Replace(Resource.SumRear, ""); 
                }
                // Group box titles lose every occurrence of CommonA, which undoes the append made
                // in double-Y mode.
                if (平台A.Text.Contains(Resource.CommonA))
                {
                    平台A.Text = 平台A.Text.Replace(Resource.CommonA, "");
                }
                if (myGroupBoxA2.Text.Contains(Resource.CommonA))
                {
                    myGroupBoxA2.Text = myGroupBoxA2.Text.Replace(Resource.CommonA, "");
                }
                if (myGroupBoxA1.Text.Contains(Resource.CommonA))
                {
                    myGroupBoxA1.Text = myGroupBoxA1.Text.Replace(Resource.CommonA, "");
                }
                // The jog buttons switch to the alternative resource texts JogLU and JogLD.
                JogAYU.OffShowText = Resource.JogLU; JogAYU.OnShowText = Resource.JogLU;
                JogAYD.OffShowText = Resource.JogLD; JogAYD.OnShowText = Resource.JogLD;
                // In single-Y mode the slots shift down by one. Slot 3 follows AxisA, slot 4
                // follows AxisC, and slot 5 is blanked, so AxisZ has no readout here.
                lAxis1.Text = Resource.CmdPos; lAxis2.Text = Resource.OrigPos; lAxis3.Text = Resource.CommonA; lAxis4.Text = Resource.GripperPos; lAxis5.Text = "";
                l1Axis3.Text = Resource.secMark;  l1Axis4.Text = Resource.secMark; l1Axis5.Text = "";
                if (Dis != null)
                {
                    // As in double-Y mode, these visibilities change only when Dis is set.
                    lAxis3.Visible = Dis.AxisA != null; l1Axis3.Visible = Dis.AxisA != null; Axis3_Position.Visible = Dis.AxisA != null;
                    lAxis4.Visible = Dis.AxisC != null; l1Axis4.Visible = Dis.AxisC != null; Axis4_Position.Visible = Dis.AxisC != null;
                }
                // Slot 5 is hidden unconditionally, even when Dis is null, unlike slots 3 and 4.
                lAxis5.Visible = false;  l1Axis5.Visible = false; Axis5_Position.Visible = false;
                // Clearing Parent takes 平台B out of the tab control without disposing it, so the
                // double-Y branch can attach it again later.
                if (平台B.Parent != null) { 平台B.Parent = null; }
                myGroupBox8.Visible = false;
            }
            // The B-side unit enable, jog, pick and place controls depend only on IsDoubleY.
            p单元B启用.Visible = IsDoubleY;
            JogBYU.Visible = IsDoubleY;
            JogBYD.Visible = IsDoubleY;
            p取料B位置.Visible = IsDoubleY;
            p放料B位置.Visible = IsDoubleY;
            // This visibility is overwritten a few steps further down by an assignment that also
            // requires IsPlatformCylinder, and that later value is the one that stays.
            p平台B升降.Visible = IsDoubleY;
            // The A and C jog buttons follow the presence of AxisA and AxisC in both modes, and
            // keep their previous state when Dis is null.
            if (Dis != null)
            {
                JogAL.Visible = Dis.AxisA != null; JogAR.Visible = Dis.AxisA != null;
                JogCL.Visible = Dis.AxisC != null;  JogCR.Visible = Dis.AxisC != null;
            }
            // Each B-side control combines flags. With IsDoubleY true and IsDoublePanle false,
            // p基准B1 and p平台B真空1 are shown, while p基准B2, p平台B真空2 and p基准A2 are hidden.
            p基准B1.Visible = IsDoubleY; 
            p基准B2.Visible = IsDoubleY&&IsDoublePanle;
            // p基准A2 depends only on IsDoublePanle, so with two panels it is visible even in
            // single-Y mode.
            p基准A2.Visible = IsDoublePanle;
            p平台B真空1.Visible = IsDoubleY;
            p平台B真空2.Visible = IsDoubleY&&IsDoublePanle;
            p平台B升降.Visible = IsPlatformCylinder && IsDoubleY;
            // The B-side UV lift button needs all three of IsUV, IsDoubleY and IsUVCylinder. The
            // UV position and UV buttons need only IsUV together with IsDoubleY.
            p固化B升降.Visible = IsUV && IsDoubleY&& IsUVCylinder;
            p固化B位置.Visible = IsUV && IsDoubleY;
            pUVB.Visible = IsUV && IsDoubleY;
        }
    }
}
