/*
 * A hand-painted checkbox that is also its own UI Automation provider. OnPaint draws the
 * background chosen by Style, then an 8-pixel box placed left or right by RightToLeft, then the
 * label with an optional image, and last the status border, so the border sits on top. Mouse
 * clicks, the automation Toggle call and the property setter all change state through Checked.
 * Only a real change repaints and raises CheckChangedEvent. WndProc answers WM_GETOBJECT so
 * automation clients reach the provider members.
 */
namespace LordeMex;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

public class ZentevikCheckBox : UserControl, IWidgetStatus, IRawElementProviderSimple, IToggleProvider
{
    public event EventHandler CheckChangedEvent;

    /// <summary>
    /// Chains to the image constructor with no image, so Image stays null and the text uses the
    /// plain offset.
    /// </summary>
    public ZentevikCheckBox() : this(null) { }

    #region Public Properties

    [DefaultValue(typeof(Font), "Verdana")]
    [Description("Font"), Category("Appearance")]
    public override Font Font
    {
        // Always returns the scheme font; a value given to the setter goes to the base control but
        // is never read back here.
        get
        {
            CheckDisposedStatus();
            return ColorScheme.ZentevikCheckBoxColors.Font;
        }
        set
        {
            CheckDisposedStatus();
            base.Font = value;
        }
    }

    [Description("Fore Color."), Category("Appearance")]
    public override Color ForeColor
    {
        // Always the scheme text colour; painting does not read it and picks its own colour in
        // PaintText.
        get
        {
            CheckDisposedStatus();
            return ColorScheme.GeneralColors.TextColor;
        }
    }

    /// <summary>
    /// Hides rather than overrides Control.RightToLeft, so code holding a Control reference sees
    /// the base value, while painting reads only _rightToLeft. With Yes, the default, the box is
    /// drawn at the left and the text after it.
    /// </summary>
    [DefaultValue(typeof(RightToLeft), "Yes")]
    public new RightToLeft RightToLeft
    {
        get
        {
            CheckDisposedStatus();
            return _rightToLeft;
        }

        set
        {
            CheckDisposedStatus();
            _rightToLeft = value;
        }
    }
    #endregion

    #region own properties

    #region DisplayStyle

    [DefaultValue(typeof(DisplayStyle), "White")]
    [Description("Choose the colorstyle of the background")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public DisplayStyle Style
    {
        get
        {
            CheckDisposedStatus();
            return _style;
        }
        // The setter does not call Invalidate, so a new style shows at the next repaint.
        set
        {
            CheckDisposedStatus();
            _style = value;
        }
    }

    #endregion

    /// <summary>
    /// Normal, Checkbox and Header share values with White, Dark and Bright, so the paint code
    /// treats each alias exactly like its partner. Radio has no background case of its own and
    /// paints like White.
    /// </summary>
    public enum DisplayStyle
    {
        White,
        Bright,
        Dark,
        Transparent,
        Radio,
        Normal = White,
        Checkbox = Dark,
        Header = Bright
    }

    public string LabelText
    {
        get
        {
            CheckDisposedStatus();
            return _labelText;
        }
        set
        {
            CheckDisposedStatus();
            if (value != _labelText)
            {
                _labelText = value;
                Invalidate();
            }
        }
    }

    public bool Checked
    {
        get
        {
            CheckDisposedStatus();
            return _checked;
        }
        // An unchanged value neither repaints nor raises CheckChangedEvent. A change invalidates
        // first and then notifies handlers synchronously.
        set
        {
            CheckDisposedStatus();
            if (value != _checked)
            {
                _checked = value;
                Invalidate();
                OnCheckChangedEvent(new EventArgs());
            }
        }
    }

    public Bitmap Image
    {
        get
        {
            CheckDisposedStatus();
            return _image;
        }
    }

    #region ChildTag Property

    public object ChildTag
    {
        get
        {
            CheckDisposedStatus();
            return _childTag;
        }

        set
        {
            CheckDisposedStatus();
            _childTag = value;
        }
    }
    #endregion

    #region ParentTag Property

    public object ParentTag
    {
        get
        {
            CheckDisposedStatus();
            return _parentTag;
        }

        set
        {
            CheckDisposedStatus();
            _parentTag = value;
        }
    }
    #endregion

    /// <summary>
    /// Defaults to Valid; a change invalidates so that PaintBorderStatus redraws the border last in
    /// OnPaint.
    /// </summary>
    public BorderStatus WidgetStatus
    {
        get
        {
            CheckDisposedStatus();
            return _borderStatus;
        }

        set
        {
            CheckDisposedStatus();
            if (_borderStatus != value)
            {
                _borderStatus = value;
                Invalidate();
            }
        }
    }
    #endregion

    #region auto implemented props
    private RightToLeft _rightToLeft = RightToLeft.Yes;
    private BorderStatus _borderStatus = BorderStatus.Valid;
    #endregion

    #region use in automation
    public ProviderOptions ProviderOptions
    {
        get
        {
            CheckDisposedStatus();
            return ProviderOptions.ServerSideProvider;
        }
    }
    public IRawElementProviderSimple HostRawElementProvider
    {
        get
        {
            CheckDisposedStatus();
            return AutomationInteropProvider.HostProviderFromHandle(this.Handle);
        }
    }
    public ToggleState ToggleState
    {
        get
        {
            CheckDisposedStatus();
            // Only On or Off is reported; there is no indeterminate state.
            if (Checked)
                return ToggleState.On;
            return ToggleState.Off;
        }
    }
    #endregion

    #region use in automation
    public object GetPatternProvider(int patternId)
    {
        CheckDisposedStatus();
        // Only the Toggle pattern is supported; null for any other id reports that pattern as
        // unavailable.
        if (patternId == TogglePatternIdentifiers.Pattern.Id)
        {
            return this;
        }
        return null;
    }

    public object GetPropertyValue(int propertyId)
    {
        CheckDisposedStatus();
        if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
        {
            return "ZentevikCheckBox";
        }
        if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
        {
            return ControlType.CheckBox.Id;
        }
        if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
        {
            return this.Enabled;
        }
        if (propertyId == AutomationElementIdentifiers.IsTogglePatternAvailableProperty.Id)
        {
            return true;
        }
        if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
        {
            return LabelText;
        }

        if (propertyId == AutomationElementIdentifiers.ClickablePointProperty.Id)
        {
            // Offsets (8, 14) from the control's top-left in parent coordinates. Bounds at (100,
            // 50) give (108, 64), which PointToScreen converts to screen space. Without a parent
            // the untranslated point is returned.
            var point = new Point(this.Bounds.Left + BOX_HEIGHT, this.Bounds.Top + CROSS_CENTER_TOP);
            return this.Parent != null ? this.Parent.PointToScreen(point) : point;
        }

        if (propertyId == AutomationElementIdentifiers.BoundingRectangleProperty.Id)
        {
            return this.Parent != null ? this.Parent.RectangleToScreen(this.Bounds) : this.Bounds;
        }
        return null;
    }

    public void Toggle()
    {
        CheckDisposedStatus();
        // Goes through the Checked setter, so an automation toggle raises CheckChangedEvent just
        // like a click.
        this.Checked = !this.Checked;
    }
    #endregion

    #region onpaint handling
    protected override void OnPaint(PaintEventArgs e)
    {
        // Nothing is drawn during or after disposal. Each step paints over the previous one,
        // ending with the status border.
        if (!Disposing && !IsDisposed)
        {
            PaintBackGround(e.Graphics);
            PaintCheckBox(e.Graphics);
            PaintText(e.Graphics);
            PaintBorderStatus(e.Graphics);
            base.OnPaint(e);
        }
    }

    protected void PaintCheckBox(Graphics g)
    {
        using (var path = new GraphicsPath())
        {
            using (var cPath = new GraphicsPath())
            {
                // Centres the box vertically: at the default Height of 20, yPos = (20 - 8) / 2 =
                // 6.
                var yPos = (Height - BOX_HEIGHT) / 2;
                if (_rightToLeft == RightToLeft.Yes)
                {
                    path.AddRectangle(new Rectangle(XSPACING,yPos,BOX_HEIGHT,BOX_HEIGHT));
                    cPath.AddRectangle(new Rectangle(XSPACING+2,yPos+2,BOX_HEIGHT-3,BOX_HEIGHT-3));
                }
                else
                {
                    // Box on the right with a right margin equal to yPos: a 100-pixel-wide control
                    // at height 20 puts it at x = 100 - 8 - 6 = 86.
                    path.AddRectangle(new Rectangle(Width-BOX_HEIGHT-yPos,yPos,BOX_HEIGHT,BOX_HEIGHT));
                    cPath.AddRectangle(new Rectangle(Width-BOX_HEIGHT-yPos+2,yPos+2,BOX_HEIGHT-3,BOX_HEIGHT-3));
                }

                using Brush brush = new SolidBrush(Enabled ? ColorScheme.GeneralColors.BackgroundColor1 : ColorScheme.GeneralColors.BackgroundColor2);

                // The box is filled before its border and check mark are drawn over it; a disabled
                // control uses the second background colour.
                g.FillPath(brush, path);

                PaintCheckBoxBorder(g, path);

                if (Checked)
                {
                    PaintCheckItem(g, path);
                }
        }
    }
}

protected virtual void PaintCheckBoxBorder(Graphics g, GraphicsPath path)
    {
        using (var pen = new Pen(ColorScheme.ZentevikCheckBoxColors.CheckBoxColor))
        {
            g.DrawPath(pen, path);
        }
    }

    /// <summary>
    /// Draws the mark as five squares: a 3×3 one at offset (3, 3) and four 2×2 ones at (2, 2), (2,
    /// 5), (5, 2) and (5, 5), forming an X inside the box. For the default left box at (4, 6), the
    /// centre square starts at (7, 9).
    /// </summary>
    protected virtual void PaintCheckItem(Graphics g, GraphicsPath path)
    {
        var bounds = path.GetBounds();
        var checkColor = ColorScheme.ZentevikCheckBoxColors.CheckColor;
        if (!Enabled)
        {
            checkColor = ColorScheme.ZentevikCheckBoxColors.InactiveForeColor;
        }

        g.FillRectangle(new SolidBrush(checkColor), bounds.Left + 3, bounds.Top + 3, 3, 3);
        g.FillRectangle(new SolidBrush(checkColor), bounds.Left + 2, bounds.Top + 2, 2, 2);
        g.FillRectangle(new SolidBrush(checkColor), bounds.Left + 2, bounds.Top + 5, 2, 2);
        g.FillRectangle(new SolidBrush(checkColor), bounds.Left + 5, bounds.Top + 2, 2, 2);
        g.FillRectangle(new SolidBrush(checkColor), bounds.Left + 5, bounds.Top + 5, 2, 2);
    }
    #endregion

    #region protected overrides
    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        // Only the left button toggles; other buttons get just the base handling.
        if (e.Button == MouseButtons.Left)
        {
            Checked = !Checked;
            Invalidate();
        }
    }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_GETOBJECT)
            {
                // The low 32 bits of lParam hold the requested object id, and unchecked stops the
                // cast from throwing in a checked context. Only the id named by
                // AutomationIds.IdObjectId is answered here; every other request goes to the base
                // handler.
                if (unchecked((int)m.LParam.ToInt64()) == (int)AutomationIds.IdObjectId)
                {
                    m.Result = AutomationInteropProvider.ReturnRawElementProvider(Handle, m.WParam, m.LParam, this);
                    return;
                }
        }
            base.WndProc(ref m);

        }

        protected override void Dispose(bool disposing)
        {
            // The bitmap given to the constructor belongs to the checkbox and is disposed here, so
            // callers must not use it afterwards.
            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }

            base.Dispose(disposing);
        }
    #endregion

    #region helper functions

    private void CheckDisposedStatus()
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }
    }

    private void PaintBorderStatus(Graphics g)
    {
        WidgetStatusUtility.DrawBorder(g, DisplayRectangle, _borderStatus);
    }

    private void PaintBackGround(Graphics g)
    {
        Brush brush;
        // Bright and Dark paint a vertical gradient between two scheme colours, and other styles
        // choose a solid brush. The FillRectangle after the switch paints with whichever brush was
        // chosen.
        switch (Style)
        {
            case DisplayStyle.Bright:
                brush = new LinearGradientBrush(ClientRectangle, ColorScheme.GeneralColors.BackgroundColor1, ColorScheme.GeneralColors.BackgroundColor2, LinearGradientMode.Vertical);
                g.FillRectangle(brush, ClientRectangle);
                break;
            case DisplayStyle.Dark:
                brush = new LinearGradientBrush(ClientRectangle, ColorScheme.GeneralColors.BackgroundColor3, ColorScheme.GeneralColors.BackgroundColor4, LinearGradientMode.Vertical);
                g.FillRectangle(brush, ClientRectangle);
                break;
            case DisplayStyle.White:
                brush = new SolidBrush(ColorScheme.GeneralColors.BackgroundColor1);
                break;
            case DisplayStyle.Transparent:
                brush = new SolidBrush(Color.Transparent);
                // A transparent BackColor is accepted only because the constructor enabled
                // SupportsTransparentBackColor; without that style Windows Forms throws
                // ArgumentException.
                BackColor = Color.Transparent;
                break;
            default:
                brush = new SolidBrush(ColorScheme.GeneralColors.BackgroundColor1);
                break;
        }

        g.FillRectangle(brush, ClientRectangle);
    }

    private void PaintText(Graphics g)
    {
      
        // Text starts at x = 4 when the box is on the right. With the box on the left it starts at
        // CROSS_CENTER_LEFT + 8 = 16, just past the box, which ends at x = 12.
        int xPos = XSPACING;

        if (_rightToLeft == RightToLeft.Yes)
        {
            xPos = CROSS_CENTER_LEFT+8;
        }
        // Same top as the box, lifted 2 pixels: at Height 20 the text is drawn at y = 4.
        var yPos = (Height - BOX_HEIGHT) / 2;

        // Dark text on the light White and Bright backgrounds and bright text for Dark,
        // Transparent and Radio; the disabled colour overrides both.
        var col = Style == DisplayStyle.Bright || Style == DisplayStyle.White ? ColorScheme.GeneralColors.TextColor : ColorScheme.GeneralColors.TextColorBright;

        if (!Enabled)
        {
            col = ColorScheme.ZentevikCheckBoxColors.InactiveForeColor;
        }

        if (Image != null)
        {
            // The image is drawn at its own size 2 pixels right of xPos, and the text moves 15
            // pixels right: at xPos 16 the image starts at 18 and the text at 31.
            g.DrawString(LabelText, Font, new SolidBrush(col), xPos + 15, yPos - 2);
            g.DrawImage(Image, new Rectangle(xPos + 2, yPos - 2, Image.Width, Image.Height));
        }
        else
        {
            g.DrawString(LabelText, Font, new SolidBrush(col), xPos, yPos - 2);
        }
    }

    /// <summary>
    /// Attached to Layout in the constructor, so every layout pass repaints the centred box and
    /// text.
    /// </summary>
    private void ZentevikCheckBoxOnLayoutChange(object sender, EventArgs e)
    {
        Invalidate();
    }

    private void OnCheckChangedEvent(EventArgs e)
    {
        CheckChangedEvent?.Invoke(this, e);
    }

    #endregion

    #region private and protected fields

    private const int BOX_HEIGHT = 8;
    private const int XSPACING = 4;
    private const int CROSS_CENTER_LEFT = 8;
    private const int CROSS_CENTER_TOP = 14;
    private const int WM_GETOBJECT = 0x003D;

    private string _labelText;
    private bool _checked;
    /// <summary>
    /// Defaults to White, the enum's first value, which matches the DefaultValue attribute on
    /// Style.
    /// </summary>
    private DisplayStyle _style;
    private Bitmap _image;
    private object _childTag;
    private object _parentTag;

    #endregion

    #region constructor / destructor

    /// <summary>
    /// Fixes Height at 20 with AutoSize off. Box and text positions are computed from Height at
    /// paint time, so a different height re-centres them.
    /// </summary>
    public ZentevikCheckBox(Bitmap image)
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        UpdateStyles();
        TabStop = true;
        AutoSize = false;
        _image = image;
        Height = 20;
        Layout += ZentevikCheckBoxOnLayoutChange;
    }
    #endregion
}
