/*
 * These structs turn configuration tree nodes into the parameters of a vision step, a calculation
 * step and an AOI step, and the vision and calculation steps also build their own nodes back for
 * display. Each ToObj checks the node name and that it has children, resets its fields and then
 * copies each known child value by name. The vision Track queues a Z move, a turn of C to a whole
 * revolution, a follow-offset move and a delay, and it drives an absolute XY line between the last
 * two. With Follow set it corrects the photo point through CCD_Pos[0], the slot that
 * DJ_Calculate.Track fills from a stored CCD_Pos_List entry.
 */
using HelixToolkit.Wpf.SharpDX;
using GarreTor.Motion;
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.Data.Main.Base;
using PLC.Data.Main.BaseStructure;
using PLC.Data.PLC;
using PLC.DispensingEx;
using PLC.YKM;
using System;
using System.Runtime;

namespace PLC.Dispensing.DisArc
{
    public partial class DispensingArc : global::PLC.DispensingEx.DispensingArcEx
    {
        /// <summary>
        /// 视觉拍照
        /// </summary>
        public partial struct DJ_Vision
        {
            /// <summary>
            /// 配置对象解析
            /// </summary>
            /// <param name="Node">树列表</param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {

                // A node with another name or no children returns false and leaves the struct
                // untouched. On a match Init runs first, so any field missing from the node gets
                // its default value rather than keeping an older one.
                if (Node.Name == "Vision" && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode tn2 in Node.Nodes)
                    {
                        // Each cast unboxes, so a stored Value must be exactly the boxed type
                        // (double for X, Y and Z, int for Delay) or the cast throws. Unknown child
                        // names are ignored.
                        switch (tn2.Name)
                        {
                            case "X":
                                X = (double)tn2.Value;
                                break;
                            case "Y":
                                Y = (double)tn2.Value;
                                break;
                            case "Z":
                                Z = (double)tn2.Value;
                                break;
                            case "Delay":
                                Delay = (int)tn2.Value;
                                break;
                            // The child key "OutCom" fills T_Num, matching the key ToNode writes,
                            // so a save-and-load round trip keeps the value.
                            case "OutCom":
                                T_Num = (int)tn2.Value;
                                break;
                            case "LightSelect":
                                LightSelect = (LightSelect)tn2.Value;
                                break;
                            case "SavePos":
                                SavePos = (int)tn2.Value;
                                break;
                            case "Follow":
                                Follow = (bool)tn2.Value;
                                break;
                            default:
                                break;
                        }
                    }

                    // The node text is rebuilt in the same format ToNode uses, with T_Num in
                    // parentheses and each coordinate rounded to 3 decimals, so X = 12.34567 is
                    // shown as 12.346.
                    Node.Text = string.Format("{0}({2})  {1}, X:{3}, Y:{4}, Z:{5}", CmdMessages.String[4], new Message("LinesCar", "Cmd8", "1", "2", "3").String
                        , T_Num, Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 配置界面显示
            /// </summary>
            /// <param name="Dis">设备类</param>
            /// <returns></returns>
            public readonly TreeListNode ToNode(DispensingArc Dis)
            {

                // The X, Y and Z children take their limits from the device's X_Max/X_Min and the
                // matching fields. The other children use fixed ranges: OutCom 0 to 999, Delay 0
                // to 100000 ms, SavePos 0 to 9999. LightSelect is stored as an int together with
                // its enum type and the message list.
                return new TreeListNode("Vision"
                    , string.Format("{0}({2})  {1}, X:{3}, Y:{4}, Z:{5}", CmdMessages.String[4], new Message("LinesCar", "Cmd8", "1", "2", "3").String, T_Num, Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), OperationType.Vision)
                { ImageIndex = 4, IsCommand = true, IsNotData = true, IsMove = true,
                     Nodes=
                     {
                         new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, "㎜"),
                         new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, "㎜"),
                         new TreeListNode("Z", "Z", Z, 3, Dis.Z_Max, Dis.Z_Min,"㎜"),
                         new TreeListNode("OutCom", new Message("Cmd8","发送命令1","2","3","4").String,T_Num, 0,999,0,""),
                         new TreeListNode("LightSelect",new Message("Dispensing","请选择需要下哪几个灯", "1","2","3").String,(int)LightSelect,LightSelect.GetType(),LightSelectMessages.String),
                         new TreeListNode("Delay",new Message("wait", "Delay", "1", "2", "3").String, Delay,0,100000,0,"(ms)"),
                         new TreeListNode("SavePos",new Message("TeachPos","SavePos", "1", "2", "3").String, SavePos,0,9999,0,""),
                         new TreeListNode("Follow", new Message("TeachPos","Follow", "1", "2", "3").String, Follow),
                     }
                };
            }

            /// <summary>
            /// 配置参数初始化
            /// </summary>
            public void Init()
            {
                // Init sets the position to zero, the delay to 100 ms, T_Num and SavePos to 0,
                // LightSelect to LightSelect.全开 and Follow to false.
                X = 0; Y = 0; Z = 0;

                Delay = 100;
                T_Num = 0; LightSelect = LightSelect.全开; SavePos = 0;
                Follow = false;
            }

            /// <summary>
            /// 轨迹运动插补
            /// </summary>
            internal void Track(int Index, DispensingArc Dj)
            {
                // MoveOffset.Num is zeroed here and later becomes the MoveSelect of the
                // follow-offset move. The Z move below still indexes MoveOffset.Z by whatever
                // MoveSelect MovePoint already holds.
                Dj.MoveOffset.Num = 0;
                XYZPosition P;
                P = new XYZPosition();
                // PosTemp1 is the taught photo point, with Z raised by CamPos_Z.
                XYZPosition PosTemp1 = new XYZPosition()
                {
                    X = X,
                    Y = Y,
                    Z = Z + Dj.CamPos_Z
                };


                //视觉定位计算
                if (Follow)
                {
                    // With Follow set, OperationPos maps PosTemp1 through CCD_Pos[0] into P, and
                    // Hu0rkVqC60 keeps the XY shift. For example, a taught X of 10 and a P.X of
                    // 10.2 store 0.2.
                    Calculate.OperationPos(PosTemp1, Dj.CCD_Pos[0], ref P, new XYPosition());
                    Hu0rkVqC60.X = P.X - PosTemp1.X;
                    Hu0rkVqC60.Y = P.Y - PosTemp1.Y;
                    
                }
                else //视觉定位不补偿
                {
                    // Without Follow, P equals the taught point and Hu0rkVqC60 is zeroed, so no
                    // earlier shift carries over.
                    P.X = PosTemp1.X; P.Y = PosTemp1.Y; P.Z = PosTemp1.Z;
                    Hu0rkVqC60.X = 0;
                    Hu0rkVqC60.Y = 0;
                }

                // The speed is MoveSpeed percent of MaxSpeed, so 50 and 200 give 100.
                Dj.MovePoint.Vel = Dj.DJINIT.MoveSpeed * Dj.DJINIT.MaxSpeed / 100;

                
                // Only Z is changed before the first queued line, and the rest of MovePoint is
                // left as the previous step set it.
                Dj.MovePoint.Position.Z = Z + Dj.CamPos_Z- Dj.MoveOffset.Z[Dj.MovePoint.MoveSelect];

                //Z轴移动到视觉照片顶部
                Dj.Conti_Line(Dj.MovePoint, false, (uint)Index);
                // B is the part of C within one turn. Above 180 C rounds up to the next whole
                // turn, otherwise down: 370 gives B = 10 and C = 360, and 300 gives C = 360.
                // Because C# % keeps the sign, -10 gives B = -10 and C = 0.
                double B = Dj.StartDot.C % 360;
                Dj.MovePoint.A = 0;
                if (B > 180)
                    Dj.MovePoint.C = Dj.StartDot.C + (360 - B);
                else
                    Dj.MovePoint.C = Dj.StartDot.C - B;


                //转圆
                Dj.Conti_Line(Dj.MovePoint, false, (uint)Index);

                     // The follow-offset move takes zero X and Y, P.Z as Z, and the negated
                     // corrected XY in PtPos.
                     Dj.MovePoint.Type = DJ_Type.快速跟随偏移;
                     Dj.MovePoint.Position.X = 0;
                    Dj.MovePoint.Position.Y = 0;

                    Dj.MovePoint.Position.Z = P.Z;

                    Dj.MovePoint.PtPos.X = -P.X;
                    Dj.MovePoint.PtPos.Y = -P.Y;

                
           
                Dj.MovePoint.A = 0;
                Dj.MovePoint.C = 0;
                // MoveOffset.Num was zeroed at the start, so this move always uses offset slot 0.
                Dj.MovePoint.MoveSelect = Dj.MoveOffset.Num;
                Dj.MovePoint.Vel = Dj.DJINIT.MoveSpeed * Dj.DJINIT.MaxSpeed / 100;

                // After this move is queued, Line2 drives AxisX1 and AxisY1 in absolute mode to
                // PtPos at DotMaxVel.
                Dj.Conti_Line(Dj.MovePoint, false, (uint)Index);

                //移动到拍照X,Y
                YK_Controler.Line2(Dj.AxisX1, Dj.AxisY1, Dj.MovePoint.PtPos.X, Dj.MovePoint.PtPos.Y, Dj.AxisX1.DotMaxVel
                    , YK_Controler.Posi_Mode.ABS
                    );

                // The delay is buffered under the same Index after the moves.
                Dj.BufDelay(Delay, (uint)Index);
            }
        }

        /// <summary>
        /// 视觉计算
        /// </summary>
        public struct DJ_Calculate
        {
            /// <summary>
            /// SavePos is the index of the CCD_Pos_List entry that Track copies from, and the
            /// editor limits it to 0 to 9999.
            /// </summary>
            public int SavePos;
            /// <summary>
            /// 配置对象解析
            /// </summary>
            /// <param name="Node">树列表</param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                // Parsing follows the same pattern as the vision step: the name and child check,
                // then Init, then only the SavePos child is read.
                if (Node.Name == "Calculate" && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode tn2 in Node.Nodes)
                    {
                        switch (tn2.Name)
                        {
                            case "SavePos":
                                SavePos = (int)tn2.Value;
                                break;
                            default:
                                break;
                        }
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 配置界面显示
            /// </summary>
            /// <returns></returns>
            public readonly TreeListNode ToNode()
            {

                // The parent node has an empty value, and SavePos is its only child.
                return new TreeListNode("Calculate", CmdMessages.String[5], "")
                { ImageIndex = 5, IsCommand = true, IsNotData = true, IsMove = true
                    , Nodes =
                    {
                        new TreeListNode("SavePos",new Message("TeachPos","SavePos", "1", "2", "3").String, SavePos,0,9999,0,"")

                    }
                };
            }

            /// <summary>
            /// 配置参数初始化
            /// </summary>
            public void Init()
            {
                SavePos = 0;
            }

            /// <summary>
            /// 轨迹运动插补
            /// </summary>
            internal readonly ResultType Track(int Index, DispensingArc Dj)
            {
                // Init runs on CCD_Pos[0] before the check, so it runs even when the lookup fails.
                Dj.CCD_Pos[0].Init();
                // SavePos indexes the list directly, and an entry that is not OK stops the step
                // with 视觉未识别到.
                if (!Dj.CCD_Pos_List[SavePos].OK)
                {
                    return ResultType.视觉未识别到;
                }
                // The coordinates and Xp, Yp and Zp are copied. Both rotations are forced to 0,
                // the mode is set to single-point, and the result is marked complete for the
                // vision step to use.
                Dj.CCD_Pos[0].X = Dj.CCD_Pos_List[SavePos].X;
                Dj.CCD_Pos[0].Y = Dj.CCD_Pos_List[SavePos].Y;
                Dj.CCD_Pos[0].Z = Dj.CCD_Pos_List[SavePos].Z;
                Dj.CCD_Pos[0].Xp = Dj.CCD_Pos_List[SavePos].Xp;
                Dj.CCD_Pos[0].Yp = Dj.CCD_Pos_List[SavePos].Yp;
                Dj.CCD_Pos[0].Zp = Dj.CCD_Pos_List[SavePos].Zp;
                Dj.CCD_Pos[0].Cp = 0;
                Dj.CCD_Pos[0].XYC.C = 0;
                Dj.CCD_Pos[0].Mode = CalculateMode.单点;
                Dj.CCD_Pos[0].IsCalculateComplete = true;
                return ResultType.正常;
            }
        }

        /// <summary>
        /// AOI工位的关键参数
        /// </summary>
        public partial struct DJ_AOI
        {

            /// <summary>
            /// The taught photo position for the AOI step.
            /// </summary>
            public double X, Y, Z;
            /// <summary>
            /// 拍照次数
            /// </summary>
            public int Num;
            /// <summary>
            /// 发送命令编号
            /// </summary>
            public int T_Num;

            public LightSelect LightSelect;
            public int Delay;
            /// <summary>
            /// 偏转位置
            /// </summary>
            public int[] Data;
            /// <summary>
            /// 配置对象解析
            /// </summary>
            /// <param name="Node">树列表</param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                // A default struct has a null Data, so ten slots are allocated before parsing
                // whether or not the node matches.
                if (Data == null) Data = new int[10];
                if (Node.Name == "AOI" && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode tn2 in Node.Nodes)
                    {
                        switch (tn2.Name)
                        {
                            case "X":
                                X = (double)tn2.Value;
                                break;
                            case "Y":
                                Y = (double)tn2.Value;
                                break;
                            case "Z":
                                Z = (double)tn2.Value;
                                break;
                            case "Num":
                                Num = (int)tn2.Value;
                                break;
                            case "OutCom":
                                T_Num = (int)tn2.Value;
                                break;
                            case "LightSelect":
                                LightSelect = (LightSelect)tn2.Value;
                                break;
                            case "Delay":
                                Delay = (int)tn2.Value;
                                break;
                            // Angle children are matched by position, and the i-th child must be
                            // named "Angle" followed by i. A mismatched name is skipped but still
                            // advances i, so the children Angle0, Foo, Angle2 fill Data[0] and
                            // Data[2].
                            case "Angle":
                                {
                                    int i = 0;
                                    foreach (TreeListNode tn3 in tn2.Nodes)
                                    {
                                        String Temp = "Angle" + i;
                                        if (tn3.Name == Temp)
                                        {
                                            Data[i] = (int)tn3.Value;
                                        }
                                        i++;
                                    }
                                }
                                break;
                        }
                    }

                    // The text format is the same as the vision step's, but it uses
                    // CmdMessages.String[6] as the label.
                    Node.Text = string.Format("{0}({2})  {1}, X:{3}, Y:{4}, Z:{5}", CmdMessages.String[6], new Message("LinesCar", "Cmd8", "1", "2", "3").String
                        , T_Num, Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                    return true;
                }
                return false;
            }
        }


    }
}
