/*
 * Describes a height-measuring camera step with capture X/Y/Z, a delay, a position save number and
 * a height tolerance. ToNode and ToObj convert the step to and from a DJ74 tree node.
 * NodePositionUpdate clamps X, Y and Z to that node's limits, and Init sets defaults. ExeAltimetry
 * queues the same three-move sequence as the AOI step, with MoveOffset.Num 2 and a first descent
 * to AltimetryPos_Z, then a relative X1/Y1 move and the buffered delay. It sets no ActAOI and
 * returns nothing.
 */
using PLC.Control.Main.Language;
using PLC.DispensingEx;
using PLC.YKM;
using System;
using BrightIdeasSoftware;

namespace PLC.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {
        #region	=====定高视觉检测相关=====	

        public struct DJ_Altimetry
        {
            /// <summary>
            /// 拍图X
            /// </summary>
            public double X;
            /// <summary>
            /// 拍图Y
            /// </summary>
            public double Y; 
            /// <summary>
            /// 拍图Z
            /// </summary>
            public double Z; 
            /// <summary>
            /// 拍图延迟
            /// </summary>
            public int Delay;
            /// <summary>
            /// 定点保存号
            /// </summary>
            public int SavePos;
            /// <summary>
            /// 定高精度
            /// </summary>
            public double Tolerance;

            /// <summary>
            /// 转换为对象
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                // Only a DJ74 node with children is accepted; otherwise nothing changes and false
                // is returned.
                if (Node.Name == "DJ74" && Node.Nodes.Count > 0)
                {
                    // Init runs first, so a missing child leaves its default, such as Delay 100 or
                    // Tolerance 0.2.
                    Init();
                    foreach (var It in Node.Nodes)
                    {
                        switch (It.Name)
                        {
                            case "X": X = (double)It.Value; break;
                            case "Y": Y = (double)It.Value; break;
                            case "Z": Z = (double)It.Value; break;
                            case "Delay": Delay = (int)It.Value; break;
                            case "SavePos": SavePos =(int) It.Value; break;
                            case "Tolerance": Tolerance = (double)It.Value; break;
                        }
                    }
                    // The caption is rebuilt with X, Y and Z rounded to three decimals, matching
                    // ToNode.
                    Node.Text = string.Format("{0} X:{1} Y:{2} Z:{3}",
                    CmdMessages.String[7], Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 转换为节点树
            /// </summary>
            /// <param name="Dis"></param>
            /// <returns></returns>
            public readonly TreeListNode ToNode(DispensingArc Dis)
            {
                // X, Y and Z are added first because NodePositionUpdate reaches them as Nodes[0],
                // [1] and [2], so this order must stay. Tolerance is edited with three decimals
                // between 0.01 and 100.
                return new("DJ74", string.Format("{0} X:{1} Y:{2} Z:{3}",
                    CmdMessages.String[7], Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), OperationType.Move)
                { ImageIndex = 7, IsCommand = true, IsNotData = true, IsMove = true,
                    Nodes = {new("X", "X", X, 3, Dis.X_Max, Dis.X_Min, Language.Unit.UM),
                    new("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, Language.Unit.UM),
                    new("Z", "Z", Z, 3, Dis.Z_Max, Dis.Z_Min, Language.Unit.UM),
                    new("Delay", new Message("延迟","延遲","Delay","延遲","Задержка").String,Delay, 0, 100000, 0, "ms"),
                    new("SavePos", new Message("定点保存号", "定點保存號", "Position save no.", "定點保存號", "Номер точки сохранения позиции").String,
                        SavePos, 0, 9999, 0, ""),
                    new("Tolerance", new Message("定高精度", "定高精度", "Fixed height accuracy", "定高精度", "Точность фиксированной высоты").String, Tolerance, 3, 100, 0.01, Language.Unit.UM),

                } };
            }
            /// <summary>
            /// 节点值修改后事件
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
                // Clamps X into the node's limits and writes it back: with Maximum 300 and X 350,
                // both X and the node become 300. The node must come from ToNode.
                if(X > Node.Nodes[0].Maximum)
                    X = Node.Nodes[0].Maximum;
                else if (X < Node.Nodes[0].Minimum)
                    X = Node.Nodes[0].Minimum;
                 Node.Nodes[0].Value = X;
                
                if (Y > Node.Nodes[1].Maximum)
                    Y = Node.Nodes[1].Maximum;
                else if (Y < Node.Nodes[1].Minimum)
                    Y = Node.Nodes[1].Minimum;
                Node.Nodes[1].Value = Y;

                if (Z > Node.Nodes[2].Maximum)
                    Z = Node.Nodes[2].Maximum;
                else if (Z < Node.Nodes[2].Minimum)
                    Z = Node.Nodes[2].Minimum;
                Node.Nodes[2].Value = Z;
                // The row is refreshed only when the node is attached to a tree view.
                Node.TreeView?.RefreshObject(Node);
            }

            public void Init()
            {
                // Tolerance 0.2 lies inside the 0.01 to 100 editor range.
                X = 0; Y = 0;  Z = 0; Delay = 100; SavePos = 0; Tolerance = 0.2;
            }
            /// <summary>
            /// 定高检测
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal readonly unsafe void ExeAltimetry(int Thread, DispensingArc Dis)
            {
                // MoveOffset.Num 2 becomes MoveSelect only for the last move; the first move
                // subtracts the offset of the earlier MoveSelect.
                Dis.MoveOffset.Num = 2;
                PLC.Data.Main.BaseStructure.XYPosition Old = new PLC.Data.Main.BaseStructure.XYPosition();
                PLC.Data.Main.BaseStructure.XYPosition New = new PLC.Data.Main.BaseStructure.XYPosition();
                Old.X = this.X; Old.Y = this.Y;
                // New comes from the capture X/Y and *Dis.CCD_Pos; its negation becomes PtPos
                // below.
                Data.Main.Calculate.OperationPos(Old, *Dis.CCD_Pos, ref New, new PLC.Data.Main.BaseStructure.XYPosition());
                Dis.MoveDot.Vel = (Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed) / 100.0d;
                // The first move descends relative to AltimetryPos_Z: Z 5, AltimetryPos_Z 30,
                // offset 2 gives 33.
                Dis.MoveDot.Position.Z = Z + Dis.AltimetryPos_Z - Dis.MoveOffset.Z[Dis.MoveDot.MoveSelect];
                Dis.Conti_Line(Dis.MoveDot, false, (uint)Thread);
                //归中运动
                var Ang = Dis.StartDot.C % 360.0;
                Dis.MoveDot.A = 0.0d;
                // C goes to the nearest whole turn as in ExeAOI: C 190 targets 360, and C 725
                // leaves 5 and targets 720.
                if (Ang > 180.0)
                    Dis.MoveDot.C = Dis.StartDot.C + (360 - Ang);
                else
                    Dis.MoveDot.C = Dis.StartDot.C - Ang;
                Dis.Conti_Line(Dis.MoveDot, false, (uint)Thread);
                //TCP点的补偿
                Dis.MoveDot.Type = DJ_Type.Altimetry;
                Dis.MoveDot.Position.X = 0; Dis.MoveDot.Position.Y = 0;
                // The final move switches to CamPos_Z, without the MoveOffset term.
                Dis.MoveDot.Position.Z = Z + Dis.CamPos_Z;
                Dis.MoveDot.PtPos.X = -New.X;
                Dis.MoveDot.PtPos.Y = -New.Y;
                Dis.MoveDot.Vel = (Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed) / 100.0d;
                Dis.MoveDot.MoveSelect = Dis.MoveOffset.Num;
                Dis.Conti_Line(Dis.MoveDot, false, (uint)Thread);

                // PtPos is also sent as a relative X1/Y1 line at DotMaxVel through YK_Controler,
                // and the Delay wait is then buffered.
                YK_Controler.Line2(Dis.AxisX1, Dis.AxisY1, Dis.MoveDot.PtPos.X, Dis.MoveDot.PtPos.Y, *Dis.AxisX1.DotMaxVel, YK_Controler.Posi_Mode.Relative);
                Dis.BufDelay(Delay, (uint)Thread);
            }
        }
        #endregion
    }
}
