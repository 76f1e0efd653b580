using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace MultiOne.Forms.Theme
{
    public class MultiOneDockPanel : DockPanel
    {
        public MultiOneDockPanel()
        {
            // Taken from the shared scheme so every dock panel has the same background.
            DockBackColor = MultiOneColorScheme.DockBackColor;
            Theme = new MultiOneTheme();
        }

        /// <summary>
        /// The auto-hide strip is as large as the panel and shaped to its edge tabs by its Region; Mono gives a window
        /// no shape from a Region, so the strip stays behind the dock windows or it hides them.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Controls.OfType<AutoHideStripBase>().FirstOrDefault()?.SendToBack();
        }
    }
}
