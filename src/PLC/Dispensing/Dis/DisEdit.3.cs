/*
 * Builds a dispensing program as an ordered list of step nodes under the first root of a
 * DisTreeListView, choosing the recipe from a Type value. InitOk creates and initializes one
 * object per step kind. For most recipes it then clears Nodes[0].Nodes, calls Write_db and
 * appends, in order: a DJ_Init header, an optional two-mark vision pair with a calculate step, a
 * SetMoveSelect step, and path steps computed from Panle geometry. The path usually closes with
 * DJ_End and is sometimes followed by AOI steps. Each step object is reconfigured and converted
 * again for every node it produces. Eexternal calls AutoWork and Read_db instead.
 */
using Garretor.ScanControl.jASF;
using Garretor.Util;
using ObjectListView;
using PLC.Data;
using PLC.Data.Main.BaseStructure;
using PLC.Data.PLC;
using IxroNix.Control;
using IxroNix.Data;
using IxroNix.DispensingEx;
using IxroNix.Motion;
using IxroNix.Vision;
using IxroNix.YKM;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrajectoryAlgorithms;
using ITOAlgorithms = TrajectoryAlgorithms.ITOAlgorithms;
using Vector2 = TrajectoryAlgorithms.Vector2;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {

        /// <summary>
        /// Selects the recipe InitOk builds. Members take implicit values 0 through 17 in
        /// declaration order, so inserting one shifts every later value. Inside DisEdit the name
        /// Type refers to this enum, not System.Type. Ag_* recipes read points from Panle.AG, IC_*
        /// recipes read Panle.IC and the ITO widths, and FPC_* recipes read Panle.FPC. TV reads
        /// only panel size, ITO widths and jz.
        /// </summary>
        enum Type
        {
            /// <summary>
            /// 外部
            /// </summary>
            Eexternal,
            /// <summary>
            /// IC group lines from ITOAlgorithms.DJ_ITO, chained after one start node and closed by
            /// one DJ_End.
            /// </summary>
            IC_PicoDot,
            /// <summary>
            /// The same DJ_ITO lines, emitted as Start, Actuate and plain line steps and split into
            /// runs by each line's isStart and isEnd flags.
            /// </summary>
            IC_Pin,
            /// <summary>
            /// One group line per FPC entry along Y 0, all chained between a single start and a
            /// single end.
            /// </summary>
            FPC_PicoDot,
            /// <summary>
            /// A complete start-to-end group per FPC entry, each line stopping 0.5 short of the
            /// entry's right edge.
            /// </summary>
            FPC_Pin,
            /// <summary>
            /// A dot at every AG point, followed by optional AOI checks.
            /// </summary>
            Ag_Dot,
            /// <summary>
            /// Line strokes that start and finish at a tip placed Length away from each AG point,
            /// on the side given by the point's AG_ITO.
            /// </summary>
            Ag_LineUP,
            /// <summary>
            /// Line strokes that start on the AG point row and visit the tip in the middle of the
            /// stroke.
            /// </summary>
            Ag_LineDown,
            /// <summary>
            /// L-shaped strokes from the tip to the point, then along the full Width.
            /// </summary>
            Ag_L_LineUP,
            /// <summary>
            /// The reverse L: from the far end of the Width leg to the point, then out to the tip.
            /// </summary>
            Ag_L_LineDown,
            /// <summary>
            /// A single U through AG[0] and AG[1], with both legs offset on AG[0]'s side.
            /// </summary>
            Ag_U_Line,
            /// <summary>
            /// Group-line form of Ag_LineUP.
            /// </summary>
            Ag_PicoLineUP,
            /// <summary>
            /// Group-line form of Ag_LineDown.
            /// </summary>
            Ag_PicoLineDown,
            /// <summary>
            /// Group-line form of Ag_L_LineUP.
            /// </summary>
            Ag_L_PicoLineUP,
            /// <summary>
            /// Group-line form of Ag_L_LineDown.
            /// </summary>
            Ag_L_PicoLineDown,
            /// <summary>
            /// Group-line form of Ag_U_Line.
            /// </summary>
            Ag_U_PicoLine,
            /// <summary>
            /// Header plus the two-mark vision pair and calculate step, with no path.
            /// </summary>
            Vision,
            /// <summary>
            /// Straight group lines along each panel edge whose ITO width is positive, each edge
            /// built as an independent pass.
            /// </summary>
            TV,
        };

        /// <summary>
        /// Marked unsafe because Panle.Mark is used as a pointer: Mark-&gt;X reads the same field
        /// as Mark[0].X, and Mark[n] indexes past it with no bounds check. Every recipe except
        /// Eexternal indexes treeListView.Nodes[0] directly, so the view needs at least one root
        /// node. Nothing is returned; the result is the rebuilt child list of that root.
        /// </summary>
        private unsafe void InitOk(DisTreeListView treeListView, Type type)
        {
            // One object per step kind. Each is overwritten and passed to ToNode many times. A
            // field not assigned before a given ToNode call keeps the value from the previous node
            // built from the same object in this call.
            var DJ_Init = new IxroNix.DispensingEx.Dispensing.DJ_Init();
            var DJ_Vision = new IxroNix.DispensingEx.Dispensing.DJ_Vision();
            var DJ_Calculate = new IxroNix.DispensingEx.Dispensing.DJ_Calculate();
            var DJ_SetMoveSelect = new IxroNix.DispensingEx.Dispensing.DJ_SetMoveSelect();
            var DJ_Start = new IxroNix.DispensingEx.Dispensing.DJ_Start();
            var DJ_Delay = new IxroNix.DispensingEx.Dispensing.DJ_Delay();
            var DJ_DotParameter = new IxroNix.DispensingEx.Dispensing.DJ_DotParameter();
            var DJ_Dot = new IxroNix.DispensingEx.Dispensing.DJ_Dot();
            var DJ_Actuate = new IxroNix.DispensingEx.Dispensing.DJ_Actuate();
            var DJ_End = new IxroNix.DispensingEx.Dispensing.DJ_End();
            var DJ_GroupLine = new IxroNix.DispensingEx.Dispensing.DJ_GroupLine();
            var DJ_Line = new IxroNix.DispensingEx.Dispensing.DJ_Line();
            var DJ_AOI = new IxroNix.DispensingEx.Dispensing.DJ_AOI();

            // These Init calls run outside the try. An exception here goes to the caller instead
            // of the message box at the end. Only DJ_Init, DJ_DotParameter and DJ_End receive Dis.
            DJ_Init.Init(Dis);
            DJ_Vision.Init();
            DJ_Calculate.Init();
            DJ_SetMoveSelect.Init();
            DJ_Start.Init();
            DJ_Delay.Init();
            DJ_DotParameter.Init(Dis);
            DJ_Dot.Init();
            DJ_Actuate.Init();
            DJ_End.Init(Dis);
            DJ_GroupLine.Init();
            DJ_Line.Init();
            DJ_AOI.Init();
            // An exception anywhere in the switch stops the build midway. The message box then
            // reports it. Nodes already added stay in the tree, because nothing removes them after
            // the earlier Clear.
            try
            {
                // There is no default label. A Type value outside the listed members leaves the
                // tree and the database untouched.
                switch (type)
                {
                    case Type.Eexternal:
                        // Read_db runs only when AutoWork returns true. In this branch the tree is
                        // not cleared, Write_db is not called, and the step objects created above
                        // are never used.
                        if (AutoWork())
                        {
                            Read_db();
                        }
                        break;
                    case Type.IC_PicoDot:
                        {
                            // Panel outline for DJ_ITO: overall width and length, the four ITO
                            // border widths, and a top-left corner taken from jz with X negated.
                            // For example, jz.X 3 and jz.Y 4 give (-3, 4).
                            ITOAlgorithms.Product product = new ITOAlgorithms.Product();
                            product.Width = Panle.Width;
                            product.Length = Panle.Length;
                            product.WidthOfTop = Panle.ITO_U;
                            product.WidthOfLeft = Panle.ITO_L;
                            product.WidthOfRight = Panle.ITO_R;
                            product.WidthOfBottom = Panle.ITO_D;
                            product.TopLeftPoint = new Vector2(-jz.X, jz.Y);

                            List<ITOAlgorithms.Rect> rects = new List<ITOAlgorithms.Rect>();
                            // One rectangle per IC, from the first IC_Count entries of Panle.IC.
                            // With IC_Count 0 an empty list is still passed to DJ_ITO.
                            for (int i = 0; i < Panle.IC_Count; i++)
                            {
                                ITOAlgorithms.Rect rect = new ITOAlgorithms.Rect();
                                rect.topLeftPoint.X = Panle.IC[i].X;
                                rect.topLeftPoint.Y = Panle.IC[i].Y;
                                rect.width = Panle.IC[i].Width;
                                rect.length = Panle.IC[i].Length;
                                rects.Add(rect);
                            }

                            // DJ_ITO turns the outline and IC rectangles into line segments. The
                            // up and down spares go in as a two-element array, followed by the
                            // left-right spare, the IC spares and the dot width limits. This runs
                            // before the tree is cleared, so an exception here leaves the previous
                            // program in place.
                            List<ITOAlgorithms.Line> lines = ITOAlgorithms.DJ_ITO(product, rects, new double[] { DefaultValue.Up_Spare, DefaultValue.Down_Spare }, DefaultValue.LeftRight_Spare, DefaultValue.IC_UpDown_Spare, DefaultValue.IC_LeftRight_Spare, DefaultValue.DotMaxWidth, DefaultValue.DotMaxWidthFailover);

                            // The clear happens only after DJ_ITO has returned. From this point
                            // on, an exception leaves a partial list behind.
                            treeListView.Nodes[0].Nodes.Clear();
                            // Write_db is called between the clear and the first Add. Every recipe
                            // except Eexternal does this; Eexternal calls Read_db instead.
                            Write_db();
                            // The header always becomes the first child. It carries the dispensing
                            // speed from DefaultValue.DispensingVel, a fixed corner distance of
                            // 0.2 and DefaultValue.DataInti.
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));

                            // Two DJ_Vision nodes followed by one DJ_Calculate, added only when
                            // Vision_EN is set. Both marks use Mark[0].Z as their height, so only
                            // X and Y differ between them.
                            if (Vision_EN)
                            {
                                // The first mark comes from Mark[0] and is stored in slot 0 with
                                // T_Num 0. It is looked for once, with a 100 delay and NG_Goto 0.
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                // The same object is reused for the second mark. T_Num and SavePos
                                // switch to 1, and X and Y come from Mark[1]. Delay, NG_Goto and
                                // FindCount are reassigned to the values they already hold.
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                // DJ_Calculate reads slots 0 and 1 in Line mode. These are the
                                // SavePos values the two vision nodes above just used, so changing
                                // either SavePos needs the matching change here.
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            // In the IC recipes the AOI nodes come before SetMoveSelect and the
                            // dispensing path. They visit Panle.AG points, not the IC rectangles.
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                            // MoveSelect is 1 in every recipe of this method. This node always
                            // precedes the path nodes.
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            // With no computed lines, the list ends at SetMoveSelect: no start
                            // node, group line or DJ_End is added.
                            if (lines.Count > 0)
                            {
                                for (int i = 0; i < lines.Count; i++)
                                {
                                    // Each computed line becomes a group line on Z 0 with Value 1,
                                    // ActuateNum 0, and DefaultValue.Extend at both ends plus
                                    // DefaultValue.Shift.
                                    DJ_GroupLine.Start.X = lines[i].Start.X;
                                    DJ_GroupLine.Start.Y = lines[i].Start.Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = lines[i].End.X;
                                    DJ_GroupLine.End.Y = lines[i].End.Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Shift = DefaultValue.Shift;
                                    // Only the first segment gets a DJ_Start in front of it. Later
                                    // group lines follow directly, so the whole set runs as one
                                    // chain ending at a single DJ_End.
                                    if (i == 0)
                                    {
                                        // StartEx is read after every field of this first segment
                                        // has been assigned. DJ_Start therefore takes the position
                                        // StartEx reports for the segment it precedes, including
                                        // its Z.
                                        var v = DJ_GroupLine.StartEx;
                                        DJ_Start.X = v.X;
                                        DJ_Start.Y = v.Y;
                                        DJ_Start.Z = v.Z;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    }
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                }
                                // One DJ_End closes the chain after the last group line. WaitPosZ
                                // is the negated camera Z of Dis; for example, CamPos_Z 12 gives
                                // -12. Slow is 10, Slow_L and Up_Delay are 0.
                                DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                DJ_End.Slow = 10;
                                DJ_End.Slow_L = 0;
                                DJ_End.Up_Delay = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                            }
                        }
                        break;
                    case Type.IC_Pin:
                        {
                            // Same outline setup as IC_PicoDot. Only the conversion of the
                            // resulting lines into nodes differs below.
                            ITOAlgorithms.Product product = new ITOAlgorithms.Product();
                            product.Width = Panle.Width;
                            product.Length = Panle.Length;
                            product.WidthOfTop = Panle.ITO_U;
                            product.WidthOfLeft = Panle.ITO_L;
                            product.WidthOfRight = Panle.ITO_R;
                            product.WidthOfBottom = Panle.ITO_D;
                            product.TopLeftPoint = new Vector2(-jz.X, jz.Y);

                            List<ITOAlgorithms.Rect> rects = new List<ITOAlgorithms.Rect>();
                            for (int i = 0; i < Panle.IC_Count; i++)
                            {
                                ITOAlgorithms.Rect rect = new ITOAlgorithms.Rect();
                                rect.topLeftPoint.X = Panle.IC[i].X;
                                rect.topLeftPoint.Y = Panle.IC[i].Y;
                                rect.width = Panle.IC[i].Width;
                                rect.length = Panle.IC[i].Length;
                                rects.Add(rect);
                            }

                            // The arguments match the IC_PicoDot call, so both recipes follow the
                            // same computed segments.
                            List<ITOAlgorithms.Line> lines = ITOAlgorithms.DJ_ITO(product, rects, new double[] { DefaultValue.Up_Spare, DefaultValue.Down_Spare }, DefaultValue.LeftRight_Spare, DefaultValue.IC_UpDown_Spare, DefaultValue.IC_LeftRight_Spare, DefaultValue.DotMaxWidth, DefaultValue.DotMaxWidthFailover);

                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            // AOI points come from Panle.AG and are added before the path, as in
                            // IC_PicoDot.
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));

                            // Holds the last point reached by a DJ_Line. The next segment compares
                            // its start against it to decide whether a connecting move is needed.
                            XYPosition end = new XYPosition();
                            if (lines.Count > 0)
                            {
                                for (int i = 0; i < lines.Count; i++)
                                {
                                    // A line flagged both start and end forms a self-contained
                                    // run: Start, Actuate, one DJ_Line to its end, then DJ_End,
                                    // all on Z 0.
                                    if (lines[i].isStart && lines[i].isEnd)
                                    {
                                        DJ_Start.X = lines[i].Start.X;
                                        DJ_Start.Y = lines[i].Start.Y;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        // Actuate with Value 1 follows every Start in this recipe,
                                        // before the first line move.
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Line.X = lines[i].End.X;
                                        DJ_Line.Y = lines[i].End.Y;
                                        DJ_Line.Z = 0;
                                        DJ_Line.Smooth = true;
                                        DJ_Line.EndDelay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        // Records the reached point for the gap test of the
                                        // following segment.
                                        end.X = DJ_Line.X;
                                        end.Y = DJ_Line.Y;
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 0;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    }
                                    else if (lines[i].isStart && !lines[i].isEnd)
                                    {
                                        DJ_Start.X = lines[i].Start.X;
                                        DJ_Start.Y = lines[i].Start.Y;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Line.X = lines[i].End.X;
                                        DJ_Line.Y = lines[i].End.Y;
                                        DJ_Line.Z = 0;
                                        DJ_Line.Smooth = true;
                                        DJ_Line.EndDelay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        end.X = DJ_Line.X;
                                        end.Y = DJ_Line.Y;
                                    }
                                    else if (!lines[i].isStart && lines[i].isEnd)
                                    {
                                        // Gap test with a 0.001 tolerance on each axis. If the
                                        // previous end was (5, 0) and this start is (5.0005, 0),
                                        // no bridge is added. At (5.01, 0), a DJ_Line to this
                                        // start is inserted first, so the drawn path stays
                                        // continuous.
                                        if (Math.Abs(lines[i].Start.X - end.X) > 0.001 ||
                                            Math.Abs(lines[i].Start.Y - end.Y) > 0.001)
                                        {
                                            DJ_Line.X = lines[i].Start.X;
                                            DJ_Line.Y = lines[i].Start.Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_Line.X = lines[i].End.X;
                                        DJ_Line.Y = lines[i].End.Y;
                                        DJ_Line.Z = 0;
                                        DJ_Line.Smooth = true;
                                        DJ_Line.EndDelay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        end.X = DJ_Line.X;
                                        end.Y = DJ_Line.Y;
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 0;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    }
                                    else
                                    {
                                        // Middle segment, with neither flag set: the same bridge
                                        // test, then a line to its end, with no Start or End node.
                                        if (Math.Abs(lines[i].Start.X - end.X) > 0.001 ||
                                            Math.Abs(lines[i].Start.Y - end.Y) > 0.001)
                                        {
                                            DJ_Line.X = lines[i].Start.X;
                                            DJ_Line.Y = lines[i].Start.Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_Line.X = lines[i].End.X;
                                        DJ_Line.Y = lines[i].End.Y;
                                        DJ_Line.Z = 0;
                                        DJ_Line.Smooth = true;
                                        DJ_Line.EndDelay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        end.X = DJ_Line.X;
                                        end.Y = DJ_Line.Y;
                                    }
                                }
                            }
                        }
                        break;
                    case Type.FPC_PicoDot:
                        {
                            // Unlike the IC recipes, the clear and Write_db happen before any
                            // geometry is built.
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            // Each FPC entry becomes a horizontal line on Y 0 from its X to X plus
                            // Width. For example, X 3 and Width 10 give (3, 0) to (13, 0). Y is 0
                            // for every entry regardless of Panle.FPC.
                            List<FPCLine> fPCLines = new List<FPCLine>();
                            for (int i = 0; i < Panle.FPC_Count; i++)
                            {
                                FPCLine fPCLine = new FPCLine();
                                fPCLine.StartPos.X = Panle.FPC[i].X;
                                fPCLine.StartPos.Y = 0;
                                fPCLine.EndPos.X = Panle.FPC[i].X + Panle.FPC[i].Width;
                                fPCLine.EndPos.Y = 0;
                                fPCLines.Add(fPCLine);
                            }
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            // This recipe has no AOI block. SetMoveSelect directly precedes the
                            // FPC chain.
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            // All FPC lines form one chain: a DJ_Start before the first line only,
                            // a group line for each entry, and one DJ_End after the loop.
                            for (int i = 0; i < fPCLines.Count; i++)
                            {
                                DJ_GroupLine.Start.X = fPCLines[i].StartPos.X;
                                DJ_GroupLine.Start.Y = fPCLines[i].StartPos.Y;
                                DJ_GroupLine.Start.Z = 0;
                                DJ_GroupLine.End.X = fPCLines[i].EndPos.X;
                                DJ_GroupLine.End.Y = fPCLines[i].EndPos.Y;
                                DJ_GroupLine.End.Z = 0;
                                DJ_GroupLine.Value = 1;
                                DJ_GroupLine.ActuateNum = 0;
                                DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                DJ_GroupLine.Shift = DefaultValue.Shift;
                                if (i == 0)
                                {
                                    // c is the StartEx of the first FPC segment, read once all of
                                    // that segment's fields are set.
                                    var c = DJ_GroupLine.StartEx;
                                    DJ_Start.X = c.X;
                                    DJ_Start.Y = c.Y;
                                    DJ_Start.Z = c.Z;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                }
                                treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                            }
                            // DJ_End is added after the loop even when FPC_Count is 0. In that
                            // case it directly follows SetMoveSelect.
                            DJ_End.WaitPosZ = -Dis.CamPos_Z;
                            DJ_End.Slow = 10;
                            DJ_End.Slow_L = 0;
                            DJ_End.Up_Delay = 0;
                            treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                        }
                        break;
                    case Type.FPC_Pin:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            List<FPCLine> fPCLines = new List<FPCLine>();
                            for (int i = 0; i < Panle.FPC_Count; i++)
                            {
                                FPCLine fPCLine = new FPCLine();
                                fPCLine.StartPos.X = Panle.FPC[i].X;
                                fPCLine.StartPos.Y = 0;
                                fPCLine.EndPos.X = Panle.FPC[i].X + Panle.FPC[i].Width;
                                fPCLine.EndPos.Y = 0;
                                fPCLines.Add(fPCLine);
                            }
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            // Each FPC entry gets a complete group of its own: Start with a 150
                            // delay, Actuate, a 100 Delay step, the group line, and its own
                            // DJ_End.
                            for (int i = 0; i < fPCLines.Count; i++)
                            {
                                DJ_Start.X = fPCLines[i].StartPos.X;
                                DJ_Start.Y = fPCLines[i].StartPos.Y;
                                DJ_Start.Z = 0;
                                DJ_Start.Delay = 150;
                                treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                DJ_Actuate.Value = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                DJ_Delay.Delay = 100;
                                treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                DJ_GroupLine.Start.X = fPCLines[i].StartPos.X;
                                DJ_GroupLine.Start.Y = fPCLines[i].StartPos.Y;
                                DJ_GroupLine.Start.Z = 0;
                                // The line stops 0.5 short of the right edge. For X 3 and Width 10
                                // it runs from (3, 0) to (12.5, 0).
                                DJ_GroupLine.End.X = fPCLines[i].EndPos.X - 0.5;
                                DJ_GroupLine.End.Y = fPCLines[i].EndPos.Y;
                                DJ_GroupLine.End.Z = 0;
                                DJ_GroupLine.Value = 1;
                                DJ_GroupLine.ActuateNum = 0;
                                // The front extend is 0 here, unlike FPC_PicoDot. The rear keeps
                                // DefaultValue.Extend.
                                DJ_GroupLine.Extend_F = 0;
                                DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                DJ_GroupLine.Shift = DefaultValue.Shift;
                                treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                DJ_End.Slow = 10;
                                DJ_End.Slow_L = 0;
                                DJ_End.Up_Delay = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                            }
                        }
                        break;
                    case Type.Ag_Dot:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            // In this recipe DJ_Init also carries ON_Delay 100, OnTime from
                            // DefaultValue.Ag_Time, and the WaitPosZ, Slow, Slow_L and Up_Delay
                            // values that other recipes put on DJ_End nodes. No DJ_End node is
                            // added here.
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            DJ_Init.ON_Delay = 100;
                            DJ_Init.OnTime = DefaultValue.Ag_Time;
                            DJ_Init.WaitPosZ = -Dis.CamPos_Z;
                            DJ_Init.Slow = 10;
                            DJ_Init.Slow_L = 1;
                            DJ_Init.Up_Delay = 0;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            // One dot per AG point at Z 0 with Value 1, in array order.
                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                DJ_Dot.X = Panle.AG[i].X;
                                DJ_Dot.Y = Panle.AG[i].Y;
                                DJ_Dot.Z = 0;
                                DJ_Dot.Value = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Dot.ToNode(Dis));
                            }
                            // The AOI checks follow all the dots and visit the same points in the
                            // same order.
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_LineUP:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));

                            // Each AG point is drawn according to its AG_ITO side. A side value
                            // not matched by the four cases adds nothing for that point.
                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                switch (Panle.AG[i].AG_ITO)
                                {
                                    // Up side: start Length below Y, draw to the point row and,
                                    // when Width is nonzero, across it and back to the start.
                                    // Example: X 10, Y 5, Length 2, Width 4. The start is (10, 3),
                                    // then lines run to (8, 5) and (12, 5) at Z -0.1, and back to
                                    // (10, 3) at Z 0.
                                    case Panle.ITO_PosType.Up:
                                        DJ_Start.X = Panle.AG[i].X;
                                        DJ_Start.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        // In the Ag line recipes, a 50 Delay step sits between
                                        // Actuate and the first move.
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            // Only the return leg is unsmoothed; the two moves
                                            // along the point row keep Smooth true.
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            // With Width 0 the stroke is a single unsmoothed line
                                            // from the start to the point itself at Z -0.1, with
                                            // no return leg.
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        // Every AG point gets its own DJ_End. Slow_L is 1 in the
                                        // Ag recipes, against 0 in the IC and FPC ones.
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Mirror of Up in Y: start and return Length above the point.
                                    // For Y 5 and Length 2 this is (X, 7).
                                    case Panle.ITO_PosType.Down:
                                        DJ_Start.X = Panle.AG[i].X;
                                        DJ_Start.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // The left side swaps axes. The start is Length to the left,
                                    // and the sweep runs along Y by half the Width each way.
                                    // Example: X 10, Y 5, Length 2, Width 4 gives (8, 5), then
                                    // (10, 3) and (10, 7), then back to (8, 5).
                                    case Panle.ITO_PosType.Left:
                                        DJ_Start.X = Panle.AG[i].X - Panle.AG[i].Length;
                                        DJ_Start.Y = Panle.AG[i].Y;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Mirror of Left in X: the start and return point is X plus
                                    // Length.
                                    case Panle.ITO_PosType.Right:
                                        DJ_Start.X = Panle.AG[i].X + Panle.AG[i].Length;
                                        DJ_Start.Y = Panle.AG[i].Y;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                }
                            }
                            // AOI checks follow all the strokes, one per AG point, at the points
                            // themselves rather than at the tips.
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_LineDown:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));

                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                switch (Panle.AG[i].AG_ITO)
                                {
                                    // Here the stroke starts on the point row at Z -0.1, runs
                                    // across it, out to the tip and back, closing a triangle.
                                    // Example: X 10, Y 5, Width 4, Length 2 gives (8, 5) to (12,
                                    // 5) to (10, 3) to (8, 5).
                                    case Panle.ITO_PosType.Up:
                                        DJ_Start.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                        DJ_Start.Y = Panle.AG[i].Y;
                                        // The start Z is -0.1, matching the point row, where
                                        // Ag_LineUP starts at Z 0 on the tip.
                                        DJ_Start.Z = -0.1;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            // The move out to the tip keeps Smooth true; only the
                                            // closing leg back to the start is unsmoothed.
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            // With Width 0 the start is (X, Y), because half of 0
                                            // is 0. One unsmoothed line then runs to (X, Y -
                                            // Length) at Z 0.
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Same triangle with the tip Length above Y. For Y 5 and
                                    // Length 2 the tip is (X, 7).
                                    case Panle.ITO_PosType.Down:
                                        DJ_Start.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                        DJ_Start.Y = Panle.AG[i].Y;
                                        DJ_Start.Z = -0.1;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Left side along Y: start at (X, Y - Width/2), line to (X, Y
                                    // + Width/2), out to (X - Length, Y) and back to the start.
                                    // For X 10, Y 5, Width 4, Length 2: (10, 3), (10, 7), (8, 5),
                                    // (10, 3).
                                    case Panle.ITO_PosType.Left:
                                        DJ_Start.X = Panle.AG[i].X;
                                        DJ_Start.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                        DJ_Start.Z = -0.1;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Like Left, but the tip is at X plus Length.
                                    case Panle.ITO_PosType.Right:
                                        DJ_Start.X = Panle.AG[i].X;
                                        DJ_Start.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                        DJ_Start.Z = -0.1;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                }
                            }
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_L_LineUP:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));

                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                switch (Panle.AG[i].AG_ITO)
                                {
                                    // L-shaped stroke from (X, Y - Length) up to the point, then
                                    // along X by the full Width, with no return leg. Example: X
                                    // 10, Y 5, Length 2, Width 4 gives a start at (10, 3), then
                                    // (10, 5), then (14, 5).
                                    case Panle.ITO_PosType.Up:
                                        DJ_Start.X = Panle.AG[i].X;
                                        DJ_Start.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            // The Width leg uses the whole Width in the +X
                                            // direction. The line recipes used half the Width on
                                            // each side instead.
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Width;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            // With Width 0 only the unsmoothed leg to the point
                                            // remains.
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // The tip is Length above Y here. The Width leg still runs
                                    // toward +X.
                                    case Panle.ITO_PosType.Down:
                                        DJ_Start.X = Panle.AG[i].X;
                                        DJ_Start.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Width;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Left L: start (X - Length, Y), to the point, then along Y by
                                    // the full Width. For Y 5 and Width 4 it ends at (X, 9).
                                    case Panle.ITO_PosType.Left:
                                        DJ_Start.X = Panle.AG[i].X - Panle.AG[i].Length;
                                        DJ_Start.Y = Panle.AG[i].Y;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Width;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // The tip is at X plus Length. The Width leg still runs toward
                                    // +Y.
                                    case Panle.ITO_PosType.Right:
                                        DJ_Start.X = Panle.AG[i].X + Panle.AG[i].Length;
                                        DJ_Start.Y = Panle.AG[i].Y;
                                        DJ_Start.Z = 0;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Width;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                }
                            }
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_L_LineDown:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));

                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                switch (Panle.AG[i].AG_ITO)
                                {
                                    // Reverse of Ag_L_LineUP: start at (X + Width, Y) on Z -0.1,
                                    // run to the point, then out to (X, Y - Length) at Z 0. For X
                                    // 10, Y 5, Width 4, Length 2 this gives (14, 5), (10, 5), (10,
                                    // 3).
                                    case Panle.ITO_PosType.Up:
                                        DJ_Start.X = Panle.AG[i].X + Panle.AG[i].Width;
                                        DJ_Start.Y = Panle.AG[i].Y;
                                        DJ_Start.Z = -0.1;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            // With Width 0 the start already equals (X, Y), so one
                                            // unsmoothed line to the tip remains.
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Same reverse L with the tip Length above Y.
                                    case Panle.ITO_PosType.Down:
                                        DJ_Start.X = Panle.AG[i].X + Panle.AG[i].Width;
                                        DJ_Start.Y = Panle.AG[i].Y;
                                        DJ_Start.Z = -0.1;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Left: start (X, Y + Width), to the point, then to (X -
                                    // Length, Y).
                                    case Panle.ITO_PosType.Left:
                                        DJ_Start.X = Panle.AG[i].X;
                                        DJ_Start.Y = Panle.AG[i].Y + Panle.AG[i].Width;
                                        DJ_Start.Z = -0.1;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Right: the same Y leg, with the tip at X plus Length.
                                    case Panle.ITO_PosType.Right:
                                        DJ_Start.X = Panle.AG[i].X;
                                        DJ_Start.Y = Panle.AG[i].Y + Panle.AG[i].Width;
                                        DJ_Start.Z = -0.1;
                                        DJ_Start.Delay = 100;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                        DJ_Actuate.Value = 1;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                        DJ_Delay.Delay = 50;
                                        treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_Line.X = Panle.AG[i].X;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = -0.1;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = true;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_Line.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_Line.Y = Panle.AG[i].Y;
                                            DJ_Line.Z = 0;
                                            DJ_Line.Smooth = false;
                                            DJ_Line.EndDelay = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                }
                            }
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_U_Line:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            // Only AG[0] and AG[1] are read, so at least two AG entries are
                            // required. The side comes from AG[0] alone. The path runs from
                            // AG[0]'s tip through AG[0] and AG[1] to AG[1]'s tip, one U per call.
                            // This recipe has no AOI block.
                            switch (Panle.AG[0].AG_ITO)
                            {
                                // Example: AG[0] at (10, 5) with Length 2 and AG[1] at (20, 5)
                                // with Length 3. The path starts at (10, 3) and runs to (10, 5),
                                // (20, 5) and (20, 2). Both legs are offset in -Y.
                                case Panle.ITO_PosType.Up:
                                    DJ_Start.X = Panle.AG[0].X;
                                    DJ_Start.Y = Panle.AG[0].Y - Panle.AG[0].Length;
                                    DJ_Start.Z = 0;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    DJ_Actuate.Value = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                    DJ_Delay.Delay = 50;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                    DJ_Line.X = Panle.AG[0].X;
                                    DJ_Line.Y = Panle.AG[0].Y;
                                    DJ_Line.Z = -0.1;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_Line.X = Panle.AG[1].X;
                                    DJ_Line.Y = Panle.AG[1].Y;
                                    DJ_Line.Z = -0.1;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    // Unlike the single-point strokes, the last leg also keeps
                                    // Smooth true.
                                    DJ_Line.X = Panle.AG[1].X;
                                    DJ_Line.Y = Panle.AG[1].Y - Panle.AG[1].Length;
                                    DJ_Line.Z = 0;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                    DJ_End.Slow = 10;
                                    DJ_End.Slow_L = 1;
                                    DJ_End.Up_Delay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    break;
                                // The legs go in +Y. For the same points the U ends at (20, 8).
                                case Panle.ITO_PosType.Down:
                                    DJ_Start.X = Panle.AG[0].X;
                                    DJ_Start.Y = Panle.AG[0].Y + Panle.AG[0].Length;
                                    DJ_Start.Z = 0;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    DJ_Actuate.Value = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                    DJ_Delay.Delay = 50;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                    DJ_Line.X = Panle.AG[0].X;
                                    DJ_Line.Y = Panle.AG[0].Y;
                                    DJ_Line.Z = -0.1;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_Line.X = Panle.AG[1].X;
                                    DJ_Line.Y = Panle.AG[1].Y;
                                    DJ_Line.Z = -0.1;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_Line.X = Panle.AG[1].X;
                                    DJ_Line.Y = Panle.AG[1].Y + Panle.AG[1].Length;
                                    DJ_Line.Z = 0;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                    DJ_End.Slow = 10;
                                    DJ_End.Slow_L = 1;
                                    DJ_End.Up_Delay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    break;
                                // Both legs are offset in -X from their points, each by its own
                                // Length.
                                case Panle.ITO_PosType.Left:
                                    DJ_Start.X = Panle.AG[0].X - Panle.AG[0].Length;
                                    DJ_Start.Y = Panle.AG[0].Y;
                                    DJ_Start.Z = 0;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    DJ_Actuate.Value = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                    DJ_Delay.Delay = 50;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                    DJ_Line.X = Panle.AG[0].X;
                                    DJ_Line.Y = Panle.AG[0].Y;
                                    DJ_Line.Z = -0.1;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_Line.X = Panle.AG[1].X;
                                    DJ_Line.Y = Panle.AG[1].Y;
                                    DJ_Line.Z = -0.1;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_Line.X = Panle.AG[1].X - Panle.AG[1].Length;
                                    DJ_Line.Y = Panle.AG[1].Y;
                                    DJ_Line.Z = 0;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                    DJ_End.Slow = 10;
                                    DJ_End.Slow_L = 1;
                                    DJ_End.Up_Delay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    break;
                                // Both legs are offset in +X.
                                case Panle.ITO_PosType.Right:
                                    DJ_Start.X = Panle.AG[0].X + Panle.AG[0].Length;
                                    DJ_Start.Y = Panle.AG[0].Y;
                                    DJ_Start.Z = 0;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    DJ_Actuate.Value = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Actuate.ToNode(Dis));
                                    DJ_Delay.Delay = 50;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Delay.ToNode());
                                    DJ_Line.X = Panle.AG[0].X;
                                    DJ_Line.Y = Panle.AG[0].Y;
                                    DJ_Line.Z = -0.1;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_Line.X = Panle.AG[1].X;
                                    DJ_Line.Y = Panle.AG[1].Y;
                                    DJ_Line.Z = -0.1;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_Line.X = Panle.AG[1].X + Panle.AG[1].Length;
                                    DJ_Line.Y = Panle.AG[1].Y;
                                    DJ_Line.Z = 0;
                                    DJ_Line.Smooth = true;
                                    DJ_Line.EndDelay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Line.ToNode(Dis));
                                    DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                    DJ_End.Slow = 10;
                                    DJ_End.Slow_L = 1;
                                    DJ_End.Up_Delay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    break;
                            }

                        }
                        break;
                    case Type.Ag_PicoLineUP:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                switch (Panle.AG[i].AG_ITO)
                                {
                                    // Same outline as Ag_LineUP's Up stroke, drawn as three group
                                    // lines: tip to the left end, left end to the right end, right
                                    // end back to the tip. Only the first is preceded by a
                                    // DJ_Start, placed at its StartEx.
                                    case Panle.ITO_PosType.Up:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            // Shift is 0 in every Ag group-line recipe, while the
                                            // IC and FPC recipes use DefaultValue.Shift.
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));

                                            // Later segments reuse the same object with new
                                            // endpoints. Value, ActuateNum, extends and Shift are
                                            // reassigned to the same values.
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            // With Width 0 a single group line runs from the tip
                                            // (X, Y - Length) to the point.
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Mirror in Y: the tip is (X, Y + Length), and the triangle is
                                    // drawn tip, left end, right end, tip.
                                    case Panle.ITO_PosType.Down:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Left side: the tip is (X - Length, Y), and the row segment
                                    // runs from Y - Width/2 to Y + Width/2.
                                    case Panle.ITO_PosType.Left:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Right side: the tip is (X + Length, Y), with the same row
                                    // segment as Left.
                                    case Panle.ITO_PosType.Right:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                }
                            }
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_PicoLineDown:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                switch (Panle.AG[i].AG_ITO)
                                {
                                    // Triangle as in Ag_LineDown: across the row from X - Width/2
                                    // to X + Width/2, to the tip (X, Y - Length), then back to X -
                                    // Width/2. Every group line is on Z 0, unlike the -0.1 row of
                                    // the line recipe.
                                    case Panle.ITO_PosType.Up:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            // With Width 0 a single group line runs from the point
                                            // to the tip, the opposite direction of
                                            // Ag_PicoLineUP's single line.
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Same triangle with the tip at (X, Y + Length).
                                    case Panle.ITO_PosType.Down:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Left: the row runs along Y from Y - Width/2 to Y + Width/2,
                                    // then out to (X - Length, Y) and back.
                                    case Panle.ITO_PosType.Left:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Right: the same as Left with the tip at X plus Length.
                                    case Panle.ITO_PosType.Right:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Width / 2;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Width / 2;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                }
                            }
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_L_PicoLineUP:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                switch (Panle.AG[i].AG_ITO)
                                {
                                    // Two group lines forming an L: tip (X, Y - Length) to the
                                    // point, then the point to (X + Width, Y). For X 10, Y 5,
                                    // Length 2, Width 4: (10, 3) to (10, 5), then (10, 5) to (14,
                                    // 5).
                                    case Panle.ITO_PosType.Up:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Width;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            // With Width 0 only the tip-to-point group line is
                                            // added.
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // The tip is above, at (X, Y + Length). The Width leg still
                                    // runs toward +X.
                                    case Panle.ITO_PosType.Down:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Width;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Left: (X - Length, Y) to the point, then along Y to (X, Y +
                                    // Width).
                                    case Panle.ITO_PosType.Left:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Width;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Right: (X + Length, Y) to the point, then along Y to (X, Y +
                                    // Width).
                                    case Panle.ITO_PosType.Right:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Width;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                }
                            }
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_L_PicoLineDown:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            for (int i = 0; i < Panle.AG_Count; i++)
                            {
                                switch (Panle.AG[i].AG_ITO)
                                {
                                    // Reverse L as two group lines: (X + Width, Y) to the point,
                                    // then the point to the tip (X, Y - Length).
                                    case Panle.ITO_PosType.Up:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Width;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            // With Width 0, X + Width equals X, so the single
                                            // group line runs from the point to the tip.
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Width;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // The same reverse L with the tip at (X, Y + Length).
                                    case Panle.ITO_PosType.Down:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Width;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X + Panle.AG[i].Width;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Left: (X, Y + Width) to the point, then to (X - Length, Y).
                                    case Panle.ITO_PosType.Left:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Width;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X - Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                    // Right: (X, Y + Width) to the point, then to (X + Length, Y).
                                    case Panle.ITO_PosType.Right:
                                        if (Panle.AG[i].Width != 0)
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y + Panle.AG[i].Width;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        else
                                        {
                                            DJ_GroupLine.Start.X = Panle.AG[i].X;
                                            DJ_GroupLine.Start.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.Start.Z = 0;
                                            DJ_GroupLine.End.X = Panle.AG[i].X + Panle.AG[i].Length;
                                            DJ_GroupLine.End.Y = Panle.AG[i].Y;
                                            DJ_GroupLine.End.Z = 0;
                                            DJ_GroupLine.Value = 1;
                                            DJ_GroupLine.ActuateNum = 0;
                                            DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                            DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                            DJ_GroupLine.Shift = 0;
                                            var v = DJ_GroupLine.StartEx;
                                            DJ_Start.X = v.X;
                                            DJ_Start.Y = v.Y;
                                            DJ_Start.Z = v.Z;
                                            DJ_Start.Delay = 100;
                                            treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                            treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                        }
                                        DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                        DJ_End.Slow = 10;
                                        DJ_End.Slow_L = 1;
                                        DJ_End.Up_Delay = 0;
                                        treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                        break;
                                }
                            }
                            if (AOI_EN)
                            {
                                for (int i = 0; i < Panle.AG_Count; i++)
                                {
                                    DJ_AOI.X = Panle.AG[i].X;
                                    DJ_AOI.Y = Panle.AG[i].Y;
                                    DJ_AOI.Z = 0;
                                    DJ_AOI.Num = 0;
                                    DJ_AOI.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_AOI.ToNode(Dis));
                                }
                            }
                        }
                        break;
                    case Type.Ag_U_PicoLine:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            if (Vision_EN)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark->X;
                                DJ_Vision.Y = Panle.Mark->Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 1;
                                DJ_Vision.X = Panle.Mark[1].X;
                                DJ_Vision.Y = Panle.Mark[1].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                            }
                            DJ_SetMoveSelect.MoveSelect = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                            // Group-line form of Ag_U_Line: AG[0]'s tip to AG[0], AG[0] to AG[1],
                            // then AG[1] to its tip. The side comes from AG[0] only. A DJ_Start at
                            // the first segment's StartEx precedes the three group lines, and
                            // there is no AOI block.
                            switch (Panle.AG[0].AG_ITO)
                            {
                                case Panle.ITO_PosType.Up:
                                    DJ_GroupLine.Start.X = Panle.AG[0].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[0].Y - Panle.AG[0].Length;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[0].X;
                                    DJ_GroupLine.End.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    // The names v, v1, v2 and v3 differ because locals declared
                                    // directly under case labels share the scope of the whole
                                    // switch block.
                                    var v = DJ_GroupLine.StartEx;
                                    DJ_Start.X = v.X;
                                    DJ_Start.Y = v.Y;
                                    DJ_Start.Z = v.Z;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_GroupLine.Start.X = Panle.AG[0].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[1].X;
                                    DJ_GroupLine.End.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_GroupLine.Start.X = Panle.AG[1].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[1].X;
                                    DJ_GroupLine.End.Y = Panle.AG[1].Y - Panle.AG[1].Length;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                    DJ_End.Slow = 10;
                                    DJ_End.Slow_L = 1;
                                    DJ_End.Up_Delay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    break;
                                // Legs offset in +Y: AG[0] at (10, 5) with Length 2 starts the U
                                // at (10, 7).
                                case Panle.ITO_PosType.Down:
                                    DJ_GroupLine.Start.X = Panle.AG[0].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[0].Y + Panle.AG[0].Length;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[0].X;
                                    DJ_GroupLine.End.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    var v1 = DJ_GroupLine.StartEx;
                                    DJ_Start.X = v1.X;
                                    DJ_Start.Y = v1.Y;
                                    DJ_Start.Z = v1.Z;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_GroupLine.Start.X = Panle.AG[0].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[1].X;
                                    DJ_GroupLine.End.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_GroupLine.Start.X = Panle.AG[1].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[1].X;
                                    DJ_GroupLine.End.Y = Panle.AG[1].Y + Panle.AG[1].Length;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                    DJ_End.Slow = 10;
                                    DJ_End.Slow_L = 1;
                                    DJ_End.Up_Delay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    break;
                                // Legs offset in -X from each point by that point's Length.
                                case Panle.ITO_PosType.Left:
                                    DJ_GroupLine.Start.X = Panle.AG[0].X - Panle.AG[0].Length;
                                    DJ_GroupLine.Start.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[0].X;
                                    DJ_GroupLine.End.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    var v2 = DJ_GroupLine.StartEx;
                                    DJ_Start.X = v2.X;
                                    DJ_Start.Y = v2.Y;
                                    DJ_Start.Z = v2.Z;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_GroupLine.Start.X = Panle.AG[0].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[1].X;
                                    DJ_GroupLine.End.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_GroupLine.Start.X = Panle.AG[1].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[1].X - Panle.AG[1].Length;
                                    DJ_GroupLine.End.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                    DJ_End.Slow = 10;
                                    DJ_End.Slow_L = 1;
                                    DJ_End.Up_Delay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    break;
                                // Legs offset in +X from each point by that point's Length.
                                case Panle.ITO_PosType.Right:
                                    DJ_GroupLine.Start.X = Panle.AG[0].X + Panle.AG[0].Length;
                                    DJ_GroupLine.Start.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[0].X;
                                    DJ_GroupLine.End.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    var v3 = DJ_GroupLine.StartEx;
                                    DJ_Start.X = v3.X;
                                    DJ_Start.Y = v3.Y;
                                    DJ_Start.Z = v3.Z;
                                    DJ_Start.Delay = 100;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_GroupLine.Start.X = Panle.AG[0].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[0].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[1].X;
                                    DJ_GroupLine.End.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_GroupLine.Start.X = Panle.AG[1].X;
                                    DJ_GroupLine.Start.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.Start.Z = 0;
                                    DJ_GroupLine.End.X = Panle.AG[1].X + Panle.AG[1].Length;
                                    DJ_GroupLine.End.Y = Panle.AG[1].Y;
                                    DJ_GroupLine.End.Z = 0;
                                    DJ_GroupLine.Value = 1;
                                    DJ_GroupLine.ActuateNum = 0;
                                    DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                    DJ_GroupLine.Extend_R = DefaultValue.Extend;
                                    DJ_GroupLine.Shift = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                    DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                    DJ_End.Slow = 10;
                                    DJ_End.Slow_L = 1;
                                    DJ_End.Up_Delay = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                                    break;
                            }
                        }
                        break;
                    case Type.Vision:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));
                            // The mark pair and calculate step are added regardless of Vision_EN.
                            // There is no SetMoveSelect and no path. Here the second mark uses
                            // T_Num 1.
                            DJ_Vision.T_Num = 0;
                            DJ_Vision.X = Panle.Mark->X;
                            DJ_Vision.Y = Panle.Mark->Y;
                            DJ_Vision.Z = Panle.Mark->Z;
                            DJ_Vision.Delay = 100;
                            DJ_Vision.NG_Goto = 0;
                            DJ_Vision.SavePos = 0;
                            DJ_Vision.FindCount = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                            DJ_Vision.T_Num = 1;
                            DJ_Vision.X = Panle.Mark[1].X;
                            DJ_Vision.Y = Panle.Mark[1].Y;
                            DJ_Vision.Z = Panle.Mark->Z;
                            DJ_Vision.Delay = 100;
                            DJ_Vision.NG_Goto = 0;
                            DJ_Vision.SavePos = 1;
                            DJ_Vision.FindCount = 1;
                            treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                            DJ_Calculate.SavePos0 = 0;
                            DJ_Calculate.SavePos1 = 1;
                            DJ_Calculate.Mode = CalculateMode.Line;
                            DJ_Calculate.NG_Goto = 0;
                            treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                        }
                        break;
                    case Type.TV:
                        {
                            treeListView.Nodes[0].Nodes.Clear();
                            Write_db();
                            DJ_Init.MaxSpeed = DefaultValue.DispensingVel;
                            DJ_Init.CornerDistance = 0.2;
                            DJ_Init.DataInti = DefaultValue.DataInti;
                            treeListView.Nodes[0].Nodes.Add(DJ_Init.ToNode(Dis));

                            // Top pass, built only when ITO_U is positive. The four edges are
                            // independent passes, each with its own optional marks, SetMoveSelect,
                            // start, group line and DJ_End, added in the order top, bottom, left,
                            // right.
                            if (Panle.ITO_U > 0)
                            {
                                // The top pass gets its mark pair only in Area parameter mode. In
                                // other modes it goes straight to SetMoveSelect.
                                if (Panle.TV_ParaMode == Panle.Para_ModeType.Area)
                                {
                                    DJ_Vision.T_Num = 0;
                                    DJ_Vision.X = Panle.Mark->X;
                                    DJ_Vision.Y = Panle.Mark->Y;
                                    DJ_Vision.Z = Panle.Mark->Z;
                                    DJ_Vision.Delay = 100;
                                    DJ_Vision.NG_Goto = 0;
                                    DJ_Vision.SavePos = 0;
                                    DJ_Vision.FindCount = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                    // In the TV passes the second mark keeps T_Num 0; only SavePos
                                    // changes to 1. The pairs used are Mark[0] and Mark[1] for
                                    // top, 2 and 3 for bottom, 4 and 5 for left, and 6 and 7 for
                                    // right.
                                    DJ_Vision.T_Num = 0;
                                    DJ_Vision.X = Panle.Mark[1].X;
                                    DJ_Vision.Y = Panle.Mark[1].Y;
                                    DJ_Vision.Z = Panle.Mark->Z;
                                    DJ_Vision.Delay = 100;
                                    DJ_Vision.NG_Goto = 0;
                                    DJ_Vision.SavePos = 1;
                                    DJ_Vision.FindCount = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                    DJ_Calculate.SavePos0 = 0;
                                    DJ_Calculate.SavePos1 = 1;
                                    DJ_Calculate.Mode = CalculateMode.Line;
                                    DJ_Calculate.NG_Goto = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                                }
                                DJ_SetMoveSelect.MoveSelect = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                                // The start X sits at the right end of the top line plus an extend
                                // term. Example: jz.X 10, Width 100, ITO_R 2, TV_Space 1, Extend
                                // 0.5. The line starts at 107, and the start node at 107 + 0.5 ×
                                // (1 - m), where m is (int)TV_Mode: 107.5 for m 0, 107 for m 1.
                                DJ_Start.X = jz.X + Panle.Width - Panle.ITO_R - DefaultValue.TV_Space + DefaultValue.Extend * (1 - (int)Panle.TV_Mode);
                                // In the top pass UDNegative_EN negates jz.Y. With jz.Y 4, ITO_U 3
                                // and TV_Spare 0.5, the start Y is 6.5 normally and -1.5 when the
                                // flag is set.
                                if (UDNegative_EN)
                                {
                                    DJ_Start.Y = -jz.Y + Panle.ITO_U - DefaultValue.TV_Spare;
                                }
                                else
                                {
                                    DJ_Start.Y = jz.Y + Panle.ITO_U - DefaultValue.TV_Spare;
                                }
                                DJ_Start.Z = 0;
                                DJ_Start.Delay = 50;
                                DJ_Start.Delay = 100;
                                treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                // The top line runs right to left, from jz.X + Width - ITO_R -
                                // TV_Space to jz.X + ITO_L + TV_Space. With the numbers above and
                                // ITO_L 2, that is from 107 to 13, at the same Y as the start
                                // node.
                                DJ_GroupLine.Start.X = jz.X + Panle.Width - Panle.ITO_R - DefaultValue.TV_Space;
                                DJ_GroupLine.End.X = jz.X + Panle.ITO_L + DefaultValue.TV_Space;
                                if (UDNegative_EN)
                                {
                                    DJ_GroupLine.Start.Y = -jz.Y + Panle.ITO_U - DefaultValue.TV_Spare;
                                    DJ_GroupLine.End.Y = -jz.Y + Panle.ITO_U - DefaultValue.TV_Spare;
                                }
                                else
                                {
                                    DJ_GroupLine.Start.Y = jz.Y + Panle.ITO_U - DefaultValue.TV_Spare;
                                    DJ_GroupLine.End.Y = jz.Y + Panle.ITO_U - DefaultValue.TV_Spare;
                                }
                                DJ_GroupLine.Start.Z = 0;
                                DJ_GroupLine.End.Z = 0;
                                DJ_GroupLine.ActuateNum = 0;
                                DJ_GroupLine.Value = 1;
                                // Extend_F follows the valve mode: DefaultValue.Extend for UV, 0
                                // for UVOpen. Any other mode keeps the value last assigned to the
                                // object.
                                switch (Panle.TV_Mode)
                                {
                                    case Panle.Valve_ModeType.UV:
                                        DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                        break;
                                    case Panle.Valve_ModeType.UVOpen:
                                        DJ_GroupLine.Extend_F = 0;
                                        break;
                                }
                                // The rear extend in the TV passes is DefaultValue.UV_Extend
                                // rather than Extend. Shift is DefaultValue.Shift.
                                DJ_GroupLine.Extend_R = DefaultValue.UV_Extend;
                                DJ_GroupLine.Shift = DefaultValue.Shift;
                                treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                // Each TV pass ends with its own DJ_End before the next pass adds
                                // its marks.
                                DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                DJ_End.Slow = 10;
                                DJ_End.Slow_L = 1;
                                DJ_End.Up_Delay = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                            }
                            // The bottom pass adds its mark pair, Mark[2] and Mark[3], whenever
                            // ITO_D is positive, without the Area mode test the other edges use.
                            if (Panle.ITO_D > 0)
                            {
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark[2].X;
                                DJ_Vision.Y = Panle.Mark[2].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 0;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Vision.T_Num = 0;
                                DJ_Vision.X = Panle.Mark[3].X;
                                DJ_Vision.Y = Panle.Mark[3].Y;
                                DJ_Vision.Z = Panle.Mark->Z;
                                DJ_Vision.Delay = 100;
                                DJ_Vision.NG_Goto = 0;
                                DJ_Vision.SavePos = 1;
                                DJ_Vision.FindCount = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                DJ_Calculate.SavePos0 = 0;
                                DJ_Calculate.SavePos1 = 1;
                                DJ_Calculate.Mode = CalculateMode.Line;
                                DJ_Calculate.NG_Goto = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                                DJ_SetMoveSelect.MoveSelect = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                                // Same X as the top pass; only Y moves to the bottom edge.
                                DJ_Start.X = jz.X + Panle.Width - Panle.ITO_R - DefaultValue.TV_Space + DefaultValue.Extend * (1 - (int)Panle.TV_Mode);
                                // For the bottom edge UDNegative_EN flips the sign of Length, not
                                // of jz.Y. With jz.Y 4, Length 50, ITO_D 3 and TV_Spare 0.5, Y is
                                // 51.5 normally and -48.5 when the flag is set.
                                if (UDNegative_EN)
                                {
                                    DJ_Start.Y = jz.Y - Panle.Length - Panle.ITO_D + DefaultValue.TV_Spare;
                                }
                                else
                                {
                                    DJ_Start.Y = jz.Y + Panle.Length - Panle.ITO_D + DefaultValue.TV_Spare;
                                }
                                DJ_Start.Z = 0;
                                DJ_Start.Delay = 100;
                                treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                // Right-to-left like the top line, from 107 to 13 with the earlier
                                // numbers, at the bottom Y.
                                DJ_GroupLine.Start.X = jz.X + Panle.Width - Panle.ITO_R - DefaultValue.TV_Space;
                                DJ_GroupLine.End.X = jz.X + Panle.ITO_L + DefaultValue.TV_Space;
                                if (UDNegative_EN)
                                {
                                    DJ_GroupLine.Start.Y = jz.Y - Panle.Length - Panle.ITO_D + DefaultValue.TV_Spare;
                                    DJ_GroupLine.End.Y = jz.Y - Panle.Length - Panle.ITO_D + DefaultValue.TV_Spare;
                                }
                                else
                                {
                                    DJ_GroupLine.Start.Y = jz.Y + Panle.Length - Panle.ITO_D + DefaultValue.TV_Spare;
                                    DJ_GroupLine.End.Y = jz.Y + Panle.Length - Panle.ITO_D + DefaultValue.TV_Spare;
                                }
                                DJ_GroupLine.Start.Z = 0;
                                DJ_GroupLine.End.Z = 0;
                                DJ_GroupLine.ActuateNum = 0;
                                DJ_GroupLine.Value = 1;
                                switch (Panle.TV_Mode)
                                {
                                    case Panle.Valve_ModeType.UV:
                                        DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                        break;
                                    case Panle.Valve_ModeType.UVOpen:
                                        DJ_GroupLine.Extend_F = 0;
                                        break;
                                }
                                DJ_GroupLine.Extend_R = DefaultValue.UV_Extend;
                                DJ_GroupLine.Shift = DefaultValue.Shift;
                                treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                DJ_End.Slow = 10;
                                DJ_End.Slow_L = 1;
                                DJ_End.Up_Delay = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                            }
                            if (Panle.ITO_L > 0)
                            {
                                // Left and right passes get their mark pairs only in Area mode,
                                // like the top pass.
                                if (Panle.TV_ParaMode == Panle.Para_ModeType.Area)
                                {
                                    DJ_Vision.T_Num = 0;
                                    DJ_Vision.X = Panle.Mark[4].X;
                                    DJ_Vision.Y = Panle.Mark[4].Y;
                                    DJ_Vision.Z = Panle.Mark->Z;
                                    DJ_Vision.Delay = 100;
                                    DJ_Vision.NG_Goto = 0;
                                    DJ_Vision.SavePos = 0;
                                    DJ_Vision.FindCount = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                    DJ_Vision.T_Num = 0;
                                    DJ_Vision.X = Panle.Mark[5].X;
                                    DJ_Vision.Y = Panle.Mark[5].Y;
                                    DJ_Vision.Z = Panle.Mark->Z;
                                    DJ_Vision.Delay = 100;
                                    DJ_Vision.NG_Goto = 0;
                                    DJ_Vision.SavePos = 1;
                                    DJ_Vision.FindCount = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                    DJ_Calculate.SavePos0 = 0;
                                    DJ_Calculate.SavePos1 = 1;
                                    DJ_Calculate.Mode = CalculateMode.Line;
                                    DJ_Calculate.NG_Goto = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                                }
                                DJ_SetMoveSelect.MoveSelect = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                                // The left line is vertical at X = jz.X + ITO_L - TV_Spare, for
                                // example 10 + 2 - 0.5 = 11.5. Here the extend term goes into the
                                // start Y instead of X.
                                DJ_Start.X = jz.X + Panle.ITO_L - DefaultValue.TV_Spare;
                                if (UDNegative_EN)
                                {
                                    DJ_Start.Y = jz.Y - Panle.Length - Panle.ITO_D - DefaultValue.TV_Space + DefaultValue.Extend * (1 - (int)Panle.TV_Mode);
                                }
                                else
                                {
                                    DJ_Start.Y = jz.Y + Panle.Length - Panle.ITO_D - DefaultValue.TV_Space + DefaultValue.Extend * (1 - (int)Panle.TV_Mode);
                                }
                                DJ_Start.Z = 0;
                                DJ_Start.Delay = 100;
                                treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                DJ_GroupLine.Start.X = jz.X + Panle.ITO_L - DefaultValue.TV_Spare;
                                DJ_GroupLine.End.X = jz.X + Panle.ITO_L - DefaultValue.TV_Spare;
                                // Without the flag the line spans Y from jz.Y + Length - ITO_D -
                                // TV_Space to jz.Y + ITO_U + TV_Space. With jz.Y 4, Length 50,
                                // ITO_D 3, TV_Space 1 and ITO_U 3, that is 50 to 8. With the flag,
                                // the start subtracts Length and the end negates jz.Y.
                                if (UDNegative_EN)
                                {
                                    DJ_GroupLine.Start.Y = jz.Y - Panle.Length - Panle.ITO_D - DefaultValue.TV_Space;
                                    DJ_GroupLine.End.Y = -jz.Y + Panle.ITO_U + DefaultValue.TV_Space;
                                }
                                else
                                {
                                    DJ_GroupLine.Start.Y = jz.Y + Panle.Length - Panle.ITO_D - DefaultValue.TV_Space;
                                    DJ_GroupLine.End.Y = jz.Y + Panle.ITO_U + DefaultValue.TV_Space;
                                }
                                DJ_GroupLine.Start.Z = 0;
                                DJ_GroupLine.End.Z = 0;
                                DJ_GroupLine.ActuateNum = 0;
                                DJ_GroupLine.Value = 1;
                                switch (Panle.TV_Mode)
                                {
                                    case Panle.Valve_ModeType.UV:
                                        DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                        break;
                                    case Panle.Valve_ModeType.UVOpen:
                                        DJ_GroupLine.Extend_F = 0;
                                        break;
                                }
                                DJ_GroupLine.Extend_R = DefaultValue.UV_Extend;
                                DJ_GroupLine.Shift = DefaultValue.Shift;
                                treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                DJ_End.Slow = 10;
                                DJ_End.Slow_L = 1;
                                DJ_End.Up_Delay = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                            }
                            // Right pass: a vertical line at X = jz.X + Width - ITO_R + TV_Spare,
                            // for example 10 + 100 - 2 + 0.5 = 108.5. It has the same Y span and
                            // extend term as the left pass, and uses Mark[6] and Mark[7] in Area
                            // mode.
                            if (Panle.ITO_R > 0)
                            {
                                if (Panle.TV_ParaMode == Panle.Para_ModeType.Area)
                                {
                                    DJ_Vision.T_Num = 0;
                                    DJ_Vision.X = Panle.Mark[6].X;
                                    DJ_Vision.Y = Panle.Mark[6].Y;
                                    DJ_Vision.Z = Panle.Mark->Z;
                                    DJ_Vision.Delay = 100;
                                    DJ_Vision.NG_Goto = 0;
                                    DJ_Vision.SavePos = 0;
                                    DJ_Vision.FindCount = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                    DJ_Vision.T_Num = 0;
                                    DJ_Vision.X = Panle.Mark[7].X;
                                    DJ_Vision.Y = Panle.Mark[7].Y;
                                    DJ_Vision.Z = Panle.Mark->Z;
                                    DJ_Vision.Delay = 100;
                                    DJ_Vision.NG_Goto = 0;
                                    DJ_Vision.SavePos = 1;
                                    DJ_Vision.FindCount = 1;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Vision.ToNode(Dis));
                                    DJ_Calculate.SavePos0 = 0;
                                    DJ_Calculate.SavePos1 = 1;
                                    DJ_Calculate.Mode = CalculateMode.Line;
                                    DJ_Calculate.NG_Goto = 0;
                                    treeListView.Nodes[0].Nodes.Add(DJ_Calculate.ToNode());
                                }
                                DJ_SetMoveSelect.MoveSelect = 1;
                                treeListView.Nodes[0].Nodes.Add(DJ_SetMoveSelect.ToNode(Dis));
                                DJ_Start.X = jz.X + Panle.Width - Panle.ITO_R + DefaultValue.TV_Spare;
                                if (UDNegative_EN)
                                {
                                    DJ_Start.Y = jz.Y - Panle.Length - Panle.ITO_D - DefaultValue.TV_Space + DefaultValue.Extend * (1 - (int)Panle.TV_Mode);
                                }
                                else
                                {
                                    DJ_Start.Y = jz.Y + Panle.Length - Panle.ITO_D - DefaultValue.TV_Space + DefaultValue.Extend * (1 - (int)Panle.TV_Mode);
                                }
                                DJ_Start.Z = 0;
                                DJ_Start.Delay = 100;
                                treeListView.Nodes[0].Nodes.Add(DJ_Start.ToNode(Dis));
                                DJ_GroupLine.Start.X = jz.X + Panle.Width - Panle.ITO_R + DefaultValue.TV_Spare;
                                DJ_GroupLine.End.X = jz.X + Panle.Width - Panle.ITO_R + DefaultValue.TV_Spare;
                                if (UDNegative_EN)
                                {
                                    DJ_GroupLine.Start.Y = jz.Y - Panle.Length - Panle.ITO_D - DefaultValue.TV_Space;
                                    DJ_GroupLine.End.Y = -jz.Y + Panle.ITO_U + DefaultValue.TV_Space;
                                }
                                else
                                {
                                    DJ_GroupLine.Start.Y = jz.Y + Panle.Length - Panle.ITO_D - DefaultValue.TV_Space;
                                    DJ_GroupLine.End.Y = jz.Y + Panle.ITO_U + DefaultValue.TV_Space;
                                }
                                DJ_GroupLine.Start.Z = 0;
                                DJ_GroupLine.End.Z = 0;
                                DJ_GroupLine.ActuateNum = 0;
                                DJ_GroupLine.Value = 1;
                                switch (Panle.TV_Mode)
                                {
                                    case Panle.Valve_ModeType.UV:
                                        DJ_GroupLine.Extend_F = DefaultValue.Extend;
                                        break;
                                    case Panle.Valve_ModeType.UVOpen:
                                        DJ_GroupLine.Extend_F = 0;
                                        break;
                                }
                                DJ_GroupLine.Extend_R = DefaultValue.UV_Extend;
                                DJ_GroupLine.Shift = DefaultValue.Shift;
                                treeListView.Nodes[0].Nodes.Add(DJ_GroupLine.ToNode(Dis));
                                DJ_End.WaitPosZ = -Dis.CamPos_Z;
                                DJ_End.Slow = 10;
                                DJ_End.Slow_L = 1;
                                DJ_End.Up_Delay = 0;
                                treeListView.Nodes[0].Nodes.Add(DJ_End.ToNode(Dis));
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, owned by the form that hosts this control. The
                // method then returns normally, keeping whatever nodes were added before the
                // failure.
                MessageBox.Show(FindForm(), ex.ToString());
            }
        }
    }
}
