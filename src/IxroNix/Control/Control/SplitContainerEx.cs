using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    /// <summary>
    /// 可折叠的分隔容器：双击分隔条把 CollpasePanel 收到零宽，再双击还原；
    /// 未折叠时两侧的最小尺寸为 NoCollpasePanel1MinSize/NoCollpasePanel2MinSize。
    /// </summary>
    public class SplitContainerEx : SplitContainer
    {
        public enum SplitterPanelEnum
        {
            Panel1 = 0,
        }

        /// <summary>
        /// restore is the splitter distance before collapsing. -1 means not collapsed.
        /// </summary>
        private int n1, n2, restore = -1;

        /// <summary>双击分隔条时折叠的一侧。</summary>
        public SplitterPanelEnum CollpasePanel { get; set; }

        public int NoCollpasePanel1MinSize
        {
            get => n1;
            // While collapsed the value is only stored. It takes effect on restore.
            set { n1 = value; if (restore < 0) Panel1MinSize = value; }
        }

        public int NoCollpasePanel2MinSize
        {
            get => n2;
            set { n2 = value; if (restore < 0) Panel2MinSize = value; }
        }

        /// <summary>折叠或还原 CollpasePanel。</summary>
        private void ToggleCollpase()
        {
            if (restore >= 0)
            {
                // The distance is restored before the minimum sizes, so they are not applied
                // against the collapsed position.
                SplitterDistance = restore;
                restore = -1;
                Panel1MinSize = n1;
                Panel2MinSize = n2;
                return;
            }
            restore = SplitterDistance;
            // Panel1MinSize is cleared first, because SplitterDistance cannot go below it.
            Panel1MinSize = 0;
            SplitterDistance = 0;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Only a double-click on the splitter bar toggles. Double-clicks elsewhere are
            // ignored.
            if (SplitterRectangle.Contains(e.Location))
            {
                ToggleCollpase();
            }
        }
    }
}
