/*
 * Converts a circular dispensing command into a queued motion sequence, and converts a runway
 * command to and from its tree-node form. DJ_Circular.ToMotion works out a target from the
 * command's X/Y, a radius/height pair rotated by tilt A, and CCD and R_Offset data. It then
 * queues, in order, the approach, the descent, the stepwise C-axis rotation with Z following
 * Get_Z_Offset, the valve compare outputs, an optional forward run and one of several
 * backtrack-and-lift endings. Every step goes to buffer Start through Dis, and Dis.JobData is
 * shared state changed step by step. DJ_Runway.ToObj and ToNode map fields to child nodes by name,
 * and Init supplies defaults.
 */
using System;
using PLC.Control.Main;
using PLC.Data.Main;
using PLC.DispensingEx;
using PLC.YKM;
using PlaneAlogrithm;

namespace PLC.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {
        public partial struct DJ_Circular
        {
            /// <summary>
            /// Queues one circular pass on buffer Start. Dis.JobData is reused and changed in
            /// place, so each step after the descent inherits the previous target's position, angle
            /// and speed unless it overwrites them. Reordering steps therefore changes the queued
            /// targets.
            /// </summary>
            internal unsafe void ToMotion(int Start, DispensingArc Dis)
            {
                DJ_Position Buf = new DJ_Position();
                // Buf0 is reused for two unrelated inputs: first the command's X,Y, then a
                // radius/height pair. Buf1 keeps the XY result, Buf2 the rotated pair, and Buf3
                // the final X/Z target.
                XYPosition Buf0 = new XYPosition(), Buf1 = new XYPosition();
                XYPosition Buf2 = new XYPosition();
                XYZPosition Buf3 = new XYZPosition();


                //使用偏移
                Buf0.X = this.X;
                Buf0.Y = this.Y;

                // Buf1 receives the command point as computed by Calculate.OperationPos with
                // Dis.CCD_Pos. Only its negation is used later, as PtPos for the X1/Y1 axes.
                Calculate.OperationPos(Buf0, Dis.CCD_Pos, ref Buf1, new XYPosition());


                // From here Buf0 is a (radius, height) pair, not a point: X is half the diameter.
                Buf0.X = Diameter / 2;
                // The first CCD Zp value is added to the height only once the camera calculation
                // is complete; before that the raw Z is used.
                if (Dis.CCD_Pos.IsCalculateComplete)
                {
                    Buf0.Y = Z + (Dis.CCD_Pos.Zp[0]);
                }
                else
                {
                    Buf0.Y = Z;
                }


                // A is stored in degrees and converted to radians here (A = 90 gives π/2) before
                // the pair is processed about the R_Offset point.
                Calculate.OperationPos(Buf0, new XYPosition(Dis.DefaultValue.R_Offset.X, Dis.DefaultValue.R_Offset.Y), A / 180 * Math.PI, ref Buf2);


                // The rotated pair's X becomes the horizontal target and its Y becomes the height.
                // Y is held at 0 and CamPos_Z is added to Z.
                Buf3.X = Buf2.X;
                Buf3.Y = 0;
                Buf3.Z = Buf2.Y + Dis.CamPos_Z;

                Buf.Type = DJ_Type.直线插补;
                Buf.Position.X = Buf3.X;
                Buf.Position.Y = Buf3.Y;

                //原点移动
                if (Dis.StartDot.MoveSelect == Dis.MoveOffset.Num)
                {
                    // The start dot's Z is used as is when it was taught with the current move
                    // offset.
                    Buf.Position.Z = Dis.StartDot.Position.Z;
                }
                else
                {
                    // Otherwise Z is shifted by the difference between the two offsets' Z values.
                    // Example: start Z 10, Z[StartDot.MoveSelect] 2, Z[Num] 5 gives 10 + 2 − 5 =
                    // 7.
                    Buf.Position.Z = Dis.StartDot.Position.Z + Dis.MoveOffset.Z[Dis.StartDot.MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
                }

                // The approach is queued twice to the same X/Y/Z: first with the start dot's A and
                // C, then with the command's A and C. This way the rotary axes turn only after the
                // linear move.
                Buf.A = Dis.StartDot.A;
                Buf.C = Dis.StartDot.C;
                Buf.PtPos.X = -Buf1.X;
                Buf.PtPos.Y = -Buf1.Y;

                // Speeds are percentages of MaxSpeed. Example: MoveSpeed 50 with MaxSpeed 200
                // gives 100.
                Buf.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
                Buf.MoveSelect = Dis.MoveOffset.Num;

                Dis.Conti_Line(Buf, false, (uint)Start);

                Buf.A = A;
                Buf.C = C;

                Dis.Conti_Line(Buf, false, (uint)Start);

                //下降
                Dis.JobData.Type = DJ_Type.直线插补;
                Dis.JobData.Position.X = Buf3.X;
                Dis.JobData.Position.Y = Buf3.Y;

                // The descent target adds Get_Z_Offset(C), the same angle-dependent height term
                // applied at every rotation step below.
                Dis.JobData.Position.Z = Buf3.Z + Get_Z_Offset(C);
                Dis.JobData.A = A;
                Dis.JobData.C = C;

                Dis.JobData.PtPos.X = -Buf1.X;
                Dis.JobData.PtPos.Y = -Buf1.Y;

                // The descent runs at the Z-axis percentage speed, not the move speed.
                Dis.JobData.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                Dis.JobData.MoveSelect = Dis.MoveOffset.Num;

                Dis.Conti_Line(Dis.JobData, false, (uint)Start);

                if (Speed == 0)
                {
                    // A linear speed is turned into an angular one: v / (π·D) · 360. Example:
                    // LineSpeed 5% of MaxSpeed 200 = 10 mm/s; with D = 3, 10 / 3 / π · 360 ≈ 382
                    // °/s.
                    Dis.JobData.Vel = Dis.DJINIT.LineSpeed * Dis.DJINIT.MaxSpeed / 100 / Diameter / Math.PI * 360;
                }
                else
                {
                    // A nonzero command Speed replaces the default line speed and goes through the
                    // same conversion.
                    Dis.JobData.Vel = Speed / Diameter / Math.PI * 360;
                }


                Dis.Conti_CZ(Dis.JobData, false, (uint)Start);

                // The X1/Y1 move to PtPos is sent straight to YK_Controler in absolute mode at
                // DotMaxVel, not through the Conti_ buffer calls.
                YK_Controler.Line2(Dis.AxisX1, Dis.AxisY1,
                    Dis.JobData.PtPos.X, Dis.JobData.PtPos.Y,
                    Dis.AxisX1.DotMaxVel, YK_Controler.Posi_Mode.绝对);


                // StartDelay is queued after the rotary axis reaches the start angle and before
                // any valve output.
                Dis.BufDelay(StartDelay, (uint)Start);

                // With OnExtends at 0 the valve opens at once, with compare disabled, and
                // ValveDelay follows. A positive OnExtends defers opening to a forward position
                // compare below.
                if (Dis.ValveEN && OnExtends == 0)
                {
                    Dis.Output_Valve(true, (uint)Start, 0u, 0d, YKCat2.YKE_GROUP_COMPARE_MODE.Disable);
                    Dis.BufDelay(ValveDelay, (uint)Start);
                }

                // The sweep is split into segments of about 30°. Example: Circle 1.1 gives 396°,
                // Cirle = (uint)13.2 = 13, CMov ≈ 30.46°.
                double AngleCirle = Circle * 360;
                uint Cirle = (uint)(AngleCirle / 30);
                double CMov = AngleCirle / Cirle;

                // Below 1/12 of a turn (under 30°) Cirle truncates to 0. CMov is then not used,
                // and the valve compares get 0 as their count.
                if (Cirle > 0)
                {
                    if (Dis.ValveEN && OnExtends > 0)
                    {
                        Dis.Output_Valve(true, (uint)Start, Cirle, OnExtends, YKCat2.YKE_GROUP_COMPARE_MODE.Position_Forward);
                    }

                    if (Dis.ValveEN)
                    {
                        // The close compare position ends the bead before the sweep's end.
                        // Example: C 0, Circle 1, OffExtends 10, OnExtends 5 gives 0 + 360 − 10 −
                        // 5 = 345.
                        Dis.Output_Valve(false, (uint)Start, Cirle, C + Circle * 360 - OffExtends - OnExtends, YKCat2.YKE_GROUP_COMPARE_MODE.Position_Forward);
                    }

                    // The loop starts at 1 and stops before Cirle, so it queues only the
                    // intermediate angles. With C 0 and Circle 1 it queues 30 … 330, and the end
                    // angle of 360 is queued after the loop in both branches below.
                    for (int i = 1; i <Cirle; i++)
                    {
                        Dis.JobData.C = C + i * CMov;

                        // Z is recomputed at every segment angle so the height keeps following
                        // Get_Z_Offset during the turn.
                        Dis.JobData.Position.Z = Buf3.Z + Get_Z_Offset(Dis.JobData.C);

                        Dis.Conti_CZ(Dis.JobData, true, (uint)Start);

                    }
                }
                else
                {
                    if (Dis.ValveEN && OnExtends > 0)
                    {
                        Dis.Output_Valve(true, (uint)Start, 0, OnExtends, YKCat2.YKE_GROUP_COMPARE_MODE.Position_Forward);
                    }
                    if (Dis.ValveEN)
                    {
                        // Without segments the close compare gets OffExtends alone rather than a
                        // position measured from C.
                        Dis.Output_Valve(false, (uint)Start, 0, OffExtends, YKCat2.YKE_GROUP_COMPARE_MODE.Position_Forward);
                    }
                }



                // A positive ForwardLength first queues the exact end angle. One more move then
                // turns C further by ForwardLength while lowering Z by ForwardLift.
                if (ForwardLength > 0)
                {
                    Dis.JobData.C = C + Circle * 360;
                    Dis.JobData.Position.Z = Buf3.Z + Get_Z_Offset(Dis.JobData.C);
                    Dis.Conti_CZ(Dis.JobData, true, (uint)Start);

                    Dis.JobData.C += ForwardLength;
                    Dis.JobData.Position.Z -= ForwardLift;
                    Dis.Conti_CZ(Dis.JobData, true, (uint)Start);


                }
                else
                {
                    Dis.JobData.C = C + Circle * 360;
                    Dis.JobData.Position.Z = Buf3.Z + Get_Z_Offset(Dis.JobData.C);
                    Dis.Conti_CZ(Dis.JobData, true, (uint)Start);
                }



                //回圈参数

                switch (BacktrackType)
                {

                    // Each named ending first lowers Z by BacktrackGap and moves C by
                    // BacktrackLength, then waits LiftDelay and sends Z to Z_WaitPosition +
                    // CamPos_Z at the Z-axis speed, leaving C where it is. This case makes the Z
                    // and C change in a single move and turns C back.
                    case Trajectory.BacktrackType.上抬回转:

                        Dis.JobData.Position.Z -= BacktrackGap;
                        Dis.JobData.C -= BacktrackLength;
                        // The backtrack rotation speed goes through the same mm/s to °/s
                        // conversion as the dispensing speed.
                        Dis.JobData.Vel = BacktrackSpeed / Diameter / Math.PI * 360;
                        Dis.Conti_CZ(Dis.JobData, true, (uint)Start);

                        Dis.BufDelay(LiftDelay, (uint)Start);
                        Dis.JobData.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                        Dis.JobData.Position.Z = Z_WaitPosition + Dis.CamPos_Z;
                        Dis.Conti_CZ(Dis.JobData, false, (uint)Start);

                        break;


                    // Here Z moves first on its own, then C turns back in a separate move.
                    case Trajectory.BacktrackType.回转上抬:

                        Dis.JobData.Position.Z -= BacktrackGap;
                        // The Z-only move uses BacktrackSpeed unconverted, since no rotation is
                        // involved.
                        Dis.JobData.Vel = BacktrackSpeed;
                        Dis.Conti_CZ(Dis.JobData, true, (uint)Start);

                        Dis.JobData.C -= BacktrackLength;
                        Dis.JobData.Vel = BacktrackSpeed / Diameter / Math.PI * 360;
                        Dis.Conti_CZ(Dis.JobData, true, (uint)Start);

                        Dis.BufDelay(LiftDelay, (uint)Start);
                        Dis.JobData.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                        Dis.JobData.Position.Z = Z_WaitPosition + Dis.CamPos_Z;
                        Dis.Conti_CZ(Dis.JobData, true, (uint)Start);




                        break;

                    // Same single combined move as the first case, but C continues forward by
                    // BacktrackLength.
                    case Trajectory.BacktrackType.上抬回正:

                        Dis.JobData.Position.Z -= BacktrackGap;
                        Dis.JobData.C += BacktrackLength;
                        Dis.JobData.Vel = BacktrackSpeed / Diameter / Math.PI * 360;
                        Dis.Conti_CZ(Dis.JobData, true, (uint)Start);

                        Dis.BufDelay(LiftDelay, (uint)Start);
                        Dis.JobData.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                        Dis.JobData.Position.Z =  Z_WaitPosition+ Dis.CamPos_Z;
                        Dis.Conti_CZ(Dis.JobData, false, (uint)Start);


                        break;




                    // Z moves first, then C continues forward by BacktrackLength in a separate
                    // move.
                    case Trajectory.BacktrackType.回转回正:

                        Dis.JobData.Position.Z -= BacktrackGap;
                        Dis.JobData.Vel = BacktrackSpeed;
                        Dis.Conti_CZ(Dis.JobData, true, (uint)Start);

                        Dis.JobData.C += BacktrackLength;
                        Dis.JobData.Vel = BacktrackSpeed / Diameter / Math.PI * 360;
                        Dis.Conti_CZ(Dis.JobData, true, (uint)Start);



                        Dis.BufDelay(LiftDelay, (uint)Start);
                        Dis.JobData.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                        Dis.JobData.Position.Z =  Z_WaitPosition+ Dis.CamPos_Z;
                        Dis.Conti_CZ(Dis.JobData, false, (uint)Start);

                        break;
                    default:

                        // Without a named type, a positive gap adds a Z-only move before the lift.
                        // A gap of 0 or less skips it, and only the delay and the move to the wait
                        // height are queued.
                        if (BacktrackGap > 0)
                        {
                            Dis.JobData.Position.Z -= BacktrackGap;
                            Dis.JobData.Vel = BacktrackSpeed;
                            Dis.Conti_CZ(Dis.JobData, true, (uint)Start);

                            Dis.BufDelay(LiftDelay, (uint)Start);
                            Dis.JobData.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                            Dis.JobData.Position.Z =  Z_WaitPosition+ Dis.CamPos_Z;
                            Dis.Conti_CZ(Dis.JobData, false, (uint)Start);
                        }
                        else
                        {
                            Dis.BufDelay(LiftDelay, (uint)Start);
                            Dis.JobData.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                            Dis.JobData.Position.Z =  Z_WaitPosition+ Dis.CamPos_Z;
                            Dis.Conti_CZ(Dis.JobData, false, (uint)Start);
                        }

                        break;
                }




            }



        }


        /// <summary>
        /// Runway command parameters. Values are filled from a tree node by ToObj and written back
        /// by ToNode.
        /// </summary>
        public struct DJ_Runway
        {
            public double X1;
            public double Y1;
            public double X2;
            public double Y2;
            public double Z;
            public double A;
            public double Diameter;



            public int WaitDelay;
            public int StartDelay;
            public double OnAngle;
            public double OffAngle;
            public int LiftDelay;
            public double LiftDistance;
            public double LiftVel;


            public double Z_WaitPosition;

            /// <summary>
            /// Returns false and leaves the struct untouched unless the node is named RUNWAY and
            /// has children.
            /// </summary>
            public bool ToObj(TreeListNode Node, DispensingArc Dis)
            {
                if (Node.Name == "RUNWAY" && Node.Nodes.Count > 0)
                {
                    // Init runs first, so any field without a matching child gets its default
                    // rather than a value from an earlier load. Children with unknown names are
                    // ignored.
                    Init(Dis);
                    TreeListNode Buf;
                    for (int i = 0; i < Node.Nodes.Count; i++)
                    {
                        Buf = Node.Nodes[i];
                        switch (Buf.Name)
                        {
                            // The child keys are offset from the field names: "X"/"Y" fill X1/Y1
                            // and "X1"/"Y1" fill X2/Y2. ToNode writes the same mapping back.
                            case "X":

                                X1 = (Double)Buf.Value;

                                break;

                            case "Y":

                                Y1 = (Double)Buf.Value;

                                break;

                            case "X1":

                                X2 = (Double)Buf.Value;

                                break;
                            case "Y1":

                                Y2 = (Double)Buf.Value;

                                break;

                            case "Z":

                                Z = (Double)Buf.Value;

                                break;

                            case "A":

                                A = (Double)Buf.Value;

                                break;

                            case "DIAMETER":

                                Diameter = (Double)Buf.Value;

                                break;

                            case "WAITDELAY":

                                WaitDelay = (Int32)Buf.Value;

                                break;

                            case "STARTDELAY":

                                StartDelay = (Int32)Buf.Value;

                                break;
                            case "ONANGLE":

                                OnAngle = (Double)Buf.Value;

                                break;
                            case "OFFANGLE":

                                OffAngle = (Double)Buf.Value;

                                break;

                            case "LIFTDELAY":

                                LiftDelay = (Int32)Buf.Value;

                                break;

                            case "LIFTDISTANCE":

                                LiftDistance = (Double)Buf.Value;

                                break;

                            case "LIFTVEL":

                                LiftVel = (Double)Buf.Value;

                                break;

                            case "WAIT_Z_POSITION":

                                Z_WaitPosition = (Double)Buf.Value;

                                break;


                        }
                    }

                    // The node's caption is rebuilt from the loaded values rounded to three
                    // decimals.
                    Node.Text = $"{CmdMessages.String[(int)OperationType.CMD_RUNWAY] + CmdMessages.String[3]} | X1:{Math.Round(X1, 3)} | Y1:{Math.Round(Y1, 3)} | X2:{Math.Round(X2, 3)} | Y2:{Math.Round(Y2, 3)} | Z:{Math.Round(Z, 3)} |";

                    return true;
                }

                return false;
            }


            /// <summary>
            /// Builds the RUNWAY node with one child per field, under the same keys that ToObj
            /// reads, so a node built here loads back into the same values.
            /// </summary>
            public TreeListNode ToNode(DispensingArc Dis)
            {
                return new TreeListNode("RUNWAY", $"{CmdMessages.String[(int)OperationType.CMD_RUNWAY] + CmdMessages.String[3] + CmdMessages.String[4]} | X1:{Math.Round(X1, 3)} | Y1:{Math.Round(Y1, 3)} | X2:{Math.Round(X2, 3)} | Y2:{Math.Round(Y2, 3)} | Z:{Math.Round(Z, 3)} |", OperationType.CMD_RUNWAY)
                {
                    ImageIndex = 3,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,

                    Nodes =
                    {
                        new TreeListNode("X", "X",X1,3,Dis.X_Max,Dis.X_Min,"(mm)"),
                        new TreeListNode("Y", "Y",Y1,3,Dis.Y_Max,Dis.Y_Min,"(mm)"),
                        new TreeListNode("X1", "X1",X2,3,Dis.X_Max,Dis.X_Min,"(mm)"),
                        new TreeListNode("Y1", "Y1",Y2,3,Dis.Y_Max,Dis.Y_Min,"(mm)"),
                        new TreeListNode("Z", "Z",Z,3,Dis.Z_Max,Dis.Z_Min,"(mm)"),
                        new TreeListNode("A", "A",A,3,Dis.A_Max,Dis.A_Min,"(°)"),

                        new TreeListNode("DIAMETER", new Language.Message("直径","Diameter","Diameter","diametre","直徑").String,Diameter,3,100,0.1,"(mm)"),

                        new TreeListNode("WAITDELAY", new Language.Message("等待延时","Wait Delay","Wait Delay","temps d’attente","等待延時").String,WaitDelay,0,10000,0,"(ms)"),
                        new TreeListNode("STARTDELAY", new Language.Message("开始延时","Start Delay","Start Delay","temps de départ","開始延時").String,StartDelay,0,10000,0,"(ms)"),
                        new TreeListNode("ONANGLE", new Language.Message("开出胶角度","On Angle","On Angle","sur Ersatz,","開出膠角度").String,OnAngle,1,360,0,"°"),
                        new TreeListNode("OFFANGLE", new Language.Message("关出胶角度","Off Angle","Off Angle","désactivé Ersatz,","關出膠角度").String,OffAngle,1,360,0,"°"),

                        new TreeListNode("LIFTDELAY", new Language.Message("上抬延时","Lift Delay","Lift Delay","Il y a une retard de chevauchement,","上抬延時").String,LiftDelay,0,10000,0,"(ms)"),
                        new TreeListNode("LIFTDISTANCE", new Language.Message("上抬距离","Lift Distance","Lift Distance","La distance de levage,","上抬距離").String,LiftDistance,3,100,0,"(mm)"),
                        new TreeListNode("LIFTVEL", new Language.Message("上抬速度","Lift Speed","Lift Speed","La vitesse de levage,","上抬速度").String,LiftVel,3,500,0.1,"(mm/s)"),
                        new TreeListNode("WAIT_Z_POSITION", new Language.Message("Z等待位置","Z Wait Position","Z Wait Position","Position d'attente de Z","Z等待位置").String,Z_WaitPosition,3,0,-100,"(mm)"),


                    }
                };

            }


            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="Dis"></param>
            public void Init(DispensingArc Dis)
            {
                // Defaults used before a node is read: zero coordinates, A 5, diameter 3, and the
                // delays, angles and lift settings below.
                X1 = 0;
                Y1 = 0;
                X2 = 0;
                Y2 = 0;
                Z = 0;
                A = 5;
                Diameter = 3;
                WaitDelay = 50;
                StartDelay = 10;
                OnAngle = 0;
                OffAngle = 90;
                LiftDelay = 50;
                LiftDistance = 3;
                LiftVel = 5;

                // The wait position defaults to the negated CamPos_Z, so a wait position added to
                // CamPos_Z, as DJ_Circular.ToMotion does with its own, comes to 0.
                Z_WaitPosition = -Dis.CamPos_Z;
            }

            internal void ToMotion(int Start, DispensingArc Dis)
            {

            }
        }



        public partial struct DJ_Vision
        {

            /// <summary>
            /// 像机到达点X位置
            /// </summary>
            public double X;

            /// <summary>
            /// 像机到达点Y位置
            /// </summary>
            public double Y;

            /// <summary>
            /// 像机Z轴位置
            /// </summary>
            public double Z;

            /// <summary>
            /// 延时
            /// </summary>
            public int Delay;

            /// <summary>
            /// 拍照次数
            /// </summary>
            public int T_Num;

            /// <summary>
            /// 光源选择
            /// </summary>
            public LightSelect LightSelect;

            /// <summary>
            /// 保存位置选择
            /// 
            /// </summary>
            public int SavePos;

            /// <summary>
            /// 是否跟随
            /// </summary>
            public bool Follow;

            /// <summary>
            /// 视觉坐标系矫正数据
            /// </summary>
            internal XYPosition Opposition;

        }

    }
}
