/*
 * Turns a queue of pending dispensing actions into on/off breakpoints along one 3D line or curve
 * contour, then draws that contour in the viewport overlay: orange where dispensing is on and
 * white where it is off. Rajump holds the pending actions and the current on/off state (remain).
 * Each Sim_Draw call consumes the actions that land on its contour. It shortens and keeps those
 * that reach past it, so calling it on consecutive contours with the same actions list carries
 * timing and state from one segment to the next. ReloadData and RefreshEditor forward to the
 * editor's database read and 3D view model update.
 */
using System.Windows.Forms;
using System.Windows.Media;
using System.Collections.Generic;
using System.Linq;

using PLC.Viewport.Main;
using PLC.Viewport.Overlay;

using static IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Rereads the editor data by delegating to Read_db.
        /// </summary>
        private void ReloadData()
        {
            Read_db();
        }

        /// <summary>
        /// Rebuilds the 3D view model from View3D.
        /// </summary>
        private void RefreshEditor()
        {
            UpdataViewModel(View3D);
        }

        #region Simulation Functions

        /// <summary>
        /// One breakpoint on a contour: a distance from the contour start and the value that takes
        /// effect from there on.
        /// </summary>
        private struct Raline
        {
            /// <summary>
            /// Distance along the contour, between 0 and the contour length for every mode that
            /// adds one.
            /// </summary>
            public double Location;
            /// <summary>
            /// New dispensing value; a value above 0 counts as on when colours are picked.
            /// </summary>
            public double Value;

            public Raline(double a, double b)
            {
                Location = a;
                Value = b;
            }
        }

        private partial struct Rajump
        {
            /// <summary>
            /// Actions not yet placed on a contour. Sim_Draw removes or rewrites entries in this
            /// list, and the list object is shared by every copy of the struct.
            /// </summary>
            public List<DJ_Actuate> actions;
            /// <summary>
            /// Current value carried between contours; above 0 means dispensing is on when the next
            /// contour starts.
            /// </summary>
            public double remain;

            /// <summary>
            /// Starts with an empty action list and the given initial value.
            /// </summary>
            public Rajump(double a)
            {
                actions = new List<DJ_Actuate>();
                remain = a;
            }

            /// <summary>
            /// Drops every pending action and resets the state to off.
            /// </summary>
            public void Clear()
            {
                actions.Clear();
                remain = 0;
            }

            /// <summary>
            /// Places actions on a straight contour and draws it. Each mode gives a breakpoint
            /// location; placed actions are removed, and time-based ones that overrun the contour
            /// are shortened for the next call. Branches that remove an entry decrement acn so the
            /// entry that moves into that index is still visited.
            /// </summary>
            public void Sim_Draw(MainViewModel g, DJ_Init para, double speed, LineContour3D con)
            {
                if (actions.Count > 0)
                {
                    List<Raline> raline = new List<Raline>();
                    double lenth = con.Length;
                    // Modes not handled below stay in the list untouched, and the loop moves on
                    // past them.
                    for (int acn = 0; acn < actions.Count; acn++)
                    {
                        if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_BEFORE_SPECIAL_DIST)
                        {
                            // Takes effect at the very start of the contour.
                            raline.Add(new Raline(0, actions[acn].Value));
                            actions.Remove(actions[acn]);
                            acn--;
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_AFTER_SPECIAL_DIST)
                        {
                            // Takes effect at the very end of the contour.
                            raline.Add(new Raline(lenth, actions[acn].Value));
                            actions.Remove(actions[acn]);
                            acn--;
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_BEFORE_SPECIAL_TIME)
                        {
                            // Converts time to distance: a positive speed is scaled by
                            // MaxSpeedPercent, otherwise the configured line speed is used. For
                            // example, speed 100 and MaxSpeedPercent 0.5 give sp 50.
                            double sp = speed;
                            if (sp > 0)
                            { sp = speed * para.MaxSpeedPercent; }
                            else
                            { sp = para.LineSpeedValue; }

                            // Period is in milliseconds; with sp 50, a Period of 200 gives mm =
                            // 0.2 * 50 = 10.
                            double mm = actions[acn].Period * 0.001 * sp;
                            if (mm <= lenth)
                            {
                                raline.Add(new Raline(mm, actions[acn].Value));
                                actions.Remove(actions[acn]);
                                acn--;
                            }
                            else
                            {
                                // The action reaches past this contour. If more lines remain it is
                                // carried over; on its last line it is placed at the end of this
                                // one.
                                if (actions[acn].LineCount > 1)
                                {
                                    DJ_Actuate action = actions[acn];
                                    // Subtracts the time spent crossing this contour. With length
                                    // 8 and sp 50 that is 160 ms, so a Period of 200 leaves 40 for
                                    // the next contour.
                                    action.Period -= ((lenth / sp) * 1000);
                                    action.LineCount--;
                                    actions[acn] = action;
                                }
                                else
                                {
                                    raline.Add(new Raline(lenth, actions[acn].Value));
                                    actions.Remove(actions[acn]);
                                    acn--;
                                }
                            }
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_AFTER_SPECIAL_TIME)
                        {
                            // Period is compared directly with the contour length as a distance
                            // here, with no speed conversion.
                            if (actions[acn].Period <= lenth)
                            {
                                raline.Add(new Raline(actions[acn].Period, actions[acn].Value));
                                actions.Remove(actions[acn]);
                                acn--;
                            }
                            else
                            {
                                if (actions[acn].LineCount > 1)
                                {
                                    DJ_Actuate action = actions[acn];
                                    // Carries the unused distance to the next contour, one line
                                    // fewer.
                                    action.Period -= lenth;
                                    action.LineCount--;
                                    actions[acn] = action;
                                }
                                else
                                {
                                    raline.Add(new Raline(lenth, actions[acn].Value));
                                    actions.Remove(actions[acn]);
                                    acn--;
                                }
                            }
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_SPECIAL_ALL_BEFORE)
                        {
                            // Places the first switch at Period when it lands on this contour.
                            // Otherwise Period is reduced by the length and the action waits for
                            // the next contour.
                            if (actions[acn].Period <= lenth)
                            {
                                raline.Add(new Raline(actions[acn].Period, actions[acn].Value));

                                // With a nonzero value the action is kept and turned into its
                                // closing switch. Period moves to the end of the On/Off pulse
                                // train and Value becomes 0; on the revisit that the decrement
                                // below forces, it is placed or carried over like any other.
                                if (actions[acn].Value > 0)
                                {
                                    DJ_Actuate action = actions[acn];

                                    double on, off;
                                    // With Dist, On and Off are given in milliseconds and
                                    // converted to distance at the current speed. Otherwise they
                                    // are used as they are.
                                    if (action.AlternateType == Dispensing.AlternateType.Dist)
                                    {
                                        double sp = speed;
                                        if (sp > 0)
                                        { sp = speed * para.MaxSpeedPercent; }
                                        else
                                        { sp = para.LineSpeedValue; }
                                        on = action.On * 0.001 * sp;
                                        off = action.Off * 0.001 * sp;
                                    }
                                    else
                                    {
                                        on = action.On;
                                        off = action.Off;
                                    }

                                    // End of Count cycles, without the trailing Off. With Period
                                    // 5, on 2, off 1 and Count 3, Period becomes 5 + 3 * 3 - 1 =
                                    // 13.
                                    action.Period += ((on + off) * action.Count - off);

                                    // A zero value means the revisit places the off switch instead
                                    // of building another pulse train.
                                    action.Value = 0;
                                    actions[acn] = action;
                                }
                                else
                                {
                                    actions.Remove(actions[acn]);
                                }

                                // Revisits this index: either the rewritten off action or the
                                // entry that moved into it after removal.
                                acn--;
                            }
                            else
                            {
                                // Not reached on this contour; carries the remainder forward, and
                                // LineCount is not checked for this mode.
                                DJ_Actuate action = actions[acn];
                                action.Period -= lenth;
                                actions[acn] = action;
                            }
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_SPECIAL_ALL_BEFORE_OVER)
                        {
                            // Same speed choice as the other time-based modes.
                            double sp = speed;
                            if (sp > 0)
                            { sp = speed * para.MaxSpeedPercent; }
                            else
                            { sp = para.LineSpeedValue; }

                            // Converts the millisecond Period to a distance measured back from the
                            // end of the contour.
                            double mm = actions[acn].Period * 0.001 * sp;
                            if (mm <= lenth)
                            {
                                // The breakpoint lies mm before the end.
                                raline.Add(new Raline(lenth - mm, actions[acn].Value));
                            }
                            else
                            {
                                // When the distance exceeds the contour, the breakpoint is clamped
                                // to the start instead of being carried over.
                                raline.Add(new Raline(0, actions[acn].Value));
                            }

                            actions.Remove(actions[acn]);
                            acn--;
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_SPECIAL_ALL_AFTER)
                        {
                            // Period is a distance back from the end. If it exceeds the length,
                            // the breakpoint is clamped to 0 below.
                            if (actions[acn].Period <= lenth)
                            {
                                raline.Add(new Raline(lenth - actions[acn].Period, actions[acn].Value));
                            }
                            else
                            {
                                raline.Add(new Raline(0, actions[acn].Value));
                            }

                            actions.Remove(actions[acn]);
                            acn--;
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_PERCENT)
                        {
                            // Period is a percentage of the length; 25 on a 40 mm contour gives
                            // 10.
                            raline.Add(new Raline(actions[acn].Period * lenth * 0.01, actions[acn].Value));
                            actions.Remove(actions[acn]);
                            acn--;
                        }
                    }
                    // Merges breakpoints at the same location by summing their values, so two
                    // actions at one point give a single change.
                    raline = raline.GroupBy(a => a.Location).Select(a => new Raline { Location = a.Key, Value = a.Sum(s => s.Value) }).ToList();

                    // Sorted so the colours below follow the contour from start to end.
                    var raline1 = raline.OrderBy(m => m.Location).ToList();
                    List<Color> cors = new List<Color>();
                    List<double> values = new List<double>();
                    for (int i = 0; i < raline1.Count; i++)
                    {
                        values.Add(raline1[i].Location);
                        // Each colour is the state in effect just before its breakpoint, taken
                        // from remain before it is updated.
                        if (remain > 0)
                        { cors.Add(Colors.Orange); }
                        else
                        { cors.Add(Colors.White); }
                        // For example, remain 0 with breakpoints (10, 1) and (30, 0) gives colours
                        // White and Orange and leaves remain at 0.
                        remain = raline1[i].Value;
                    }
                    // The base colour is the state after the last breakpoint, and it carries into
                    // the next contour through remain.
                    if (values.Count > 0)
                    {
                        if (remain > 0)
                        {
                            g.Overlays.Default.AddLine(con, Colors.Orange, values.ToArray(), cors.ToArray());
                        }
                        else
                        {
                            g.Overlays.Default.AddLine(con, Colors.White, values.ToArray(), cors.ToArray());
                        }
                    }
                    else
                    {
                        // Every action was carried over, so the whole contour keeps the incoming
                        // state.
                        if (remain > 0)
                        {
                            g.Overlays.Default.AddLine(con, Colors.Orange);
                        }
                        else
                        {
                            g.Overlays.Default.AddLine(con, Colors.White);
                        }
                    }
                }
                else
                {
                    // With no pending actions, the whole contour keeps the incoming state.
                    if (remain > 0)
                    {
                        g.Overlays.Default.AddLine(con, Colors.Orange);
                    }
                    else
                    {
                        g.Overlays.Default.AddLine(con, Colors.White);
                    }
                }
            }

            /// <summary>
            /// Curve version of the line overload, with the same mode handling and carry-over
            /// rules; only the drawing call differs.
            /// </summary>
            public void Sim_Draw(MainViewModel g, DJ_Init para, double speed, CurveContour3D con)
            {
                // If the curve cannot be calculated, nothing is drawn and both the actions and
                // remain stay as they are.
                if (!con.Calculate()) return;
                if (actions.Count > 0)
                {
                    List<Raline> raline = new List<Raline>();
                    double lenth = con.Length;
                    // Unhandled modes are skipped and remain in the list, as in the line overload.
                    for (int acn = 0; acn < actions.Count; acn++)
                    {
                        if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_BEFORE_SPECIAL_DIST)
                        {
                            raline.Add(new Raline(0, actions[acn].Value));
                            actions.Remove(actions[acn]);
                            acn--;
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_AFTER_SPECIAL_DIST)
                        {
                            raline.Add(new Raline(lenth, actions[acn].Value));
                            actions.Remove(actions[acn]);
                            acn--;
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_BEFORE_SPECIAL_TIME)
                        {
                            double sp = speed;
                            if (sp > 0)
                            { sp = speed * para.MaxSpeedPercent; }
                            else
                            { sp = para.LineSpeedValue; }

                            // Converts the millisecond Period to a distance at the chosen speed.
                            double mm = actions[acn].Period * 0.001 * sp;
                            if (mm <= lenth)
                            {
                                raline.Add(new Raline(mm, actions[acn].Value));
                                actions.Remove(actions[acn]);
                                acn--;
                            }
                            else
                            {
                                if (actions[acn].LineCount > 1)
                                {
                                    DJ_Actuate action = actions[acn];
                                    // Removes the time this curve takes at sp and keeps the action
                                    // for the next contour.
                                    action.Period -= ((lenth / sp) * 1000);
                                    action.LineCount--;
                                    actions[acn] = action;
                                }
                                else
                                {
                                    raline.Add(new Raline(lenth, actions[acn].Value));
                                    actions.Remove(actions[acn]);
                                    acn--;
                                }
                            }
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_AFTER_SPECIAL_TIME)
                        {
                            if (actions[acn].Period <= lenth)
                            {
                                raline.Add(new Raline(actions[acn].Period, actions[acn].Value));
                                actions.Remove(actions[acn]);
                                acn--;
                            }
                            else
                            {
                                if (actions[acn].LineCount > 1)
                                {
                                    DJ_Actuate action = actions[acn];
                                    action.Period -= lenth;
                                    action.LineCount--;
                                    actions[acn] = action;
                                }
                                else
                                {
                                    raline.Add(new Raline(lenth, actions[acn].Value));
                                    actions.Remove(actions[acn]);
                                    acn--;
                                }
                            }
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_SPECIAL_ALL_BEFORE)
                        {
                            if (actions[acn].Period <= lenth)
                            {
                                // The first switch goes at Period; a nonzero value is then
                                // rewritten into the closing switch and revisited.
                                raline.Add(new Raline(actions[acn].Period, actions[acn].Value));
                                if (actions[acn].Value > 0)
                                {
                                    DJ_Actuate action = actions[acn];
                                    double on, off;
                                    if (action.AlternateType == Dispensing.AlternateType.Dist)
                                    {
                                        double sp = speed;
                                        if (sp > 0)
                                        { sp = speed * para.MaxSpeedPercent; }
                                        else
                                        { sp = para.LineSpeedValue; }
                                        on = action.On * 0.001 * sp;
                                        off = action.Off * 0.001 * sp;
                                    }
                                    else
                                    {
                                        on = action.On;
                                        off = action.Off;
                                    }
                                    // Moves Period to the end of Count On/Off cycles, without the
                                    // final Off.
                                    action.Period += ((on + off) * action.Count - off);
                                    action.Value = 0;
                                    actions[acn] = action;
                                }
                                else
                                {
                                    actions.Remove(actions[acn]);
                                }

                                // Forces a revisit of this index, as in the line overload.
                                acn--;
                            }
                            else
                            {
                                DJ_Actuate action = actions[acn];
                                action.Period -= lenth;
                                actions[acn] = action;
                            }
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_SPECIAL_ALL_BEFORE_OVER)
                        {
                            double sp = speed;
                            if (sp > 0)
                            { sp = speed * para.MaxSpeedPercent; }
                            else
                            { sp = para.LineSpeedValue; }

                            // Distance back from the curve end, clamped to the start if it exceeds
                            // the length.
                            double mm = actions[acn].Period * 0.001 * sp;
                            if (mm <= lenth)
                            {
                                raline.Add(new Raline(lenth - mm, actions[acn].Value));
                            }
                            else
                            {
                                raline.Add(new Raline(0, actions[acn].Value));
                            }

                            actions.Remove(actions[acn]);
                            acn--;
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_SPECIAL_ALL_AFTER)
                        {
                            // Period is a distance back from the end, clamped to 0 when longer
                            // than the curve.
                            if (actions[acn].Period <= lenth)
                            {
                                raline.Add(new Raline(lenth - actions[acn].Period, actions[acn].Value));
                            }
                            else
                            {
                                raline.Add(new Raline(0, actions[acn].Value));
                            }

                            actions.Remove(actions[acn]);
                            acn--;
                        }
                        else if (actions[acn].Mode == IxroNix.YKM.Group.GROUP_COMPARE_MODE.GROUP_MODE_PERCENT)
                        {
                            // Period is a percentage of the curve length.
                            raline.Add(new Raline(actions[acn].Period * lenth * 0.01, actions[acn].Value));
                            actions.Remove(actions[acn]);
                            acn--;
                        }
                    }
                    // Sums values at equal locations and sorts, so breakpoints run from start to
                    // end.
                    raline = raline.GroupBy(a => a.Location).Select(a => new Raline { Location = a.Key, Value = a.Sum(s => s.Value) }).ToList();
                    var raline1 = raline.OrderBy(m => m.Location).ToList();
                    List<Color> cors = new List<Color>();
                    List<double> values = new List<double>();
                    // Records the state before each breakpoint and leaves remain at the value
                    // after the last one.
                    for (int i = 0; i < raline1.Count; i++)
                    {
                        values.Add(raline1[i].Location);
                        if (remain > 0)
                        { cors.Add(Colors.Orange); }
                        else
                        { cors.Add(Colors.White); }
                        remain = raline1[i].Value;
                    }
                    
                    // The base colour reflects the state after the last breakpoint.
                    if (values.Count > 0)
                    {
                        if (remain > 0)
                        {
                            g.Overlays.Default.AddCurve(con, Colors.Orange, values.ToArray(), cors.ToArray());
                        }
                        else
                        {
                            g.Overlays.Default.AddCurve(con, Colors.White, values.ToArray(), cors.ToArray());
                        }
                    }
                    else
                    {
                        if (remain > 0)
                        {
                            g.Overlays.Default.AddCurve(con, Colors.Orange);
                        }
                        else
                        {
                            g.Overlays.Default.AddCurve(con, Colors.White);
                        }
                    }
                }
                else
                {
                    // With no actions, passes null breakpoint and colour arrays so the curve is
                    // drawn in one colour.
                    if (remain > 0)
                    {
                        g.Overlays.Default.AddCurve(con, Colors.Orange, null, null);
                    }
                    else
                    {
                        g.Overlays.Default.AddCurve(con, Colors.White, null, null);
                    }
                }
            }
        }
        #endregion

    }
}
