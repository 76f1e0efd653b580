/*
 * A Label whose font and text colour come only from ColorScheme, chosen through two enums and a
 * bold flag. The setters store the choice in a field and Invalidate; the Font getter resolves it
 * through PredefinedFontToFont. That method also assigns ForeColor as a side effect, so the chosen
 * colour is applied whenever Font is read. Both constructors set the same layout defaults; the
 * bool constructor starts the text in red for error messages.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// This class provides a specific Label for the ZENTEVIK applications.
    /// </summary>
    public class ZentevikLabel : Label
    {
        /// <summary>
        /// Each member maps to one scheme font in PredefinedFontToFont; Font08 maps to the scheme's
        /// base Font.
        /// </summary>
        public enum AllowedFonts
        { 
            Font08,
            Font12,
            Font16,
            Font18
        };

        /// <summary>
        /// LabelFail and LabelSuccess share the numeric values of Red and Green, so they compare
        /// equal to them and take the same switch case.
        /// </summary>
        public enum AllowedForeColors
        {
            Black,
            Gray,
            Green,
            Orange,
            Red,
            White,
            LabelFail = Red,
            LabelSuccess = Green
        }

     
        /// <summary>
        /// Defaults to Font08, the enum's zero value, before any constructor runs.
        /// </summary>
        private AllowedFonts _font;
        private bool _bold;
        private AllowedForeColors _foreColor = AllowedForeColors.Gray;
        /// <summary>
        /// Constructor
        /// </summary>
        public ZentevikLabel()
        {
            BackColor = ColorScheme.GeneralColors.BackgroundColor1;
            TextAlign = ContentAlignment.MiddleLeft;
            TabStop = false;
            AutoSize = false;

            // Assigned through the properties, so each one also invalidates the label.
            PredefinedFont = AllowedFonts.Font08;
            PredefinedForeColor = AllowedForeColors.Gray;
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="isErrorMessage"></param>
        public ZentevikLabel(bool isErrorMessage)
        {
            BackColor = ColorScheme.GeneralColors.BackgroundColor1;
            TextAlign = ContentAlignment.MiddleLeft;
            TabStop = false;
            AutoSize = false;

            PredefinedFont = AllowedFonts.Font08;
            // Error labels start red and others gray; either can be changed later through
            // PredefinedForeColor.
            PredefinedForeColor = (isErrorMessage) ? AllowedForeColors.Red : AllowedForeColors.Gray;
        }    

        #region Properties

        /// <summary>
        ///  Gets or sets the font type and size.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Font), "Verdana")]
        [System.ComponentModel.Description("Font")]
        [System.ComponentModel.Category("Appearance")]
        public override Font Font
        {
            // With no setter, the font cannot be set through this type; every read recomputes it
            // from _font, _bold and _foreColor.
            get
            {
                CheckDisposedStatus();
                // Reading the font also assigns ForeColor inside PredefinedFontToFont.
                return PredefinedFontToFont(_font, _bold, _foreColor);
            }
        }

        /// <summary>
        /// Gets or sets the predefined font.
        /// </summary>
        [System.ComponentModel.DefaultValue(AllowedFonts.Font08)]
        [System.ComponentModel.Description("Predefined Font")]
        [System.ComponentModel.Category("Appearance")]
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
                // Only the field changes; the new font takes effect on the next Font read.
                _font = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the predefined Fore Color.
        /// </summary>
        [System.ComponentModel.DefaultValue(AllowedForeColors.Gray)]
        [System.ComponentModel.Description("Predefined Font")]
        [System.ComponentModel.Category("Appearance")]
        public AllowedForeColors PredefinedForeColor
        {
            get
            {
                CheckDisposedStatus();
                return _foreColor;
            }
            set
            {
                CheckDisposedStatus();
                _foreColor = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Gets or sets the predefined font type.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Bold")]
        [System.ComponentModel.Category("Appearance")]
        public bool Bold
        {
            get
            {
                CheckDisposedStatus();
                return _bold;
            }
            set
            {
                CheckDisposedStatus();
                // A bold font is created on the next Font read, not here.
                _bold = value;
                Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// Layout on the object.
        /// </summary>
        /// <param name="levent"></param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Invalidates after every layout pass, so a resize repaints with the current font and
            // colour.
            Invalidate();
        }

        private void CheckDisposedStatus()
        {
            if( IsDisposed )
                throw new System.ObjectDisposedException(GetType().Name);

        }

        /// <summary>
        /// Picks the scheme font, then sets ForeColor from the colour enum, then adds bold if
        /// asked; e.g. Font12, bold, LabelSuccess gives a new bold copy of the scheme's Font12 with
        /// the green fore colour.
        /// </summary>
        private Font PredefinedFontToFont(AllowedFonts enumFont, bool bold, AllowedForeColors enumForeColor)
        {
            Font font;

            switch (enumFont)
            {
                case AllowedFonts.Font08:
                    font = ColorScheme.ZentevikLabelColors.Font;
                    break;
                case AllowedFonts.Font12:
                    font = ColorScheme.ZentevikLabelColors.Font12;
                    break;
                case AllowedFonts.Font16:
                    font = ColorScheme.ZentevikLabelColors.Font16;
                    break;
                case AllowedFonts.Font18:
                    font = ColorScheme.ZentevikLabelColors.Font18;
                    break;
                // Reached only by a value cast from a number that names no member, which falls
                // back to the base font.
                default:
                    font = ColorScheme.ZentevikLabelColors.Font;
                    break;
            }

            switch (enumForeColor)
            {
                case AllowedForeColors.Black:
                    ForeColor = ColorScheme.ZentevikLabelColors.ForeColorBlack;
                    break;
                case AllowedForeColors.Gray:
                    ForeColor = ColorScheme.ZentevikLabelColors.ForeColorGray;
                    break;
                case AllowedForeColors.Green:
                    ForeColor = ColorScheme.ZentevikLabelColors.ForeColorGreen;
                    break;
                case AllowedForeColors.Orange:
                    ForeColor = ColorScheme.ZentevikLabelColors.ForeColorOrange;
                    break;
                case AllowedForeColors.Red:
                    ForeColor = ColorScheme.ZentevikLabelColors.ForeColorRed;
                    break;
                case AllowedForeColors.White:
                    ForeColor = ColorScheme.ZentevikLabelColors.ForeColorWhite;
                    break;
       
                // Same fallback for undefined colour values, which are drawn gray.
                default:
                    ForeColor = ColorScheme.ZentevikLabelColors.ForeColorGray;
                    break;
            }

            if( !bold )
                return font;

            // Each bold read builds a new Font from the scheme font with only the style changed.
            return new Font(font, FontStyle.Bold);
        }
    }
}
