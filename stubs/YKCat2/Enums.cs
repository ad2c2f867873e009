// Stands in for the motion controller card's SDK (YKCat2): its enums, each declared once with every
// member name the callers use; names that mean the same thing share one value.
namespace YKCat2
{
    public enum YKE_RESULT_CODE : uint
    {
        YKE_OK = 0,
    }

    public enum YKE_BOOL : uint
    {
        YKE_BOOL_FALSE = 0,
        BOOL_FALSE = 0,
        _FALSE = 0,
        _0 = 0,
        YK_DISABLE = 0,
        YKE_BOOL_TRUE = 1,
        BOOL_TRUE = 1,
        True = 1,
        _1 = 1,
    }

    public enum YKE_STOP_DEC : uint
    {
        YKE_STOP_READY = 0,
        dec7 = 7,
    }

    /// <summary>Queue handling of a move: start at once (no blending) or queue behind the running one.</summary>
    public enum YKE_BUFFER_MODE : uint
    {
        YKE_BUFFER_MODE_ABORTING = 0,
        YK_ABORTING = 0,
        BufferMode_Immediately = 0,
        YK_BUFFER_MODE_WAIT = 0,
        YKE_BUFFER_MODE_BUFFERED = 1,
        buffered = 1,
        BufferMode_ModeBuffer = 1,
        YK_LIMITED = 1,
        YK_BUFFER_MODE_NONE = 1,
    }

    /// <summary>Corner transition to the next move: stop at the point, or blend over trans_para.</summary>
    public enum YKE_TRANSITION_MODE : uint
    {
        YKE_TRANSITION_MODE_PTP_AFTER = 0,
        TransModeNone = 0,
        YK_NONE = 0,
        YK_TRANSITION_NONE = 0,
        none = 0,
        YKE_TRANSITION_MODE_CORNER_WITH_PARA = 1,
        TransModeCornerStopDistance = 1,
        YK_TRANSITION_DISTANCE = 1,
        YK_SMOOTH_PARAMETER = 1,
    }

    /// <summary>Meaning of aux_point in arc moves: a point the arc passes through, or the centre.</summary>
    public enum YKE_CIRCULAR_AUX_MODE : uint
    {
        YK_CIRCULAR_AUX_MODE_DEFAULT = 0,
        CircularAuxMode_Center = 1,
    }

    public enum YKE_CIRCULAR_PATH_CHOICE : uint
    {
        CircularPathChoice_ShortestPath = 0,
        YK_CIRCULAR_PATH_CHOICE_LT180 = 0,
        CircularPathChoice_LongestPath = 1,
    }

    public enum YKE_FITTING_METHOD : uint
    {
        _FITTING_COSINE_MH = 0,
    }

    /// <summary>Output shape of a group digital output: level, one pulse, alternating, or forced now.</summary>
    public enum YKE_GROUP_DO_MODE : uint
    {
        YKCAT_GROUP_DO_LEVEL = 0,
        EXPLICT_OUT_ON_CMP = 0,
        YKM_GOUP_DO_COMPARE = 0,
        YKCAT_GROUP_DO_SINGLE = 1,
        YKCAT_GROUP_DO_ALTER = 2,
        _DO_FORCE_OUTPUT = 3,
    }

    /// <summary>When a group output fires along the path.</summary>
    public enum YKE_GROUP_COMPARE_MODE
    {
        YKM_GROUP_COMPARE_NEXT_DOT = 0,
        equal = 1,
        F_COMPARE_LARGER = 2,
        F_COMPARE_SMALLER = 3,
        less = 3,
        YKCAT_GROUP_COMPARE_POSITION = 4,
        YKCAT_GROUP_COMPARE_ROW = 5,
        _COMPARE_DIRECT_ADD = 6,
        NO_CHK = 7,
        NG_IMPORT = 8,
        HIGH_DIFF_DIST = 9,
        HIGH_SAME_DIST = 10,
        HIGH_DIFF_PIXVALUE = 11,
        HIGH_SAME_PIXVALUE = 12,
        HIGH_DIFF_AREA = 13,
    }

    public enum YKE_AXIS_COMPARE_TYPE : uint
    {
    }

    public enum YKE_GROUP_PWM_MODE : uint
    {
    }

    public enum YKE_TRIG_MODE
    {
        YKE_TM_LOW = 0,
        EDGE_OFF_TO_ON = 1,
    }

    public enum YKE_AXIS_ITEM_TYPE
    {
        APOS = 0,
        YKE_AXIS_IT_IO_IN0 = 1,
    }

    public enum YKE_COMPARE_MODE : uint
    {
        L1m = 0,
    }

    public enum YKE_MC_ERROR : uint
    {
        YK_MC_ERROR_NONE = 0,
    }
}
