/*
 * Gives the partial DisControl user control one public entry point, Ex, which runs ExDoubleY and
 * then six UpDisControlValule methods in a fixed order.
 */
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using Garretor;
using IxroNix.Control;
using IxroNix.DispensingEx;
using HelixToolkit.Wpf.SharpDX;
using System.Numerics;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisControl : UserControl
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding Ex into its callers, so it always runs as its own
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Ex()
        {
            // ExDoubleY runs first, so the UpDisControlValule calls below start only after it
            // returns.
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
