using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// The colours of the colour scheme for menu, tool and status strips drawn by the professional renderer.
    /// </summary>
    public class ZentevikToolStripColorTable : ProfessionalColorTable
    {
        public override Color ToolStripGradientBegin => ColorScheme.GeneralColors.BackgroundColor4;
        public override Color ToolStripGradientMiddle => ColorScheme.GeneralColors.BackgroundColor4;
        public override Color ToolStripGradientEnd => ColorScheme.GeneralColors.BackgroundColor4;
        public override Color MenuStripGradientBegin => ColorScheme.GeneralColors.BackgroundColor4;
        public override Color MenuStripGradientEnd => ColorScheme.GeneralColors.BackgroundColor4;
        public override Color StatusStripGradientBegin => ColorScheme.GeneralColors.BackgroundColor4;
        public override Color StatusStripGradientEnd => ColorScheme.GeneralColors.BackgroundColor4;
        public override Color ToolStripDropDownBackground => ColorScheme.GeneralColors.BackgroundColor1;
        public override Color ImageMarginGradientBegin => ColorScheme.GeneralColors.BackgroundColor2;
        public override Color ImageMarginGradientMiddle => ColorScheme.GeneralColors.BackgroundColor2;
        public override Color ImageMarginGradientEnd => ColorScheme.GeneralColors.BackgroundColor2;
        public override Color MenuItemSelected => ColorScheme.GeneralColors.SelectedBackColor;
        public override Color MenuItemSelectedGradientBegin => ColorScheme.GeneralColors.SelectedBackColor;
        public override Color MenuItemSelectedGradientEnd => ColorScheme.GeneralColors.SelectedBackColor;
        public override Color MenuItemPressedGradientBegin => ColorScheme.GeneralColors.PressedBackColor;
        public override Color MenuItemPressedGradientEnd => ColorScheme.GeneralColors.PressedBackColor;
        public override Color ButtonSelectedHighlight => ColorScheme.GeneralColors.SelectedBackColor;
        public override Color ButtonSelectedGradientBegin => ColorScheme.GeneralColors.SelectedBackColor;
        public override Color ButtonSelectedGradientEnd => ColorScheme.GeneralColors.SelectedBackColor;
        public override Color ButtonPressedGradientBegin => ColorScheme.GeneralColors.PressedBackColor;
        public override Color ButtonPressedGradientEnd => ColorScheme.GeneralColors.PressedBackColor;
    }
}
