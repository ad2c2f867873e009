// Stand-in for Garretor.Motion.TrajectoryPlannings (the maker's trajectory planning library, not to be had):
// the curve kinds a 3D curve contour is drawn as and the XYZ offset of an array cell. Other helpers add the
// members their files call in partial files of their own.
using System;
namespace Garretor.Motion.TrajectoryPlannings
{
    public partial class TrajectoryPlanning
    {
        /// <summary>How a path's points are joined: an arc through three points or a full circle, an arc about a centre, a smooth curve.</summary>
        public enum PathIntplCurveType { Circular, Arc_Cen, JsCurve, SPLINE }

        /// <summary>An X, Y, Z offset.</summary>
        [Serializable]
        public struct XYZ
        {
            public double X;
            public double Y;
            public double Z;
        }
    }
}
