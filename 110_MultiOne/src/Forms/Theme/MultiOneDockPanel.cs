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
    }
}
