using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace MultiOne.Forms.Theme.Docking
{
    /// <summary>
    /// Strip along the panel edge holding the tabs of auto-hidden panes, drawn in the theme's colours.
    /// </summary>
    internal class MultiOneAutoHideStrip : AutoHideStripBase
    {
        private const int StripHeight = 22;
        private const int TabPadding = 12;

        public MultiOneAutoHideStrip(DockPanel panel) : base(panel)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Font = SystemFonts.MenuFont;
        }

        protected override int MeasureHeight() => StripHeight;

        private static bool IsVertical(DockState state) => state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;

        private Rectangle GetLogicalBounds(DockState state)
        {
            Rectangle panel = DockPanel.DockArea;
            switch (state)
            {
                case DockState.DockTopAutoHide: return new Rectangle(StripHeight, 0, panel.Width - 2 * StripHeight, StripHeight);
                case DockState.DockBottomAutoHide: return new Rectangle(StripHeight, Height - StripHeight, panel.Width - 2 * StripHeight, StripHeight);
                case DockState.DockLeftAutoHide: return new Rectangle(0, StripHeight, StripHeight, Height - 2 * StripHeight);
                default: return new Rectangle(Width - StripHeight, StripHeight, StripHeight, Height - 2 * StripHeight);
            }
        }

        private Rectangle GetTabRectangle(DockState state, Tab wanted)
        {
            Rectangle strip = GetLogicalBounds(state);
            int offset = 0;
            foreach (Pane pane in GetPanes(state))
                foreach (Tab tab in pane.AutoHideTabs)
                {
                    int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? string.Empty, Font).Width + TabPadding;
                    if (tab == wanted)
                        return IsVertical(state)
                            ? new Rectangle(strip.X, strip.Y + offset, strip.Width, length)
                            : new Rectangle(strip.X + offset, strip.Y, length, strip.Height);
                    offset += length;
                }
            return Rectangle.Empty;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (DockState state in new[] { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide })
            {
                Rectangle rectangle = GetTabRectangle(state, tab);
                if (!rectangle.IsEmpty)
                    return rectangle;
            }
            return Rectangle.Empty;
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (DockState state in new[] { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide })
                foreach (Pane pane in GetPanes(state))
                    foreach (Tab tab in pane.AutoHideTabs)
                        if (GetTabRectangle(state, tab).Contains(point))
                            return tab.Content;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            AutoHideStripSkin skin = DockPanel.Theme.Skin.AutoHideStripSkin;
            using (var back = new LinearGradientBrush(ClientRectangle.Width > 0 && ClientRectangle.Height > 0 ? ClientRectangle : new Rectangle(0, 0, 1, 1), skin.DockStripGradient.StartColor, skin.DockStripGradient.EndColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(back, ClientRectangle);
            foreach (DockState state in new[] { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide })
                foreach (Pane pane in GetPanes(state))
                    foreach (Tab tab in pane.AutoHideTabs)
                    {
                        Rectangle rectangle = GetTabRectangle(state, tab);
                        if (rectangle.Width <= 0 || rectangle.Height <= 0)
                            continue;
                        using (GraphicsPath path = MultiOneTheme.GetSquareTab(null, rectangle, state != DockState.DockTopAutoHide))
                        using (var brush = new LinearGradientBrush(rectangle, skin.TabGradient.StartColor, skin.TabGradient.EndColor, skin.TabGradient.LinearGradientMode))
                            e.Graphics.FillPath(brush, path);
                        TextRenderer.DrawText(e.Graphics, IsVertical(state) ? string.Empty : tab.Content.DockHandler.TabText, Font, rectangle, skin.TabGradient.TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
        }
    }
}
