/*
 * Click handlers of the DisEdit user control, each sending one fixed DJ_Type value to
 * JogRunEventHandler, plus the control's Dispose override. Each handler begins by checking
 * PLC.Data.PLC.CurrentID and does nothing while it is zero. StartCoating_Click and
 * CleanNozzle_Click each also need a nonempty collection. The handlers keep no state of their own,
 * so the only data passing through them is the enum value each one forwards. Dispose ends the 3D
 * view's render host, then releases UpuQS9Shsq when disposing is true, then lets the base
 * UserControl finish.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DJ_Type = PLC.DispensingEx.DispensingEx.DJ_Type;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        //定位
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Locate_Click(object sender, EventArgs e)
        {
            // Returning here means JogRunEventHandler is never reached while CurrentID is zero; a
            // handler added to this file should keep this check first.
            if (PLC.Data.PLC.CurrentID == 0) return;
            // (DJ_Type)0 is whatever member has underlying value 0; if DJ_Type is renumbered, this
            // and every other numeric cast in the file silently sends a different member.
            JogRunEventHandler((DJ_Type)0);
        }

        //定位2
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Locate2_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // Sends 1, one above Locate_Click; the two buttons differ only in this value.
            JogRunEventHandler((DJ_Type)1);
        }

        //首个Label
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirstLabel_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // A named member like this keeps its meaning if DJ_Type is renumbered, unlike the
            // numeric casts around it.
            JogRunEventHandler(DJ_Type.首个Label前往);
        }

        //开始涂布
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartCoating_Click(object sender, EventArgs e)
        {
            // || stops at the first true operand, so Dis.Action.Count is read only once CurrentID
            // is nonzero; with a nonzero CurrentID but an empty Dis.Action the click still does
            // nothing.
            if (PLC.Data.PLC.CurrentID == 0 || Dis.Action.Count == 0) return;
            JogRunEventHandler((DJ_Type)22);
        }

        //抬起1
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Lift1_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)23);
        }

        /// <summary>
        /// Jog24 through Jog36 each send the DJ_Type value matching the number in their name. The
        /// exceptions are 33 and 34, which are sent by PressureBlow_Click and VacuumSuction_Click
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog24_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)24);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog25_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)25);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog26_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)26);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog27_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)27);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog28_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)28);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog29_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)29);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog30_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)30);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog31_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)31);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog32_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)32);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog35_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // 35 follows 32 here because 33 and 34 belong to the blow and vacuum handlers further
            // down.
            JogRunEventHandler((DJ_Type)35);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog36_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)36);
        }

        //X-
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void XMinus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // X- sends 2 and X+ sends 3, and Y continues with 4 and 5, so these two axes use
            // adjacent minus/plus pairs.
            JogRunEventHandler((DJ_Type)2);
        }

        //X+
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void XPlus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)3);
        }


        //Y-
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void YMinus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)4);
        }

        //Y+
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void YPlus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)5);
        }

        //升台-
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LiftTableMinus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)6);
        }

        //升台+
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LiftTablePlus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // The matching minus button sends 6 but this one sends 14, so plus and minus codes are
            // not always adjacent; look values up in DJ_Type rather than inferring them from a
            // neighbouring handler.
            JogRunEventHandler((DJ_Type)14);
        }

        //C-
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CMinus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // C- and C+ use the adjacent pair 15 and 16.
            JogRunEventHandler((DJ_Type)15);
        }

        //C+
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CPlus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)16);
        }

        //R-
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RMinus_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)8);
        }

        //压力吹气        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PressureBlow_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)33);
        }

        //负压吸真空
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VacuumSuction_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)34);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Jog7_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // Sends 7, which lies between the 6 of LiftTableMinus_Click and the 8 of RMinus_Click.
            JogRunEventHandler((DJ_Type)7);
        }

        //左喷嘴关
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LeftNozzleOff_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // The nozzle on/off handlers for both sides use named members rather than numeric
            // casts.
            JogRunEventHandler(DJ_Type.左喷嘴关);
        }

        //左喷嘴开
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LeftNozzleOn_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler(DJ_Type.左喷嘴开);
        }

        //左前置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LeftFront_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // Left front and rear send the numeric values 18 and 19, while the right front handler
            // below uses the named member 右前置; both forms produce a DJ_Type value.
            JogRunEventHandler((DJ_Type)18);
        }

        //左后置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LeftRear_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler((DJ_Type)19);
        }

        //清理喷嘴
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CleanNozzle_Click(object sender, EventArgs e)
        {
            // Among these handlers, only this one depends on Dis.AOI; its Count is read only after
            // CurrentID is found nonzero, and an empty Dis.AOI turns the click into a no-op.
            if (PLC.Data.PLC.CurrentID == 0 || Dis.AOI.Count == 0) return;
            JogRunEventHandler((DJ_Type)20);
        }

        //附加涂布
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtraCoating_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            // Unlike the coating start at value 22, this one sends 21 with no check on Dis.Action.
            JogRunEventHandler((DJ_Type)21);
        }

        //右喷嘴关
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RightNozzleOff_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler(DJ_Type.右喷嘴关);
        }

        //右喷嘴开
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RightNozzleOn_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler(DJ_Type.右喷嘴开);
        }

        //右前置
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RightFront_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            JogRunEventHandler(DJ_Type.右前置);
        }

        /// <summary>
        /// As on every handler above, NoInlining keeps the JIT from inlining this method into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // This call sits outside the disposing check, so it runs on both the explicit Dispose
            // path and the finalizer path. Each ?. ends the chain without error when View3D, its
            // Viewport3D or its RenderHost is null.
            View3D?.Viewport3D?.RenderHost?.EndD3D();
            // UpuQS9Shsq is released only when disposing is true and the field is set; on the
            // finalizer path it is left alone.
            if (disposing && UpuQS9Shsq != null)
            {
                UpuQS9Shsq.Dispose();
            }
            // Base disposal runs last, after the render host is ended and the field released, so
            // the UserControl's own teardown follows those steps.
            base.Dispose(disposing);
        }
    }
}
