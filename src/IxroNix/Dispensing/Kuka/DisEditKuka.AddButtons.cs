/*
 * Toolbar click handlers for the Kuka dispensing editor. Each one returns without action while
 * IxroNix.Data.PLC.CurrentID is 0; otherwise it passes one DJ_Type value to AddEditDis.
 * TryGetNextSpeed is a static helper that is not called from these handlers. It scans a program
 * item array forward from a given index and reports the speed of the next item that carries one,
 * using the DJ_Init line speed whenever that item's own speed is zero.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static IxroNix.Dispensing.Kuka.DispensingKuka;
using PLC.Viewport.Main;
using IxroNix.Data;

namespace IxroNix.Dispensing.Kuka
{
    //kuka设置
    public partial class DisEditKuka : UserControl
    {
        /// <summary>
        /// Every handler below has this same CurrentID == 0 guard before AddEditDis. Changing the
        /// condition therefore means changing it in each handler, or a handler that is missed will
        /// still add steps in that state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddInit_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.初始化);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddMoveSelect_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.移动选择);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddDelay_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.延时);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddMove_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.移动);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddDrive_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.驱动);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddStartPoint_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.起始点);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddEndPoint_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.结束点);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddDot_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.点涂);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddLine_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.直线);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddPolyline_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.多段线);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddThreePointArc_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.三点圆弧);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddCurve_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.曲线);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddArray_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.阵列);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddArrayFollow_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.阵列跟随);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddArrayEnd_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.阵列结束);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddDotParam_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.点涂参数);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddRetractParam_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.回拉参数);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddLineSpeed_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.线段速度);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddLabel_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0)
            {
                return;
            }
            AddEditDis(DJ_Type.标签);
        }

        /// <summary>
        /// The index is incremented before it is read, so the search begins after the caller's
        /// item. Only DJ_Line, DJ_Arc_Pass, or a DJ_Curve with at least one point counts as a
        /// match; other items are skipped. On true, index is left on the matched item, so calling
        /// again continues from there. Example: with items [Line, Delay, Line(Speed 5)] and index
        /// 0, Delay at index 1 is skipped, and the call returns true with speed 5 and index 2. A
        /// null items array throws on items.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Boolean TryGetNextSpeed(DJ_Init init, object[] items, ref int index, out double speed)
        {
            index += 1;
            if(index < items.Length)
            {
                object t;
                DJ_Line r;
                t = items[index];
                // A Speed of 0 on a line means no speed of its own, so init.LineSpeed is reported
                // instead. With LineSpeed 20 and r.Speed 0, speed is 20.
                if(t is DJ_Line)
                {
                    r = (DJ_Line)t;
                    if(r.Speed == 0)
                    {
                        speed = init.LineSpeed;
                    }
                    else
                    {
                        speed = r.Speed;
                    }   
                    return true;
                }
                t = items[index];
                // Three-point arc passes use the same zero-means-default rule as lines, falling
                // back to init.LineSpeed.
                if (t is DJ_Arc_Pass)
                {
                    DJ_Arc_Pass p = (DJ_Arc_Pass)t;
                    if (p.Speed == 0)
                    {
                        speed = init.LineSpeed;
                    }
                    else
                    {
                        speed = p.Speed;
                    }
                    return true;
                }
                t = items[index];
                if(t is DJ_Curve)
                {
                    DJ_Curve V = (DJ_Curve)t;
                    // A curve with an empty Position list has no first point to read. It is
                    // treated like a non-speed item and the search moves on to the next item.
                    // Otherwise the first point's Vel is used, with 0 again replaced by
                    // init.LineSpeed.
                    if(V.Position.Count > 0)
                    {
                        if (V.Position[0].Vel == 0)
                        {
                            speed = init.LineSpeed;
                        }
                        else
                        {
                            speed = V.Position[0].Vel;
                        }
                        return true;
                    }
                }
                // The search recurses once per skipped item, so a long run of items without speed
                // adds one stack frame each. The out value comes from the deepest call.
                return TryGetNextSpeed(init, items, ref index, out speed);
            }
            // This is reached when the index runs past the end. It gives false and a speed of 0,
            // and leaves index at or beyond items.Length. Callers must check the return value
            // rather than treat 0 as a real speed.
            speed = 0;
            return false;
        }
    }
}
