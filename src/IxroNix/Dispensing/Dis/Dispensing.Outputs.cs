/*
 * Turns a valve or relay command into group output configurations for the motion controller and
 * waits for a group to finish running. Output_Valve and Output_Out read the target index, the
 * compare mode and the timing fields from the command. For each addressed channel they fill a
 * YKS_GroupDoConfig, or for a PWM valve a YKS_GroupPwmConfig, and hand it to SetGroupDoConfig or
 * SetGroupPwmConfig, tagged with the caller's mark. Execute optionally meets other threads at the
 * shared Barrier, then polls IsOffline and Busy every millisecond. Afterwards it reads GroupStatus
 * through GetState and restarts the group with YKM_StartGroup if the group is still busy and
 * buffer_idel is below 4096.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using IxroNix.YKM;
using static IxroNix.YKM.Group;
using YKCat2;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        //	输出气阀和点胶阀
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Output_Valve(DJ_Actuate Actuate, uint mark)
        {
            // With no valves configured the call does nothing, so no config is sent and no index
            // is checked.
            if (base.Valve.Count <= 0) return;
            // A negative Num addresses every valve, and a Num from 0 to Count-1 addresses one
            // valve. A Num of Count or more falls through both branches and returns without
            // sending anything or raising an error.
            if (Actuate.Num < 0)
            {
                // Valves are visited in list order and each matching entry gets its own config
                // call. With three valves, for example, up to three configs are sent, all carrying
                // the same mark.
                for (int i = 0; i < base.Valve.Count; i++)
                {
                    // Each entry is tried as YK_YEncoder, then as YK_Y, then as YK_Pwm, and the
                    // first type that matches decides the path. An entry that matches none of the
                    // three is skipped silently.
                    YK_YEncoder qe = base.Valve[i] as YK_YEncoder;
                    if (null != qe)
                    {
                        // These fields are the same for every mode. The output bit is addressed by
                        // ActualAddr.CH as byte and ActualAddr.No as bit. Value goes through
                        // ToBoolean and then ToUInt32, so 0 gives 0 and any nonzero value such as
                        // 5 gives 1. cmp_src comes from the CmpType property that all calls share.
                        YKS_GroupDoConfig web = new YKS_GroupDoConfig
                        {
                            follow_vel = YKE_BOOL.YKE_BOOL_TRUE,
                            byte_index = base.Valve[i].ActualAddr.CH,
                            bit_offset = base.Valve[i].ActualAddr.No,
                            value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),
                            span = Actuate.LineCount,
                            mark = mark,
                            cmp_src = CmpType,
                            time_dist_rate = Actuate.TimeDistRate,
                            alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                        };
                        // The command's compare mode is mapped to a hardware compare mode and a DO
                        // output mode. Every case except TIME_DIST_EX writes zero into number,
                        // time_dist_on and time_dist_off. alter_unit keeps the FALSE from the
                        // initializer unless the TIME_DIST_EX case changes it.
                        switch (Actuate.Mode)
                        {
                            // An alternating output is driven by position compare. It repeats
                            // Count on/off cycles using the command's On and Off values.
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_TIME_DIST_EX:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_ALTER;
                                web.number = Actuate.Count;
                                web.time_dist_on = Actuate.On;
                                web.time_dist_off = Actuate.Off;
                                // AlternateType 0 selects TRUE and any other value selects FALSE.
                                // So 0 gives TRUE, while 1 or 2 both give FALSE.
                                web.alter_unit = Actuate.AlternateType == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                                break;
                            // A single output is triggered by position compare. Its length is On,
                            // and single_unit is TRUE.
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_DELAY_EX:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                web.single_time_dist = Actuate.On;
                                web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间延时
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            // ROW is the only mode passed to the hardware as ROW. It also gives a
                            // single output of length On with single_unit TRUE.
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间单位
                                web.single_time_dist = Actuate.On;//时间
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            // This overwrites the time_dist_rate set in the initializer with a
                            // value 100 times smaller. A stored 150 becomes 1.5, or 1 if integer
                            // division applies.
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION_INFLATION:
                                web.time_dist_rate = Actuate.TimeDistRate / 100;//膨胀系数
                                // A direct cast keeps the numeric value of GROUP_COMPARE_MODE. It
                                // only works where the two enums share that value for this mode.
                                web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            // Every mode not listed above is cast through unchanged and uses LEVEL
                            // output, with no count or on/off times.
                            default:
                                web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                        }
                        // The config is sent once for this valve, before the loop moves on to the
                        // next index.
                        SetGroupDoConfig(web);
                    }
                    else
                    {
                        // For a plain YK_Y valve the config and the mode mapping match the encoder
                        // branch field for field. A change to the mapping must be made in all four
                        // copies in this method to keep them in step.
                        YK_Y qe1 = base.Valve[i] as YK_Y;
                        if (null != qe1)
                        {
                            YKS_GroupDoConfig web = new YKS_GroupDoConfig
                            {
                                follow_vel = YKE_BOOL.YKE_BOOL_TRUE,
                                byte_index = base.Valve[i].ActualAddr.CH,
                                bit_offset = base.Valve[i].ActualAddr.No,
                                value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),
                                span = Actuate.LineCount,
                                mark = mark,
                                cmp_src = CmpType,
                                time_dist_rate = Actuate.TimeDistRate,
                                alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                            };
                            switch (Actuate.Mode)
                            {
                                case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_TIME_DIST_EX:
                                    web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_ALTER;
                                    web.number = Actuate.Count;
                                    web.time_dist_on = Actuate.On;
                                    web.time_dist_off = Actuate.Off;
                                    web.alter_unit = Actuate.AlternateType == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                                    break;
                                case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_DELAY_EX:
                                    web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                    web.single_time_dist = Actuate.On;
                                    web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间延时
                                    web.number = 0;
                                    web.time_dist_on = 0;
                                    web.time_dist_off = 0;
                                    break;
                                case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW:
                                    web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                    web.single_time_dist = Actuate.On;
                                    web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间单位
                                    web.number = 0;
                                    web.time_dist_on = 0;
                                    web.time_dist_off = 0;
                                    break;
                                case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION_INFLATION:
                                    web.time_dist_rate = Actuate.TimeDistRate / 100;//膨胀系数
                                    web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                    web.number = 0;
                                    web.time_dist_on = 0;
                                    web.time_dist_off = 0;
                                    break;
                                default:
                                    web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                    web.number = 0;
                                    web.time_dist_on = 0;
                                    web.time_dist_off = 0;
                                    break;
                            }
                            SetGroupDoConfig(web);
                        }
                        else
                        {
                            // A PWM valve is addressed by CardNum and Channel rather than by byte
                            // and bit. Here the mode is cast directly for every mode, including
                            // TIME_DIST_EX, DELAY_EX and ROW, which the DO paths remap.
                            YK_Pwm pwm = base.Valve[i] as YK_Pwm;
                            if (null != pwm)
                            {
                                // Actuate.Value sets both the on/off value and the frequency. A
                                // Value of 5 gives value 1 and freq_value 50, while a Value of 0
                                // gives value 0 and freq_value 0. freq_scale is fixed at 0 and
                                // pwm_mode comes from the shared PwmType property.
                                YKS_GroupPwmConfig fasf = new YKS_GroupPwmConfig
                                {
                                    cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode,
                                    card_index = pwm.CardNum,
                                    index = pwm.Channel,
                                    value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),
                                    span = Actuate.LineCount,
                                    mark = mark,
                                    time_dist_rate = Actuate.TimeDistRate,
                                    freq_value = Actuate.Value * 10,
                                    freq_scale = 0,
                                    pwm_mode = PwmType
                                };
                                // Each PWM valve gets its own config call. The call has no cmp_src
                                // or follow_vel field, because the PWM config type is filled
                                // without them.
                                SetGroupPwmConfig(fasf);
                            }
                        }
                    }
                }
            }
            else if (Actuate.Num < base.Valve.Count)
            {
                // The guards above keep num between 0 and Count-1, so the indexer cannot go out of
                // range here.
                int num = Actuate.Num;
                // The same type order applies to the single valve: encoder first, then plain YK_Y,
                // then PWM.
                YK_YEncoder qe2 = base.Valve[num] as YK_YEncoder;
                if (null != qe2)
                {
                    // The address is read from qe2, which is the same object as Valve[num]. The
                    // remaining fields follow the loop version.
                    YKS_GroupDoConfig web = new YKS_GroupDoConfig
                    {
                        follow_vel = YKE_BOOL.YKE_BOOL_TRUE,
                        byte_index = qe2.ActualAddr.CH,
                        bit_offset = qe2.ActualAddr.No,
                        value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),
                        span = Actuate.LineCount,
                        mark = mark,
                        cmp_src = CmpType,
                        time_dist_rate = Actuate.TimeDistRate,
                        alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                    };
                    // This mapping must stay identical to the one in the all-valves loop, so that
                    // a single valve and the all-valves case behave the same.
                    switch (Actuate.Mode)

                    {
                        case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_TIME_DIST_EX:
                            web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_ALTER;
                            web.number = Actuate.Count;
                            web.time_dist_on = Actuate.On;
                            web.time_dist_off = Actuate.Off;
                            web.alter_unit = Actuate.AlternateType == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                            break;
                        case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_DELAY_EX:
                            web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                            web.single_time_dist = Actuate.On;
                            web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间延时
                            web.number = 0;
                            web.time_dist_on = 0;
                            web.time_dist_off = 0;
                            break;
                        case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW:
                            web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                            web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间单位
                            web.single_time_dist = Actuate.On;//时间
                            web.number = 0;
                            web.time_dist_on = 0;
                            web.time_dist_off = 0;
                            break;
                        case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION_INFLATION:
                            web.time_dist_rate = Actuate.TimeDistRate / 100;//膨胀系数
                            web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                            web.number = 0;
                            web.time_dist_on = 0;
                            web.time_dist_off = 0;
                            break;
                        default:
                            web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                            web.number = 0;
                            web.time_dist_on = 0;
                            web.time_dist_off = 0;
                            break;
                    }
                    // One config is sent for the selected valve only, and the other valves are
                    // left as they are.
                    SetGroupDoConfig(web);
                }
                else
                {
                    // The plain-output valve branch for a single index. It mirrors the loop
                    // version.
                    YK_Y qe3 = base.Valve[num] as YK_Y;
                    if (null != qe3)
                    {
                        YKS_GroupDoConfig web = new YKS_GroupDoConfig
                        {
                            follow_vel = YKE_BOOL.YKE_BOOL_TRUE,
                            byte_index = qe3.ActualAddr.CH,
                            bit_offset = qe3.ActualAddr.No,
                            value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),
                            span = Actuate.LineCount,
                            mark = mark,
                            cmp_src = CmpType,
                            time_dist_rate = Actuate.TimeDistRate,
                            alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                        };
                        // Same mode mapping as above. For example, DELAY_EX becomes POSITION
                        // compare with SINGLE output of length On.
                        switch (Actuate.Mode)
                        {
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_TIME_DIST_EX:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_ALTER;
                                web.number = Actuate.Count;
                                web.time_dist_on = Actuate.On;
                                web.time_dist_off = Actuate.Off;
                                web.alter_unit = Actuate.AlternateType == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_DELAY_EX:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                web.single_time_dist = Actuate.On;
                                web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间延时
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                web.single_time_dist = Actuate.On;
                                web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间单位
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION_INFLATION:
                                web.time_dist_rate = Actuate.TimeDistRate / 100;//膨胀系数
                                web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            default:
                                web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                        }
                        // One DO config is sent for this valve.
                        SetGroupDoConfig(web);
                    }
                    else
                    {
                        // A single PWM valve is configured the same way as in the loop. It reads
                        // card and channel, sets the frequency to Value * 10 and casts the mode
                        // directly.
                        YK_Pwm pwm = base.Valve[num] as YK_Pwm;
                        if (null != pwm)
                        {
                            YKS_GroupPwmConfig fasf = new YKS_GroupPwmConfig
                            {
                                cmp_mode = (YKE_GROUP_COMPARE_MODE)Actuate.Mode,
                                card_index = pwm.CardNum,
                                index = pwm.Channel,
                                value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Actuate.Value)),
                                span = Actuate.LineCount,
                                mark = mark,
                                time_dist_rate = Actuate.TimeDistRate,
                                freq_value = Actuate.Value * 10,
                                freq_scale = 0,
                                pwm_mode = PwmType
                            };
                            // One PWM config is sent for this valve.
                            SetGroupPwmConfig(fasf);
                        }
                    }
                }
            }
        }

        //	输出输出板所有继电器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Output_Out(DJ_Out Out, uint mark)
        {
            // With no relay outputs configured the call does nothing.
            if (base.YOut.Count <= 0) return;
            // As with valves, a negative Num addresses every output and an in-range Num addresses
            // one. A Num of Count or more sends nothing.
            if (Out.Num < 0)
            {
                // Outputs are visited in list order and each one gets its own config call.
                for (int i = 0; i < base.YOut.Count; i++)
                {
                    // Encoder-backed outputs are checked first. Any other entry is handled as a
                    // plain YK_Y.
                    YK_YEncoder qe = base.YOut[i] as YK_YEncoder;
                    if (null != qe)
                    {
                        // Unlike the valve path, Out.State is converted straight to an unsigned
                        // number with no ToBoolean step, and that number goes into value as it is.
                        YKS_GroupDoConfig web = new YKS_GroupDoConfig
                        {
                            follow_vel = YKE_BOOL.YKE_BOOL_TRUE,
                            byte_index = qe.ActualAddr.CH,
                            bit_offset = qe.ActualAddr.No,
                            value = (YKE_BOOL)Convert.ToUInt32(Out.State),
                            span = Out.LineCount,
                            mark = mark,
                            cmp_src = CmpType,
                            time_dist_rate = Out.TimeDistRate,
                            alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                        };
                        // The mapping matches Output_Valve, but reads Count, On, Off,
                        // AlternateType and TimeDistRate from the output command.
                        switch (Out.Mode)
                        {
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_TIME_DIST_EX:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_ALTER;
                                web.number = Out.Count;
                                web.time_dist_on = Out.On;
                                web.time_dist_off = Out.Off;
                                web.alter_unit = Out.AlternateType == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_DELAY_EX:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                web.single_time_dist = Out.On;
                                web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间延时
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                web.single_time_dist = Out.On;
                                web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间单位
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION_INFLATION:
                                // As in the valve path, the rate is scaled down by 100 for
                                // position inflation. For example, 200 becomes 2.
                                web.time_dist_rate = Out.TimeDistRate / 100;//膨胀系数
                                web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Out.Mode;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            default:
                                web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Out.Mode;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                        }
                        // One config is sent for this encoder output.
                        SetGroupDoConfig(web);
                    }
                    else
                    {
                        // The element is assigned without an as cast, so every non-null entry that
                        // is not an encoder takes the plain DO path. Only a null entry is skipped,
                        // and this method has no PWM path.
                        YK_Y qe1 = base.YOut[i];
                        if (null != qe1)
                        {
                            // Same shared fields as the encoder branch, addressed through qe1's
                            // ActualAddr.
                            YKS_GroupDoConfig web = new YKS_GroupDoConfig
                            {
                                follow_vel = YKE_BOOL.YKE_BOOL_TRUE,
                                byte_index = qe1.ActualAddr.CH,
                                bit_offset = qe1.ActualAddr.No,
                                value = (YKE_BOOL)Convert.ToUInt32(Out.State),
                                span = Out.LineCount,
                                mark = mark,
                                cmp_src = CmpType,
                                time_dist_rate = Out.TimeDistRate,
                                alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                            };
                            switch (Out.Mode)
                            {
                                case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_TIME_DIST_EX:
                                    web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_ALTER;
                                    web.number = Out.Count;
                                    web.time_dist_on = Out.On;
                                    web.time_dist_off = Out.Off;
                                    web.alter_unit = Out.AlternateType == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                                    break;
                                case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_DELAY_EX:
                                    web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                    web.single_time_dist = Out.On;
                                    web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间延时
                                    web.number = 0;
                                    web.time_dist_on = 0;
                                    web.time_dist_off = 0;
                                    break;
                                case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW:
                                    web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                    web.single_time_dist = Out.On;
                                    web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间单位
                                    web.number = 0;
                                    web.time_dist_on = 0;
                                    web.time_dist_off = 0;
                                    break;
                                case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION_INFLATION:
                                    web.time_dist_rate = Out.TimeDistRate / 100;//膨胀系数
                                    web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Out.Mode;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                    web.number = 0;
                                    web.time_dist_on = 0;
                                    web.time_dist_off = 0;
                                    break;
                                default:
                                    web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Out.Mode;
                                    web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                    web.number = 0;
                                    web.time_dist_on = 0;
                                    web.time_dist_off = 0;
                                    break;
                            }
                            // One config is sent for this plain output.
                            SetGroupDoConfig(web);
                        }
                    }
                }
            }
            else if (Out.Num < base.YOut.Count)
            {
                // num is between 0 and Count-1 here, because of the guard on the else-if.
                int num = Out.Num;
                // Handles the single addressed output, encoder-backed first.
                YK_YEncoder qe = base.YOut[num] as YK_YEncoder;
                if (null != qe)
                {
                    YKS_GroupDoConfig web = new YKS_GroupDoConfig
                    {
                        follow_vel = YKE_BOOL.YKE_BOOL_TRUE,
                        byte_index = qe.ActualAddr.CH,
                        bit_offset = qe.ActualAddr.No,
                        value = (YKE_BOOL)Convert.ToUInt32(Out.State),
                        span = Out.LineCount,
                        mark = mark,
                        cmp_src = CmpType,
                        time_dist_rate = Out.TimeDistRate,
                        alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                    };
                    // This mapping must stay in step with the all-outputs loop above.
                    switch (Out.Mode)
                    {
                        case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_TIME_DIST_EX:
                            web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_ALTER;
                            web.number = Out.Count;
                            web.time_dist_on = Out.On;
                            web.time_dist_off = Out.Off;
                            web.alter_unit = Out.AlternateType == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                            break;
                        case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_DELAY_EX:
                            web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                            web.single_time_dist = Out.On;
                            web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间延时
                            web.number = 0;
                            web.time_dist_on = 0;
                            web.time_dist_off = 0;
                            break;
                        case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW:
                            web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                            web.single_time_dist = Out.On;
                            web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间单位
                            web.number = 0;
                            web.time_dist_on = 0;
                            web.time_dist_off = 0;
                            break;
                        case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION_INFLATION:
                            web.time_dist_rate = Out.TimeDistRate / 100;//膨胀系数
                            web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Out.Mode;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                            web.number = 0;
                            web.time_dist_on = 0;
                            web.time_dist_off = 0;
                            break;
                        default:
                            web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Out.Mode;
                            web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                            web.number = 0;
                            web.time_dist_on = 0;
                            web.time_dist_off = 0;
                            break;
                    }
                    // One config is sent for the selected encoder output.
                    SetGroupDoConfig(web);
                }
                else
                {
                    // A non-encoder entry is taken as YK_Y and gets the plain DO config if it is
                    // non-null.
                    YK_Y qe1 = base.YOut[num];
                    if (null != qe1)
                    {
                        YKS_GroupDoConfig web = new YKS_GroupDoConfig
                        {
                            follow_vel = YKE_BOOL.YKE_BOOL_TRUE,
                            byte_index = qe1.ActualAddr.CH,
                            bit_offset = qe1.ActualAddr.No,
                            value = (YKE_BOOL)Convert.ToUInt32(Out.State),
                            span = Out.LineCount,
                            mark = mark,
                            cmp_src = CmpType,
                            time_dist_rate = Out.TimeDistRate,
                            alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                        };
                        // For example, TIME_DIST_EX with Count 3 sends an ALTER output with number
                        // 3 and Out's On and Off times.
                        switch (Out.Mode)
                        {
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_TIME_DIST_EX:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_ALTER;
                                web.number = Out.Count;
                                web.time_dist_on = Out.On;
                                web.time_dist_off = Out.Off;
                                web.alter_unit = Out.AlternateType == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_DELAY_EX:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                web.single_time_dist = Out.On;
                                web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间延时
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW:
                                web.cmp_mode = YKE_GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_ROW;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_SINGLE;
                                web.single_time_dist = Out.On;
                                web.single_unit = YKE_BOOL.YKE_BOOL_TRUE;//  时间单位
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            case GROUP_COMPARE_MODE.YKCAT_GROUP_COMPARE_POSITION_INFLATION:
                                web.time_dist_rate = Out.TimeDistRate / 100;//膨胀系数
                                web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Out.Mode;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                            default:
                                web.cmp_mode = (YKE_GROUP_COMPARE_MODE)Out.Mode;
                                web.out_mode = YKE_GROUP_DO_MODE.YKCAT_GROUP_DO_LEVEL;
                                web.number = 0;
                                web.time_dist_on = 0;
                                web.time_dist_off = 0;
                                break;
                        }
                        // One config is sent for the selected plain output.
                        SetGroupDoConfig(web);
                    }
                }
            }
        }
        /// <summary>
        /// Blocks until the group is no longer Busy or the controller reports offline. It then
        /// checks the buffer state once and restarts the group if it is still busy with fewer than
        /// 4096 in buffer_idel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe void Execute()
        {
            // With no Barrier set, the thread skips synchronisation and goes straight to polling.
            if (null != Barrier)
            {

                // SignalAndWait blocks until every participant registered on the Barrier has
                // signalled. Only then does this thread start polling.
                Barrier.SignalAndWait();
                // The loop ends when the controller goes offline or Busy turns false. While the
                // controller is online and Busy stays true, the caller blocks indefinitely.
                while (!IsOffline())
                {
                    // Busy is checked after IsOffline on each pass, so going offline ends the wait
                    // even if Busy is still true.
                    if (!Busy) break;
                    // The 1 ms sleep keeps the poll from spinning the CPU.
                    Thread.Sleep(1);
                }
            }
            else
            {
                // This is the same poll as the barrier path, without the rendezvous first.
                while (!IsOffline())
                {
                    if (!Busy) break;
                    Thread.Sleep(1);
                }
            }
            // Waits a further 5 ms after the loop ends and then calls GetState before GroupStatus
            // is read.
            Thread.Sleep(5);
            GetState();
            // A restart happens only when both conditions hold. buffer_idel of 4000 with Busy true
            // restarts the group; 4096 or more, or Busy false, leaves it alone. An offline exit
            // with Busy still true can also reach the restart.
            if (base.GroupStatus.buffer_idel < 4096 && Busy)
            {
                // Passes 0 and this instance's GroupIndex to the controller and keeps the result
                // code for reporting.
                YKE_RESULT_CODE status = ProCon.YKM_StartGroup(0, GroupIndex);//重启
                // The result code is passed to ErrProcess with the message from entry 86372 of the
                // string table and the flag true.
                Data.PLC.ErrProcess(StringTable.Get(86372), status, true);
                // State is read again so that the fields read through GetState reflect the
                // restarted group.
                GetState();
            }
        }
    }
}
