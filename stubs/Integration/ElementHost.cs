// Stand-in for System.Windows.Forms.Integration.ElementHost (WindowsFormsIntegration, which Mono lacks):
// a plain WinForms control that holds the WPF element it is given as Child and draws nothing of it.
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
        public System.Windows.UIElement Child { get; set; }
    }
}
