/*
 * Part of the DisEditKuka editor control, holding a helper that scans an object array forward for
 * the next segment's speed, the click handlers that each hand a fixed DJ_Type to Rv2A4d9sih, and
 * the control's disposal. The speed helper treats DJ_Line, DJ_Arc_Pass and DJ_Curve as segments
 * and skips any other item. Every add handler first checks PLC.Data.PLC.CurrentID and does nothing
 * while it is zero, so a DJ_Type is only passed on once an ID is set. Dispose stops the 3D view's
 * render host before releasing NH6Al4QmiB and the base control.
 */
using DispensingKuka;
using System;
using System.Runtime.CompilerServices;

namespace PLC.Dispensing.Kuka {
    public partial class DisEditKuka : System.Windows.Forms.UserControl {
        /// <summary>
        /// Advances index by one before looking, so the caller passes the position of the current
        /// item (or -1 to start at the first) and gets back the index of the segment found.
        /// Example: items {DJ_Line Speed 0, other item, DJ_Arc_Pass Speed 5} with index 0 going in:
        /// index becomes 1, the other item is skipped by recursion, index 2 matches the arc, speed
        /// is 5 and the result is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TryGetNextSegmentSpeed(DJ_Init init, object[] items, ref int index, out double speed) {
            index++;
            if (index < items.Length) {
                DJ_Line line;
                object o = items[index];
                if (o is DJ_Line) {
                    line = (DJ_Line)o;
                    // A zero Speed means no own speed was set, so init.LineSpeed is used instead;
                    // arcs and curves below follow the same rule.
                    if (line.Speed == 0) {
                        speed = init.LineSpeed;
                    } else {
                        speed = line.Speed;
                    }
                    return true;
                } else {
                    o = items[index];
                    if (o is DJ_Arc_Pass) {
                        DJ_Arc_Pass arc = (DJ_Arc_Pass)o;
                        if (arc.Speed == 0) {
                            speed = init.LineSpeed;
                        } else {
                            speed = arc.Speed;
                        }
                        return true;
                    } else {
                        o = items[index];
                        if (o is DJ_Curve) {
                            DJ_Curve curve = (DJ_Curve)o;
                            if (curve.Speed == 0) {
                                speed = init.LineSpeed;
                            } else {
                                speed = curve.Speed;
                            }
                            return true;
                        } else {
                            // Any other item, including null, fails all three type tests and is
                            // skipped by calling again with the advanced index; each skipped item
                            // adds one stack frame, so a long run of non-segment items deepens the
                            // recursion.
                            return TryGetNextSegmentSpeed(init, items, ref index, out speed);
                        }
                    }
                }
            } else {
                // Running past the end reports no segment with speed 0; index is then left at
                // items.Length when it started inside the array.
                speed = 0;
                return false;
            }
        }

        /// <summary>
        /// Every Add*_Click handler below has this shape: return at once while
        /// PLC.Data.PLC.CurrentID is 0, otherwise pass one fixed DJ_Type to Rv2A4d9sih; only that
        /// DJ_Type value differs between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddInit_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.初始化);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddMoveSelect_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.移动选择);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDelay_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.延时);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddMove_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.移动);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDrive_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.驱动);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddStartPoint_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.起始点);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEndPoint_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.结束点);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDot_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.点涂);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddLine_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.直线);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddPolyline_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.多段线);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddThreePointArc_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.三点圆弧);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddCurve_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.曲线);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddArray_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.阵列);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddArrayFollow_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.阵列跟随);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddArrayEnd_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.阵列结束);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDotParameters_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.点涂参数);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddRetractParameters_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.回拉参数);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSegmentSpeed_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.线段速度);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddLabel_Click(object sender, EventArgs e) {
            if (PLC.Data.PLC.CurrentID == 0L) {
                return;
            }
            Rv2A4d9sih(DJ_Type.标签);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // Runs whether or not disposing is true; each ?. stops the chain at the first null, so
            // when View3D, Viewport3D or RenderHost is missing EndD3D is skipped without throwing.
            View3D?.Viewport3D?.RenderHost?.EndD3D();
            // NH6Al4QmiB is released only on an explicit Dispose call, not from a finalizer, and
            // only if it was set.
            if (disposing && (NH6Al4QmiB != null)) {
                NH6Al4QmiB.Dispose();
            }
            // Called last so the base control is torn down after the render host and NH6Al4QmiB
            // have been released.
            base.Dispose(disposing);
        }
    }
}
