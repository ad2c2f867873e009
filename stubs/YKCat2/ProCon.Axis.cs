// Stands in for the motion controller card (YKCat2 ProCon API): the axis, digital output and
// encoder compare calls the product's YKM layer makes. Axis moves end at once.
namespace YKCat2
{
    public struct YKS_AxisStatus
    {
        public double position;
        public YKE_BOOL busy, power_on, homed;
    }

    public static partial class ProCon
    {
        /// <summary>Names the card axes under a group's x, y, z, a, b, c.</summary>
        public static YKE_RESULT_CODE YKM_GroupSetAxis(int card, uint g, uint[] axisIndex)
        {
            lock (sync) Group(g).Axes = (uint[])axisIndex.Clone();
            return YKE_RESULT_CODE.YKE_OK;
        }

        public static YKE_RESULT_CODE YKM_ReadAxisStatus(int card, uint axis, ref YKS_AxisStatus status)
        {
            lock (sync)
            {
                AxisState a = Axis(axis);
                status.position = a.Position;
                status.busy = YKE_BOOL.YKE_BOOL_FALSE;
                status.power_on = a.PowerOn ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                status.homed = a.Homed ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
            }
            return YKE_RESULT_CODE.YKE_OK;
        }

        /// <summary>Point-to-point move of one axis (the group it belongs to follows).</summary>
        public static YKE_RESULT_CODE YKM_AxisMoveAbsolute(int card, uint axis, YKS_AxisMoveAbsolute cfg)
        {
            lock (sync)
            {
                Axis(axis).Position = cfg.position;
                foreach (GroupState s in groups.Values)
                {
                    int i = s.Axes == null ? -1 : System.Array.IndexOf(s.Axes, axis);
                    if (i < 0 || i > 5) continue;
                    double[] at = { s.Position.x, s.Position.y, s.Position.z, s.Position.a, s.Position.b, s.Position.c };
                    at[i] = cfg.position;
                    s.Position = new YKS_POINT6(at[0], at[1], at[2], at[3], at[4], at[5]);
                }
            }
            return YKE_RESULT_CODE.YKE_OK;
        }

        public static YKE_RESULT_CODE YKM_WriteDigitalOutput(int card, uint byteIndex, uint bitOffset, YKE_BOOL value)
        {
            lock (sync) Outputs[(byteIndex, bitOffset)] = value != YKE_BOOL.YKE_BOOL_FALSE;
            return YKE_RESULT_CODE.YKE_OK;
        }

        public static YKE_RESULT_CODE YKM_ReadDigitalOutput(int card, uint byteIndex, uint bitOffset, ref YKE_BOOL value)
        {
            value = Output(byteIndex, bitOffset) ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
            return YKE_RESULT_CODE.YKE_OK;
        }

        /// <summary>Encoder compare (outputs fired at axis positions): the stand-in fires none.</summary>
        public static YKE_RESULT_CODE YKM_AxisWriteCompareConfig(int card, uint axis, YKS_CompareConfig cfg) => YKE_RESULT_CODE.YKE_OK;
        public static YKE_RESULT_CODE YKM_AxisAddCompareData(int card, uint axis, YKS_CompareItemData item) => YKE_RESULT_CODE.YKE_OK;
        public static YKE_RESULT_CODE YKM_AxisStartCompare(int card, uint axis) => YKE_RESULT_CODE.YKE_OK;
        public static YKE_RESULT_CODE YKM_AxisStopCompare(int card, uint axis) => YKE_RESULT_CODE.YKE_OK;
    }
}
