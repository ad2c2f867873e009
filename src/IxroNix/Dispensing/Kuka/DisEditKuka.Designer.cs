using System.Windows.Forms;
using static IxroNix.Dispensing.Kuka.DispensingKuka;
using PLC.Viewport.Main;
using IxroNix.Data;


namespace IxroNix.Dispensing.Kuka
{
    //kuka设置
    public partial class DisEditKuka:UserControl
    {
        protected override void Dispose(bool disposing)
        {
            View3D?.Viewport3D?.RenderHost?.EndD3D();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
