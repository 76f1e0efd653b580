/*
 * A status strip that draws with a ZentevikToolStripRenderer over a ZentevikToolStripColorTable
 * and takes its background and text colors from ColorScheme.GeneralColors.
 */
using System.Windows.Forms;

namespace LordeMex
{
    public class ZentevikStatusStrip : StatusStrip
    {
        public ZentevikStatusStrip()
            : base()
        {
            // This call does nothing, so all setup comes from the lines that follow it.
            InitializeComponent();
            
            RenderMode = ToolStripRenderMode.Professional;
            Renderer = new ZentevikToolStripRenderer(new ZentevikToolStripColorTable());
            BackColor = ColorScheme.GeneralColors.BackgroundColor4;
            ForeColor = ColorScheme.GeneralColors.TextColorBright;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
