using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using EquipmentModbus.Epson;
using Garretor;
using Garretor.Motion.TrajectoryPlanning;
using Garretor.ZalbetoVision;
using Garretor.Repository.CoordinateTransform;
using ModbusTCP;
using IxroNix.Control;
using IxroNix.DispensingEx;
using IxroNix.DispensingEx.HMI;
using IxroNix.DispensingEx.Model;
using IxroNix.DispensingEx.Model.Feeders;
using IxroNix.DispensingEx.Model.Vacuums;
using IxroNix.DispensingEx.Property;
using IxroNix.PLCDriver;
using IxroNix.Tools;
using IxroNix.Tools.AddressFind;
using IxroNix.Tools.Define;
using IxroNix.Tools.Utility;
using IxroNix.Tools.Utility.Robot;
using HelixToolkit.Wpf.SharpDX;
using System.Numerics;
using System.Text.Json;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisControl : UserControl
    {
        /// <summary>
        /// NoInlining keeps Ex as its own frame in stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Ex()
        {
            // The dual Y-axis stage always runs first, before the numbered steps.
            ExDoubleY();
            UpDisControlValuleDoubleY();
            UpDisControlValulePlatformCylinder();
            UpDisControlValulecj();
            UpDisControlValuleFOF();
            UpDisControlValuleUV();
            UpDisControlValuleUVFOF();
        }
    }
}
