/*
 * Queues one point-dispense step. The valve is closed first, and the target is computed from the
 * node's coordinates plus offsets and converted with Calculate.OperationPos using the camera
 * position. The code then buffers an approach move, a Z descent, DotCount valve pulses and a lift.
 * Stacked and double-head table modes work through axis-coordinate helpers and carry A, B and C.
 * Other modes use line moves with MoveOffset Z compensation and zero A, B and C. Every motion and
 * delay is tagged with the step index, and the step ends by recording LastSegment as a dot.
 */
using System.Numerics;
using IxroNix.DispensingEx;
using System;
using YKCat2;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;

namespace IxroNix.Dispensing.Dis
{
    //点对点运动
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        public partial struct DJ_Dot
        {
            /// <summary>
            /// 执行
            /// </summary>
            /// <param name="index"></param>
            /// <param name="dis"></param>
            internal readonly unsafe void Execute(int index, Dispensing dis)
            {
                dis.CurrIndex = index;
                DJ_Position P = new();
                XYZPosition PO = new();
                XYZCPosition PC = new();
                if (dis.ValveEN)
                {
                    // Outputs 0 on ActuateNum before any motion is queued, so the valve starts the
                    // step closed.
                    dis.Output_Valve(0, ActuateNum, (uint)index);
                }

                // The target is the node's own X and Y plus the array offsets and the offset of the
                // current subroutine call, as for the other steps.
                PO.X = X + dis.GetOffsetX() + dis.CurrOffset.X;
                PO.Y = Y + dis.GetOffsetY() + dis.CurrOffset.Y;

                // Only Equipment and EquipmentCycle add CamPos_Z. A mode not listed leaves PO.Z at
                // 0 from new().
                switch (dis.Mode)
                {
                    case TableMode.Equipment:
                    case TableMode.EquipmentCycle:
                        PO.Z = Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z + dis.ZOffset;
                        break;
                    case TableMode.EquipmentStack:
                    case TableMode.DoubleHeadCycle:
                    case TableMode.DoubleHeadStack:
                        PO.Z = Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.ZOffset;
                        break;
                }

                // Dereferences the CCD_Pos pointer, which is why the method is unsafe. PC receives
                // the converted position used for every move below.
                Calculate.OperationPos(PO, *dis.CCD_Pos, ref PC, default);
                if (dis.Mode == TableMode.EquipmentStack || dis.Mode == TableMode.DoubleHeadCycle ||
                    dis.Mode == TableMode.DoubleHeadStack)
                {
                    YKS_POINT6 AXS_Start;

                    // The start point in axis coordinates. Its z is used as the height for the
                    // approach move.
                    AXS_Start = dis.Coord_to_Axis(dis.StartDot, false);
                    dis.CurrPosition.Type = DJ_Type.MoveRelativeLine;
                    YKS_POINT6 AXS = new();
                    AXS.x = PC.X;
                    AXS.y = PC.Y;
                    AXS.z = PC.Z;

                    AXS.a = A;
                    AXS.b = B;
                    if (dis.Mode == TableMode.DoubleHeadCycle || dis.Mode == TableMode.DoubleHeadStack)
                    {
                        // Adds the converted C and wraps the result. For example, C 350 and PC.C
                        // 20 give 10. A negative sum keeps its sign under %.
                        AXS.c = (C + PC.C) % 360;
                    }
                    else
                    {
                        AXS.c = C;
                    }

                    // Approaches the target at the start point's Z height with a point-to-point
                    // move at travel speed, then descends.
                    YKS_POINT6 AXS_Pos = dis.AxisZ_ArriveTo(AXS, AXS_Start.z);

                    dis.CurrPosition.Position.X = AXS_Pos.x;
                    dis.CurrPosition.Position.Y = AXS_Pos.y;
                    dis.CurrPosition.Position.Z = AXS_Pos.z;

                    dis.CurrPosition.A = AXS_Pos.a;
                    dis.CurrPosition.B = AXS_Pos.b;
                    dis.CurrPosition.C = AXS_Pos.c;
                    dis.CurrPosition.Vel = dis.DJINIT.MoveSpeedValue;
                    dis.Conti_PTP(dis.CurrPosition, Smooth: false, (uint)index);


                    // The descent reuses the A, B and C set from AXS_Pos above and changes only X,
                    // Y and Z.
                    dis.CurrPosition.Position.X = PC.X;
                    dis.CurrPosition.Position.Y = PC.Y;
                    dis.CurrPosition.Position.Z = PC.Z;

                    AXS.a = A;
                    AXS.b = B;
                    if (dis.Mode == TableMode.DoubleHeadCycle || dis.Mode == TableMode.DoubleHeadStack)
                    {
                        AXS.c = (C + PC.C) % 360;
                    }
                    else
                    {
                        AXS.c = C;
                    }

                    dis.CurrPosition.Vel = dis.DJINIT.AxixZSpeedValue;
                    dis.Conti_Line(dis.CurrPosition, Smooth: false, (uint)index);
                    // The sequence is ON_Delay, then DotCount pulses (open for OnTime, closed for
                    // OffTime), then Up_Delay. A DotCount of 0 still queues both delays.
                    dis.BufDelay(dis.DJINIT.ON_Delay, (uint)index);
                    for (int i = 0; i < dis.DJINIT.DotCount; i++)
                    {
                        // With Value 0 or less the valve is never opened, but the close and both
                        // delays are still queued.
                        if (dis.ValveEN && Value > 0)
                        {
                            dis.Output_Valve(Value, ActuateNum, (uint)index);
                        }

                        dis.BufDelay(dis.DJINIT.OnTime, (uint)index);
                        if (dis.ValveEN)
                        {
                            dis.Output_Valve(0, ActuateNum, (uint)index);
                        }

                        dis.BufDelay(dis.DJINIT.OffTime, (uint)index);
                    }

                    dis.BufDelay(dis.DJINIT.Up_Delay, (uint)index);
                    //目标提起
                    AXS_Start.x = dis.StartDot.Position.X;
                    AXS_Start.y = dis.StartDot.Position.Y;
                    // StartDot Z is negated here, and Z is negated again when the slow-lift
                    // point is copied back. AxisZ_Raise works in axis coordinates, which use a
                    // different sign than StartDot.
                    AXS_Start.z = -dis.StartDot.Position.Z;
                    AXS_Start.a = dis.StartDot.A;
                    AXS_Start.b = dis.StartDot.B;
                    //添加C角度
                    AXS_Start.c = dis.StartDot.C;
                    // With a positive Slow_L, the head first lifts by Slow_L at speed Slow with
                    // smoothing, then rises to WaitPosZ at Z speed. Otherwise it goes straight to
                    // WaitPosZ.
                    if (dis.DJINIT.Slow_L > 0)
                    {
                        var PS = AxisZ_Raise(AXS_Start, -dis.DJINIT.Slow_L);
                        dis.CurrPosition.Position.X = PS.x;
                        dis.CurrPosition.Position.Y = PS.y;
                        dis.CurrPosition.Position.Z = -PS.z;
                        dis.CurrPosition.A = PS.a;
                        dis.CurrPosition.B = PS.b;
                        dis.CurrPosition.C = PS.c;
                        dis.CurrPosition.Vel = dis.DJINIT.Slow;
                        dis.Conti_Line(dis.CurrPosition, Smooth: true, (uint)index);
                        var AXS_Temp = dis.AxisZ_ArriveTo(AXS_Start, dis.DJINIT.WaitPosZ);
                        dis.CurrPosition.Position.X = AXS_Temp.x;
                        dis.CurrPosition.Position.Y = AXS_Temp.y;
                        dis.CurrPosition.Position.Z = AXS_Temp.z;
                        dis.CurrPosition.A = AXS_Temp.a;
                        dis.CurrPosition.B = AXS_Temp.b;
                        dis.CurrPosition.C = AXS_Temp.c;
                        dis.CurrPosition.Vel = dis.DJINIT.AxixZSpeedValue;
                        dis.Conti_Line(dis.CurrPosition, Smooth: false, (uint)index);
                    }
                    else
                    {
                        var AXS_Temp = dis.AxisZ_ArriveTo(AXS_Start, dis.DJINIT.WaitPosZ);
                        dis.CurrPosition.Position.X = AXS_Temp.x;
                        dis.CurrPosition.Position.Y = AXS_Temp.y;
                        dis.CurrPosition.Position.Z = AXS_Temp.z;
                        dis.CurrPosition.A = AXS_Temp.a;
                        dis.CurrPosition.B = AXS_Temp.b;
                        dis.CurrPosition.C = AXS_Temp.c;
                        dis.CurrPosition.Vel = dis.DJINIT.AxixZSpeedValue;
                        dis.Conti_Line(dis.CurrPosition, Smooth: false, (uint)index);
                    }
                }
                else
                {
                    P.Type = DJ_Type.MoveRelativeLine;
                    P.Position.X = PC.X;
                    P.Position.Y = PC.Y;
                    // Matching offset sets keep the start Z. Otherwise Z is shifted by the
                    // difference: start Z 10, Z[start] 2 and Z[current] 5 give 7.
                    if (dis.StartDot.MoveSelect == dis.MoveOffset.Num)
                    {
                        P.Position.Z = dis.StartDot.Position.Z;
                    }
                    else
                    {
                        P.Position.Z = dis.StartDot.Position.Z + dis.MoveOffset.Z[dis.StartDot.MoveSelect] -
                                       dis.MoveOffset.Z[dis.MoveOffset.Num];
                    }

                    P.Vel = dis.DJINIT.MoveSpeedValue;
                    P.MoveSelect = dis.MoveOffset.Num;
                    // Travels at the adjusted start height to the target X and Y, then descends to
                    // PC.Z in a second line move.
                    dis.Conti_Line(P, Smooth: false, (uint)index);
                    dis.CurrPosition.Type = DJ_Type.MoveRelativeLine;
                    dis.CurrPosition.Position.X = PC.X;
                    dis.CurrPosition.Position.Y = PC.Y;
                    dis.CurrPosition.Position.Z = PC.Z;

                    // This branch always zeroes A, B and C.
                    dis.CurrPosition.A = 0;
                    dis.CurrPosition.B = 0;
                    dis.CurrPosition.C = 0;
                    dis.CurrPosition.Vel = dis.DJINIT.AxixZSpeedValue;
                    dis.CurrPosition.MoveSelect = dis.MoveOffset.Num;
                    dis.Conti_Line(dis.CurrPosition, Smooth: false, (uint)index);
                    dis.BufDelay(dis.DJINIT.ON_Delay, (uint)index);
                    for (int i = 0; i < dis.DJINIT.DotCount; i++)
                    {
                        if (dis.ValveEN && Value > 0)
                        {
                            dis.Output_Valve(Value, ActuateNum, (uint)index);
                        }

                        dis.BufDelay(dis.DJINIT.OnTime, (uint)index);
                        if (dis.ValveEN)
                        {
                            dis.Output_Valve(0, ActuateNum, (uint)index);
                        }

                        dis.BufDelay(dis.DJINIT.OffTime, (uint)index);
                    }

                    dis.BufDelay(dis.DJINIT.Up_Delay, (uint)index);
                    if (dis.DJINIT.Slow_L > 0)
                    {
                        // The slow lift is done only when AxisZ exists. Without it, a line move to
                        // the current position is queued and no lift happens.
                        if (dis.AxisZ != null)
                        {
                            // The final Z equals the dispense Z plus WaitPosZ, as in the branch
                            // without Slow_L. For example, Z 20, Slow_L 3 and WaitPosZ 15 go to
                            // 17, then add 18 to reach 35.
                            dis.CurrPosition.Position.Z -= dis.DJINIT.Slow_L;
                            dis.CurrPosition.Vel = dis.DJINIT.Slow;
                            dis.Conti_Line(dis.CurrPosition, Smooth: true, (uint)index);
                            //目标提起
                            dis.CurrPosition.Vel = dis.DJINIT.AxixZSpeedValue;
                            dis.CurrPosition.Position.Z += dis.DJINIT.WaitPosZ + dis.DJINIT.Slow_L;
                            dis.Conti_Line(dis.CurrPosition, Smooth: false, (uint)index);
                        }
                        else
                        {
                            dis.CurrPosition.Vel = dis.DJINIT.AxixZSpeedValue;
                            dis.Conti_Line(dis.CurrPosition, Smooth: false, (uint)index);
                        }
                    }
                    else
                    {
                        dis.CurrPosition.Vel = dis.DJINIT.AxixZSpeedValue;
                        dis.CurrPosition.Position.Z += dis.DJINIT.WaitPosZ;
                        dis.Conti_Line(dis.CurrPosition, Smooth: false, (uint)index);
                    }
                }

                // Records that the last segment was a dot.
                dis.LastSegment = new EndObj(EndObj_Type.Dot);
            }
        }

    }
}
