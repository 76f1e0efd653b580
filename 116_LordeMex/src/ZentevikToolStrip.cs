using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// Tool strip drawn in the colour scheme, like ZentevikStatusStrip.
    /// </summary>
    public class ZentevikToolStrip : ToolStrip
    {
        public ZentevikToolStrip()
        {
            RenderMode = ToolStripRenderMode.Professional;
            Renderer = new ZentevikToolStripRenderer(new ZentevikToolStripColorTable());
            BackColor = ColorScheme.GeneralColors.BackgroundColor4;
            ForeColor = ColorScheme.GeneralColors.TextColorBright;
        }
    }
}
