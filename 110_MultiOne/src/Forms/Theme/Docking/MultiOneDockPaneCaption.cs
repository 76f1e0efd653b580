using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace MultiOne.Forms.Theme.Docking
{
    /// <summary>
    /// Caption of a tool window pane: the active content's text on the theme's caption gradient.
    /// </summary>
    internal class MultiOneDockPaneCaption : DockPaneCaptionBase
    {
        private const int CaptionHeight = 20;

        public MultiOneDockPaneCaption(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Font = SystemFonts.MenuFont;
        }

        protected override int MeasureHeight() => CaptionHeight;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                return;
            DockPaneStripToolWindowGradient gradient = DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient;
            TabGradient caption = DockPane.IsActivated ? gradient.ActiveCaptionGradient : gradient.InactiveCaptionGradient;
            using (var brush = new LinearGradientBrush(ClientRectangle, caption.StartColor, caption.EndColor, caption.LinearGradientMode))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle, caption.TextColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
