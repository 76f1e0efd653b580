using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// Tab control drawn in the ZentevikTabControlColors: the selected tab light with dark text,
    /// the others grey with white text.
    /// </summary>
    public class ZentevikTabControl : TabControl
    {
        public ZentevikTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = e.Index == SelectedIndex;
            Rectangle bounds = GetTabRect(e.Index);
            using (var back = new SolidBrush(selected ? ColorScheme.ZentevikTabControlColors.SelectedColor : ColorScheme.ZentevikTabControlColors.InactiveColor))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, bounds,
                selected ? ColorScheme.ZentevikTabControlColors.ActiveTextColor : ColorScheme.ZentevikTabControlColors.InactiveTextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }
}
