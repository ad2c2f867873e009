/*
 * Binds every jog button, axis position readout, IO point and numeric parameter field on this
 * control to the PLC addresses held by a Dispensing object, then shows or hides tabs and panels
 * according to its table mode and fitted axes. Init is the single entry point: it copies addresses
 * in a fixed order, calls Ex once all bindings exist, adjusts visibility, fills the job selector
 * and finally calls LogNameEx. Axis layout depends on IsDoubleY and the IsReversal flags, which
 * must already hold their final values when Init runs. Calling Init again rebinds everything to
 * the new Dispensing object.
 */
using Garretor.Repository;
using Net3dBool;
using netDxf;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Dispensing.Dis;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// NoInlining keeps Init as its own frame, so it appears by name in stack traces. Dis.AxisX
        /// must be non-null, because its Num is read without a check when the X readout is bound;
        /// Dis.AxisZ must also be set whenever AxisZ feeds a position slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(Dispensing Dis, string Name)
        {
            // The parameter shadows the field, so the explicit this is what stores the object for
            // the other members of the partial class.
            this.Dis = Dis;
            GroupIndex = (int)Dis.GroupIndex;

            CameraNum = Dis.CameraNum;
            // The label shows the camera number counted from one, so CameraNum 0 is displayed as
            // 1.
            c_NdividualImage1.TextStr = CameraNum + 1;

            // Each jog pair is bound only when its axis exists; for a missing axis the buttons
            // keep whatever addresses they already had.
            if (Dis.AxisX != null)
            {
                JogXR.RAddr = Dis.AxisX.Num;
                JogXR.WAddr = Dis.AxisX.Num;
                JogXL.RAddr = Dis.AxisX.Num;
                JogXL.WAddr = Dis.AxisX.Num;
            }

            if (Dis.AxisZ != null)
            {
                JogZU.RAddr = Dis.AxisZ.Num;
                JogZU.WAddr = Dis.AxisZ.Num;
                JogZD.RAddr = Dis.AxisZ.Num;
                JogZD.WAddr = Dis.AxisZ.Num;
            }

            if (Dis.AxisA != null)
            {
                JogAL.RAddr = Dis.AxisA.Num;
                JogAL.WAddr = Dis.AxisA.Num;
                JogAR.RAddr = Dis.AxisA.Num;
                JogAR.WAddr = Dis.AxisA.Num;
            }

            if (Dis.AxisC != null)
            {
                JogCL.RAddr = Dis.AxisC.Num;
                JogCL.WAddr = Dis.AxisC.Num;
                JogCR.RAddr = Dis.AxisC.Num;
                JogCR.WAddr = Dis.AxisC.Num;
            }

            // Position slot 0 always shows X, whatever the Y layout.
            Axis0_Position.Addr = (int)Dis.AxisX.Num;
            // With X reversed, the left button sends the CW bit and the right button sends the CCW
            // bit, so a press still moves the axis the way its arrow suggests.
            if (IsReversalX)
            {
                JogXL.RType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                JogXL.WType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                JogXR.RType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
                JogXR.WType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
            }
            // Double-Y machines drive the two sides from AxisYx[0] and AxisYx[1]. The A jog pair
            // and slot 1 follow the first; the B jog pair and slot 2 follow the second.
            if (IsDoubleY)
            {
                Axis1_Position.Addr = (int)Dis.AxisYx[0].Num;
                Axis2_Position.Addr = (int)Dis.AxisYx[1].Num;
                JogAYU.RAddr = Dis.AxisYx[0].Num;
                JogAYU.WAddr = Dis.AxisYx[0].Num;
                JogAYD.RAddr = Dis.AxisYx[0].Num;
                JogAYD.WAddr = Dis.AxisYx[0].Num;

                JogBYU.RAddr = Dis.AxisYx[1].Num;
                JogBYU.WAddr = Dis.AxisYx[1].Num;
                JogBYD.RAddr = Dis.AxisYx[1].Num;
                JogBYD.WAddr = Dis.AxisYx[1].Num;
                // In this branch IsReversalY changes only the bit types of the A-side pair.
                if (IsReversalY)
                {
                    JogAYU.RType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                    JogAYU.WType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                    JogAYD.RType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
                    JogAYD.WType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
                }
            }
            else
            {
                // With a single Y axis, slot 2 shows Z instead of a second Y, and both jog pairs
                // move the same axis.
                Axis1_Position.Addr = (int)Dis.AxisY.Num;
                Axis2_Position.Addr = (int)Dis.AxisZ.Num;

                JogAYU.RAddr = Dis.AxisY.Num;
                JogAYU.WAddr = Dis.AxisY.Num;
                JogAYD.RAddr = Dis.AxisY.Num;
                JogAYD.WAddr = Dis.AxisY.Num;

                JogBYU.RAddr = Dis.AxisY.Num;
                JogBYU.WAddr = Dis.AxisY.Num;
                JogBYD.RAddr = Dis.AxisY.Num;
                JogBYD.WAddr = Dis.AxisY.Num;

                // Both pairs point at the one Y axis, so both get the reversed bit types to stay
                // consistent.
                if (IsReversalY)
                {
                    JogAYU.RType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                    JogAYU.WType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                    JogAYD.RType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
                    JogAYD.WType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;

                    JogBYU.RType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                    JogBYU.WType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                    JogBYD.RType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
                    JogBYD.WType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
                }
            }
            // Z reversal is applied after the Y layout is chosen and does not depend on it.
            if (IsReversalZ)
            {
                JogZU.RType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                JogZU.WType = IxroNix.Data.PLC.Bit_Type.Axis_CWSend;
                JogZD.RType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
                JogZD.WType = IxroNix.Data.PLC.Bit_Type.Axis_CCWSend;
            }
            // Because Z takes slot 2 only on single-Y machines, the later slots shift. Double-Y
            // uses 3=Z, 4=A, 5=C; single-Y uses 3=A, 4=C. A slot whose axis is absent keeps its
            // previous address.
            if (IsDoubleY)
            {
                Axis3_Position.Addr = (int)Dis.AxisZ.Num;
                if (Dis.AxisA != null)
                {
                    Axis4_Position.Addr = (int)Dis.AxisA.Num;
                }
                if (Dis.AxisC != null)
                {
                    Axis5_Position.Addr = (int)Dis.AxisC.Num;
                }
            }
            else
            {
                if (Dis.AxisA != null)
                {
                    Axis3_Position.Addr = (int)Dis.AxisA.Num;
                }
                if (Dis.AxisC != null)
                {
                    Axis4_Position.Addr = (int)Dis.AxisC.Num;
                }
            }

            // IO points write to the address of the X entry and read back from the Y entry, so the
            // button shows the feedback signal rather than the command it sent.
            pZ轴等待.WAddr = Dis.Z轴等待X.Addr.Addr;
            pZ轴等待.RAddr = Dis.Z轴等待Y.Addr.Addr;
            pZ轴点胶.WAddr = Dis.Z轴点胶X.Addr.Addr;
            pZ轴点胶.RAddr = Dis.Z轴点胶Y.Addr.Addr;

            p基准A1.WAddr = Dis.基准X[0][0].Addr.Addr;
            p基准A1.RAddr = Dis.基准Y[0][0].Addr.Addr;
            p基准A2.WAddr = Dis.基准X[0][1].Addr.Addr;
            p基准A2.RAddr = Dis.基准Y[0][1].Addr.Addr;
            p基准B1.WAddr = Dis.基准X[1][0].Addr.Addr;
            p基准B1.RAddr = Dis.基准Y[1][0].Addr.Addr;
            p基准B2.WAddr = Dis.基准X[1][1].Addr.Addr;
            p基准B2.RAddr = Dis.基准Y[1][1].Addr.Addr;
            p检测1.WAddr = Dis.检测X[0].Addr.Addr;
            p检测1.RAddr = Dis.检测Y[0].Addr.Addr;
            p检测2.WAddr = Dis.检测X[1].Addr.Addr;
            p检测2.RAddr = Dis.检测Y[1].Addr.Addr;
            p擦胶气缸.WAddr = Dis.擦胶气缸X.Addr.Addr;
            // With no feedback entry, the point reads its own output address, so the button state
            // mirrors the last command.
            if (Dis.擦胶气缸Y != null)
            {
                p擦胶气缸.RAddr = Dis.擦胶气缸Y.Addr.Addr;
            }
            else
            {
                p擦胶气缸.RAddr = Dis.擦胶气缸X.Addr.Addr;
            }
            p擦胶电机.WAddr = Dis.擦胶电机X.Addr.Addr;
            // Unlike the cylinder above, a missing feedback entry here leaves RAddr unchanged
            // instead of falling back to the output.
            if (Dis.擦胶电机Y != null)
            {
                p擦胶电机.RAddr = Dis.擦胶电机Y.Addr.Addr;
            }
            p擦胶位置.WAddr = Dis.擦胶位置X.Addr.Addr;
            p擦胶位置.RAddr = Dis.擦胶位置Y.Addr.Addr;
            p排胶位置.WAddr = Dis.排胶位置X.Addr.Addr;
            p排胶位置.RAddr = Dis.排胶位置Y.Addr.Addr;
            p喷液.WAddr = Dis.喷液X.Addr.Addr;
            if (Dis.喷液Y != null)
            {
                p喷液.RAddr = Dis.喷液Y.Addr.Addr;
            }
            // These points have no separate feedback, so read and write share the X address.
            p擦胶.WAddr = Dis.擦胶X.Addr.Addr;
            p擦胶.RAddr = Dis.擦胶X.Addr.Addr;
            p胶阀.WAddr = Dis.胶阀X.Addr.Addr;
            p胶阀.RAddr = Dis.胶阀Y.Addr.Addr;
            p路径测试.WAddr = Dis.路径测试X.Addr.Addr;
            p路径测试.RAddr = Dis.路径测试X.Addr.Addr;

            // Index 0 of each per-unit array belongs to side A and index 1 to side B; the same
            // null-fallback rule is repeated for each lift, UV and platform signal.
            p固化A升降.WAddr = Dis.固化升降X[0].Addr.Addr;
            if (Dis.固化升降Y[0] != null)
            {
                p固化A升降.RAddr = Dis.固化升降Y[0].Addr.Addr;
            }
            else
            {
                p固化A升降.RAddr = Dis.固化升降X[0].Addr.Addr;
            }
            p固化A位置.WAddr = Dis.固化位置X[0].Addr.Addr;
            p固化A位置.RAddr = Dis.固化位置Y[0].Addr.Addr;
            pUVA.WAddr = Dis.UVX[0].Addr.Addr;
            if (Dis.UVY[0] != null)
            {
                pUVA.RAddr = Dis.UVY[0].Addr.Addr;
            }
            else
            {
                pUVA.RAddr = Dis.UVX[0].Addr.Addr;
            }
            p取料A位置.WAddr = Dis.取料位置X[0].Addr.Addr;
            p取料A位置.RAddr = Dis.取料位置Y[0].Addr.Addr;
            p放料A位置.WAddr = Dis.放料位置X[0].Addr.Addr;
            p放料A位置.RAddr = Dis.放料位置Y[0].Addr.Addr;
            p平台A升降.WAddr = Dis.平台升降X[0].Addr.Addr;
            if (Dis.平台升降Y[0] != null)
            {
                p平台A升降.RAddr = Dis.平台升降Y[0].Addr.Addr;
            }
            else
            {
                p平台A升降.RAddr = Dis.平台升降X[0].Addr.Addr;
            }

            // Vacuum arrays are indexed [unit][channel], so [0][1] is the second vacuum channel on
            // side A. Only the first channel of side A reads its Y entry without a null check.
            p平台A真空1.WAddr = Dis.平台真空X[0][0].Addr.Addr;
            p平台A真空1.RAddr = Dis.平台真空Y[0][0].Addr.Addr;
            p平台A真空2.WAddr = Dis.平台真空X[0][1].Addr.Addr;
            if (Dis.平台真空Y[0][1] != null)
            {
                p平台A真空2.RAddr = Dis.平台真空Y[0][1].Addr.Addr;
            }
            else
            {
                p平台A真空2.RAddr = Dis.平台真空X[0][1].Addr.Addr;
            }


            p固化B升降.WAddr = Dis.固化升降X[1].Addr.Addr;
            if (Dis.固化升降Y[1] != null)
            {
                p固化B升降.RAddr = Dis.固化升降Y[1].Addr.Addr;
            }
            else
            {
                p固化B升降.RAddr = Dis.固化升降X[1].Addr.Addr;
            }

            p固化B位置.WAddr = Dis.固化位置X[1].Addr.Addr;
            p固化B位置.RAddr = Dis.固化位置Y[1].Addr.Addr;
            pUVB.WAddr = Dis.UVX[1].Addr.Addr;
            if (Dis.UVY[1] != null)
            {
                pUVB.RAddr = Dis.UVY[1].Addr.Addr;
            }
            else
            {
                pUVB.RAddr = Dis.UVX[1].Addr.Addr;
            }
            p取料B位置.WAddr = Dis.取料位置X[1].Addr.Addr;
            p取料B位置.RAddr = Dis.取料位置Y[1].Addr.Addr;
            p放料B位置.WAddr = Dis.放料位置X[1].Addr.Addr;
            p放料B位置.RAddr = Dis.放料位置Y[1].Addr.Addr;
            p平台B升降.WAddr = Dis.平台升降X[1].Addr.Addr;
            if (Dis.平台升降Y[1] != null)
            {
                p平台B升降.RAddr = Dis.平台升降Y[1].Addr.Addr;
            }
            else
            {
                p平台B升降.RAddr = Dis.平台升降X[1].Addr.Addr;
            }

            p平台B真空1.WAddr = Dis.平台真空X[1][0].Addr.Addr;
            if (Dis.平台真空Y[1][0] != null)
            {
                p平台B真空1.RAddr = Dis.平台真空Y[1][0].Addr.Addr;
            }
            else
            {
                p平台B真空1.RAddr = Dis.平台真空X[1][0].Addr.Addr;
            }

            p平台B真空2.WAddr = Dis.平台真空X[1][1].Addr.Addr;
            if (Dis.平台真空Y[1][1] != null)
            {
                p平台B真空2.RAddr = Dis.平台真空Y[1][1].Addr.Addr;
            }
            else
            {
                p平台B真空2.RAddr = Dis.平台真空X[1][1].Addr.Addr;
            }


            pFOF检测1.WAddr = Dis.FOF检测X[0].Addr.Addr;
            pFOF检测1.RAddr = Dis.FOF检测Y[0].Addr.Addr;
            pFOF检测2.WAddr = Dis.FOF检测X[1].Addr.Addr;
            pFOF检测2.RAddr = Dis.FOF检测Y[1].Addr.Addr;

            // Calibration points read and write the same address on each side.
            p校准A.WAddr = Dis.校准X[0].Addr.Addr;
            p校准A.RAddr = Dis.校准X[0].Addr.Addr;
            p校准B.WAddr = Dis.校准X[1].Addr.Addr;
            p校准B.RAddr = Dis.校准X[1].Addr.Addr;

            // The enable and mode points are holding registers, so one address serves as both the
            // value written and the value read back.
            p单元A启用.WAddr = Dis.单元启用HR[0].Addr.Addr;
            p单元A启用.RAddr = Dis.单元启用HR[0].Addr.Addr;
            p单元B启用.WAddr = Dis.单元启用HR[1].Addr.Addr;
            p单元B启用.RAddr = Dis.单元启用HR[1].Addr.Addr;
            p出胶有效.WAddr = Dis.出胶有效HR.Addr.Addr;
            p出胶有效.RAddr = Dis.出胶有效HR.Addr.Addr;
            p固化启用.WAddr = Dis.固化启用HR.Addr.Addr;
            p固化启用.RAddr = Dis.固化启用HR.Addr.Addr;
            pFOF启用.WAddr = Dis.FOF启用HR.Addr.Addr;
            pFOF启用.RAddr = Dis.FOF启用HR.Addr.Addr;
            pJogMode.WAddr = Dis.Jog操作模式HR.Addr.Addr;
            pJogMode.RAddr = Dis.Jog操作模式HR.Addr.Addr;
            // The jog-mode selector is shown only for modes ordered after 简易模式 in the TableMode
            // enum.
            pJogMode.Visible = Dis.Mode > IxroNix.DispensingEx.DispensingEx.TableMode.简易模式;


            // Parameter fields take the raw numeric address of each Dispensing entry, cast to int.
            L基准AX.Addr = (int)Dis.L基准X[0].Addr;
            L基准AY.Addr = (int)Dis.L基准Y[0].Addr;
            L基准AZ.Addr = (int)Dis.L基准Z[0].Addr;
            L基准BX.Addr = (int)Dis.L基准X[1].Addr;
            L基准BY.Addr = (int)Dis.L基准Y[1].Addr;
            L基准BZ.Addr = (int)Dis.L基准Z[1].Addr;

            L基准A相对X.Addr = (int)Dis.L基准相对X[0].Addr;
            L基准A相对Y.Addr = (int)Dis.L基准相对Y[0].Addr;
            L基准A相对Z.Addr = (int)Dis.L基准相对Z[0].Addr;
            L基准B相对X.Addr = (int)Dis.L基准相对X[1].Addr;
            L基准B相对Y.Addr = (int)Dis.L基准相对Y[1].Addr;
            L基准B相对Z.Addr = (int)Dis.L基准相对Z[1].Addr;

            L取料位置A.Addr = (int)Dis.L取料位置[0].Addr;
            L放料位置A.Addr = (int)Dis.L放料位置[0].Addr;
            L固化位置A.Addr = (int)Dis.L固化位置[0].Addr;

            L取料位置B.Addr = (int)Dis.L取料位置[1].Addr;
            L放料位置B.Addr = (int)Dis.L放料位置[1].Addr;
            L固化位置B.Addr = (int)Dis.L固化位置[1].Addr;

            LZ等待位置.Addr = (int)Dis.LZ等待位置.Addr;
            LZ相机位置.Addr = (int)Dis.LZ相机位置.Addr;
            LZ点胶位置.Addr = (int)Dis.LZ点胶位置.Addr;

            UA点胶位置.Addr = (int)Dis.UAxisA.Addr;

            D点胶压力.Addr = (int)Dis.D点胶压力.Addr;
            D灌胶压力.Addr = (int)Dis.D灌胶压力.Addr;
            U间隔.Addr = (int)Dis.U间隔.Addr;
            D拍照延时.Addr = (int)Dis.D拍照延时.Addr;
            D固化时间.Addr = (int)Dis.D固化时间.Addr;

            L擦胶X.Addr = (int)Dis.L擦胶X.Addr;
            L擦胶Z.Addr = (int)Dis.L擦胶Z.Addr;
            L排胶X.Addr = (int)Dis.L排胶X.Addr;
            L排胶Z.Addr = (int)Dis.L排胶Z.Addr;

            D擦胶次数.Addr = (int)Dis.D擦胶次数.Addr;
            D擦胶距离.Addr = (int)Dis.D擦胶距离.Addr;
            D擦胶间隔.Addr = (int)Dis.D擦胶间隔.Addr;
            D卷带计数.Addr = (int)Dis.D卷带计数.Addr;
            D卷带距离.Addr = (int)Dis.D卷带距离.Addr;
            D提醒距离.Addr = (int)Dis.D提醒距离.Addr;

            D排胶时间.Addr = (int)Dis.D排胶时间.Addr;
            D校准吐胶.Addr = (int)Dis.D校准吐胶.Addr;
            D喷液时间.Addr = (int)Dis.D喷液时间.Addr;
            D喷液间隔.Addr = (int)Dis.D喷液间隔.Addr;

            L间距A.Addr = (int)Dis.L间距.Addr;

            // The six offsets sit in consecutive pairs from one base address. A base of 100 gives
            // X 100, Y 102, Z 104, A 106, B 108, C 110.
            L坐标系偏移X.Addr = (int)Dis.L坐标系偏移.Addr;
            L坐标系偏移Y.Addr = (int)Dis.L坐标系偏移.Addr + 2;
            L坐标系偏移Z.Addr = (int)Dis.L坐标系偏移.Addr + 4;
            L坐标系偏移A.Addr = (int)Dis.L坐标系偏移.Addr + 6;
            L坐标系偏移B.Addr = (int)Dis.L坐标系偏移.Addr + 8;
            L坐标系偏移C.Addr = (int)Dis.L坐标系偏移.Addr + 10;

            // Centre coordinates for the A and C axes use the same two-address stride, three
            // values each.
            LA轴中心坐标X.Addr = (int)Dis.L坐标系A轴坐标.Addr;
            LA轴中心坐标Y.Addr = (int)Dis.L坐标系A轴坐标.Addr + 2;
            LA轴中心坐标Z.Addr = (int)Dis.L坐标系A轴坐标.Addr + 4;

            LC轴中心坐标X.Addr = (int)Dis.L坐标系C轴坐标.Addr;
            LC轴中心坐标Y.Addr = (int)Dis.L坐标系C轴坐标.Addr + 2;
            LC轴中心坐标Z.Addr = (int)Dis.L坐标系C轴坐标.Addr + 4;

            // Vector components step by one address, so a base of 300 gives X 300, Y 301, Z 302.
            SA轴向量X.Addr = (int)Dis.S坐标系A轴向量.Addr;
            SA轴向量Y.Addr = (int)Dis.S坐标系A轴向量.Addr + 1;
            SA轴向量Z.Addr = (int)Dis.S坐标系A轴向量.Addr + 2;

            SC轴向量X.Addr = (int)Dis.S坐标系C轴向量.Addr;
            SC轴向量Y.Addr = (int)Dis.S坐标系C轴向量.Addr + 1;
            SC轴向量Z.Addr = (int)Dis.S坐标系C轴向量.Addr + 2;

            SX轴向量X.Addr = (int)Dis.S坐标系X轴向量.Addr;
            SX轴向量Y.Addr = (int)Dis.S坐标系X轴向量.Addr + 1;
            SX轴向量Z.Addr = (int)Dis.S坐标系X轴向量.Addr + 2;

            SY轴向量X.Addr = (int)Dis.S坐标系Y轴向量.Addr;
            SY轴向量Y.Addr = (int)Dis.S坐标系Y轴向量.Addr + 1;
            SY轴向量Z.Addr = (int)Dis.S坐标系Y轴向量.Addr + 2;

            SZ轴向量X.Addr = (int)Dis.S坐标系Z轴向量.Addr;
            SZ轴向量Y.Addr = (int)Dis.S坐标系Z轴向量.Addr + 1;
            SZ轴向量Z.Addr = (int)Dis.S坐标系Z轴向量.Addr + 2;

            // These read-only displays mirror live group position, speed and counters from their
            // matching Dispensing addresses.
            GroupShowX.Addr = (int)Dis.LGroupShowX.Addr;
            GroupShowY.Addr = (int)Dis.LGroupShowY.Addr;
            GroupShowZ.Addr = (int)Dis.LGroupShowZ.Addr;
            GroupShowA.Addr = (int)Dis.LGroupShowA.Addr;
            GroupShowB.Addr = (int)Dis.LGroupShowB.Addr;
            GroupShowC.Addr = (int)Dis.LGroupShowC.Addr;
            GroupShowVel.Addr = (int)Dis.LGroupShowVel.Addr;
            L无尘布Show.Addr = (int)Dis.L无尘布Show.Addr;
            L点胶压力Show.Addr = (int)Dis.L点胶压力Show.Addr;
            D点胶计数Show.Addr = (int)Dis.D点胶计数Show.Addr;
            D点胶计时Show.Addr = (int)Dis.D点胶计时Show.Addr;
            D平台计时Show.Addr = (int)Dis.D平台计时Show.Addr;

            // Ex runs only after every address above is assigned.
            Ex();

            // Modes not listed here keep all tabs and panels as they are.
            switch (Dis.Mode)
            {
                case IxroNix.DispensingEx.DispensingEx.TableMode.简易模式:
                case IxroNix.DispensingEx.DispensingEx.TableMode.标准模式:
                    // The Contains checks let Init run again without trying to remove a page that
                    // is already gone.
                    if (操作myTabControl.TabPages.Contains(标定Page))
                    {
                        操作myTabControl.TabPages.Remove(标定Page);
                    }

                    if (监控myTabControl.TabPages.Contains(坐标系tabPage))
                    {
                        监控myTabControl.TabPages.Remove(坐标系tabPage);
                    }

                    p操作模式.Visible = false;
                    break;
                // The A-axis centre and coordinate panels appear only when an A axis is fitted.
                case IxroNix.DispensingEx.DispensingEx.TableMode.补光模式:
                    A轴中心坐标groupBox.Visible = Dis.AxisA != null;
                    A轴坐标系panel.Visible = Dis.AxisA != null;
                    break;
            }

            // The A-vector group needs an A axis and a mode no later than 简易模式, the opposite side
            // of the test used for the jog-mode selector.
            groupBoxAVector.Visible = Dis.AxisA != null && Dis.Mode <= IxroNix.DispensingEx.DispensingEx.TableMode.简易模式;

            // The two labels and the wipe display are shown only when a wipe motor feedback entry
            // exists.
            Dislabel18.Visible = Dis.擦胶电机Y != null;
            L无尘布Show.Visible = Dis.擦胶电机Y != null;
            Dislabel15.Visible = Dis.擦胶电机Y != null;

            // Clearing first stops repeated Init calls from listing the same job twice.
            comboBoxSelect.Items.Clear();
            // One entry is added per job of the current vision engine, in list order, so an item's
            // index matches its position in L_jobList.
            for (int i = 0; i < QuintinAvision.Project.Instance.curEngine.L_jobList.Count; i++)
            {
                comboBoxSelect.Items.Add(QuintinAvision.Project.Instance.curEngine.L_jobList[i].ProjectInfo.ProjectName);
            }

            // With no jobs the selector stays empty and has no selection; otherwise the first job
            // is selected, which raises the combo box's SelectedIndexChanged event.
            if (comboBoxSelect.Items.Count > 0)
            {
                comboBoxSelect.SelectedIndex = 0;
            }
            #region LogViewer_按钮
            // Name here is the parameter passed to Init, which hides the control's own Name
            // property, so the caller's value reaches LogNameEx.
            LogNameEx(this, Name);
            #endregion
        }
    }
}
