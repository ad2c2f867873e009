// Stands in for the KUKA robot link (the robot and its SDK are not here): it keeps the connection flag,
// the pose the user sets, the robot base angles and the path OK/NG signals the editor writes. As the robot's side
// of the path handshake, it takes the path on the next PLC scan after OK and clears S_PathOK.
using IxroNix.Data.Main.BaseStructure;

namespace IxroNix.Dispensing.Kuka
{
    public class KukaRobot : IRobot
    {
        public bool R_IsConnect { get; set; }

        public XYZABCPosition R_Point { get; set; }

        public float R_BaseA { get; set; }

        public float R_BaseB { get; set; }

        public float R_BaseC { get; set; }

        public bool S_PathOK { get; set; }

        public bool S_PathNG { get; set; }

        public KukaRobot()
        {
            IxroNix.Data.PLC.Work += () => S_PathOK = false;
        }
    }
}
