/*
 * Shows the one shared Camera.Cam control in a form. It fills the whole client area while the form
 * is open.
 */
namespace IxroNix.Dispensing.Main.Camera
{
    public partial class CameraForm : Control.Forms.PLCForm
    {
        public CameraForm()
        {
            InitializeComponent();
        }

        private void CameraForm_Load(object sender, System.EventArgs e)
        {
            Controls.Add(Main.Camera.Camera.Cam);
            Main.Camera.Camera.Cam.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        private void CameraForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Takes the shared control back out, so it is no longer a child of this form once the
            // form closes.
            Controls.Remove(Main.Camera.Camera.Cam);
        }
    }
}
