using System.Windows.Forms;
using DispensingKuka;
using GarretorModBusClient;
using PLC.Viewport.Editor;
using PLC.Viewport.Main;
using IxroNix.Data;
using IxroNix.Data.Models;


namespace IxroNix.Dispensing.Kuka
{
    //kuka设置
    public partial class DisEditKuka:UserControl
    {
        protected override void Dispose(bool disposing)
        {
            View3D?.Viewport3D?.RenderHost?.EndD3D();
            if (disposing && (S80lM96FmP != null))
            {
                S80lM96FmP.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
