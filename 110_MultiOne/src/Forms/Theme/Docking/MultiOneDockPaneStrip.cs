using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace MultiOne.Forms.Theme.Docking
{
    /// <summary>
    /// Tab strip of a dock pane: one square tab per content, drawn in the theme's colours.
    /// </summary>
    internal class MultiOneDockPaneStrip : DockPaneStripBase
    {
        private const int TabHeight = 22;
        private const int TabPadding = 12;

        public MultiOneDockPaneStrip(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Font = SystemFonts.MenuFont;
        }

        private DockPaneStripGradient Gradient => DockPane.IsAutoHide || DockPane.DockState != DockState.Document
            ? DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient
            : DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.DocumentGradient;

        protected override int MeasureHeight() => TabHeight;

        protected override void EnsureTabVisible(IDockContent content) => Invalidate();

        private Rectangle GetTabRectangle(int index)
        {
            int x = 0;
            for (int i = 0; i < Tabs.Count; i++)
            {
                int width = TextRenderer.MeasureText(Tabs[i].Content.DockHandler.TabText ?? string.Empty, Font).Width + TabPadding;
                if (i == index)
                    return new Rectangle(x, 0, width, Height - 1);
                x += width;
            }
            return Rectangle.Empty;
        }

        protected override Rectangle GetTabBounds(Tab tab) => GetTabRectangle(Tabs.IndexOf(tab));

        protected override int HitTest(Point point)
        {
            for (int i = 0; i < Tabs.Count; i++)
                if (GetTabRectangle(i).Contains(point))
                    return i;
            return -1;
        }

        public override GraphicsPath GetOutline(int index)
        {
            Rectangle rectangle = RectangleToScreen(GetTabRectangle(index));
            rectangle = DockPane.RectangleToClient(rectangle);
            return MultiOneTheme.GetSquareTab(null, rectangle, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DockPaneStripGradient gradient = Gradient;
            using (var back = new LinearGradientBrush(ClientRectangle.Width > 0 && ClientRectangle.Height > 0 ? ClientRectangle : new Rectangle(0, 0, 1, 1), gradient.DockStripGradient.StartColor, gradient.DockStripGradient.EndColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(back, ClientRectangle);
            GraphicsPath path = null;
            for (int i = 0; i < Tabs.Count; i++)
            {
                IDockContent content = Tabs[i].Content;
                Rectangle rectangle = GetTabRectangle(i);
                TabGradient tabGradient = content == DockPane.ActiveContent ? gradient.ActiveTabGradient : gradient.InactiveTabGradient;
                path = MultiOneTheme.GetSquareTab(path, rectangle, true);
                using (var brush = new LinearGradientBrush(rectangle, tabGradient.StartColor, tabGradient.EndColor, tabGradient.LinearGradientMode))
                    e.Graphics.FillPath(brush, path);
                TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, rectangle, tabGradient.TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            path?.Dispose();
        }
    }
}
