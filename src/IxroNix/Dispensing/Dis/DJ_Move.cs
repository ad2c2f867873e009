/*
 * Plain data for one move: six axis values X to C, a speed, Smooth and IsPTP flags, and an integer
 * EndDelay, with no behaviour of its own.
 */
using System;


namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        public partial struct DJ_Move
        {
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            public double Speed;
            public bool Smooth;
            public bool IsPTP;
            public Int32 EndDelay;
        }
    }
}
