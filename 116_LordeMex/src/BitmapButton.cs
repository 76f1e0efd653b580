namespace LordeMex;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Button drawn from an image per state (normal, mouse over, focused, pressed, inactive) with an
/// inner border whose colour follows the state, an optional image border and drop shadows, and
/// its text on top. Pressed keeps the button drawn pressed.
/// </summary>
public class BitmapButton : Button
{
    private bool _mouseOver;
    private bool _mouseDown;
    private bool _pressed;

    public BitmapButton()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        BorderColor = ColorScheme.ZentevikButtonColors.BorderColor;
        InnerBorderColor = Color.LightGray;
        InnerBorderColor_Focus = Color.LightBlue;
        InnerBorderColor_MouseOver = Color.Gold;
        ImageBorderColor = Color.DarkBlue;
        FocusRectangleEnabled = true;
        OffsetPressedContent = true;
    }

    [Category("Appearance")] public Color BorderColor { get; set; }
    [Category("Appearance")] public Color InnerBorderColor { get; set; }
    [Category("Appearance")] public Color InnerBorderColor_Focus { get; set; }
    [Category("Appearance")] public Color InnerBorderColor_MouseOver { get; set; }
    [Category("Appearance")] public Color ImageBorderColor { get; set; }
    [Category("Appearance")] public bool ImageBorderEnabled { get; set; }
    [Category("Appearance")] public bool ImageDropShadow { get; set; }
    [Category("Appearance")] public bool TextDropShadow { get; set; }
    [Category("Appearance")] public bool FocusRectangleEnabled { get; set; }
    [Category("Appearance")] public bool OffsetPressedContent { get; set; }
    [Category("Appearance")] public bool StretchImage { get; set; }
    [Category("Appearance")] public Image ImageNormal { get; set; }
    [Category("Appearance")] public Image ImageMouseOver { get; set; }
    [Category("Appearance")] public Image ImageFocused { get; set; }
    [Category("Appearance")] public Image ImagePressed { get; set; }
    [Category("Appearance")] public Image ImageInactive { get; set; }

    /// <summary>Keeps the button drawn pressed, as a toggle.</summary>
    public bool Pressed
    {
        get { return _pressed; }
        set { _pressed = value; Invalidate(); }
    }

    protected override void OnMouseEnter(EventArgs e) { _mouseOver = true; Invalidate(); base.OnMouseEnter(e); }
    protected override void OnMouseLeave(EventArgs e) { _mouseOver = false; _mouseDown = false; Invalidate(); base.OnMouseLeave(e); }
    protected override void OnMouseDown(MouseEventArgs e) { _mouseDown = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
    protected override void OnMouseUp(MouseEventArgs e) { _mouseDown = false; Invalidate(); base.OnMouseUp(e); }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        bool pressed = _pressed || _mouseDown;
        var bounds = new Rectangle(0, 0, Width - 1, Height - 1);

        using (var back = new SolidBrush(Enabled ? BackColor : SystemColors.Control))
        {
            g.FillRectangle(back, ClientRectangle);
        }

        int offset = pressed && OffsetPressedContent ? 1 : 0;
        Image image = CurrentImage(pressed);
        if (image != null)
        {
            Rectangle imageBounds = StretchImage
                ? Rectangle.Inflate(bounds, -3, -3)
                : new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            imageBounds.Offset(offset, offset);
            if (ImageDropShadow)
            {
                using var shadow = new SolidBrush(Color.FromArgb(60, Color.Black));
                g.FillRectangle(shadow, new Rectangle(imageBounds.X + 2, imageBounds.Y + 2, imageBounds.Width, imageBounds.Height));
            }

            g.DrawImage(image, imageBounds);
            if (ImageBorderEnabled)
            {
                using var imagePen = new Pen(ImageBorderColor);
                g.DrawRectangle(imagePen, imageBounds);
            }
        }

        var textBounds = new Rectangle(offset, offset, Width, Height);
        if (TextDropShadow)
        {
            TextRenderer.DrawText(g, Text, Font, new Rectangle(textBounds.X + 1, textBounds.Y + 1, Width, Height), Color.FromArgb(80, Color.Black), TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        TextRenderer.DrawText(g, Text, Font, textBounds, Enabled ? ForeColor : ColorScheme.ZentevikButtonColors.InactiveColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

        Color inner = _mouseOver ? InnerBorderColor_MouseOver : Focused ? InnerBorderColor_Focus : InnerBorderColor;
        using (var innerPen = new Pen(inner))
        using (var outerPen = new Pen(BorderColor))
        {
            g.DrawRectangle(innerPen, Rectangle.Inflate(bounds, -1, -1));
            g.DrawRectangle(outerPen, bounds);
        }

        if (Focused && FocusRectangleEnabled && ShowFocusCues)
        {
            ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(bounds, -3, -3));
        }
    }

    private Image CurrentImage(bool pressed)
    {
        if (!Enabled)
        {
            return ImageInactive ?? ImageNormal;
        }

        if (pressed)
        {
            return ImagePressed ?? ImageNormal;
        }

        if (_mouseOver)
        {
            return ImageMouseOver ?? ImageNormal;
        }

        return Focused ? ImageFocused ?? ImageNormal : ImageNormal;
    }
}
