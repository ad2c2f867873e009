// Stands in for the motion controller card's SDK (YKCat2): the points and the config structs its
// calls take, with the fields the callers set.
using System;

namespace YKCat2
{
    public struct YKS_POINT3
    {
        public double x, y, z;

        public YKS_POINT3(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

        public double length => Math.Sqrt(x * x + y * y + z * z);

        public static YKS_POINT3 operator -(YKS_POINT3 p, YKS_POINT3 q) => new YKS_POINT3(p.x - q.x, p.y - q.y, p.z - q.z);
    }

    /// <summary>A position of the six group axes x, y, z, a, b, c.</summary>
    public struct YKS_POINT6
    {
        public double x, y, z, a, b, c;

        public YKS_POINT6(double x, double y, double z) : this(x, y, z, 0, 0, 0) { }

        public YKS_POINT6(double x, double y, double z, double a, double b, double c)
        {
            this.x = x; this.y = y; this.z = z; this.a = a; this.b = b; this.c = c;
        }

        public static YKS_POINT6 operator +(YKS_POINT6 p, YKS_POINT6 q) => new YKS_POINT6(p.x + q.x, p.y + q.y, p.z + q.z, p.a + q.a, p.b + q.b, p.c + q.c);

        public static YKS_POINT6 operator *(YKS_POINT6 p, double k) => new YKS_POINT6(p.x * k, p.y * k, p.z * k, p.a * k, p.b * k, p.c * k);

        public override string ToString() => $"({x}, {y}, {z}, {a}, {b}, {c})";
    }

    public struct YKS_GroupVelConfig
    {
        public double velocity, acceleration, deceleration, jerk;
    }

    public struct YKS_GroupProfile
    {
        public double max_velocity, stop_dec_emg, stop_dec_smooth, stop_dec_jerk;
    }

    public struct YKS_MoveLinearAbsoluteConfig
    {
        public YKS_POINT6 position;
        public YKS_POINT3 trans_para;
        public YKE_BUFFER_MODE buffer_mode;
        public YKE_TRANSITION_MODE trans_mode;
        public uint mark, axis_mask;
    }

    public struct YKS_MoveCircularAbsoluteConfig
    {
        public YKS_POINT6 position;
        public YKS_POINT3 aux_point, trans_para;
        public YKE_CIRCULAR_AUX_MODE aux_mode;
        public YKE_CIRCULAR_PATH_CHOICE path_choice;
        public YKE_BUFFER_MODE buffer_mode;
        public YKE_TRANSITION_MODE trans_mode;
        public uint mark, axis_mask;
    }

    public struct YKS_MoveHelixAbsoluteConfig
    {
        public YKS_POINT6 end_point;
        public YKS_POINT3 aux_point, trans_para;
        /// <summary>Whole turns added after the arc.</summary>
        public uint circle;
        public YKE_CIRCULAR_AUX_MODE aux_mode;
        public YKE_CIRCULAR_PATH_CHOICE path_choice;
        public YKE_BUFFER_MODE buffer_mode;
        public YKE_TRANSITION_MODE trans_mode;
        public uint mark, axis_mask;
    }

    public struct YKS_GroupMoveJointConfig
    {
        public YKS_POINT6 position;
        public uint mark, axis_mask;
    }

    public struct YKS_GroupSplineConfig
    {
        public YKE_FITTING_METHOD fitting_mode;
        public double path_tol, trans_tol;
        public uint mark;
    }

    public struct YKS_SplinePoint
    {
        public YKS_POINT6 position;
        public uint mark, axis_mask;
    }

    public struct YKS_GroupDelayConfig
    {
        public double delay_ms;
        public uint mark;
    }

    public struct YKS_GroupDoConfig
    {
        public YKE_GROUP_COMPARE_MODE cmp_mode;
        public YKE_AXIS_COMPARE_TYPE cmp_src;
        public YKE_GROUP_DO_MODE out_mode;
        public uint number;
        public double time_dist_on, time_dist_off, time_dist_rate, single_time_dist;
        public YKE_BOOL single_unit, alter_unit, value, follow_vel;
        public uint byte_index, bit_offset, span, mark;
    }

    public struct YKS_GroupPwmConfig
    {
        public uint card_index, index;
        public YKE_GROUP_PWM_MODE pwm_mode;
        public double freq_scale, freq_value, duty_value, filter_tim, time_dist_rate;
        public YKE_BOOL value;
        public YKE_GROUP_COMPARE_MODE cmp_mode;
        public YKE_AXIS_COMPARE_TYPE cmp_src;
        public uint span, mark;
    }

    public struct YKS_GroupWaitAxisConfig
    {
        public uint axis_index;
        public YKE_AXIS_ITEM_TYPE item_type;
        public YKE_TRIG_MODE trig_mode;
        public double trig_value;
        public uint mark;
    }

    public struct YKS_GroupDigitalInputConfig
    {
        public uint byte_index, bit_offset;
        public YKE_TRIG_MODE trig_mode;
        public uint mark;
    }

    public struct YKS_AxisProfileMotion
    {
        public double velocity, acceleration, deceleration, jerk_acc, jerk_dec;
    }

    public struct YKS_AxisMoveAbsolute
    {
        public YKS_AxisProfileMotion motion;
        public double position;
    }

    public struct YKS_AxisMoveRelative
    {
        public YKS_AxisProfileMotion motion;
        public double distance;
    }

    /// <summary>A move of one group axis (axis_index = its place in the group, 0 = x).</summary>
    public struct YKS_GroupMoveAbsoluteConfig
    {
        public YKS_AxisMoveAbsolute movabs;
        public uint axis_index;
        public YKE_GROUP_COMPARE_MODE cmp_mode;
        public YKE_AXIS_COMPARE_TYPE cmp_src;
        public double time_dist_rate;
        public uint span, mark;
    }

    public struct YKS_GroupMoveRelativeConfig
    {
        public YKS_AxisMoveRelative movinc;
        public uint axis_index;
        public YKE_GROUP_COMPARE_MODE cmp_mode;
        public YKE_AXIS_COMPARE_TYPE cmp_src;
        public double time_dist_rate;
        public uint span, mark;
    }

    /// <summary>Position compare of an encoder axis: the output bit follows the items added.</summary>
    public struct YKS_CompareConfig
    {
        public double keep_time, spacing1, spacing2;
        public YKE_BOOL ena_bit2;
        public YKE_COMPARE_MODE mode;
        public uint number;
    }

    public struct YKS_CompareItemData
    {
        public int value1;
        public YKE_BOOL out_bit2;
    }

    /// <summary>Group state: active = moving, done = queue drained, buffer_idel = free queue entries.</summary>
    public struct YKS_GroupStatusBase
    {
        public YKE_BOOL active, done;
        public uint buffer_idel, running_mark;
        public YKE_MC_ERROR warn_id;
    }
}
