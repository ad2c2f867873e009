/*
 * Builds a 3D preview of the dispensing program held in treeView1. Each child of the root node
 * becomes a command object in ProgList, and the list is checked with CheckCommands before anything
 * is drawn. A first walk follows execution order, including Goto rows, subroutine calls and array
 * loops, so one row can be visited several times. Each drawing row builds its contour on its first
 * visit and stores it in the node Tag, then collects one translation matrix per visit in the
 * node's Matrixs list. A second walk copies each Matrixs list into the render Instances, so one
 * shape is drawn at every offset where it was reached. The walks share the node fields Tag,
 * Matrixs and AuxiliaryNum, the running position, and the lookup lists DJ_ArrayOffsets,
 * DJ_ArraysEnd and DJ_SubPositons, which are filled at a DJ_Init row and emptied when the method
 * ends.
 */
using System;
using System.Windows.Forms;
using PLC.Viewport.Main;
using IxroNix.Data.Main.BaseStructure;
using SharpDX;
using System.Collections.Generic;
using System.Linq;
using PLC.Viewport.Overlay;
using HelixToolkit.Wpf.SharpDX;
using IxroNix.Data.Main;
using System.Windows.Media;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using Message = IxroNix.Control.Main.Language.Message;
using MessageBox = System.Windows.Forms.MessageBox;


using static IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// 构建点胶机执行顺序并在3D视图中显示点胶轨迹
        /// </summary>
        /// <param name="viewModel">视图模型，用于渲染点胶轨迹和操作</param>
        /// <remarks>
        /// 该方法处理点胶机操作树视图节点转换为可渲染的点胶点和轨迹，包括：
        /// - 处理主点胶程序（DJ_Init）及其子程序（DJ_Sub）
        /// - 处理各种点胶操作（移动、直线、圆弧、曲线等）
        /// - 处理阵列操作（DJ_Array）和子程序调用（DJ_CallSub）
        /// - 计算点胶坐标、速度、时间等参数
        /// - 在3D视图中添加点胶模型和标签
        /// - 支持点胶路径的可视化显示和计时
        /// </remarks>
        private void UpdataViewModel(MainViewModel viewModel)
        {
            // CheckCommands fills this through its ref parameter. When validation fails, it
            // becomes the red status text, and nothing beyond the axis gizmo and the default point
            // is added.
            string message = ""; // 错误信息字符串
            // Running tool position, meaning the end point of the last row that moved it. Line,
            // Lines, Arc_Pass, Arc_Cen and Curve rows take it as their start point, so the visit
            // order decides where each path begins. Most drawing rows update it only on their
            // first visit, but DJ_GroupLine updates it on every visit.
            XYZABCPosition addPosition = new XYZABCPosition(); // 当前累计位置
            // Shared timing object for the whole walk. Line, arc and curve rows are passed to its
            // Sim_Draw method and polylines to its AddRouteOverlay method. DJ_Actuate rows append
            // to its actions list, and DJ_End, DJ_GroupLine and DJ_Dot rows call its Clear method.
            Rajump timeCount = new Rajump(0d);
            // Initialised from Dis below, so Sim_Draw receives settings even before a DJ_Init row
            // is reached. Visiting a DJ_Init row replaces it with that row's object.
            DJ_Init CurInit = default(DJ_Init);
            DJ_CallSub CurCallSub;
            // Row index of the DJ_CallSub to return to, or -1 when no call is pending. Only one
            // return row is held, so a call made from inside a subroutine overwrites the earlier
            // one. The DJ_SubEnd checks test for a value above zero.
            int CallBack = -1; // 回调位置
            // Translation added to every placement matrix built during the walk. It is zero
            // outside subroutines, is set from the DJ_CallSub fields when a call jumps into a
            // subroutine, and is zeroed again when DJ_SubEnd returns.
            XYZPosition ArrayOffset = new XYZPosition(); // 阵列偏移值
            // Sum of the Length values of the Line, Lines, Arc_Pass, Arc_Cen and Curve contours
            // added since the last DJ_Start. DJ_End prints it with five decimals followed by "s".
            double timeMinute = 0;
            // Points used to place the DJ_End label. The DJ_Start point and the end point of each
            // path are added, and DJ_End reads ListCount and entries 0 and 1.
            RunnelList<PointContour3D> contourPoints = new RunnelList<PointContour3D>(2);

            // Num of every subroutine the first walk entered through DJ_CallSub. The second walk
            // follows a call only when its Num is listed here.
            List<int> ReadActuated = new List<int>(); // 已处理的步进列表

            // The three lookup lists are emptied before the walk and again in finally, so they
            // only describe the current program. They are refilled when the walk reaches a DJ_Init
            // row.
            DJ_ArrayOffsets.Clear();
            DJ_ArraysEnd.Clear();
            DJ_SubPositons.Clear();
            CurInit.Init(Dis);
            try
            {
                // The overlay is rebuilt from nothing on every call. Contours kept in node Tags
                // survive between calls and are added back on their row's first visit.
                viewModel.Overlays.Default.Clear();

                // Length of each axis line of the origin gizmo, in scene units.
                float s = 10;
                // Origin gizmo: three lines from Vector3.Zero along X, Y and Z, added to one
                // LineBuilder through chained Init calls and turned into a single line geometry.
                viewModel.Overlays.Default.Add(new LineGeometryModel3D() { Color = Colors.White, PostEffects = IxroNix.Data.Main.BaseStructure.PostEffect.DepthArea.To() }.Init(x =>
                x.Geometry = new LineBuilder().Init(y =>
                {
                    y.AddLine(Vector3.Zero, Vector3.UnitX * s);
                }).Init(y =>
                {
                    y.AddLine(Vector3.Zero, Vector3.UnitY * s);

                }).Init(y =>
                {
                    y.AddLine(Vector3.Zero, Vector3.UnitZ * s);

                }).ToLineGeometry3D().Init(z =>
                {

                    // One color per vertex. Each axis line adds two positions, so the six colors,
                    // in AddLine order, give red for X, green for Y and blue for Z.
                    z.Colors = new Color4Collection(z.Positions.Count) { System.Windows.Media.Colors.Red.ToColor4(), System.Windows.Media.Colors.Red.ToColor4(),
                        System.Windows.Media.Colors.Green.ToColor4(), System.Windows.Media.Colors.Green.ToColor4(), System.Windows.Media.Colors.Blue.ToColor4(), System.Windows.Media.Colors.Blue.ToColor4()
                    };
                })));
                // A default-constructed PointContour3D is added right after the gizmo.
                viewModel.Overlays.Default.AddPoint(new PointContour3D());
                // An empty tree ends the method here, and the finally block still clears the
                // lookup lists.
                if (treeView1.Nodes.Count == 0) return;
                ProgList.Clear();
                ProgList_Format.Clear();
                // Each pass adds exactly one entry, so ProgList[i] always describes
                // treeView1.Nodes[0].Nodes[i], and every jump target below is such a shared index.
                for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; i++)
                {
                    // AuxiliaryNum counts how often the walk below visits the row. It restarts at
                    // zero on every call, so each row's first visit in this call rebuilds its
                    // geometry.
                    treeView1.Nodes[0].Nodes[i].AuxiliaryNum = 0;
                    if (treeView1.Nodes[0].Nodes[i].Enabled == true)
                    {
                        // Rows named "Invalid" and disabled rows are still passed to GetObject.
                        // ProgList gets null for them and ProgList_Format gets nothing, so every
                        // type test below skips them while the indices stay aligned.
                        if (treeView1.Nodes[0].Nodes[i].Name == "Invalid")
                        {
                            Dispensing.GetObject(treeView1.Nodes[0].Nodes[i], Dis);
                            ProgList.Add(null);
                            continue;
                        }
                        // ProgList_Format holds only active rows and receives a separate GetObject
                        // result, so its indices do not line up with the tree.
                        ProgList.Add(Dispensing.GetObject(treeView1.Nodes[0].Nodes[i], Dis));
                        ProgList_Format.Add(Dispensing.GetObject(treeView1.Nodes[0].Nodes[i], Dis));
                    }
                    else
                    {
                        Dispensing.GetObject(treeView1.Nodes[0].Nodes[i], Dis);
                        ProgList.Add(null);
                    }
                }

                // Validation runs on the full list, null entries included, and only a program that
                // passes is walked and drawn.
                if (CheckCommands(false, ProgList.ToArray(), ref message))
                {
                    toolStripStatusLabel3.ForeColor = BaseTheme.FormForeColor;
                    toolStripStatusLabel3.Text = new Message("CHIM_449", "수정성공,", "操作执行顺序预览..........").String;
                    // First walk, in execution order. Branches jump by assigning i, and the for
                    // statement then adds one, so a branch sets i to the row before the one that
                    // should run next.
                    for (int i = 0; i < ProgList.Count; i++)
                    {
                        // Number of visits this row had before the current one. Drawing rows build
                        // their contour when it is 0, and only add another placement when it is
                        // higher.
                        int RCnt = treeView1.Nodes[0].Nodes[i].AuxiliaryNum;
                        object I;
                        I = ProgList[i];
                        // A DJ_Init row becomes the active settings and builds the jump tables by
                        // scanning rows from index 1 onward. The scans run again each time a
                        // DJ_Init row is visited.
                        if (I is Dispensing.DJ_Init)
                        {
                            DJ_Init DInit = (Dispensing.DJ_Init)I;
                            CurInit = DInit;
                            DJ_Sub S = default(Dispensing.DJ_Sub);
                            // Subroutine table: a DJ_Sub records its own row as StartRow, and the
                            // following DJ_SubEnd records EndRow and adds the entry. DJ_CallSub
                            // can therefore only reach subroutines closed by a DJ_SubEnd.
                            for (int j = 1; j < ProgList.Count; j++)
                            {
                                I = ProgList[j];
                                if (I is DJ_Sub)
                                {
                                    DJ_Sub Sub = (Dispensing.DJ_Sub)I;
                                    S = Sub;
                                    S.StartRow = j;
                                }
                                else if (ProgList[j] is DJ_SubEnd)
                                {
                                    S.EndRow = j;
                                    DJ_SubPositons.Add(S);
                                }
                            }
                            // Array ends are collected first, so the next scan can give each
                            // DJ_Array and DJ_ArrayFollow the EndRow of the first DJ_ArrayEnd with
                            // the same Num.
                            for (int j = 1; j < ProgList.Count; j++)
                            {
                                I = ProgList[j];
                                if (I is DJ_ArrayEnd)
                                {
                                    DJ_ArrayEnd AE = (Dispensing.DJ_ArrayEnd)I;
                                    AE.EndRow = j;
                                    DJ_ArraysEnd.Add(AE);
                                }
                            }

                            for (int j = 1; j < ProgList.Count; j++)
                            {
                                I = ProgList[j];
                                if (I is DJ_Array)
                                {
                                    DJ_Array DArray = (Dispensing.DJ_Array)I;
                                    // If no end with the same Num exists, EndRow keeps the
                                    // value it already had.
                                    if (DJ_ArraysEnd.Count > 0)
                                    {
                                        for (int k = 0; k < DJ_ArraysEnd.Count; k++)
                                        {
                                            if (DJ_ArraysEnd[k].Num == DArray.Num)
                                            {
                                                DArray.EndRow = DJ_ArraysEnd[k].EndRow;
                                                break;
                                            }
                                        }
                                    }
                                    // Loop target for DJ_ArrayEnd. Jumping to StartRow - 1
                                    // re-runs the DJ_Array step itself, which picks the next
                                    // enabled cell.
                                    DArray.StartRow = j;
                                    // Counts become highest indices, because the scans below treat
                                    // an index above the count as past the end. For example, a
                                    // stored X_Count of 3 becomes 2, and columns 0, 1 and 2 are
                                    // visited.
                                    DArray.X_Count--;
                                    DArray.Y_Count--;
                                    DArray.Z_Count--;
                                    DJ_ArrayOffsets.Add(DArray);
                                }
                                I = ProgList[j];
                                if (I is DJ_ArrayFollow)
                                {
                                    // A follower does not reduce its counts here. At run time it
                                    // copies them from its source entry, which this scan has
                                    // already reduced.
                                    DJ_ArrayFollow DFollow = (Dispensing.DJ_ArrayFollow)I;
                                    if (DJ_ArraysEnd.Count > 0)
                                    {
                                        for (int k = 0; k < DJ_ArraysEnd.Count; k++)
                                        {
                                            if (DJ_ArraysEnd[k].Num == DFollow.Num)
                                            {
                                                DFollow.EndRow = DJ_ArraysEnd[k].EndRow;
                                                break;
                                            }
                                        }
                                    }
                                    DFollow.StartRow = j;
                                    // The follower's working entry is a fresh DJ_Array holding
                                    // only Num, StartRow and EndRow. Its grid data are filled in
                                    // from the source array each time its row is walked.
                                    DJ_ArrayOffsets.Add(new DJ_Array() { Num = DFollow.Num, StartRow = DFollow.StartRow, EndRow = DFollow.EndRow });
                                }
                            }
                        }
                        else
                        {
                            I = ProgList[i];
                            // DJ_Move, DJ_Start, DJ_Dot, DJ_Vision, DJ_AOI and DJ_Altimetry rows
                            // are shown as point markers at their own coordinates and draw no
                            // path.
                            if (I is DJ_Move)
                            {
                                DJ_Move Move = (Dispensing.DJ_Move)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                // The contour is created once and kept in the node Tag, so later
                                // calls of this method update the same object rather than making
                                // new ones.
                                PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                point.MainIndex = i;
                                // First visit: clear the old placements, move the marker to the
                                // row's coordinates, add one placement for the current offset, add
                                // the marker to the overlay, and make the point the start of the
                                // next path. Later visits from loops, array cells or repeated
                                // calls only append a placement, so the same marker appears once
                                // per visit.
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    point.Point.UpdataPosition(Move.X, Move.Y, Move.Z, Move.A, Move.B, Move.C);
                                    // The placement is a pure translation by GetPointX, GetPointY
                                    // and GetPointZ plus the current ArrayOffset. The second walk
                                    // copies these matrices into the marker's render instances.
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    viewModel.Overlays.Default.AddPoint(point, Colors.DeepSkyBlue);
                                    // The row at SelectionPosition gets a green fill, and other
                                    // markers keep their overlay color.
                                    if (i == SelectionPosition)
                                        point.FillColor = System.Windows.Media.Colors.Green;
                                    addPosition.X = Move.X;
                                    addPosition.Y = Move.Y;
                                    addPosition.Z = Move.Z;
                                    addPosition.A = Move.A;
                                    addPosition.B = Move.B;
                                    addPosition.C = Move.C;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_Start)
                            {
                                // DJ_Start is handled like DJ_Move, but it also opens a new
                                // measured section: it resets the summed length and adds its point
                                // as the first anchor for the DJ_End label.
                                DJ_Start start = (Dispensing.DJ_Start)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                point.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    point.Point.UpdataPosition(start.X, start.Y, start.Z, start.A, start.B, start.C);
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    viewModel.Overlays.Default.AddPoint(point, Colors.DeepSkyBlue);
                                    if (i == SelectionPosition)
                                        point.FillColor = System.Windows.Media.Colors.Green;
                                    timeMinute = 0;
                                    contourPoints.Add(point);
                                    addPosition.X = start.X;
                                    addPosition.Y = start.Y;
                                    addPosition.Z = start.Z;
                                    addPosition.A = start.A;
                                    addPosition.B = start.B;
                                    addPosition.C = start.C;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_End)
                            {
                                DJ_End end = (Dispensing.DJ_End)I;
                                // timeCount.Clear() runs on every visit of an end row, whether or
                                // not it is the first visit.
                                timeCount.Clear();
                                if (RCnt == 0)
                                {
                                    // The end row's Tag holds a billboard text model instead of a
                                    // contour. It is created collapsed and reused on later calls.
                                    if (treeView1.Nodes[0].Nodes[i].Tag == null)
                                        treeView1.Nodes[0].Nodes[i].Tag = new BillboardTextModel3D() { Visibility = System.Windows.Visibility.Collapsed };
                                    BillboardTextModel3D Billboard = (BillboardTextModel3D)treeView1.Nodes[0].Nodes[i].Tag;

                                    BillboardText3D text = new BillboardText3D();
                                    // Label text is the summed length with five decimals. For
                                    // example, a 12.5 line followed by a 7.25 arc gives "Total
                                    // time:19.75000s".
                                    TextInfo text2 = new TextInfo()
                                    {
                                        Text = "Total time:" + timeMinute.ToString("n5") + "s"
                                        , Foreground = (System.Windows.Media.Colors.White).ToColor4(),
                                        Background = (System.Windows.Media.Colors.Transparent).ToColor4(),
                                        Scale = 0.5f,
                                        HorizontalAlignment = BillboardHorizontalAlignment.Right,
                                        VerticalAlignment = BillboardVerticalAlignment.Center,
                                    };
                                    // With one collected point, the label sits at that point
                                    // shifted by (2, 5, 0). With two or more, it is anchored to
                                    // entry 1 and shifted 5 in Y when the step from entry 0 to
                                    // entry 1 runs mostly along X, and 2 in X otherwise. With no
                                    // points, Origin is not set.
                                    if (contourPoints.ListCount == 1)
                                    {
                                        text2.Origin = new Vector3(2, 5, 0);
                                        text2.Origin += contourPoints[0].Point.ToVector3;
                                    }
                                    else if (contourPoints.ListCount > 1)
                                    {
                                        // For example, entries (0,0,0) and (10,3,0) give a step of
                                        // (10,3). Since |10| > |3|, the origin becomes (0,5,0) +
                                        // (10,3,0) = (10,8,0).
                                        TransformPoint dist2 = contourPoints[1].Point - contourPoints[0].Point;
                                        if (Math.Abs(dist2.X) > Math.Abs(dist2.Y))
                                        {
                                            text2.Origin = new Vector3(0, 5, 0);
                                        }
                                        else
                                        {
                                            text2.Origin = new Vector3(2, 0, 0);
                                        }
                                        text2.Origin += contourPoints[1].Point.ToVector3;
                                    }

                                    // The label keeps exactly one TextInfo. Its geometry is
                                    // replaced, and the model is added to the overlay, on the
                                    // first visit only.
                                    text.TextInfo.Clear();
                                    text.TextInfo.Add(text2);
                                    Billboard.Geometry = text;
                                    viewModel.Overlays.Default.Add(Billboard);
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_Line)   //点胶模式：直线
                            {
                                // Straight path from the running position to the row's end point.
                                // It is passed to timeCount.Sim_Draw with the row speed and the
                                // active init settings instead of being added to the overlay here,
                                // and its end point is queued for the DJ_End label.
                                DJ_Line Line = (Dispensing.DJ_Line)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new LineContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                LineContour3D line = (LineContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                line.MainIndex = i;
                                line.Start.MainIndex = i;
                                line.End.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    // The start is copied from addPosition, so a line starts
                                    // wherever the row visited before its first visit left the
                                    // tool.
                                    line.Start.Point.UpdataPosition(addPosition.X, addPosition.Y, addPosition.Z, addPosition.A, addPosition.B, addPosition.C);
                                    line.End.Point.UpdataPosition(Line.X, Line.Y, Line.Z, Line.A, Line.B, Line.C);
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    timeCount.Sim_Draw(viewModel, CurInit, Line.Speed, line);
                                    line.IsSelected = i == SelectionPosition;
                                    timeMinute += (line).Length;
                                    contourPoints.Add(line.End);
                                    addPosition.X = Line.X;
                                    addPosition.Y = Line.Y;
                                    addPosition.Z = Line.Z;
                                    addPosition.A = Line.A;
                                    addPosition.B = Line.B;
                                    addPosition.C = Line.C;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_Lines)  //点胶模式：折线
                            {
                                // Polyline through the running position and then every Position
                                // entry, in order. With an empty Position list it holds only the
                                // start point, and the running position stays where it was.
                                DJ_Lines Lines = (Dispensing.DJ_Lines)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new PolylineContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                PolylineContour3D polyline = (PolylineContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                                polyline.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    polyline.Points.Clear();
                                    polyline.Points.Add(new PointContour3D(addPosition.X, addPosition.Y, addPosition.Z, addPosition.A, addPosition.B, addPosition.C));
                                    for (int j = 0; j < Lines.Position.Count; j++)
                                    {
                                        polyline.Points.Add(new PointContour3D(Lines.Position[j].X, Lines.Position[j].Y, Lines.Position[j].Z, Lines.Position[j].A, Lines.Position[j].B, Lines.Position[j].C));
                                        polyline.Points[polyline.Points.Count - 1].MainIndex = i;

                                    }
                                    // Instances is created if missing before the route is handed
                                    // to AddRouteOverlay. The real placements are assigned in the
                                    // second walk.
                                    LineGeometryModel3D geometryModel = polyline.GeometryModel;  //显示Matrix
                                    if (geometryModel.Instances == null)
                                        geometryModel.Instances = new List<SharpDX.Matrix>();

                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());

                                    // Polylines go through AddRouteOverlay instead of Sim_Draw,
                                    // with the row speed and the active init settings.
                                    timeCount.AddRouteOverlay(viewModel, CurInit, Lines.Speed, polyline);
                                    polyline.IsSelected = i == SelectionPosition;
                                    timeMinute += (polyline).Length;
                                    contourPoints.Add(polyline.Points.Last());
                                    if (Lines.Position.Count > 0)
                                    {
                                        addPosition.X = Lines.Position[Lines.Position.Count - 1].X;
                                        addPosition.Y = Lines.Position[Lines.Position.Count - 1].Y;
                                        addPosition.Z = Lines.Position[Lines.Position.Count - 1].Z;
                                        addPosition.A = Lines.Position[Lines.Position.Count - 1].A;
                                        addPosition.B = Lines.Position[Lines.Position.Count - 1].B;
                                        addPosition.C = Lines.Position[Lines.Position.Count - 1].C;
                                    }
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_GroupLine) //点胶模式：组合线
                            {
                                // A group line ignores the running position and is drawn between
                                // its own Start and End points. It is added to the overlay
                                // directly, orange when Value is above zero and white otherwise,
                                // and it does not add to the summed length.
                                DJ_GroupLine GroupLine = (Dispensing.DJ_GroupLine)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new LineContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                LineContour3D line = (LineContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                // EnableStartMove is switched on for group lines only; plain
                                // DJ_Line contours leave it unchanged here.
                                line.EnableStartMove = true;
                                line.MainIndex = i;
                                line.Start.MainIndex = i;
                                line.End.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    line.Start.Point.UpdataPosition(GroupLine.Start.X, GroupLine.Start.Y, GroupLine.Start.Z,
                                                                    GroupLine.Start.A, GroupLine.Start.B, GroupLine.Start.C);
                                    line.End.Point.UpdataPosition(GroupLine.End.X, GroupLine.End.Y, GroupLine.End.Z,
                                                                    GroupLine.End.A, GroupLine.End.B, GroupLine.End.C);
                                    // The forward and rear extensions come from Extend_F and
                                    // Extend_R and are set on the line geometry.
                                    line.Line.StartExtend = GroupLine.Extend_F;
                                    line.Line.EndExtend = GroupLine.Extend_R;
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    if (GroupLine.Value > 0)
                                        viewModel.Overlays.Default.AddLine(line, Colors.Orange);
                                    else
                                        viewModel.Overlays.Default.AddLine(line, Colors.White);
                                    line.IsSelected = i == SelectionPosition;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;

                                // Unlike other rows, this updates the running position on every
                                // visit, not just the first. It becomes EndEx with A, B and C set
                                // to zero, and the timing object is cleared afterwards.
                                XYZPosition endExPosition = GroupLine.EndEx;
                                addPosition.X = endExPosition.X;
                                addPosition.Y = endExPosition.Y;
                                addPosition.Z = endExPosition.Z;
                                addPosition.A = 0;
                                addPosition.B = 0;
                                addPosition.C = 0;
                                timeCount.Clear();
                            }
                            else if (I is DJ_Dot) //点胶模式：点胶
                            {
                                // A dot is a point marker at its own coordinates, orange when
                                // Value is above zero and white otherwise. It calls
                                // timeCount.Clear() after every visit and does not change the
                                // summed length.
                                DJ_Dot Dot = (Dispensing.DJ_Dot)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                point.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    point.Point.UpdataPosition(Dot.X, Dot.Y, Dot.Z, Dot.A, Dot.B, Dot.C);
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    if (Dot.Value > 0)
                                        viewModel.Overlays.Default.AddPoint(point, Colors.Orange);
                                    else
                                        viewModel.Overlays.Default.AddPoint(point, Colors.White);
                                    if (i == SelectionPosition)
                                        point.FillColor = System.Windows.Media.Colors.Green;
                                    addPosition.X = Dot.X;
                                    addPosition.Y = Dot.Y;
                                    addPosition.Z = Dot.Z;
                                    addPosition.A = Dot.A;
                                    addPosition.B = Dot.B;
                                    addPosition.C = Dot.C;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                                timeCount.Clear();
                            }
                            else if (I is DJ_Actuate)
                            {
                                // Only rows with Num at or below zero are used. Each one takes
                                // timeCount.remain as its InitialState and TimeDistRate as its
                                // Period, then joins timeCount.actions, the object the following
                                // Sim_Draw and AddRouteOverlay calls run on. Actuate rows get no
                                // Tag, no placements and no visit count.
                                DJ_Actuate actuate = (Dispensing.DJ_Actuate)I;
                                if (actuate.Num <= 0)
                                {
                                    actuate.InitialState = timeCount.remain; //获取点胶阀初始状态
                                    actuate.Period = actuate.TimeDistRate;
                                    timeCount.actions.Add(actuate);
                                }
                            }
                            else if (I is DJ_Arc_Pass)
                            {
                                // Three-point arc through the running position, the Pass point and
                                // the end point, each tagged with this row index. Mode is not set
                                // here.
                                DJ_Arc_Pass Arc_Pass = (Dispensing.DJ_Arc_Pass)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new CurveContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                CurveContour3D curve = (CurveContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                curve.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    curve.Points.Clear();
                                    curve.Points.Add(new PointContour3D());
                                    curve.Points[0].Point.UpdataPosition(addPosition.X, addPosition.Y, addPosition.Z, addPosition.A, addPosition.B, addPosition.C);
                                    curve.Points[0].MainIndex = i;
                                    curve.Points.Add(new PointContour3D());
                                    // The pass point keeps only X, Y and Z from Pass, and its A, B
                                    // and C are set to zero.
                                    curve.Points[1].Point.UpdataPosition(Arc_Pass.Pass.X, Arc_Pass.Pass.Y, Arc_Pass.Pass.Z, 0, 0, 0);
                                    curve.Points[1].MainIndex = i;
                                    curve.Points.Add(new PointContour3D());
                                    curve.Points[2].Point.UpdataPosition(Arc_Pass.X, Arc_Pass.Y, Arc_Pass.Z, Arc_Pass.A, Arc_Pass.B, Arc_Pass.C);
                                    curve.Points[2].MainIndex = i;
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    timeCount.Sim_Draw(viewModel, CurInit, Arc_Pass.Speed, curve);
                                    curve.IsSelected = i == SelectionPosition;
                                    contourPoints.Add(curve.Points.Last());
                                    timeMinute += (curve).Length;
                                    addPosition.X = Arc_Pass.X;
                                    addPosition.Y = Arc_Pass.Y;
                                    addPosition.Z = Arc_Pass.Z;
                                    addPosition.A = Arc_Pass.A;
                                    addPosition.B = Arc_Pass.B;
                                    addPosition.C = Arc_Pass.C;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;

                            }
                            else if (I is DJ_Arc_Cen)
                            {
                                // Centre arc: Mode is set to Arc_Cen, Dir to ArcDir and NumOfTurns
                                // to Circle. The three points are then the start, the centre and
                                // the end, in that order.
                                DJ_Arc_Cen Arc_Cen = (Dispensing.DJ_Arc_Cen)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new CurveContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                CurveContour3D curve = (CurveContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                curve.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    curve.Mode = Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning.PathIntplCurveType.Arc_Cen;
                                    curve.Dir = Arc_Cen.ArcDir;
                                    curve.NumOfTurns = Arc_Cen.Circle;
                                    curve.Points.Clear();
                                    curve.Points.Add(new PointContour3D());
                                    curve.Points.Add(new PointContour3D());
                                    curve.Points.Add(new PointContour3D());
                                    curve.Points[0].Point.UpdataPosition(addPosition.X, addPosition.Y, addPosition.Z, addPosition.A, addPosition.B, addPosition.C);
                                    curve.Points[0].MainIndex = i;
                                    // The centre takes Cen.X and Cen.Y with the end point's Z and
                                    // zero A, B and C, so it lies at the end height.
                                    curve.Points[1].Point.UpdataPosition(Arc_Cen.Cen.X, Arc_Cen.Cen.Y, Arc_Cen.Z, 0, 0, 0);
                                    curve.Points[1].MainIndex = i;
                                    curve.Points[2].Point.UpdataPosition(Arc_Cen.X, Arc_Cen.Y, Arc_Cen.Z, Arc_Cen.A, Arc_Cen.B, Arc_Cen.C);
                                    curve.Points[2].MainIndex = i;
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    timeCount.Sim_Draw(viewModel, CurInit, Arc_Cen.Speed, curve);
                                    curve.IsSelected = i == SelectionPosition;
                                    timeMinute += (curve).Length;
                                    contourPoints.Add(curve.Points.Last());
                                    addPosition.X = Arc_Cen.X;
                                    addPosition.Y = Arc_Cen.Y;
                                    addPosition.Z = Arc_Cen.Z;
                                    addPosition.A = Arc_Cen.A;
                                    addPosition.B = Arc_Cen.B;
                                    addPosition.C = Arc_Cen.C;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_Curve)
                            {
                                // Curve through the running position followed by each Position
                                // entry. Every added point carries this row index.
                                DJ_Curve Curve = (Dispensing.DJ_Curve)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new CurveContour3D();
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                CurveContour3D curve = (CurveContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                curve.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    curve.Points.Clear();
                                    curve.Points.Add(new PointContour3D(addPosition.X, addPosition.Y, addPosition.Z, addPosition.A, addPosition.B, addPosition.C));
                                    {
                                        for (int j = 0; j <= Curve.Position.Count - 1; j++)
                                        {
                                            curve.Points.Add(new PointContour3D(Curve.Position[j].X, Curve.Position[j].Y, Curve.Position[j].Z, Curve.Position[j].A, Curve.Position[j].B, Curve.Position[j].C));
                                            curve.Points[curve.Points.Count - 1].MainIndex = i;
                                        }
                                        // A curve sets its render instances directly here, unlike
                                        // lines, which wait for the second pass. Repeats extend
                                        // these instances, and Matrixs collects them too.
                                        var m4 = new List<SharpDX.Matrix>() { new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix() };
                                        curve.GeometryModel.Instances = m4.ToArray();
                                        treeView1.Nodes[0].Nodes[i].Matrixs.AddRange(m4);
                                        for (int j = 0; j < curve.Points.Count; j++)
                                        {
                                            // Each point's MovePoint gets its own array copy of
                                            // the same placements, since ToArray is called once
                                            // per point.
                                            curve.Points[j].MovePoint.Instances = m4.ToArray();
                                        }
                                        timeCount.Sim_Draw(viewModel, CurInit, Curve.Speed, curve);
                                        curve.IsSelected = i == SelectionPosition;
                                        contourPoints.Add(curve.Points.Last());
                                        timeMinute += (curve).Length;
                                        // A selected curve gets both IsSelected and a green
                                        // FillColor.
                                        if (i == SelectionPosition)
                                            curve.FillColor = Colors.Green;
                                        // With an empty Position list, the running position stays
                                        // where it was.
                                        if (Curve.Position.Count > 0)
                                        {
                                            addPosition.X = Curve.Position[Curve.Position.Count - 1].X;
                                            addPosition.Y = Curve.Position[Curve.Position.Count - 1].Y;
                                            addPosition.Z = Curve.Position[Curve.Position.Count - 1].Z;
                                            addPosition.A = Curve.Position[Curve.Position.Count - 1].A;
                                            addPosition.B = Curve.Position[Curve.Position.Count - 1].B;
                                            addPosition.C = Curve.Position[Curve.Position.Count - 1].C;
                                        }
                                    }
                                }
                                else if (RCnt >= curve.GeometryModel.Instances.Count)
                                {
                                    // A later visit rebuilds the instance array as the old
                                    // instances plus one new translation, stores that new matrix
                                    // in Matrixs as well, and gives every point a copy of the new
                                    // array.
                                    List<SharpDX.Matrix> Matrix = new List<SharpDX.Matrix>();
                                    Matrix.AddRange(curve.GeometryModel.Instances.ToArray());
                                    Matrix.Add(new System.Windows.Media.Media3D.Matrix3D { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    curve.GeometryModel.Instances = Matrix.ToArray();
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(Matrix[Matrix.Count - 1]);
                                    for (int j = 0; j < curve.Points.Count; j++)
                                    {
                                        curve.Points[j].MovePoint.Instances = Matrix.ToArray();
                                    }
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_Vision)
                            {
                                // DJ_Vision, DJ_AOI and DJ_Altimetry rows are cross-shaped markers
                                // in sky blue at their own coordinates, and otherwise follow the
                                // DJ_Move pattern.
                                DJ_Vision Camera = (Dispensing.DJ_Vision)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D() { Figure = PointFigure.Cross };
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                point.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    point.Point.UpdataPosition(Camera.X, Camera.Y, Camera.Z, Camera.A, Camera.B, Camera.C);
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    viewModel.Overlays.Default.AddPoint(point, Colors.DeepSkyBlue);
                                    if (i == SelectionPosition)
                                        point.FillColor = System.Windows.Media.Colors.Green;
                                    addPosition.X = Camera.X;
                                    addPosition.Y = Camera.Y;
                                    addPosition.Z = Camera.Z;
                                    addPosition.A = Camera.A;
                                    addPosition.B = Camera.B;
                                    addPosition.C = Camera.C;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_AOI)
                            {
                                // Handled the same way as DJ_Vision, but reading the DJ_AOI
                                // coordinates.
                                DJ_AOI Checks = (Dispensing.DJ_AOI)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D() { Figure = PointFigure.Cross };
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                point.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    point.Point.UpdataPosition(Checks.X, Checks.Y, Checks.Z, Checks.A, Checks.B, Checks.C);
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    viewModel.Overlays.Default.AddPoint(point, Colors.DeepSkyBlue);
                                    if (i == SelectionPosition)
                                        point.FillColor = System.Windows.Media.Colors.Green;
                                    addPosition.X = Checks.X;
                                    addPosition.Y = Checks.Y;
                                    addPosition.Z = Checks.Z;
                                    addPosition.A = Checks.A;
                                    addPosition.B = Checks.B;
                                    addPosition.C = Checks.C;
                                }
                                else if (RCnt >= treeView1.Nodes[0].Nodes[i].Matrixs.Count)
                                {
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_Altimetry)
                            {
                                DJ_Altimetry Checks = (Dispensing.DJ_Altimetry)I;
                                if (treeView1.Nodes[0].Nodes[i].Tag == null)   //移动指令显示
                                    treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D() { Figure = PointFigure.Cross };
                                if (treeView1.Nodes[0].Nodes[i].Matrixs == null)
                                    treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();

                                PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag; ;
                                point.MainIndex = i;
                                if (RCnt == 0)
                                {
                                    // Altimetry points store their placement directly in
                                    // MovePoint.Instances, counted the same way as curves, and
                                    // also collect it in Matrixs.
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
                                    point.Point.UpdataPosition(Checks.X, Checks.Y, Checks.Z, Checks.A, Checks.B, Checks.C);
                                    var m4 = new List<SharpDX.Matrix>() { new System.Windows.Media.Media3D.Matrix3D() { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix() };
                                    point.MovePoint.Instances = m4.ToArray();
                                    treeView1.Nodes[0].Nodes[i].Matrixs.AddRange(m4);
                                    viewModel.Overlays.Default.AddPoint(point, Colors.DeepSkyBlue);
                                    if (i == SelectionPosition)
                                        point.FillColor = System.Windows.Media.Colors.Green;
                                    addPosition.X = Checks.X;
                                    addPosition.Y = Checks.Y;
                                    addPosition.Z = Checks.Z;
                                    addPosition.A = Checks.A;
                                    addPosition.B = Checks.B;
                                    addPosition.C = Checks.C;

                                }
                                else if (RCnt >= point.MovePoint.Instances.Count)
                                {
                                    // A later visit extends MovePoint.Instances by one translation
                                    // and records the same matrix in Matrixs.
                                    List<SharpDX.Matrix> Matrix = new List<SharpDX.Matrix>();
                                    Matrix.AddRange(point.MovePoint.Instances.ToArray());
                                    Matrix.Add(new System.Windows.Media.Media3D.Matrix3D { OffsetX = GetPointX() + ArrayOffset.X, OffsetY = GetPointY() + ArrayOffset.Y, OffsetZ = GetPointZ() + ArrayOffset.Z }.ToMatrix());
                                    point.MovePoint.Instances = Matrix.ToArray();
                                    treeView1.Nodes[0].Nodes[i].Matrixs.Add(Matrix[Matrix.Count - 1]);
                                }
                                treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
                            }
                            else if (I is DJ_Array)
                            {
                                // Array row: move the saved indices to the next enabled cell and
                                // compute that cell's offset, or jump to the matching DJ_ArrayEnd
                                // when none is left. The entry is written back afterwards, so the
                                // next visit continues from the saved indices.
                                DJ_Array Array = new DJ_Array();
                                I = ProgList[i];
                                Array = (Dispensing.DJ_Array)I;
                                // The row object is swapped for the working entry with the same
                                // Num, which holds the reduced counts, StartRow, EndRow and
                                // current indices.
                                Array = DJ_ArrayOffsets.Find(x => x.Num == Array.Num);
                                int Pos = DJ_ArrayOffsets.IndexOf(Array);
                                switch (Array.Mode)
                                {
                                    case ArrayMode.XY_Sort:
                                        // XY_Sort scan, with X moving fastest. It stops at the
                                        // first cell whose Enables flag is true. After the last X
                                        // it moves to X 0 of the next Y, and past the last Y it
                                        // stops with Y_Index above Y_Count. For example, with
                                        // X_Count 2, Y_Count 1 and only cell (0,1) enabled,
                                        // starting at (1,0) it tries (1,0) and (2,0), then stops
                                        // at (0,1).
                                        while (true)
                                        {
                                            int x = Array.X_Index;
                                            int y = Array.Y_Index;
                                            if (Array.Enables[x, y] == true)
                                                break;

                                            Array.X_Index++;
                                            if (Array.X_Index > Array.X_Count)
                                            {
                                                Array.X_Index = 0;
                                                Array.Y_Index++;
                                                if (Array.Y_Index > Array.Y_Count)
                                                    break;
                                            }
                                        }
                                        break;
                                    case ArrayMode.YX_Sort:
                                        // YX_Sort uses the same scan, but Y moves fastest and X
                                        // steps when Y wraps.
                                        while (true)
                                        {
                                            int x = Array.X_Index;
                                            int y = Array.Y_Index;
                                            if (Array.Enables[x, y] == true)
                                                break;

                                            Array.Y_Index++;
                                            if (Array.Y_Index > Array.Y_Count)
                                            {
                                                Array.Y_Index = 0;
                                                Array.X_Index++;
                                                if (Array.X_Index > Array.X_Count)
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                // Both indices still in range means the scan found an enabled
                                // cell.
                                if (Array.X_Index <= Array.X_Count && Array.Y_Index <= Array.Y_Count)
                                {
                                    // Cell offset is X_Index times the X step vector plus Y_Index
                                    // times the Y step vector, and Z_Index times Z_Offset. For
                                    // example, X_Offset (5, 0.5), Y_Offset (0.2, 4), X_Index 2 and
                                    // Y_Index 1 give X = 10 + 0.2 = 10.2 and Y = 4 + 1 = 5.
                                    Array.CurrOffset.X = Array.X_Offset.X * Array.X_Index + Array.Y_Offset.X * Array.Y_Index;
                                    Array.CurrOffset.Y = Array.Y_Offset.Y * Array.Y_Index + Array.X_Offset.Y * Array.X_Index;
                                    Array.CurrOffset.Z = Array.Z_Offset * Array.Z_Index;

                                }
                                else
                                {
                                    // No enabled cell is left, so the next row run is EndRow, the
                                    // matching DJ_ArrayEnd, which resets the indices for the next
                                    // Z layer or leaves the loop.
                                    i = Array.EndRow - 1;
                                }
                                // The updated entry is stored back at Pos, so DJ_ArrayEnd and the
                                // next visit read the new indices and offset.
                                DJ_ArrayOffsets[Pos] = Array;
                            }
                            else if (I is DJ_ArrayFollow)
                            {
                                DJ_ArrayFollow ArrayFollow = new DJ_ArrayFollow();
                                I = ProgList[i];
                                ArrayFollow = (Dispensing.DJ_ArrayFollow)I;
                                // A following array copies its grid shape, Enables, A, B, C and Z
                                // step from the source array looked up by FollowNum. It keeps its
                                // own X and Y step vectors, mode and counters.
                                DJ_Array Array = DJ_ArrayOffsets.Find(x => x.Num == ArrayFollow.FollowNum);
                                // Working entry of the follower itself; its changes are written
                                // back at Pos.
                                DJ_Array ArrayFollowValue = DJ_ArrayOffsets.Find(x => x.Num == ArrayFollow.Num);
                                int Pos = DJ_ArrayOffsets.IndexOf(ArrayFollowValue);
                                // Grid data are copied only when the source entry has an Enables
                                // table. Otherwise the follower's own fields are used as they are.
                                if (Array.Enables != null)
                                {
                                    // Clone gives the follower a separate Enables array, so the
                                    // two tables are never the same object.
                                    ArrayFollowValue.Enables = (bool[,])Array.Enables.Clone();
                                    ArrayFollowValue.X_Count = Array.X_Count;
                                    ArrayFollowValue.Y_Count = Array.Y_Count;
                                    ArrayFollowValue.Z_Count = Array.Z_Count;
                                    ArrayFollowValue.A = Array.A;
                                    ArrayFollowValue.B = Array.B;
                                    ArrayFollowValue.C = Array.C;
                                    ArrayFollowValue.Z_Offset = Array.Z_Offset;
                                }
                                // The follower scans for the next enabled cell and computes its
                                // cell offset with the same steps as a DJ_Array row.
                                switch (ArrayFollowValue.Mode)
                                {
                                    case ArrayMode.XY_Sort:
                                        while (true)
                                        {
                                            int x = ArrayFollowValue.X_Index;
                                            int y = ArrayFollowValue.Y_Index;
                                            if (ArrayFollowValue.Enables[x, y] == true)
                                                break;
                                            ArrayFollowValue.X_Index++;
                                            if (ArrayFollowValue.X_Index > ArrayFollowValue.X_Count)
                                            {
                                                ArrayFollowValue.X_Index = 0;
                                                ArrayFollowValue.Y_Index++;
                                                if (ArrayFollowValue.Y_Index > ArrayFollowValue.Y_Count)
                                                    break;
                                            }
                                        }
                                        break;
                                    case ArrayMode.YX_Sort:
                                        while (true)
                                        {
                                            int x = ArrayFollowValue.X_Index;
                                            int y = ArrayFollowValue.Y_Index;
                                            if (ArrayFollowValue.Enables[x, y] == true)
                                                break;
                                            ArrayFollowValue.Y_Index++;
                                            if (ArrayFollowValue.Y_Index > ArrayFollowValue.Y_Count)
                                            {
                                                ArrayFollowValue.Y_Index = 0;
                                                ArrayFollowValue.X_Index++;
                                                if (ArrayFollowValue.X_Index > ArrayFollowValue.X_Count)
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                if (ArrayFollowValue.X_Index <= ArrayFollowValue.X_Count && ArrayFollowValue.Y_Index <= ArrayFollowValue.Y_Count)
                                {
                                    ArrayFollowValue.CurrOffset.X = ArrayFollowValue.X_Offset.X * ArrayFollowValue.X_Index + ArrayFollowValue.Y_Offset.X * ArrayFollowValue.Y_Index;
                                    ArrayFollowValue.CurrOffset.Y = ArrayFollowValue.Y_Offset.Y * ArrayFollowValue.Y_Index + ArrayFollowValue.X_Offset.Y * ArrayFollowValue.X_Index;
                                    ArrayFollowValue.CurrOffset.Z = ArrayFollowValue.Z_Offset * ArrayFollowValue.Z_Index;
                                }
                                else
                                {
                                    // When no enabled cell is left, the follower jumps to its own
                                    // EndRow.
                                    i = ArrayFollowValue.EndRow - 1;
                                }
                                DJ_ArrayOffsets[Pos] = ArrayFollowValue;
                            }
                            else if (I is DJ_ArrayEnd)
                            {
                                // Advance the array with the matching Num to its next cell and
                                // loop back, or finish it. The first matching entry in
                                // DJ_ArrayOffsets is used, which may come from a DJ_Array or from
                                // a DJ_ArrayFollow.
                                DJ_ArrayEnd ArrayEnd = (Dispensing.DJ_ArrayEnd)I;
                                for (int j = 0; j < DJ_ArrayOffsets.Count; j++)
                                {
                                    if (DJ_ArrayOffsets[j].Num == ArrayEnd.Num)
                                    {
                                        DJ_Array Array = DJ_ArrayOffsets[j];
                                        // Indices in range means the array row found an enabled
                                        // cell, and the rows of its body have just run.
                                        if (Array.X_Index <= Array.X_Count && Array.Y_Index <= Array.Y_Count)
                                        {
                                            switch (Array.Mode)
                                            {
                                                case ArrayMode.XY_Sort:
                                                    // XY_Sort advance: X steps first, Y steps when X is
                                                    // at its highest index, and Z steps when both are.
                                                    // Each step jumps back to StartRow - 1. When all
                                                    // three are at their highest, everything resets to
                                                    // zero and no jump is made. For example, with all
                                                    // counts 0 except X_Count 1, cell (0,0) makes X 1
                                                    // and repeats, and cell (1,0) resets everything and
                                                    // leaves the loop.
                                                    if (Array.X_Index >= Array.X_Count)
                                                    {
                                                        Array.X_Index = 0;
                                                        if (Array.Y_Index >= Array.Y_Count)
                                                        {
                                                            Array.Y_Index = 0;
                                                            if (Array.Z_Index >= Array.Z_Count)
                                                            {
                                                                Array.Z_Index = 0;
                                                                Array.CurrOffset.X = 0;
                                                                Array.CurrOffset.Y = 0;
                                                                Array.CurrOffset.Z = 0;
                                                            }
                                                            else
                                                            {
                                                                Array.Z_Index++;
                                                                // Jumping to StartRow - 1 re-runs the DJ_Array
                                                                // step for the new cell.
                                                                i = Array.StartRow - 1;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Array.Y_Index++;
                                                            i = Array.StartRow - 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Array.X_Index++;
                                                        i = Array.StartRow - 1;
                                                    }
                                                    break;
                                                case ArrayMode.YX_Sort:
                                                    // YX_Sort advance is the same, with Y stepping first
                                                    // and X stepping when Y is at its highest index.
                                                    if (Array.Y_Index >= Array.Y_Count)
                                                    {
                                                        Array.Y_Index = 0;
                                                        if (Array.X_Index >= Array.X_Count)
                                                        {
                                                            Array.X_Index = 0;
                                                            if (Array.Z_Index >= Array.Z_Count)
                                                            {
                                                                Array.Z_Index = 0;
                                                                Array.CurrOffset.X = 0;
                                                                Array.CurrOffset.Y = 0;
                                                                Array.CurrOffset.Z = 0;
                                                            }
                                                            else
                                                            {
                                                                Array.Z_Index++;
                                                                i = Array.StartRow - 1;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Array.X_Index++;
                                                            i = Array.StartRow - 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Array.Y_Index++;
                                                        i = Array.StartRow - 1;
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // Indices out of range mean this layer has no enabled
                                            // cell left. X and Y reset, and then either Z steps
                                            // and the loop repeats, or, after the last layer, Z
                                            // and the offset reset and the walk continues past the
                                            // end row.
                                            Array.X_Index = 0;
                                            Array.Y_Index = 0;
                                            if (Array.Z_Index >= Array.Z_Count)
                                            {
                                                Array.Z_Index = 0;
                                                Array.CurrOffset.X = 0;
                                                Array.CurrOffset.Y = 0;
                                                Array.CurrOffset.Z = 0;
                                            }
                                            else
                                            {
                                                Array.Z_Index++;
                                                i = Array.StartRow - 1;
                                            }
                                        }
                                        // The changed entry is stored back at j, and the search
                                        // stops at the first match.
                                        DJ_ArrayOffsets[j] = Array;
                                        break;
                                    }
                                }
                            }
                            else if (I is DJ_Goto)
                            {
                                // Goto holds a row index, and subtracting one lets the for
                                // increment land on it. For example, Goto 5 sets i to 4, so row 5
                                // runs next.
                                i = (((DJ_Goto)I).Goto - 1);
                            }
                            else if (I is DJ_SubEnd)
                            {
                                // Return only when a call is pending: clear the call offset, set i
                                // to the calling row so the row after the DJ_CallSub runs next,
                                // and mark no call pending. Without a pending call, the walk
                                // simply continues with the next row.
                                if (CallBack > 0)
                                {
                                    ArrayOffset.X = 0;
                                    ArrayOffset.Y = 0;
                                    ArrayOffset.Z = 0;
                                    i = CallBack;
                                    CallBack = -1;
                                    if (i == ProgList.Count) break;
                                }

                            }
                            else if (I is DJ_CallSub)
                            {
                                CurCallSub = (Dispensing.DJ_CallSub)I;
                                // Subroutine lookup by Num. If no closed subroutine has that Num,
                                // the row is ignored and the walk continues.
                                int Pos = DJ_SubPositons.FindIndex(x => x.Num == CurCallSub.Num);
                                if (Pos >= 0)
                                {
                                    // Per-call offset is the base offset plus ID times the step.
                                    // For example, X_Offset 10, X_AddOffset 5 and ID 2 give 10 + 2
                                    // × 5 = 20. ID is raised on CurCallSub only after the offset
                                    // is computed.
                                    ArrayOffset.X = CurCallSub.X_Offset + CurCallSub.ID * CurCallSub.X_AddOffset;
                                    ArrayOffset.Y = CurCallSub.Y_Offset + CurCallSub.ID * CurCallSub.Y_AddOffset;
                                    ArrayOffset.Z = CurCallSub.Z_Offset + CurCallSub.ID * CurCallSub.Z_AddOffset;
                                    CurCallSub.ID++;
                                    CallBack = i;
                                    // Jump to the DJ_Sub row, so the increment runs the first row
                                    // inside the subroutine next.
                                    i = DJ_SubPositons[Pos].StartRow;

                                    // Each entered subroutine Num is listed once, for the second
                                    // walk.
                                    if (ReadActuated.Contains(CurCallSub.Num) == false) ReadActuated.Add(CurCallSub.Num);
                                }
                            }
                            else if (I is DJ_ProEnd) break;
                        }
                    }
                    // Second walk: copy each drawn row's collected placements into its render
                    // objects. Rows run in order, and subroutines are entered only through calls
                    // listed in ReadActuated. Goto and array rows are not followed here, because
                    // their placements are already in Matrixs.
                    for (int i = 0; i < ProgList.Count; i++)
                    {
                        int RCnt = treeView1.Nodes[0].Nodes[i].AuxiliaryNum;
                        object I = ProgList[i];
                        if (I is DJ_Move)
                        {
                            DJ_Move Move = (Dispensing.DJ_Move)I;
                            PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            // A non-empty Matrixs becomes the instance array, so the marker is
                            // rendered once per collected placement. An empty Matrixs sets
                            // Instances to null.
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                                point.MovePoint.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                            else
                                point.MovePoint.Instances = null;
                        }
                        else if (I is DJ_Start)
                        {
                            DJ_Start Strat = (Dispensing.DJ_Start)I;
                            PointContour3D start = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                                start.MovePoint.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                            else
                                start.MovePoint.Instances = null;
                        }
                        else if (I is DJ_Line)
                        {
                            DJ_Line Line = (Dispensing.DJ_Line)I;
                            LineContour3D line = (LineContour3D)treeView1.Nodes[0].Nodes[i].Tag;

                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                            {
                                // The line and its two end markers share the same instance array,
                                // so all three are placed together.
                                line.Line.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                                line.Start.MovePoint.Instances = line.Line.Instances;
                                line.End.MovePoint.Instances = line.Line.Instances;
                            }
                            else
                            {
                                line.Line.Instances = null;
                                line.Start.MovePoint.Instances = null;
                                line.End.MovePoint.Instances = null;
                            }
                        }
                        else if (I is DJ_Lines)
                        {
                            DJ_Lines Lines = (Dispensing.DJ_Lines)I;
                            PolylineContour3D polyline = (PolylineContour3D)treeView1.Nodes[0].Nodes[i].Tag;

                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                            {
                                // The polyline geometry and each of its points share the node's
                                // placements.
                                polyline.GeometryModel.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                                for (int j = 0; j < polyline.Points.Count; j++)
                                {
                                    polyline.Points[j].MovePoint.Instances = polyline.GeometryModel.Instances;
                                }
                            }
                            else
                            {
                                polyline.GeometryModel.Instances = null;
                                for (int j = 0; j < polyline.Points.Count; j++)
                                {
                                    polyline.Points[j].MovePoint.Instances = null;
                                }
                            }
                        }
                        else if (I is DJ_GroupLine)
                        {
                            DJ_GroupLine GroupLine = (Dispensing.DJ_GroupLine)I;
                            LineContour3D line = (LineContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                            {
                                line.Line.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                                line.Start.MovePoint.Instances = line.Line.Instances;
                                line.End.MovePoint.Instances = line.Line.Instances;
                            }
                            else
                            {
                                line.Line.Instances = null;
                                line.Start.MovePoint.Instances = null;
                                line.End.MovePoint.Instances = null;
                            }
                        }
                        else if (I is DJ_Dot)
                        {
                            DJ_Dot Dot = (Dispensing.DJ_Dot)I;
                            PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                                point.MovePoint.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                            else
                                point.MovePoint.Instances = null;
                        }
                        else if (I is DJ_Arc_Pass)
                        {
                            DJ_Arc_Pass Arc_Pass = (Dispensing.DJ_Arc_Pass)I;
                            CurveContour3D curve = (CurveContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                            {
                                curve.GeometryModel.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                                for (int j = 0; j < curve.Points.Count; j++)
                                {
                                    curve.Points[j].MovePoint.Instances = curve.GeometryModel.Instances;
                                }
                            }
                            else
                            {
                                curve.GeometryModel.Instances = null;
                                for (int j = 0; j < curve.Points.Count; j++)
                                {
                                    curve.Points[j].MovePoint.Instances = null;
                                }
                            }
                        }
                        else if (I is DJ_Arc_Cen)
                        {
                            DJ_Arc_Cen Arc_Cen = (Dispensing.DJ_Arc_Cen)I;
                            CurveContour3D curve = (CurveContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                            {
                                curve.GeometryModel.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                                for (int j = 0; j < curve.Points.Count; j++)
                                {
                                    curve.Points[j].MovePoint.Instances = curve.GeometryModel.Instances;
                                }
                            }
                            else
                            {
                                curve.GeometryModel.Instances = null;
                                for (int j = 0; j < curve.Points.Count; j++)
                                {
                                    curve.Points[j].MovePoint.Instances = null;
                                }
                            }
                        }
                        else if (I is DJ_Curve)
                        {
                            DJ_Curve Curve = (Dispensing.DJ_Curve)I;
                            CurveContour3D curve = (CurveContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                            {
                                // This replaces the instances the first walk set directly on
                                // curves with the matrices collected in Matrixs.
                                curve.GeometryModel.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                                for (int j = 0; j < curve.Points.Count; j++)
                                {
                                    curve.Points[j].MovePoint.Instances = curve.GeometryModel.Instances;
                                }
                            }
                            else
                            {
                                curve.GeometryModel.Instances = null;
                                for (int j = 0; j < curve.Points.Count; j++)
                                {
                                    curve.Points[j].MovePoint.Instances = null;
                                }
                            }
                        }
                        else if (I is DJ_Vision)
                        {
                            DJ_Vision Camera = (Dispensing.DJ_Vision)I;
                            PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                                point.MovePoint.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                            else
                                point.MovePoint.Instances = null;
                        }
                        else if (I is DJ_AOI)
                        {
                            DJ_AOI Check = (Dispensing.DJ_AOI)I;
                            PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                                point.MovePoint.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                            else
                                point.MovePoint.Instances = null;
                        }
                        else if (I is DJ_Altimetry)
                        {
                            DJ_Altimetry Check = (Dispensing.DJ_Altimetry)I;
                            PointContour3D point = (PointContour3D)treeView1.Nodes[0].Nodes[i].Tag;
                            if (treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
                                point.MovePoint.Instances = treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
                            else
                                point.MovePoint.Instances = null;
                        }
                        else if (I is DJ_SubEnd)
                        {
                            DJ_SubEnd pEnd = (Dispensing.DJ_SubEnd)I;
                            // Same return rule as in the first walk, except ArrayOffset is left
                            // alone because no placements are built here.
                            if (CallBack > 0)
                            {
                                i = CallBack;
                                CallBack = -1;
                                if (i == ProgList.Count) break;
                            }
                        }
                        else if (I is DJ_CallSub)
                        {
                            DJ_CallSub CSub = (Dispensing.DJ_CallSub)I;
                            int Pos = DJ_SubPositons.FindIndex(x => x.Num == CSub.Num);
                            if (Pos >= 0)
                            {
                                // A call is followed only if the first walk entered that
                                // subroutine, and only once. The Num is removed after the jump, so
                                // a later call with the same Num is passed over.
                                if (ReadActuated.Contains(CSub.Num))
                                {
                                    CallBack = i;
                                    i = DJ_SubPositons[Pos].StartRow;
                                    ReadActuated.Remove(CSub.Num);
                                }
                            }
                        }
                        else if (I is DJ_ProEnd) break;
                    }
                    // With a row selected, refresh the debug selection from the first selected
                    // tree node; otherwise clear it.
                    if (treeView1.Nodes[0].Nodes.Count > 0 && SelectionPosition >= 0)
                        UpdateDebugSelection(treeView1.SelectedNodes[0]);
                    else
                        UpdateDebugSelection(null);

                }
                else
                {
                    // Validation failed: the CheckCommands message is shown in red, and no program
                    // rows are drawn.
                    toolStripStatusLabel3.Text = message;
                    toolStripStatusLabel3.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the build is shown as full text in a message box owned by
                // the form, and the method then returns normally.
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                // The lookup lists only live for this call. Clearing them here also covers the
                // early return and the exception path.
                DJ_ArrayOffsets.Clear();
                DJ_ArraysEnd.Clear();
                DJ_SubPositons.Clear();
            }
        }

    }
}
