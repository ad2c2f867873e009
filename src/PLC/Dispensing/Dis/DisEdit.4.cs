/*
 * Turns a chosen command kind into a new entry at the end of the program tree shown in treeView1.
 * AddCommandNode creates a fresh Dispensing command object for the kind and lets it set its own
 * starting values through Init. For position-bearing kinds, it then overwrites the coordinates
 * with the machine's current location, read from Dis according to the table mode. The command
 * becomes a tree node through ToNode and is appended under the first root node, right after the
 * tree's selection is cleared. Each appended node is followed by one log line naming the user,
 * LogName, the new node's index, the root's name and the node's name.
 */
using PLC.Control.LanguageUI;
using PLC.Control.Main;
using PLC.Control.Power;
using PLC.Control.Properties;
using PLC.Control.WindowsUI;
using PLC.Data.Axis;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.Enums;
using PLC.Data.Main.MainDataConstDefine;
using PLC.Data.Main.StaticMethodDefine;
using PLC.Dispensing.Dis.DisEditForm;
using PLC.DispensingEx;
using PLC.DispensingEx.DispensingEx;
using PLC.DispensingEx.IDispensingEx;
using PLC.YKM;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static PLC.Dispensing.Dis.DisEditForm.CmdForm;



namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Appends exactly one command node for type under treeView1.Nodes[0] and writes one log
        /// entry; it returns nothing. A type value that matches no case adds nothing and logs
        /// nothing. The method is unsafe because Dis.OriginPos is a pointer dereferenced with the
        /// -&gt; operator. Nodes[0] must already exist, or the TreeNodeCollection indexer throws
        /// ArgumentOutOfRangeException when the node is appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  // 禁止内联调用
        private unsafe void AddCommandNode(PLC.DispensingEx.DispensingEx.DJ_Type type)
        {
            // Every case keeps the same order: create the command, Init it, optionally fill
            // coordinates, call ClearSelected, append the node, then log. The log call must come
            // after the Add because it reads the new node back as the last child. Logging first
            // would report the previous last node, and with an empty root it would index Nodes[-1]
            // and throw.
            switch (type)
            {
                // INIT is one of three kinds whose Init receives Dis, together with END and
                // DOTPARAMETER. Both of its setup steps are handed the machine data, but no axis
                // coordinates are written in this method.
                case PLC.DispensingEx.DispensingEx.DJ_Type.INIT:
                    Dispensing.DJ_Init cmdInit = new Dispensing.DJ_Init();
                    cmdInit.Init(Dis);
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdInit.ToNode(Dis));
                    // The format string is looked up by id 14298 and filled with five arguments,
                    // in this order: LoginName, LogName, the new node's zero-based index, the root
                    // node's Name and the new node's Name. Count - 1 is taken after the Add. For
                    // example, with 4 nodes already under the root, Count becomes 5 and index 4 is
                    // logged, and Nodes[4] is the node just appended.
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // SETMOVESELECT uses the parameterless Init but still passes Dis to ToNode. It
                // copies no axis position.
                case PLC.DispensingEx.DispensingEx.DJ_Type.SETMOVESELECT:
                    Dispensing.DJ_SetMoveSelect SetMove = new Dispensing.DJ_SetMoveSelect();
                    SetMove.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(SetMove.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // MOVE takes the machine's current position as its coordinates. Any field that the
                // mode switch below does not write keeps the value Init gave it.
                case PLC.DispensingEx.DispensingEx.DJ_Type.MOVE:
                    Dispensing.DJ_Move cmdMove = new Dispensing.DJ_Move();
                    cmdMove.Init();
                    // Mode decides which coordinates are filled and how they are computed. The XY
                    // and XYZ tables subtract the stored origin from raw axis positions, while
                    // Delta and Scara convert the axis state through Axis_to_Coord. A Mode value
                    // outside these four cases matches nothing, so the command keeps every
                    // coordinate from Init.
                    switch (Dis.Mode)
                    {
                        // In XY mode only X and Y are written, each as the axis position minus the
                        // origin. For example, AxisX.Position 120.5 with OriginPos->X 20.5 gives X
                        // = 100. Z, A, B and C stay as Init set them.
                        case TableMode.XY平台:
                            cmdMove.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdMove.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        // In XYZ mode, Z also subtracts CamPos_Z on top of the origin. For
                        // example, AxisZ.Position 50, OriginPos->Z 10 and CamPos_Z 5 give Z = 50 -
                        // 10 - 5 = 35. X and Y are computed as in XY mode, and A, B and C are not
                        // written.
                        case TableMode.XYZ平台:
                            cmdMove.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdMove.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdMove.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        // Delta and Scara share one branch. Axis_to_Coord is called once, and all
                        // six values are copied from that single result. Unlike the XY and XYZ
                        // branches, no origin or CamPos_Z correction is applied here.
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdMove.X = posD.Position.X;
                            cmdMove.Y = posD.Position.Y;
                            cmdMove.Z = posD.Position.Z;
                            cmdMove.A = posD.A;
                            cmdMove.B = posD.B;
                            cmdMove.C = posD.C;
                            break;
                    }
                    ClearSelected(treeView1);
                    // ToNode(Dis) builds the node, and Add places it as the last child of the
                    // first root node. New commands therefore always land at the end of the list,
                    // regardless of which node was selected before ClearSelected ran.
                    treeView1.Nodes[0].Nodes.Add(cmdMove.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298),Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // START fills X to C with the same mode rules as MOVE, including all six values
                // for Delta and Scara.
                case PLC.DispensingEx.DispensingEx.DJ_Type.START:
                    var cmdStart = new Dispensing.DJ_Start();
                    cmdStart.Init();
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            cmdStart.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdStart.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            cmdStart.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdStart.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdStart.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdStart.X = posD.Position.X;
                            cmdStart.Y = posD.Position.Y;
                            cmdStart.Z = posD.Position.Z;
                            cmdStart.A = posD.A;
                            cmdStart.B = posD.B;
                            cmdStart.C = posD.C;
                            break;
                    }
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdStart.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // END, like INIT, passes Dis to both Init and ToNode and captures no position.
                case PLC.DispensingEx.DispensingEx.DJ_Type.END:
                    Dispensing.DJ_End cmdEnd = new Dispensing.DJ_End();
                    cmdEnd.Init(Dis);
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdEnd.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // LINE writes the current position into the coordinates held on the command
                // itself, following the same per-mode rules as MOVE.
                case PLC.DispensingEx.DispensingEx.DJ_Type.LINE:
                    var cmdLine = new Dispensing.DJ_Line();
                    cmdLine.Init();
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            cmdLine.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdLine.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            cmdLine.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdLine.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdLine.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdLine.X = posD.Position.X;
                            cmdLine.Y = posD.Position.Y;
                            cmdLine.Z = posD.Position.Z;
                            cmdLine.A = posD.A;
                            cmdLine.B = posD.B;
                            cmdLine.C = posD.C;
                            break;
                    }
                    ClearSelected(treeView1); 
                    treeView1.Nodes[0].Nodes.Add(cmdLine.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // LINES keeps its points in the Position list rather than in single X to C fields.
                // One new XYZABCPosition is appended, then the entry at index 0 is read, filled by
                // mode and stored back.
                case PLC.DispensingEx.DispensingEx.DJ_Type.LINES:
                    var cmdLines = new Dispensing.DJ_Lines();
                    cmdLines.Init();
                    cmdLines.Position.Add(new PLC.Data.Main.BaseStructure.XYZABCPosition());
                    // pos1 is the local that the mode switch edits. After the switch it is
                    // assigned back to index 0.
                    var pos1 = cmdLines.Position[0];
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            pos1.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            pos1.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            pos1.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            pos1.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            pos1.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            pos1.X = posD.Position.X;
                            pos1.Y = posD.Position.Y;
                            pos1.Z = posD.Position.Z;
                            pos1.A = posD.A;
                            pos1.B = posD.B;
                            pos1.C = posD.C;
                            break;
                    }
                    // Storing pos1 back at index 0 is the step that puts the coordinates filled
                    // above into the command's list. Leaving it out would leave that slot as it
                    // was read.
                    cmdLines.Position[0] = pos1;
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdLines.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // GROUPLINE gets a start at the current position and an end 10 units further along
                // X, at the same Y and Z. For example, a start X of 25.5 gives an end X of 35.5.
                // Start and End are read into locals, edited, and assigned back to the command at
                // the end of the case.
                case PLC.DispensingEx.DispensingEx.DJ_Type.GROUPLINE:
                    var cmdGroupLine = new Dispensing.DJ_GroupLine();
                    cmdGroupLine.Init();
                    var start = cmdGroupLine.Start;
                    var end = cmdGroupLine.End;
                    switch (Dis.Mode)
                    {
                        // XY mode copies start Y into end Y but writes no Z for either point, so
                        // both Z values stay as Init set them.
                        case TableMode.XY平台:
                            start.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            start.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            end.X = start.X + 10;
                            end.Y = start.Y;
                            break;
                        case TableMode.XYZ平台:
                            start.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            start.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            start.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            end.X = start.X + 10;
                            end.Y = start.Y;
                            end.Z = start.Z;
                            break;
                        // For Delta and Scara, only X, Y and Z are taken from Axis_to_Coord. A, B
                        // and C of Start and End are not written here, unlike LINE or MOVE.
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            start.X = posD.Position.X;
                            start.Y = posD.Position.Y;
                            start.Z = posD.Position.Z;
                            end.X = start.X + 10;
                            end.Y = start.Y;
                            end.Z = start.Z;
                            break;
                    }
                    // Start and End are assigned back only after both have been computed, because
                    // end is derived from start's new values.
                    cmdGroupLine.Start = start;
                    cmdGroupLine.End = end;
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdGroupLine.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // DOT follows the MOVE pattern for the XY and XYZ modes but differs in the Delta
                // and Scara branch below.
                case PLC.DispensingEx.DispensingEx.DJ_Type.DOT:
                    Dispensing.DJ_Dot cmdDot = new Dispensing.DJ_Dot();
                    cmdDot.Init();
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            cmdDot.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdDot.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            cmdDot.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdDot.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdDot.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        // In Delta and Scara mode, DOT copies only X, Y and Z from Axis_to_Coord.
                        // A, B and C keep their Init values.
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdDot.X = posD.Position.X;
                            cmdDot.Y = posD.Position.Y;
                            cmdDot.Z = posD.Position.Z;
                            break;
                    }
                    ClearSelected(treeView1); 
                    treeView1.Nodes[0].Nodes.Add(cmdDot.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // DELAY is appended with the parameterless ToNode and never receives Dis.
                // CALCULATE, ARRAYFOULLOW, ARRAYEND, GOTO, PAUSE, SUB, SUBEND, PROEND, CLEAR,
                // BACKPARAMETER, LINESPEED and LABEL are built the same way.
                case PLC.DispensingEx.DispensingEx.DJ_Type.DELAY:
                    Dispensing.DJ_Delay cmdDelay = new Dispensing.DJ_Delay();
                    cmdDelay.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdDelay.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // ACTUATE uses the parameterless Init, passes Dis to ToNode and captures no
                // coordinates. OUT, IN, AXISWAIT, AXISRUN, ACTION, ARRAY and CALLSUB have the same
                // shape.
                case PLC.DispensingEx.DispensingEx.DJ_Type.ACTUATE:
                    Dispensing.DJ_Actuate cmdActivate = new Dispensing.DJ_Actuate();
                    cmdActivate.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdActivate.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                case PLC.DispensingEx.DispensingEx.DJ_Type.OUT:
                    Dispensing.DJ_Out cmdOutput = new Dispensing.DJ_Out();
                    cmdOutput.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdOutput.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                case PLC.DispensingEx.DispensingEx.DJ_Type.IN:
                    Dispensing.DJ_In cmdInput = new Dispensing.DJ_In();
                    cmdInput.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdInput.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                case PLC.DispensingEx.DispensingEx.DJ_Type.AXISWAIT:
                    Dispensing.DJ_AxisWait cmdAxisWait = new Dispensing.DJ_AxisWait();
                    cmdAxisWait.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdAxisWait.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // ARCP records the current position into its own X to C fields with the same
                // per-mode rules as MOVE, including A, B and C for Delta and Scara.
                case PLC.DispensingEx.DispensingEx.DJ_Type.ARCP:
                    Dispensing.DJ_Arc_Pass cmdArcpass = new Dispensing.DJ_Arc_Pass();
                    cmdArcpass.Init();
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            cmdArcpass.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdArcpass.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            cmdArcpass.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdArcpass.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdArcpass.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdArcpass.X = posD.Position.X;
                            cmdArcpass.Y = posD.Position.Y;
                            cmdArcpass.Z = posD.Position.Z;
                            cmdArcpass.A = posD.A;
                            cmdArcpass.B = posD.B;
                            cmdArcpass.C = posD.C;
                            break;
                    }
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdArcpass.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // ARCC captures the current position exactly as ARCP does, into the command's own
                // X to C fields.
                case PLC.DispensingEx.DispensingEx.DJ_Type.ARCC:
                    Dispensing.DJ_Arc_Cen cmdArccentre = new Dispensing.DJ_Arc_Cen();
                    cmdArccentre.Init();
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            cmdArccentre.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdArccentre.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            cmdArccentre.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdArccentre.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdArccentre.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdArccentre.X = posD.Position.X;
                            cmdArccentre.Y = posD.Position.Y;
                            cmdArccentre.Z = posD.Position.Z;
                            cmdArccentre.A = posD.A;
                            cmdArccentre.B = posD.B;
                            cmdArccentre.C = posD.C;
                            break;
                    }
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdArccentre.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // CURVE builds its point list the same way as LINES: one XYZABCPosition is
                // appended, then index 0 is filled by mode and stored back.
                case PLC.DispensingEx.DispensingEx.DJ_Type.CURVE:
                    var cmdcurve = new Dispensing.DJ_Curve();
                    cmdcurve.Init();
                    cmdcurve.Position.Add(new PLC.Data.Main.BaseStructure.XYZABCPosition());
                    var pos = cmdcurve.Position[0];
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            pos.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            pos.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            pos.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            pos.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            pos.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        // Unlike DOT and GROUPLINE, the CURVE entry also takes A, B and C from the
                        // Axis_to_Coord result.
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            pos.X = posD.Position.X;
                            pos.Y = posD.Position.Y;
                            pos.Z = posD.Position.Z;
                            pos.A = posD.A;
                            pos.B = posD.B;
                            pos.C = posD.C;
                            break;
                    }
                    // The write-back to index 0 is needed for the same reason as in LINES: without
                    // it, the list slot keeps the value it had when read.
                    cmdcurve.Position[0] = pos;
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdcurve.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // AXISRUN reads no axis position here. Its values come from Init alone, and Dis is
                // passed only to ToNode.
                case PLC.DispensingEx.DispensingEx.DJ_Type.AXISRUN:
                    Dispensing.DJ_AxisRun cmdAxisMove = new Dispensing.DJ_AxisRun();
                    cmdAxisMove.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdAxisMove.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // VISION takes the full current position like MOVE, including A, B and C in the
                // Delta and Scara branch.
                case PLC.DispensingEx.DispensingEx.DJ_Type.VISION:
                    Dispensing.DJ_Vision cmdClibration = new Dispensing.DJ_Vision();
                    cmdClibration.Init();
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            cmdClibration.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdClibration.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            cmdClibration.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdClibration.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdClibration.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdClibration.X = posD.Position.X;
                            cmdClibration.Y = posD.Position.Y;
                            cmdClibration.Z = posD.Position.Z;
                            cmdClibration.A = posD.A;
                            cmdClibration.B = posD.B;
                            cmdClibration.C = posD.C;
                            break;
                    }
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdClibration.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // CALCULATE neither reads positions nor passes Dis to ToNode.
                case PLC.DispensingEx.DispensingEx.DJ_Type.CALCULATE:
                    Dispensing.DJ_Calculate cmdCalculate = new Dispensing.DJ_Calculate();
                    cmdCalculate.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdCalculate.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // AOI stores the current position with the same per-mode rules as MOVE.
                case PLC.DispensingEx.DispensingEx.DJ_Type.AOI:
                    Dispensing.DJ_AOI cmdMiarea = new Dispensing.DJ_AOI();
                    cmdMiarea.Init();
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            cmdMiarea.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdMiarea.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            cmdMiarea.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdMiarea.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdMiarea.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdMiarea.X = posD.Position.X;
                            cmdMiarea.Y = posD.Position.Y;
                            cmdMiarea.Z = posD.Position.Z;
                            cmdMiarea.A = posD.A;
                            cmdMiarea.B = posD.B;
                            cmdMiarea.C = posD.C;
                            break;
                    }
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdMiarea.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // ALTIMETRY also captures the current position. In XYZ mode its Z includes the
                // CamPos_Z subtraction, as in the other XYZ branches.
                case PLC.DispensingEx.DispensingEx.DJ_Type.ALTIMETRY:
                    Dispensing.DJ_Altimetry cmdHeigLev = new Dispensing.DJ_Altimetry();
                    cmdHeigLev.Init();
                    switch (Dis.Mode)
                    {
                        case TableMode.XY平台:
                            cmdHeigLev.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdHeigLev.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            break;
                        case TableMode.XYZ平台:
                            cmdHeigLev.X = Dis.AxisX.Position - Dis.OriginPos->X;
                            cmdHeigLev.Y = Dis.AxisY.Position - Dis.OriginPos->Y;
                            cmdHeigLev.Z = Dis.AxisZ.Position - Dis.OriginPos->Z - Dis.CamPos_Z;
                            break;
                        case TableMode.Delta平台:
                        case TableMode.Scara平台:
                            var posD = Dis.Axis_to_Coord();
                            cmdHeigLev.X = posD.Position.X;
                            cmdHeigLev.Y = posD.Position.Y;
                            cmdHeigLev.Z = posD.Position.Z;
                            cmdHeigLev.A = posD.A;
                            cmdHeigLev.B = posD.B;
                            cmdHeigLev.C = posD.C;
                            break;
                    }
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdHeigLev.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                case PLC.DispensingEx.DispensingEx.DJ_Type.ACTION:
                    Dispensing.DJ_Action cmdAction = new Dispensing.DJ_Action();
                    cmdAction.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdAction.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // ARRAY appends only its own node. No matching ARRAYFOULLOW or ARRAYEND is added
                // with it, because each call to this method appends exactly one node.
                case PLC.DispensingEx.DispensingEx.DJ_Type.ARRAY:
                    Dispensing.DJ_Array cmdArray = new Dispensing.DJ_Array();
                    cmdArray.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdArray.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // ARRAYFOULLOW, unlike ARRAY, is built with the parameterless ToNode.
                case PLC.DispensingEx.DispensingEx.DJ_Type.ARRAYFOULLOW:
                    Dispensing.DJ_ArrayFollow cmdArrayfouw = new Dispensing.DJ_ArrayFollow();
                    cmdArrayfouw.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdArrayfouw.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                case PLC.DispensingEx.DispensingEx.DJ_Type.ARRAYEND:
                    Dispensing.DJ_ArrayEnd cmdArrayend = new Dispensing.DJ_ArrayEnd();
                    cmdArrayend.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdArrayend.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // GOTO uses the parameterless Init and ToNode, so nothing from Dis reaches this
                // node.
                case PLC.DispensingEx.DispensingEx.DJ_Type.GOTO:
                    Dispensing.DJ_Goto cmdJump = new Dispensing.DJ_Goto();
                    cmdJump.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdJump.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                case PLC.DispensingEx.DispensingEx.DJ_Type.PAUSE:
                    Dispensing.DJ_Pause cmdPause = new Dispensing.DJ_Pause();
                    cmdPause.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdPause.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // SUB and SUBEND are separate kinds, and adding SUB inserts no SUBEND. Any pairing
                // is left to later calls.
                case PLC.DispensingEx.DispensingEx.DJ_Type.SUB:
                    Dispensing.DJ_Sub cmdSubProcess = new Dispensing.DJ_Sub();
                    cmdSubProcess.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdSubProcess.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // SUBEND is one of the two kinds here that skip Init, together with PROEND. Its
                // command goes straight to ToNode with the values its constructor set.
                case PLC.DispensingEx.DispensingEx.DJ_Type.SUBEND:
                    Dispensing.DJ_SubEnd cmdSubProend = new Dispensing.DJ_SubEnd();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdSubProend.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                case PLC.DispensingEx.DispensingEx.DJ_Type.CALLSUB:
                    Dispensing.DJ_CallSub cmdCallSubProces = new Dispensing.DJ_CallSub();
                    cmdCallSubProces.Init();
                    ClearSelected(treeView1); 
                    treeView1.Nodes[0].Nodes.Add(cmdCallSubProces.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // PROEND also skips Init and is appended with the parameterless ToNode.
                case PLC.DispensingEx.DispensingEx.DJ_Type.PROEND:
                    Dispensing.DJ_ProEnd cmdProEnd = new Dispensing.DJ_ProEnd();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdProEnd.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                case PLC.DispensingEx.DispensingEx.DJ_Type.CLEAR:
                    Dispensing.DJ_Clear cmdClear = new Dispensing.DJ_Clear();
                    cmdClear.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdClear.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // DOTPARAMETER is the third kind whose Init receives Dis, alongside INIT and END.
                // It also passes Dis to ToNode.
                case PLC.DispensingEx.DispensingEx.DJ_Type.DOTPARAMETER:
                    Dispensing.DJ_DotParameter cmdDotParameter = new Dispensing.DJ_DotParameter();
                    cmdDotParameter.Init(Dis);
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdDotParameter.ToNode(Dis));
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // BACKPARAMETER, unlike DOTPARAMETER, uses the parameterless Init and ToNode.
                case PLC.DispensingEx.DispensingEx.DJ_Type.BACKPARAMETER:
                    Dispensing.DJ_BackParameter cmdDispensing = new Dispensing.DJ_BackParameter();
                    cmdDispensing.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdDispensing.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // LINESPEED is added without any position or Dis data.
                case PLC.DispensingEx.DispensingEx.DJ_Type.LINESPEED:
                    Dispensing.DJ_LineSpeed cmdLineSpeed = new Dispensing.DJ_LineSpeed();
                    cmdLineSpeed.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdLineSpeed.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
                // LABEL is the last case. The switch has no default branch, so an unlisted type
                // falls through without touching the tree or the log.
                case PLC.DispensingEx.DispensingEx.DJ_Type.LABEL:
                    Dispensing.DJ_Label cmdLabel = new Dispensing.DJ_Label();
                    cmdLabel.Init();
                    ClearSelected(treeView1);
                    treeView1.Nodes[0].Nodes.Add(cmdLabel.ToNode());
                    Base.AddLog(string.Format(LocalizationManager.GetStringUI(14298), Base.LoginName,LogName,treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
                    break;
            }
        }
    }
}
