/*
 * A ComboBox with a fixed scheme font and colours whose window procedure draws an extra status
 * border. After each default WM_PAINT, the border for WidgetStatus is drawn on the whole-window
 * device context. For styles other than Simple, non-client painting is replaced by an erase and a
 * WM_PRINTCLIENT, and the default frame is not drawn.
 */
namespace LordeMex;

using System;
using System.ComponentModel;
using System.Windows.Forms;
using static LordeMex.User32;
using System.Drawing;

public class ZentevikComboBox : ComboBox, IWidgetStatus
{
    private readonly DblPanel _panel = new DblPanel();

    public ZentevikComboBox()
    {
        // The hidden panel is sized and placed from the combo's size at construction, 17 pixels
        // wide just inside the right edge; no later code in this class repositions it.
        _panel.Width = 17;
        _panel.Height = Height - 2;
        _panel.Left = Width - 18;
        _panel.Top = 1;
        Controls.Add(_panel);
        _panel.BringToFront();
        _panel.Visible = false;
    }

    #region Public Properties

    [DefaultValue(typeof(Font), "Verdana")]
    [Description("Font"), Category("Appearance")]
    public override Font Font
    {
        get
        {
            CheckDisposedStatus();
            return ColorScheme.ZentevikComboBoxColors.Font;
        }
        // The assigned Font is ignored and the scheme font is kept; the caller keeps its Font.
        set { }
    }

    [DefaultValue(typeof(Color), "0xEAECFF")]
    [Description("Back Color."), Category("Appearance")]
    public override Color BackColor
    {
        // Always white; reads never reflect a value assigned through the inherited setter.
        get
        {
            CheckDisposedStatus();
            return Color.White;
        }
    }

    [DefaultValue(typeof(Color), "0x20367C")]
    [Description("Fore Color."), Category("Appearance")]
    public override Color ForeColor
    {
        get
        {
            CheckDisposedStatus();
            return ColorScheme.GeneralColors.TextColorDark;
        }
    }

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
                // Invalidating leads to a new WM_PAINT, where WndProc redraws the border in the
                // new state.
                _borderStatus = value;
                Invalidate();
            }
        }
    }

    #endregion

    #region Message Processing

    const int WM_ERASEBKGND      = 0x0014;
    const int WM_PAINT           = 0x000F;
    const int WM_NC_PAINT        = 0x0085;
    const int WM_PRINTCLIENT     = 0x0318;
    protected override void Dispose(bool disposing)
    {
        // Detaches the panel before disposing it, then lets the base dispose the combo.
        Controls.Clear();
        _panel.Dispose();
        base.Dispose(disposing);
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        // Repaints after every layout so the border follows size changes.
        Invalidate();
    }

    protected override void WndProc(ref Message m)
    {
        IntPtr hDC;
        switch (m.Msg)
        {
            case WM_PAINT:
                // Default painting runs first, so the status border drawn next lands on top of it.
                base.WndProc(ref m);

                // GetWindowDC covers the whole window, including the non-client area, and must be
                // paired with ReleaseDC.
                hDC = GetWindowDC(Handle);
                using (Graphics g = Graphics.FromHdc(hDC))
                {
                    WidgetStatusUtility.DrawBorder(g, DisplayRectangle, _borderStatus);
                }

                ReleaseDC(m.HWnd, hDC);
                break;
            case WM_NC_PAINT:
                if (DropDownStyle == ComboBoxStyle.Simple)
                {
                    base.WndProc(ref m);
                }
                else
                {
                    hDC = GetWindowDC(Handle);
                    SendMessage(Handle, WM_ERASEBKGND, hDC, IntPtr.Zero);
                    SendPrintClientMsg();
                    // Returning without calling base suppresses the default non-client drawing for
                    // this message.
                    m.Result = (IntPtr)1;
                    ReleaseDC(m.HWnd, hDC);
                }

                break;

            default:
                base.WndProc(ref m);
                break;
        }
    }

    private void CheckDisposedStatus()
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }
    }

    private void SendPrintClientMsg()
    {
        // GetHdc locks the Graphics until ReleaseHdc, so the handle is released before Dispose.
        // SendMessage returns only after the control has handled WM_PRINTCLIENT.
        var g = CreateGraphics();
        IntPtr hdc = g.GetHdc();
        SendMessage(Handle, WM_PRINTCLIENT, hdc, IntPtr.Zero);
        g.ReleaseHdc(hdc);
        g.Dispose();
    }

    #endregion

    #region own classes

    /// <summary>
    /// Child panel that draws a disabled-state drop-down button over its clip rectangle while
    /// visible.
    /// </summary>
    private class DblPanel : Panel
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Visible)
            {
                ComboBoxRenderer.DrawDropDownButton(e.Graphics, e.ClipRectangle, System.Windows.Forms.VisualStyles.ComboBoxState.Disabled);
            }
        }
    }
    #endregion

    private BorderStatus _borderStatus = BorderStatus.Valid;
}
