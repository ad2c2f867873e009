/*
 * Queues motion-group commands on controller card 0 for the group at GroupIndex: a stop profile,
 * buffered delays, and valve and external outputs tied to a trajectory mark, then starts the group
 * and polls its status. Output_Valve and Output_Out turn a request into a YKS_GroupDoConfig for a
 * YK_Y digital output, or a YKS_GroupPwmConfig for a uint PWM index. They send it through
 * GroupDigitalOutput or GroupPwmOutput. Apart from ApplyGroupProfile and Path_Param, card calls
 * happen only in TableMode.Axle2 and Axle3, so other modes make them do nothing. Path_Param
 * initialises the group with 4096, the value Execute compares the idle buffer count against, and
 * each status reader calls GetState first.
 */
using PLC.DispensingEx;
using PLC.DispensingEx.UserControls;
using PLC.YKM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using YKCat2;
using GROUP_COMPARE_MODE = PLC.YKM.Group.GROUP_COMPARE_MODE;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        /// <summary>
        /// Builds the group's stop profile from the first axis listed for GroupIndex and sends it
        /// to card 0 whatever the Mode.
        /// </summary>
        private void ApplyGroupProfile()
        {
            // Emergency deceleration is ten times that axis's Acc and the jerk limit thirty times
            // it, so Acc 200 gives 2000 and 6000. The smooth stop uses the axis's own Dec, and
            // max_velocity its MaxVelocity.
            YKS_GroupProfile gp = new YKS_GroupProfile()
            {
                max_velocity = YK_Controler.Card.Axis[(int)YK_Controler.Groups[(int)GroupIndex].Axiss[0]].MaxVelocity,
                stop_dec_emg = YK_Controler.Card.Axis[(int)YK_Controler.Groups[(int)GroupIndex].Axiss[0]].Acc * 10,
                stop_dec_smooth = YK_Controler.Card.Axis[(int)YK_Controler.Groups[(int)GroupIndex].Axiss[0]].Dec,
                stop_dec_jerk = YK_Controler.Card.Axis[(int)YK_Controler.Groups[(int)GroupIndex].Axiss[0]].Acc * 30
            };
            // The first argument 0 selects card 0, as in every ProCon call here; the result code
            // is not checked locally but handed to ErrProcess together with a message string.
            YKE_RESULT_CODE StatusGeustGroupProfile = ProCon.YKM_SetGroupProfile(0, GroupIndex, gp);
            PLC.Data.PLC.ErrProcess(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(53500), StatusGeustGroupProfile);
        }

        public void Conti_SpaceArc(List<DJ_Position> Dot, bool Smooth, uint mark)
        {
            switch (Mode)
            {
                case TableMode.Axle2:
                    // Checks that the PLC runs and that the axes this Mode uses are powered and
                    // homed, and that the last Dot has a positive speed. Any failure throws
                    // ArgumentException. Power is tested before homing, so an unpowered axis
                    // reports the power message even when it is also unhomed.
                    if (!PLC.Data.PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn)
                    {
                        throw new ArgumentException(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54598));                        
                    }
                    if (!AxisX.IsHomed || !AxisY.IsHomed)
                    {
                        throw new ArgumentException(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54662));
                    }
                    // Only the final point's Vel is checked; earlier points in Dot may carry zero
                    // or negative speeds and still pass.
                    if (Dot[Dot.Count - 1].Vel <= 0)
                    {
                        throw new ArgumentException(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54730));                        
                    }
                    break;
                // Same checks as Axle2 with Z added; the homing and speed failures reuse the Axle2
                // messages, and only the power message differs.
                case TableMode.Axle3:
                    if (!PLC.Data.PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn)
                    {
                        throw new ArgumentException(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54794));                        
                    }
                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed)
                    {
                        throw new ArgumentException(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54662));
                    }
                    if (Dot[Dot.Count - 1].Vel <= 0)
                    {
                        throw new ArgumentException(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54730));                        
                    }
                    break;
                    
                // Other modes skip every check but still read Dot below, so Dot must hold at least
                // one element in every mode: an empty list makes Dot[Dot.Count - 1] throw.
                default:
                    break;
            }
            // Copies X, Y, Z and A, B, C field by field from the last point, so StartDot ends up
            // holding the endpoint of this list.
            StartDot.Position.X = Dot[Dot.Count - 1].Position.X;
            StartDot.Position.Y = Dot[Dot.Count - 1].Position.Y;
            StartDot.Position.Z = Dot[Dot.Count - 1].Position.Z;
            StartDot.A = Dot[Dot.Count - 1].A;
            StartDot.B = Dot[Dot.Count - 1].B;
            StartDot.C = Dot[Dot.Count - 1].C;
            // Vel is taken from TT39VvPROr rather than from the last Dot, while Type still comes
            // from the last Dot.
            StartDot.Vel = TT39VvPROr.Vel;
            StartDot.Type = Dot[Dot.Count - 1].Type;
            // MoveSelect is set from MoveOffset.Num, independent of the points passed in.
            StartDot.MoveSelect = MoveOffset.Num;
        }

        /// <summary>
        /// 总线延时
        /// </summary>
        public void BufDelay(double delayTime, uint mark)
        {
            // A delay of exactly 0 queues nothing; any other value, negative included, goes on to
            // the card.
            if (delayTime == 0) return;
            // No Thread.Sleep happens here; the delay is handed to the card as delay_ms together
            // with the caller's mark.
            YKS_GroupDelayConfig groupDelayConfig = new YKS_GroupDelayConfig() { delay_ms = delayTime, mark = mark };
            YKE_RESULT_CODE Status;
            switch (Mode)
            {
                case TableMode.Axle2:
                case TableMode.Axle3:
                    // Only Axle2 and Axle3 send the delay; other modes drop it silently.
                    Status = ProCon.YKM_GroupDelay(0, GroupIndex, groupDelayConfig);
                    PLC.Data.PLC.ErrProcess(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54860), Status);
                    break;
                default:
                    break;
            }
        }      
        /// <summary>
        /// 输出阀 Num阀号（起始编号为0，小于0时作用于全部阀）
        /// </summary>
        public void Output_Valve(double Value, int Num, uint mark)
        {
            // With no valves configured nothing is queued. Num below zero fans out to every valve,
            // Num from 0 to Valve.Count - 1 targets one valve, and Num at or beyond Valve.Count is
            // ignored without error.
            if (Valve.Count <= 0)            
                return;            
            if (Num < 0)
            {
                YKS_GroupDoConfig groupDoConfig;
                for (int i = 0; i < Valve.Count; i++)
                {
                    // Each Valve entry is either a YK_Y digital output addressed by its ActualAddr
                    // CH as byte and No as bit, or a boxed uint PWM controller index; entries of
                    // any other type are skipped.
                    if (Valve[i] is YK_Y _Y)
                    {
                        // Value becomes the on/off state through Convert.ToBoolean, so any nonzero
                        // value, 0.5 or -1 alike, switches the output on, and only 0 switches it
                        // off.
                        groupDoConfig = new YKS_GroupDoConfig
                        {
                            cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_COMPARE_NONE,  //   输入进行比较的方式，无比较
                            out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED,        //   单次输出时间保证模式
                            byte_index = (uint)_Y.ActualAddr.CH,  //   端口的下标
                            bit_offset = (uint)_Y.ActualAddr.No,  //   端口的位下标
                            value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value)),  //   must 指定动作值，0，1
                            span = 0,                             //   单次输出的缓冲区向量的长度，即动作持续的轴线段数
                            mark = mark,              //   must 用于标记本指令,与 mark 相等的运动队列的下一个参数会触发该指令；如设置为0，则下一个指令立刻执行
                            cmp_src = CmpType,       // must 设置触发轴坐标	
                            time_dist_rate = 0,
                            number = 0,
                            time_dist_on = 0,
                            time_dist_off = 0,
                            alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                        };
                        GroupDigitalOutput(groupDoConfig);
                    }
                    else if (Valve[i] is uint)
                    {
                        uint num = (uint)Valve[i];
                        // The same Value also sets the PWM frequency as Value * 10: Value 2 gives
                        // freq_value 20 with state on, while Value 0 gives frequency 0 and state
                        // off.
                        YKS_GroupPwmConfig groupPwmConfig = new YKS_GroupPwmConfig()
                        {
                            cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_COMPARE_NONE, //   输入进行比较的方式，无比较    
                            index = num,	                                          // must 复用的和 index 的IO相绑定的 PWM 控制器下标，注意，从0开始,对应DC的IO
                            value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value)),	// must 置位和复位状态地址单元状态值
                            span = 0,                                                 // must 输入进行比较的值
                            mark = mark,                                              // must 与 mark 相等的轨迹的下一个参数会触发该指令
                            time_dist_rate = 0,                                       // must 进入提前触发距离比例
                            freq_value = Value * 10,                                  // must 脉冲频率值
                            freq_scale = 0,
                            pwm_mode = PwmType
                        };
                        // GroupPwmOutput fills in card index, filter time, compare source and duty
                        // before sending, so those fields are left unset here.
                        GroupPwmOutput(groupPwmConfig);
                    }
                }
            }
            else if (Num < Valve.Count)
            {
                // Single-valve branch: the same two configurations as the loop above, applied to
                // Valve[Num] only.
                if (Valve[Num] is YK_Y _Y)
                {
                    YKS_GroupDoConfig groupDoConfig1 = new YKS_GroupDoConfig
                    {
                        cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_COMPARE_NONE,
                        out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED,      
                        byte_index = (uint)_Y.ActualAddr.CH, 
                        bit_offset = (uint)_Y.ActualAddr.No,  
                        value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value)),  
                        span = 0,                             
                        mark = mark,              
                        cmp_src = CmpType,       
                        time_dist_rate = 0,
                        number = 0,
                        time_dist_on = 0,
                        time_dist_off = 0,
                        alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                    };
                    GroupDigitalOutput(groupDoConfig1);
                }
                else if (Valve[Num] is uint)
                {
                    uint num2 = (uint)Valve[Num];
                    YKS_GroupPwmConfig groupPwmConfig1 = new YKS_GroupPwmConfig()
                    {
                        cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_COMPARE_NONE,
                        index = num2,	                                          
                        value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value)),	 
                        span = 0,                                                 
                        mark = mark,                                              
                        time_dist_rate = 0,                                       
                        freq_value = Value * 10,                                  
                        freq_scale = 0,
                        pwm_mode = PwmType
                    };
                    GroupPwmOutput(groupPwmConfig1);
                }
            }
        }
        /// <summary>
        /// 输出阀 （Num阀号，起始编号为0，小于0时作用于全部阀）
        /// </summary>
        public void Output_Valve(DJ_Actuate Actuate, uint mark)
        {
            // Same valve selection as the overload above, but span, trigger rate and compare mode
            // come from Actuate. Actuate.Value sets the state as nonzero-is-on and, for PWM
            // valves, the frequency as Value * 10. A negative Actuate.Num fans out, and one at or
            // beyond Valve.Count queues nothing.
            if (Valve.Count <= 0)           
                return;            
            if (Actuate.Num < 0)
            {
                for (int i = 0; i < Valve.Count; i++)
                {
                    if (Valve[i] is YK_Y _Y)
                    {
                        // cmp_mode and out_mode are left out of this initializer because every
                        // branch of the switch below sets both.
                        YKS_GroupDoConfig ActuateConfig = new YKS_GroupDoConfig
                        {
                            byte_index = (uint)_Y.ActualAddr.CH,
                            bit_offset = (uint)_Y.ActualAddr.No,
                            value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),
                            span = Actuate.LineCount,
                            mark = mark,
                            cmp_src = CmpType,
                            time_dist_rate = Actuate.TimeDistRate,
                            alter_unit = YKE_BOOL.YKE_BOOL_FALSE
                        };
                        // DIST_CLONED1 becomes a time-compared on/off train of Count pulses using
                        // OnDistance and OffDistance. TIME1 becomes one time-compared output
                        // lasting OnDistance, and TIME_STRICT one distance-compared output of
                        // OnDistance. Every other mode, DIST_PRE_POST included, is passed through
                        // as a clipped output.
                        switch (Actuate.Mode)  //模式替换
                        {
                            case GROUP_COMPARE_MODE.YKE_GROUP_DIST_CLONED1:
                                ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_TIME;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ON_OFF;
                                ActuateConfig.number = Actuate.Count;
                                ActuateConfig.time_dist_on = Actuate.OnDistance;
                                ActuateConfig.time_dist_off = Actuate.OffDistance;
                                break;
                            case GROUP_COMPARE_MODE.YKE_GROUP_TIME1:
                                ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_TIME;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ONCE;
                                ActuateConfig.single_time_dist = Actuate.OnDistance;
                                // Pulse count and on/off times are zeroed in every single-shot or
                                // clipped case, so only the ON_OFF train carries them.
                                ActuateConfig.number = 0;
                                ActuateConfig.time_dist_on = 0;
                                ActuateConfig.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKE_GROUP_TIME_STRICT:
                                ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_DIST;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ONCE;
                                ActuateConfig.single_time_dist = Actuate.OnDistance;
                                ActuateConfig.number = 0;
                                ActuateConfig.time_dist_on = 0;
                                ActuateConfig.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKE_GROUP_DIST_PRE_POST:
                                // Only in DIST_PRE_POST is the rate divided by 100, so 100 becomes
                                // 1; every other mode sends Actuate.TimeDistRate unchanged.
                                ActuateConfig.time_dist_rate = Actuate.TimeDistRate / 100;
                                ActuateConfig.cmp_mode = Actuate.Mode;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED;
                                ActuateConfig.number = 0;
                                ActuateConfig.time_dist_on = 0;
                                ActuateConfig.time_dist_off = 0;
                                break;
                            default:
                                ActuateConfig.cmp_mode = Actuate.Mode;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED;
                                ActuateConfig.number = 0;
                                ActuateConfig.time_dist_on = 0;
                                ActuateConfig.time_dist_off = 0;
                                break;
                        }
                        GroupDigitalOutput(ActuateConfig);
                    }
                    else if (Valve[i] is uint)
                    {
                        uint num = (uint)Valve[i];
                        // PWM valves take Actuate.Mode directly as cmp_mode without the remapping
                        // used for digital valves. Count, OnDistance and OffDistance play no part
                        // for them.
                        YKS_GroupPwmConfig ActuateConfig = new YKS_GroupPwmConfig
                        {
                            cmp_mode = Actuate.Mode,
                            index = num,            
                            value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),            
                            span = Actuate.LineCount,       
                            mark = mark,     
                            time_dist_rate = Actuate.TimeDistRate,            
                            freq_value = Actuate.Value * 10,
                            freq_scale = 0,
                            pwm_mode = PwmType
                        };
                        GroupPwmOutput(ActuateConfig);
                    }
                }
            }
            else if (Actuate.Num < Valve.Count)
            {
                // Single-valve branch with the same mapping as the loop, applied to
                // Valve[Actuate.Num] only.
                if (Valve[Actuate.Num] is YK_Y _Y1)
                {
                    YKS_GroupDoConfig ActuateConfig = new YKS_GroupDoConfig
                    {
                        byte_index = (uint)_Y1.ActualAddr.CH,
                        bit_offset = (uint)_Y1.ActualAddr.No,
                        value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),
                        span = Actuate.LineCount,
                        mark = mark,
                        cmp_src = CmpType,
                        time_dist_rate = Actuate.TimeDistRate,
                        alter_unit = YKE_BOOL.YKE_BOOL_FALSE
                    };
                    switch (Actuate.Mode)  
                    {
                        case GROUP_COMPARE_MODE.YKE_GROUP_DIST_CLONED1:
                            ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_TIME;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ON_OFF;
                            ActuateConfig.number = Actuate.Count;
                            ActuateConfig.time_dist_on = Actuate.OnDistance;
                            ActuateConfig.time_dist_off = Actuate.OffDistance;
                            break;
                        case GROUP_COMPARE_MODE.YKE_GROUP_TIME1:
                            ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_TIME;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ONCE;
                            ActuateConfig.single_time_dist = Actuate.OnDistance;
                            ActuateConfig.number = 0;
                            ActuateConfig.time_dist_on = 0;
                            ActuateConfig.time_dist_off = 0;
                            break;
                        case GROUP_COMPARE_MODE.YKE_GROUP_TIME_STRICT:
                            ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_DIST;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ONCE;
                            ActuateConfig.single_time_dist = Actuate.OnDistance;
                            ActuateConfig.number = 0;
                            ActuateConfig.time_dist_on = 0;
                            ActuateConfig.time_dist_off = 0;
                            break;
                        case GROUP_COMPARE_MODE.YKE_GROUP_DIST_PRE_POST:
                            ActuateConfig.time_dist_rate = Actuate.TimeDistRate / 100;
                            ActuateConfig.cmp_mode = Actuate.Mode;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED;
                            ActuateConfig.number = 0;
                            ActuateConfig.time_dist_on = 0;
                            ActuateConfig.time_dist_off = 0;
                            break;
                        default:
                            ActuateConfig.cmp_mode = Actuate.Mode;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED;
                            ActuateConfig.number = 0;
                            ActuateConfig.time_dist_on = 0;
                            ActuateConfig.time_dist_off = 0;
                            break;
                    }
                    GroupDigitalOutput(ActuateConfig);
                }
                else if (Valve[Actuate.Num] is uint)
                {
                    uint num2 = (uint)Valve[Actuate.Num];
                    YKS_GroupPwmConfig ActuateConfig1 = new YKS_GroupPwmConfig
                    {
                        cmp_mode = Actuate.Mode,
                        index = num2,           
                        value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),            
                        span = Actuate.LineCount,       
                        mark = mark,     
                        time_dist_rate = Actuate.TimeDistRate,            
                        freq_value = Actuate.Value * 10,
                        freq_scale = 0,
                        pwm_mode = PwmType
                    };
                    GroupPwmOutput(ActuateConfig1);
                }
            }
        }
        /// <summary>
        /// 外部板卡
        /// </summary>
        public void Output_Out(DJ_Out Out, uint mark)
        {
            // Drives the YK_Y outputs in YOut with the same Num selection and mode mapping as the
            // DJ_Actuate valve overload, but only as digital outputs, with no PWM case. An empty
            // YOut or a Num at or beyond YOut.Count queues nothing.
            if (YOut.Count <= 0) return;            
            if (Out.Num < 0)
            {
                for (int i = 0; i < YOut.Count; i++)
                {
                    YK_Y _Y = YOut[i];
                    // The is test is false for a null entry, so null slots in YOut are skipped
                    // instead of throwing.
                    if (_Y is YK_Y)
                    {
                        // Out.State goes through Convert.ToUInt32 straight into value, without the
                        // ToBoolean step the valve methods use, so its numeric value is cast to
                        // YKE_BOOL as it is.
                        YKS_GroupDoConfig ActuateConfig = new YKS_GroupDoConfig
                        {
                            byte_index = (uint)_Y.ActualAddr.CH,
                            bit_offset = (uint)_Y.ActualAddr.No,
                            value = (YKE_BOOL)Convert.ToUInt32(Out.State),
                            span = Out.LineCount,
                            mark = mark,
                            cmp_src = CmpType,
                            time_dist_rate = Out.TimeDistRate,
                            alter_unit = YKE_BOOL.YKE_BOOL_FALSE
                        };
                        // Same mode mapping as Output_Valve: ON_OFF trains for DIST_CLONED1,
                        // single shots for TIME1 and TIME_STRICT, and clipped output otherwise.
                        switch (Out.Mode)
                        {
                            case GROUP_COMPARE_MODE.YKE_GROUP_DIST_CLONED1:
                                ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_TIME;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ON_OFF;
                                ActuateConfig.number = Out.Count;
                                ActuateConfig.time_dist_on = Out.OnDistance;
                                ActuateConfig.time_dist_off = Out.OffDistance;
                                break;
                            case GROUP_COMPARE_MODE.YKE_GROUP_TIME1:
                                ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_TIME;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ONCE;
                                ActuateConfig.single_time_dist = Out.OnDistance;
                                ActuateConfig.number = 0;
                                ActuateConfig.time_dist_on = 0;
                                ActuateConfig.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKE_GROUP_TIME_STRICT:
                                ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_DIST;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ONCE;
                                ActuateConfig.single_time_dist = Out.OnDistance;
                                ActuateConfig.number = 0;
                                ActuateConfig.time_dist_on = 0;
                                ActuateConfig.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKE_GROUP_DIST_PRE_POST:
                                // As for valves, only DIST_PRE_POST divides TimeDistRate by 100.
                                ActuateConfig.time_dist_rate = Out.TimeDistRate / 100;
                                ActuateConfig.cmp_mode = Out.Mode;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED;
                                ActuateConfig.number = 0;
                                ActuateConfig.time_dist_on = 0;
                                ActuateConfig.time_dist_off = 0;
                                break;
                            default:
                                ActuateConfig.cmp_mode = Out.Mode;
                                ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED;
                                ActuateConfig.number = 0;
                                ActuateConfig.time_dist_on = 0;
                                ActuateConfig.time_dist_off = 0;
                                break;
                        }
                        GroupDigitalOutput(ActuateConfig);
                    }
                }
            }
            else if (Out.Num < YOut.Count)
            {
                // Single-output branch for YOut[Out.Num], with the identical mapping below.
                YK_Y _Y = YOut[Out.Num];
                if (_Y is YK_Y)
                {
                    YKS_GroupDoConfig ActuateConfig = new YKS_GroupDoConfig
                    {
                        byte_index = (uint)_Y.ActualAddr.CH,
                        bit_offset = (uint)_Y.ActualAddr.No,
                        value = (YKE_BOOL)Convert.ToUInt32(Out.State),
                        span = Out.LineCount,
                        mark = mark,
                        cmp_src = CmpType,
                        time_dist_rate = Out.TimeDistRate,
                        alter_unit = YKE_BOOL.YKE_BOOL_FALSE
                    };
                    switch (Out.Mode)
                    {
                        case GROUP_COMPARE_MODE.YKE_GROUP_DIST_CLONED1:
                            ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_TIME;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ON_OFF;
                            ActuateConfig.number = Out.Count;
                            ActuateConfig.time_dist_on = Out.OnDistance;
                            ActuateConfig.time_dist_off = Out.OffDistance;
                            break;
                        case GROUP_COMPARE_MODE.YKE_GROUP_TIME1:
                            ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_TIME;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ONCE;
                            ActuateConfig.single_time_dist = Out.OnDistance;
                            ActuateConfig.number = 0;
                            ActuateConfig.time_dist_on = 0;
                            ActuateConfig.time_dist_off = 0;
                            break;
                        case GROUP_COMPARE_MODE.YKE_GROUP_TIME_STRICT:
                            ActuateConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_DIST;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_ONCE;
                            ActuateConfig.single_time_dist = Out.OnDistance;
                            ActuateConfig.number = 0;
                            ActuateConfig.time_dist_on = 0;
                            ActuateConfig.time_dist_off = 0;
                            break;
                        case GROUP_COMPARE_MODE.YKE_GROUP_DIST_PRE_POST:
                            ActuateConfig.time_dist_rate = Out.TimeDistRate / 100;
                            ActuateConfig.cmp_mode = Out.Mode;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED;
                            ActuateConfig.number = 0;
                            ActuateConfig.time_dist_on = 0;
                            ActuateConfig.time_dist_off = 0;
                            break;
                        default:
                            ActuateConfig.cmp_mode = Out.Mode;
                            ActuateConfig.out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_CLIPPED;
                            ActuateConfig.number = 0;
                            ActuateConfig.time_dist_on = 0;
                            ActuateConfig.time_dist_off = 0;
                            break;
                    }
                    GroupDigitalOutput(ActuateConfig);
                }
            }
        }     
        /// <summary>
        /// 执行参数配置、使能
        /// </summary>
        public void Execute()
        {
            // Starts the queued group in Axle2 and Axle3 only; other modes return without touching
            // the card.
            switch (Mode)
            {
                case TableMode.Axle2:
                case TableMode.Axle3:
                    // When Barrier is set, this thread blocks in SignalAndWait until all its
                    // participants arrive, so every participating thread passes this point
                    // together.
                    if (Barrier != null)
                    {
                        Barrier.SignalAndWait();
                    }
                    // Polls every 1 ms while the axes are busy and the group's Busy flag is set.
                    // The loop ends as soon as either the axes go idle or Busy clears.
                    while (!IsAxesIdle() && YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
                    {
                        Thread.Sleep(1);
                    }
                    // A further 5 ms pause comes before the status read that decides the start.
                    Thread.Sleep(5);
                    GetState();
                    YKE_RESULT_CODE StatusStartGroup;
                    // Starts only when buffer_idel is below 4096, the value Path_Param passes to
                    // InitGroup, and Busy is still set. Otherwise no start command is sent and no
                    // error is raised.
                    if (GroupStatus.buffer_idel < 4096 && YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
                    {
                        StatusStartGroup = ProCon.YKM_StartGroup(0, GroupIndex);
                        PLC.Data.PLC.ErrProcess(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50240), StatusStartGroup);
                    }
                    break;
            }
        }



        /// <summary>
        /// 参数回读，配置完成参数
        /// </summary>

        public void Path_Param()
        {
            // Reinitialises the controller group at GroupIndex with false and 4096; Execute
            // compares buffer_idel against this same 4096.
            YK_Controler.Groups[(int)GroupIndex].InitGroup(false, 4096);
        }

        public bool CheckBufferOK()
        {
            // Returns true either when the group reports done or when it carries any warning, so a
            // caller waiting for true stops on both. A warning also sets ALM_Code to
            // DJ_ALM.AddMachine and appends a timestamped line naming warn_id to a per-group log
            // file under AppDataPath.
            GetState();
            if (GroupStatus.warn_id != YKE_MC_ERROR.YKE_MC_OK)
            {
                ALM_Code = DJ_ALM.AddMachine;
                // The file name includes GroupIndex, so each group logs to its own file.
                // File.AppendAllText creates the file if absent and appends otherwise, but throws
                // if the folder does not exist.
                string path = PLC.Control.Main.Base.AppDataPath + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25598) + GroupIndex.ToString() + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(28236);
                // DateTime.Now.ToString() uses the current culture's format, so the timestamp
                // layout depends on machine settings.
                string str = DateTime.Now.ToString();
                string value = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(28260);
                YKS_GroupStatusBase groupStatus = GroupStatus;
                File.AppendAllText(path, str + value + groupStatus.warn_id.ToString() + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(28270));
                return true;
            }
            // Convert.ToBoolean maps a done of 0 to false and any other value to true.
            return Convert.ToBoolean(GroupStatus.done);
        }

        private bool IsAxesIdle()
        {
            // Idle means none of the axes used by Mode is busy; other modes always count as idle,
            // which lets Execute's wait loop end at once.
            switch (Mode)
            {
                case TableMode.Axle2:
                    return (!AxisX.Busy && !AxisY.Busy);
                case TableMode.Axle3:
                    return (!AxisX.Busy && !AxisY.Busy && !AxisZ.Busy);
                default:
                    return true;
            }
        }
        public void GetState()
        {
            YKE_RESULT_CODE StatusReadGroupStatus;
            // Reads the group status from card 0 through an out parameter into
            // YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus. In other modes nothing is
            // read, and the previous contents stay.
            switch (Mode)
            {
                case TableMode.Axle2:
                case TableMode.Axle3:
                    StatusReadGroupStatus = ProCon.YKM_ReadGroupStatusBase(0, GroupIndex, out YK_Controler.DisBase.Bit_Base[(int)GroupIndex].GroupStatus);
                    PLC.Data.PLC.ErrProcess(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54892), StatusReadGroupStatus);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取当前缓冲区空闲数
        /// </summary>
        /// <returns></returns>

        public uint GetFreeBuffer()
        {
            // Refreshes status first; outside Axle2 and Axle3 the refresh is skipped, and the
            // count returned is whatever was last stored.
            GetState();
            return GroupStatus.buffer_idel;
        }
        /// <summary>
        /// 获取当前标Mark码 （正在执行）
        /// </summary>
        /// <returns></returns>

        public uint GetCurMark()
        {
            // Same refresh-then-read pattern as GetFreeBuffer, returning running_mark instead of
            // the idle count.
            GetState();
            return GroupStatus.running_mark;
        }        
        private void GroupDigitalOutput(YKS_GroupDoConfig ZT)
        {
            YKE_RESULT_CODE StatusGroupDigitalOutput;
            // Sends the digital output command for the group to card 0 in Axle2 and Axle3; in
            // other modes the config is dropped without error.
            switch (Mode)
            {
                case TableMode.Axle2:
                case TableMode.Axle3:
                    StatusGroupDigitalOutput = ProCon.YKM_GroupDigitalOutput(0, GroupIndex, ZT);
                    PLC.Data.PLC.ErrProcess(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54942), StatusGroupDigitalOutput);
                    break;
                default:
                    break;
            }
        }
        private void GroupPwmOutput(YKS_GroupPwmConfig ZT)
        {
            // These four fields are overwritten for every PWM command, replacing whatever a caller
            // set: card 0, no filter time, the shared CmpType compare source and a fixed 0.5 duty,
            // half the period on.
            ZT.card_index = 0;
            ZT.filter_tim = 0;
            ZT.cmp_src = CmpType;
            ZT.duty_value = 0.5;
            YKE_RESULT_CODE Status;
            // Like GroupDigitalOutput, only Axle2 and Axle3 send; other modes ignore the command
            // and ErrProcess is not called.
            switch (Mode)
            {
                case TableMode.Axle2:
                case TableMode.Axle3:
                    Status = ProCon.YKM_GroupPwmOutput(0, GroupIndex, ZT);
                    PLC.Data.PLC.ErrProcess(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(54990), Status);
                    break;
                default:
                    break;
            }
        }
    }
}
