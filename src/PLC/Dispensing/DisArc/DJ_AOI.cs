/*
 * Describes one AOI camera-capture step: ToNode builds its editable tree node, Init resets it, and
 * ExeAOI queues its motion. ExeAOI stores the step's image index in the shared Dis.ActAOI and
 * flags that AOI entry. It then queues three Conti_Line moves: descent to capture height, rotation
 * back to a whole turn, and an offset move. A relative two-axis move and a buffered Delay wait
 * follow.
 */
using System;
using PLC.Control.Main.Language;
using PLC.DispensingEx;
using PLC.YKM;
using BrightIdeasSoftware;

namespace PLC.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {

        #region	=====AOI视觉检测相关=====	

        /// <summary>
        /// AOI视觉检测指令
        /// </summary>
        public partial struct DJ_AOI
        {
            /// <summary>
            /// 转换为节点树
            /// </summary>
            /// <param name="Dis"></param>
            /// <returns></returns>
            public TreeListNode ToNode(DispensingArc Dis)
            {
                if (Data == null) Data = new int[10];
                var D = new TreeListNode("AOI", string.Format("#{0} {1} {2} X:{3} Y:{4} Z:{5}",
                    CmdMessages.String[6], new Message(

                        "相机抓拍AOI指令。当DRC/PRC设置为移动时。", "與PRC/DRC 設定為移動時",
                        "Camera capture AOI command. When DRC/PRC is set to move.", "相機捕捉AOI指令。當DRC/PRC設置為移動時。",
                        "Приузпход команда ВНП камеры. При установке DRC/PRC в режим движения.").String, T_Num, Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)),
                    DispensingArc.OperationType.Move)
                { ImageIndex = 6, IsCommand = true, IsNotData = true, IsMove = true };
                D.Nodes.Add(new TreeListNode("X", "X",
                    X, 3, Dis.X_Max, Dis.X_Min, Language.Unit.UM));
                D.Nodes.Add(new TreeListNode("Y", "Y",
                    Y, 3, Dis.Y_Max, Dis.Y_Min, Language.Unit.UM));
                D.Nodes.Add(new TreeListNode("Z", "Z",
                    Z, 3, Dis.Z_Max, Dis.Z_Min, Language.Unit.UM));
                // Num indexes Dis.AOI, so its editor range runs from 0 to Count - 1; with three
                // AOI entries that is 0 to 2.
                D.Nodes.Add(new TreeListNode("Num", new Message(
                    "图像序号", "圖像序號", "Image Num", "圖像序號", 
                    "индекс изображения").String
                    , Num, 0, Dis.AOI.Count - 1, 0, ""));
                D.Nodes.Add(new TreeListNode("T_Num", new Message(

                      "图像编号", "圖像編號"
                      , "Image ID", "圖像編號"
                      , "Идентификатор изображения").String,

                    T_Num, 0, 999, 0, ""));
                D.Nodes.Add(new TreeListNode("LightSelect", new Message(
                    "灯光设置", "燈光設定", "Lighting", "燈光", "Освещение").String,
                    (int)LightSelect, LightSelect.GetType(), LightSelectMessages.String));
                D.Nodes.Add(new TreeListNode("Delay", new Message(
                    "延迟", "延遲", "Delay", "延遲", "Задержка").String,
                    Delay, 0, 100000, 0, "ms"));
                var DataNode = new TreeListNode("Data", new Message(
                    "自定义数据", "自定義數據", "Custom Data", "自定義數據", "Пользовательские данные").String,
                    MyTreeListView.OperationType.None)
                { IsNotData = true };
                // The loop reads Data[0] to Data[9], which is why Data is allocated above when a
                // default struct left it null.
                for (int i = 0; i < 10; i++)
                {
                    DataNode.Nodes.Add(new TreeListNode("Data"+ i.ToString(), new Message(
                        "自定义数据", "自定義數據", "Custom Data", "自定義數據", "Пользовательские данные").String + i.ToString(), 
                        Data[i], 0, 2147483647, -2147483648, ""));

                }
                D.Nodes.Add(DataNode);

                return D;
            }

            public void Init()
            {
                if (Data == null) Data = new int[10];
                X = 0; Y = 0; Z = 0; Num = 0; T_Num = 0;
                LightSelect = LightSelect.全开; Delay = 100;                
                Array.Clear(Data, 0, Data.Length);
            }

            /// <summary>
            /// 视觉检测
            /// </summary>
            internal unsafe bool ExeAOI(int Thread, DispensingArc Dis)
            {
                // A negative Num ends the step with false before any shared state changes or
                // motion is queued.
                if (this.Num < 0) return false;

                // MoveOffset.Num 0 is copied into MoveDot.MoveSelect only for the final move; the
                // first move still uses the dot's earlier MoveSelect.
                Dis.MoveOffset.Num = 0;
                PLC.Data.Main.BaseStructure.XYPosition Old = new PLC.Data.Main.BaseStructure.XYPosition();
                PLC.Data.Main.BaseStructure.XYPosition New = new PLC.Data.Main.BaseStructure.XYPosition();
                // ActAOI on Dis names the AOI entry being run, and that entry is flagged State.执行.
                Dis.ActAOI = this.Num;
                Dis.AOI[Dis.ActAOI].Flag = Dispensing.Dis.Dispensing.State.执行;
                Old.X = this.X; Old.Y = this.Y;
                // OperationPos fills New from the capture X/Y and *Dis.CCD_Pos; New is used below,
                // negated, as PtPos.
                PLC.Data.Main.Calculate.OperationPos(Old, *Dis.CCD_Pos, ref New, new PLC.Data.Main.BaseStructure.XYPosition());
                // Step Z plus CamPos_Z, less the Z offset of the current MoveSelect: Z 5, CamPos_Z
                // 20, offset 3 gives 22.
                Dis.MoveDot.Position.Z = this.Z + Dis.CamPos_Z - Dis.MoveOffset.Z[Dis.MoveDot.MoveSelect];
                // MoveSpeed is a percentage of MaxSpeed: 50 and 200 give a velocity of 100.
                Dis.MoveDot.Vel = (Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed) / 100.0d;
                Dis.Conti_Line(Dis.MoveDot, false, (uint)Thread);
                //归中运动
                var Ang2 = Dis.StartDot.C % 360.0;
                // A goes to 0 and C to the nearest whole turn, at most half a turn away: C 370
                // leaves 10 and targets 360; C 200 leaves 200 and targets 360; C -30 leaves -30
                // and targets 0.
                Dis.MoveDot.A = 0.0d;
                if (Ang2 > 180.0)
                    Dis.MoveDot.C = Dis.StartDot.C + (360 - Ang2);
                else
                    Dis.MoveDot.C = Dis.StartDot.C - Ang2;
                Dis.Conti_Line(Dis.MoveDot, false, (uint)Thread);
                //TCP点的补偿
                Dis.MoveDot.Type = DJ_Type.AOI;
                // Position X/Y is zeroed and the negated OperationPos result goes into PtPos; Z
                // uses CamPos_Z without the MoveOffset term.
                Dis.MoveDot.Position.X = 0; Dis.MoveDot.Position.Y = 0;
                Dis.MoveDot.Position.Z = this.Z + Dis.CamPos_Z;
                Dis.MoveDot.PtPos.X = -New.X;
                Dis.MoveDot.PtPos.Y = -New.Y;
                Dis.MoveDot.Vel = (Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed) / 100.0d;
                Dis.MoveDot.MoveSelect = Dis.MoveOffset.Num;
                Dis.Conti_Line(Dis.MoveDot, false, (uint)Thread);

                // PtPos is also sent as a relative X1/Y1 line at the axis DotMaxVel, directly
                // through YK_Controler.
                YK_Controler.Line2(Dis.AxisX1, Dis.AxisY1, Dis.MoveDot.PtPos.X, Dis.MoveDot.PtPos.Y, *Dis.AxisX1.DotMaxVel, YK_Controler.Posi_Mode.Relative);

                Dis.BufDelay(Delay, (uint)Thread);

                return true;
            }
        }

        #endregion

    }
}
