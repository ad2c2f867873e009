/*
 * Reports the state of this dispensing group's motion buffer and drives the group's digital and
 * PWM outputs. Each query calls GetState first, so GroupStatus is refreshed before its fields are
 * read. CheckBufferOK also raises alarm M200 and appends a timestamped note to a per-group file
 * under GroupMessages when the group is warned or stopped. The two output setters pass their
 * config to ProCon for controller 0 and the current GroupIndex, then send the return code to
 * PLC.ErrProcess.
 */
using HelixToolkit.Wpf.SharpDX;
using MathNet.Numerics;
using Net3dBool;
using netDxf;
using IxroNix.Control;
using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using static IxroNix.YKM.YK_Controler;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Xml.Serialization;
using YKCat2;
using Color = System.Drawing.Color;
using Exception = System.Exception;

namespace IxroNix.Dispensing.Dis
{
	using PLC = IxroNix.Data.PLC;
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        /// <summary>
        ///  动作前检查
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckBufferOK()
        {
            GetState();
            // A warning is checked before anything else and returns true, just as a finished run
            // does.
            if (GroupStatus.warn_id != YKE_MC_ERROR.YK_MC_ERROR_NONE)
            {
                ALM_Code = DJ_ALM.M200;
                System.IO.File.AppendAllText(Base.AppDataPath + "\\GroupMessages\\" + GroupIndex.ToString() + ".ini", DateTime.Now.ToString() + "警告：" + GroupStatus.warn_id.ToString() + "阻塞");
                return true;
            }

            // Not active, not done, and fewer than 4096 idle buffer entries is logged as a stop by
            // another program, and Busy is cleared.
            if (GroupStatus.active == YKE_BOOL.YKE_BOOL_FALSE &&
                GroupStatus.done == YKE_BOOL.YKE_BOOL_FALSE &&
                (GroupStatus.buffer_idel < 4096))
            {
                DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                ALM_Code = DJ_ALM.M200;
                System.IO.File.AppendAllText(Base.AppDataPath + "\\GroupMessages\\" + GroupIndex.ToString() + ".ini", DateTime.Now.ToString() + "警告：被其它程序停止");
                return true;
            }
            // Returns false only while the group is active and not done. For example, active
            // false, done false and buffer_idel 5000 falls through to here and yields true without
            // an alarm.
            return Convert.ToBoolean(GroupStatus.done) || GroupStatus.active == YKE_BOOL.YKE_BOOL_FALSE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckBufferOK1()
        {
            // Modes that are not listed place no condition on the axes and report ready.
            switch (Mode)
            {
                case TableMode.PlumXyDoubleVacThree:
                    return AxisX.Busy == false && AxisY.Busy == false;
                case TableMode.PlumXyTrippleVacThree:
                    return AxisX.Busy == false && AxisY.Busy == false && AxisZ.Busy == false;
                default:
                    return true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetFreeBuffer()
        {
            GetState();
            return GroupStatus.buffer_idel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetCurMark()
        {
            GetState();
            return GroupStatus.running_mark;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetGroupDigitalOutput(YKS_GroupDoConfig cfg)
        {
            var ret = ProCon.YKM_GroupDigitalOutput(0, GroupIndex, cfg);
            PLC.ErrProcess("设置3D力矩下限值", ret, true, null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetGroupPwmOutput(YKS_GroupPwmConfig pwmCfg)
        {
            // The caller's values for these three fields are overwritten: the duty is fixed at 0.5
            // and the compare source comes from CmpType.
            pwmCfg.filter_tim = 0;
            pwmCfg.cmp_src = CmpType;
            pwmCfg.duty_value = 0.5;
            var ret = ProCon.YKM_GroupPwmOutput(0, GroupIndex, pwmCfg);
            PLC.ErrProcess("设置3D占空比", ret, true, null);
        }
    }
}
