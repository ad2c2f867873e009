// Stand-in for the height gauge: the sensor on each dispensing head that an Altimetry (or thickness)
// step reads for the height of the part under it. No gauge is here: each head reads back the height
// set on it (mm, 0 until set).
namespace HeightGauge
{
    public static class Gauge
    {
        /// <summary>The height each head reads, by head number.</summary>
        public static readonly double[] Height = new double[4];

        /// <summary>Reads head Num: the height set on it.</summary>
        public static double Read(int Num) => Height[Num];
    }
}
