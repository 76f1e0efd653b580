/*
 * A BitmapButton whose font comes from a four-value enum instead of a free choice. PredefinedFont
 * stores the enum, and the Font getter maps it to one of the scheme's button fonts on every read.
 */
namespace LordeMex;

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

[ToolboxItem(true)]
public sealed class ZentevikButton : BitmapButton
{
    private AllowedFonts _font;

    public ZentevikButton() => PredefinedFont = AllowedFonts.Font08;

    #region Public Properties

    /// <summary>
    /// Computed on each read from the stored enum; no Font object is kept by this class.
    /// </summary>
    [DefaultValue(typeof(Font), "Verdana"), Description("Font"), Category("Appearance")]
    public override Font Font
    {
        get
        {
            CheckDisposedStatus();
            return PredefinedFontToFont(_font);
        }
    }

    [DefaultValue(AllowedFonts.Font08), Description("Predefined Font"), Category("Appearance")]
    public AllowedFonts PredefinedFont
    {
        get
        {
            CheckDisposedStatus();
            return _font;
        }

        set
        {
            CheckDisposedStatus();
            _font = value;
            // Invalidate repaints the button with the newly mapped font.
            Invalidate();
        }
    }

    #endregion

    private void CheckDisposedStatus()
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(GetType().Name);
        }
    }

    private Font PredefinedFontToFont(AllowedFonts enumFont)
    {
        // The discard arm maps any undefined enum value, such as a cast integer, to the regular
        // 8-point button font.
        return enumFont switch
        {
            AllowedFonts.Font08 => ColorScheme.ZentevikButtonColors.ButtonFont,
            AllowedFonts.Font08Bold => ColorScheme.ZentevikButtonColors.ButtonFontBold,
            AllowedFonts.Font12 => ColorScheme.ZentevikButtonColors.ButtonFontLarge,
            AllowedFonts.Font12Bold => ColorScheme.ZentevikButtonColors.ButtonFontLargeBold,
            _ => ColorScheme.ZentevikButtonColors.ButtonFont,
        };
    }

    public enum AllowedFonts
    {
        Font08,
        Font08Bold,
        Font12,
        Font12Bold
    }
}
