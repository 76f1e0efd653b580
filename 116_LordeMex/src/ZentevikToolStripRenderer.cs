using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// Professional strip renderer on a colour table, drawing item texts in the scheme's colours:
    /// bright on the strip, dark on drop-down menus and selected items.
    /// </summary>
    public class ZentevikToolStripRenderer : ToolStripProfessionalRenderer
    {
        public ZentevikToolStripRenderer(ProfessionalColorTable colorTable) : base(colorTable)
        {
            RoundedEdges = false;
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextColor = e.Item.Selected || e.Item.IsOnDropDown
                ? ColorScheme.GeneralColors.SelectedForeColor
                : ColorScheme.GeneralColors.TextColorBright;
            base.OnRenderItemText(e);
        }
    }
}
