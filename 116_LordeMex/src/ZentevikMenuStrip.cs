using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// Menu strip drawn in the colour scheme, like ZentevikStatusStrip.
    /// </summary>
    public class ZentevikMenuStrip : MenuStrip
    {
        public ZentevikMenuStrip()
        {
            RenderMode = ToolStripRenderMode.Professional;
            Renderer = new ZentevikToolStripRenderer(new ZentevikToolStripColorTable());
            BackColor = ColorScheme.GeneralColors.BackgroundColor4;
            ForeColor = ColorScheme.GeneralColors.TextColorBright;
        }
    }
}
