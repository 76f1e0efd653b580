using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace LordeMex
{
    /// <summary>
    /// Centralized location for the overall UI theme used across the software. This contains
    /// combinations of colors and fonts used together. To change an object's color/font,
    /// modify the values here instead of overriding color/font at an individual widget 
    /// instance, that way the centralized Color Scheme is used wherever possible to 
    /// assist with UI cohesion.
    /// </summary>
    public static class ColorScheme
    {
        #region Pallette

        /// <summary>Absolute black (0, 0, 0)</summary>
        private static readonly Color _absoluteBlack = Color.FromArgb(0, 0, 0);
        /// <summary>Highly dark gray (25, 25, 25)</summary>
        private static readonly Color _highlyDarkGray = Color.FromArgb(25, 25, 25);
        /// <summary>Very dark gray (50, 50, 50)</summary>
        private static readonly Color _veryDarkGray = Color.FromArgb(50, 50, 50);
        /// <summary>Relatively dark gray (75, 75, 75)</summary>
        private static readonly Color _relativelyDarkGray = Color.FromArgb(75, 75, 75);
        /// <summary>Semi-dark gray (100, 100, 100)</summary>
        private static readonly Color _semiDarkGray = Color.FromArgb(100, 100, 100);
        /// <summary>Neutral gray (125, 125, 125)</summary>
        private static readonly Color _neutralGray = Color.FromArgb(125, 125, 125);
        /// <summary>Semi-bright gray (150, 150, 150)</summary>
        private static readonly Color _semiBrightGray = Color.FromArgb(150, 150, 150);
        /// <summary>Relatively bright gray (200, 200, 200)</summary>
        private static readonly Color _relativelyBrightGray = Color.FromArgb(200, 200, 200);
        /// <summary>Highly bright gray (225, 225, 225)</summary>
        private static readonly Color _highlyBrightGray = Color.FromArgb(225, 225, 225);
        /// <summary>Absolute white (255, 255, 255)</summary>
        private static readonly Color _absoluteWhite = Color.FromArgb(255, 255, 255);

        /// <summary>Bright lime (204, 255, 0)</summary>
        private static readonly Color _brightLime = Color.FromArgb(204, 255, 0);
        /// <summary>Dark lime (153, 204, 0)</summary>
        private static readonly Color _limeGreen = Color.FromArgb(153, 204, 0);
        /// <summary>Bright cyan (0, 255, 255)</summary>
        private static readonly Color _brightCyan = Color.FromArgb(0, 255, 255);
        /// <summary>Dark cyan (0, 204, 255)</summary>
        private static readonly Color _darkCyan = Color.FromArgb(0, 204, 255);
        /// <summary>Bright orange (255, 102, 0)</summary>
        private static readonly Color _brightOrange = Color.FromArgb(255, 102, 0);
        /// <summary>Red (204, 0, 0)</summary>
        private static readonly Color _red = Color.FromArgb(204, 0, 0);

        /// <summary>Semi-dark blue (11, 94, 215)</summary>
        private static readonly Color _semiDarkBlue = Color.FromArgb(11, 94, 215);

        /// <summary>Dark gray (50, 50, 50)</summary>
        private static readonly Color _darkGray = Color.FromArgb(50, 50, 50);
        /// <summary>Gray (100, 100, 100)</summary>
        private static readonly Color _gray = Color.FromArgb(100, 100, 100);
        /// <summary>White (255, 255, 255)</summary>
        private static readonly Color _white = Color.FromArgb(255, 255, 255);
        /// <summary>Brownish (153, 101, 51)</summary>
        private static readonly Color _brownish = Color.FromArgb(153, 101, 51);
        /// <summary>Dark green (52,151,69)</summary>
        private static readonly Color _darkGreen = Color.FromArgb(52, 151, 69);
        /// <summary>Yellow/gold (254,200,48)</summary>
        private static readonly Color _gold = Color.FromArgb(254, 200, 48);
        /// <summary>Orange (247,148,55)</summary>
        private static readonly Color _orange = Color.FromArgb(247, 148, 55);
        /// <summary>bright red (237,56,61)</summary>
        private static readonly Color _brightRed = Color.FromArgb(237, 56, 61);
        /// <summary>Purple (152,52,151)</summary>
        private static readonly Color _purple = Color.FromArgb(152, 52, 151);
        /// <summary>blue (60,102,176)</summary>
        private static readonly Color _blue = Color.FromArgb(60, 102, 176);

        /// <summary>
        /// This colour and the three below have no counterpart among the palette entries above.
        /// This one backs ZentevikButtonColors.FocusColor only.
        /// </summary>
        private static readonly Color _reddishOrange = Color.FromArgb(234, 89, 40);
        /// <summary>
        /// This is close to _limeGreen (153, 204, 0) but not equal, with a green of 191 against 204. It
        /// backs only ZentevikStatusTabColors.ProgressBarDark. Merging it into _limeGreen would shift
        /// that progress bar's shade.
        /// </summary>
        private static readonly Color _darkLime = Color.FromArgb(153, 191, 0);
        /// <summary>
        /// This has the same RGB as Color.Yellow, which ZentevikGraphControlColors.BrightColor uses
        /// directly. It is not a named system colour, though, so an equality check against
        /// Color.Yellow would not match it.
        /// </summary>
        private static readonly Color _brightYellow = Color.FromArgb(255, 255, 0);
        /// <summary>
        /// This backs only ZentevikStatusTabColors.StatusBorder. It sits between _neutralGray (125) and
        /// _semiBrightGray (150), so no existing palette grey can replace it without changing that border.
        /// </summary>
        private static readonly Color _mediumGray = Color.FromArgb(139, 139, 139);

        /// <summary>Verdana font, 8 pt size</summary>
        private static readonly Font _defaultFont = new Font("Verdana", 8, FontStyle.Regular);

        /// <summary>Verdana font, 8 pt size, bold</summary>
        private static readonly Font _defaultFontBold = new Font("Verdana", 8.0f, FontStyle.Bold);

        /// <summary>Verdana font, 12 pt size</summary>
        private static readonly Font _defaultFontLarge = new Font("Verdana", 12, FontStyle.Regular);

        /// <summary>Verdana font, 12 pt size, bold</summary>
        private static readonly Font _defaultFontLargeBold = new Font("Verdana", 12, FontStyle.Bold);

        /// <summary>Verdana font, 12 pt size</summary>
        private static readonly Font _defaultFont12 = new  Font("Verdana", 12, FontStyle.Regular);

        /// <summary>Verdana font, 16 pt size</summary>
        private static readonly Font _defaultFont16 = new Font("Verdana", 16, FontStyle.Regular);

        /// <summary>Verdana font, 16 pt size</summary>
        private static readonly Font _defaultFont18 = new Font("Verdana", 16, FontStyle.Regular);

        #endregion

        /// <summary>
        /// General colors that are applicable across all UI elements, or aren't specific
        /// to a single component.
        /// </summary>
        public static class GeneralColors
        {
            /// <summary>Error (red)</summary>
            public static readonly Color StatusBorderError = _red;

            /// <summary>Warning (orange)</summary>
            public static readonly Color StatusBorderWarning = _orange;

            /// <summary>No status (same as background)</summary>
            public static readonly Color StatusBorderNoBorder = _absoluteWhite;

            /// <summary>Busy (light grey)</summary>
            public static readonly Color StatusBorderBusy = _semiBrightGray;

            /// <summary>Dark gray. For any background color requiring the darkest contrast to its neighbor.</summary>
            public static readonly Color BackgroundColor4 = _semiDarkGray;

            /// <summary>Gray. For any background color requiring dark contrast to its neighbor.</summary>
            public static readonly Color BackgroundColor3 = _semiBrightGray;

            /// <summary>Bright gray. For any background color requiring moderate contrast to its neighbor.</summary>
            public static readonly Color BackgroundColor2 = _highlyBrightGray;

            /// <summary>White. For any background color requiring the least amount of contrast to it's neighbor color.</summary>
            public static readonly Color BackgroundColor1 = _absoluteWhite;

            /// <summary>Black. For any foreground text that sits on TextColor1, TextColor2 or TextColor3 backgrounds.</summary>
            public static readonly Color ForegroundColor1 = _absoluteBlack;

            /// <summary>Gray</summary>
            public static readonly Color TextColor = _relativelyDarkGray;

            /// <summary>Black</summary>
            public static readonly Color TextColorDark = _highlyDarkGray;

            /// <summary>White</summary>
            public static readonly Color TextColorBright = _absoluteWhite;

            /// <summary>Bright lime</summary>
            public static readonly Color SelectedBackColor = _brightLime;

            /// <summary>Black</summary>
            public static readonly Color SelectedForeColor = _highlyDarkGray;

            /// <summary>Bright orange</summary>
            public static readonly Color PressedBackColor = _brightOrange;

            /// <summary>Black</summary>
            public static readonly Color PressedForeColor = _highlyDarkGray;

            /// <summary>Verdana font, 8 pt size</summary>
            public static readonly Font DefaultFont = _defaultFont;

            /// <summary>Verdana font, 8 pt size, bold</summary>
            public static readonly Font DefaultFontBold = _defaultFontBold;

            /// <summary>Verdana font, 12 pt size</summary>
            public static readonly Font DefaultFontLarge = _defaultFontLarge;

            /// <summary>Verdana font, 12 pt size, bold</summary>
            public static readonly Font DefaultFontLargeBold = _defaultFontLargeBold;
        }

        /// <summary>
        /// Colors specific to ZentevikButton widget.
        /// </summary>
        public static class ZentevikButtonColors
        {
            /// <summary>Black</summary>
            public static readonly Color PressedDarkColor = _absoluteBlack;

            /// <summary>Gray</summary>
            public static readonly Color PressedBrightColor = _neutralGray;

            /// <summary>Bright gray</summary>
            public static readonly Color InactiveColor = _semiBrightGray;

            /// <summary>Dark gray</summary>
            public static readonly Color DarkColor = _relativelyDarkGray;

            /// <summary>Gray</summary>
            public static readonly Color BrightColor = _neutralGray;

            /// <summary>White</summary>
            public static readonly Color ForeColor = _absoluteWhite;

            /// <summary>Transparent (none). Color used when button does not require acknowledgement because its functionality doesn't depend on it, or because it does not require confirmation of its execution.</summary>
            public static readonly Color BorderColor = Color.Transparent;

            /// <summary>Red, for when user acknowledgment is required on the button's functionality.</summary> 
            public static readonly Color BorderWarningColor = _red;

            /// <summary>Dark lime, for when button has been acknowledged.</summary> 
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Bool", Justification = "Reviewed. Suppression is OK here.")]
            public static readonly Color BorderOkColor = _limeGreen;

            /// <summary>Orange</summary>
            public static readonly Color FocusColor = _reddishOrange;

            /// <summary>Verdana font, 8 pt size</summary>
            public static readonly Font ButtonFont = _defaultFont;

            /// <summary>Verdana font, 8 pt size, bold</summary>
            public static readonly Font ButtonFontBold = _defaultFontBold;

            /// <summary>Verdana font, 12 pt size</summary>
            public static readonly Font ButtonFontLarge = _defaultFontLarge;

            /// <summary>Verdana font, 12 pt size, bold</summary>
            public static readonly Font ButtonFontLargeBold = _defaultFontLargeBold;
        }

        /// <summary>
        /// Colors specific to ZentevikDataGridView widget.
        /// </summary>
        public static class ZentevikDataGridViewColors
        {
            /// <summary>White</summary>
            public static readonly Color HeaderFontColor = _absoluteWhite;

            /// <summary>Gray</summary>
            public static readonly Color TextColor = _semiDarkGray;

            /// <summary>Neutral gray</summary>
            public static readonly Color HeaderColor = _neutralGray;

            /// <summary>Relatively bright gray</summary>
            public static readonly Color DarkColor = _relativelyBrightGray;

            /// <summary>Highly bright gray</summary>
            public static readonly Color BrightColor = _highlyBrightGray;

            /// <summary>Gray</summary>
            public static readonly Color GridColor = _semiDarkGray;
        }

        /// <summary>
        /// Colors specific to ZentevikTabControl widget.
        /// </summary>
        public static class ZentevikTabControlColors
        {
            /// <summary>Highly bright gray</summary>
            public static readonly Color SelectedColor = _highlyBrightGray;

            /// <summary>Bright gray</summary>
            public static readonly Color InactiveColor = _semiBrightGray;

            /// <summary>Black</summary>
            public static readonly Color ActiveTextColor = _highlyDarkGray;

            /// <summary>White</summary>
            public static readonly Color InactiveTextColor = _absoluteWhite;
        }

        /// <summary>
        /// Colors specific to ZentevikGroupBox widget.
        /// </summary>
        public static class ZentevikGroupsBoxColors
        {
            /// <summary>White</summary>
            public static readonly Color BackColor = _absoluteWhite;

            /// <summary>Gray</summary>
            public static readonly Color ForeColor = _semiDarkGray;

            /// <summary>Verdana font, 8 pt size, bold</summary>
            public static readonly Font Font = _defaultFontBold;

            /// <summary>Verdana font, 8 pt size</summary>
            public static readonly Font LabelFont = _defaultFont;
        }

        /// <summary>
        /// Colors specific to ZentevikGraphControl widget.
        /// </summary>
        public static class ZentevikGraphControlColors
        {
            /// <summary>White</summary>
            public static readonly Color BackColor = _absoluteWhite;

            /// <summary>Bright orange</summary>
            public static readonly Color DarkColor = _brightOrange;

            /// <summary>Bright Yellow</summary>
            public static readonly Color BrightColor = Color.Yellow;

            /// <summary>Black</summary>
            public static readonly Color LineColor = Color.Black;

            /// <summary>Red</summary>
            public static readonly Color LineSelectedColor = Color.Red;

            /// <summary>White</summary>
            public static readonly Color MarkColor = Color.White;

            /// <summary>Red</summary>
            public static readonly Color MarkSelectedColor = Color.Red;

            /// <summary>White</summary>
            public static readonly Color GridColor = Color.White;

            /// <summary>Relatively bright grey</summary>
            public static readonly Color GridBackColor = _relativelyBrightGray;

            /// <summary>Black</summary>
            public static readonly Color AxisColor = Color.Black;

            /// <summary>Red</summary>
            public static readonly Color ConstantLineColor = Color.Red;
        }

        /// <summary>
        /// Colors specific to ZentevikCLO widget.
        /// </summary>
        public static class ZentevikCloColors
        {
            /// <summary>Dark cyan</summary>
            public static readonly Color TopColor = _darkCyan;

            /// <summary>Gray</summary>
            public static readonly Color BottomColor = _semiDarkGray;
        }

        /// <summary>
        /// Colors specific to ZentevikTrackBar widget.
        /// </summary>
        public static class ZentevikTrackBarColors
        {
            /// <summary>White</summary>
            public static readonly Color BackColor = _absoluteWhite;

            /// <summary>Black</summary>
            public static readonly Color ForeColor = _absoluteBlack;
        }

        /// <summary>
        /// Colors specific to ZentevikCheckBox widget.
        /// </summary>
        public static class ZentevikCheckBoxColors
        {
            /// <summary>White</summary>
            public static readonly Color BackColor = _absoluteWhite;

            /// <summary>Bright gray</summary>
            public static readonly Color CheckBoxColor = _semiBrightGray;

            /// <summary>Black</summary>
            public static readonly Color CheckColor = _absoluteBlack;

            /// <summary>Bright gray</summary>
            public static readonly Color InactiveForeColor = _semiBrightGray;

            /// <summary>Verdana font, 8 pt size</summary>
            public static readonly Font Font = _defaultFont;
        }

        /// <summary>
        /// Colors specific to ZentevikCollapsiblePanel widget.
        /// </summary>
        public static class ZentevikCollapsiblePanelColors
        {
            /// <summary>Dark lime</summary>
            public static readonly Color ProgressColor = _limeGreen;

            /// <summary>Bright gray</summary>
            public static readonly Color HeaderColorBright = _semiBrightGray;

            /// <summary>Bright gray</summary>
            public static readonly Color HeaderColorDark = _semiBrightGray;

            /// <summary>Black</summary>
            public static readonly Color HeaderFontColorDark = _highlyDarkGray;

            /// <summary>White</summary>
            public static readonly Color HeaderFontColorBright = _absoluteWhite;
        }

        /// <summary>
        /// Colors specific to ZentevikScrollablePanel widget.
        /// </summary>
        public static class ZentevikScrollablePanelColors
        {
            /// <summary>Bright gray</summary>
            public static readonly Color Background = _highlyBrightGray;

            /// <summary>Bright gray</summary>
            public static readonly Color ScrollInactiveBackground = _semiBrightGray;

            /// <summary>White</summary>
            public static readonly Color ScrollInactiveForeground = _absoluteWhite;

            /// <summary>Black</summary>
            public static readonly Color ScrollInactiveBorder = _absoluteBlack;

            /// <summary>Dark gray</summary>
            public static readonly Color ScrollActiveBackground = _veryDarkGray;

            /// <summary>White</summary>
            public static readonly Color ScrollActiveForeground = _absoluteWhite;

            /// <summary>Black</summary>
            public static readonly Color ScrollActiveBorder = _absoluteBlack;
        }

        /// <summary>
        /// Colors specific to ZentevikStatusTab widget.
        /// </summary>
        public static class ZentevikStatusTabColors
        {
            /// <summary>Relatively bright grey</summary>
            public static readonly Color InactiveBackground = _relativelyBrightGray;

            /// <summary>Gray</summary>
            public static readonly Color InactiveForeground = _semiDarkGray;

            /// <summary>White</summary>
            public static readonly Color ActiveBackground = _absoluteWhite;

            /// <summary>Gray</summary>
            public static readonly Color ActiveForeground = _semiDarkGray;

            /// <summary>Dark lime</summary>
            public static readonly Color ProgressBarDark = _darkLime;

            /// <summary>Bright lime</summary>
            public static readonly Color ProgressBarLight = _brightLime;

            /// <summary>White</summary>
            public static readonly Color PendingStatus = _absoluteWhite;

            /// <summary>White</summary>
            public static readonly Color InProgressStatus = _absoluteWhite;

            /// <summary>Dark lime</summary>
            public static readonly Color SuccessStatus = _limeGreen;

            /// <summary>Yellow</summary>
            public static readonly Color WarningStatus = _brightYellow;

            /// <summary>Red</summary>
            public static readonly Color ErrorStatus = _red;

            /// <summary>Gray</summary>
            public static readonly Color StatusBorder = _mediumGray;

            /// <summary>Verdana font, 8 pt size, bold</summary>
            [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Bold", Justification = "Reviewed. Suppression is OK here.")]
            public static readonly Font Font = _defaultFontBold;
        }

        /// <summary>
        /// Colors specific to ZentevikVerticalTabControl widget.
        /// </summary>
        public static class ZentevikVerticalTabControlColors
        {
            /// <summary>Bright gray</summary>
            public static readonly Color Background = _highlyBrightGray;

            /// <summary>Bright gray</summary>
            public static readonly Color HeaderBackground = _highlyBrightGray;

            /// <summary>Gray</summary>
            public static readonly Color HeaderForeground = _semiDarkGray;

            /// <summary>Verdana font, 8 pt size, bold</summary>
            [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Bold", Justification = "Reviewed. Suppression is OK here.")]
            public static readonly Font HeaderFont = _defaultFontBold;
        }

        /// <summary>
        /// Colors specific to ZentevikLabel widget.
        /// </summary>
        public static class ZentevikLabelColors
        {
            /// <summary>Default label font</summary>
            public static readonly Font Font = _defaultFont;

            /// <summary>12-point Verdana font</summary>
            public static readonly Font Font12 = _defaultFont12;

            /// <summary>16-point Verdana font</summary>
            public static readonly Font Font16 = _defaultFont16;

            /// <summary>16-point Verdana font</summary>
            public static readonly Font Font18 = _defaultFont18;

            /// <summary>Black label font</summary>
            public static readonly Color ForeColorBlack = _absoluteBlack;

            /// <summary>Gray label font</summary>
            public static readonly Color ForeColorGray = _relativelyDarkGray;

            /// <summary>Green label font</summary>
            public static readonly Color ForeColorGreen = _limeGreen;

            /// <summary>Orange label font</summary>
            public static readonly Color ForeColorOrange = _brightOrange;

            /// <summary>Red label font</summary>
            public static readonly Color ForeColorRed = _red;

            /// <summary>White label font</summary>
            public static readonly Color ForeColorWhite = _absoluteWhite;

            /// <summary>Semi-dark blue label font</summary>
            public static readonly Color ForeColorBlue = _semiDarkBlue;

            /// <summary>Green status label font</summary>
            public static readonly Color SuccessStatus = _limeGreen;

            /// <summary>Red status label font</summary>
            public static readonly Color ErrorStatus = _red;
        }

        /// <summary>
        /// Colors specific to ZentevikComboBox widget.
        /// </summary>
        public static class ZentevikComboBoxColors
        {
            /// <summary>Verdana 8 font</summary>
            public static readonly Font Font = _defaultFont;
        }

        /// <summary>
        /// Colors specific to ZentevikTextBox widget.
        /// </summary>
        public static class ZentevikTextBoxColors
        {
            /// <summary>Black</summary>
            public static readonly Color ActiveForeColor = _absoluteBlack;

            /// <summary>Gray</summary>
            public static readonly Color InactiveForeColor = _semiBrightGray;

            /// <summary>Verdana font, 8 pt size</summary>
            public static readonly Font Font = _defaultFont;

            /// <summary>Verdana font, 8 pt size, bold</summary>
            public static readonly Font FontBold = _defaultFontBold;

            /// <summary>Verdana font, 12 pt size</summary>
            public static readonly Font FontLarge = _defaultFontLarge;

            /// <summary>Verdana font, 12 pt size, bold</summary>
            public static readonly Font FontLargeBold = _defaultFontLargeBold;
        }

        /// <summary>
        /// Widget colors specific to Network Monitor View.
        /// </summary>
        public static class NetworkViewColors
        {
            /// <summary>Red</summary>
            public static readonly Color CollisionStatus = _red;

            /// <summary>Dodger Blue</summary>
            public static readonly Color UnsupportedStatus = Color.DodgerBlue;

            /// <summary>Black</summary>
            public static readonly Color ForeColor = _absoluteBlack;

            /// <summary>White</summary>
            public static readonly Color BackColor = _absoluteWhite;

            /// <summary>White</summary>
            public static readonly Color ForeColorSelected = _absoluteWhite;

            /// <summary>Dark Blue</summary>
            public static readonly Color BackColorSelected = Color.DarkBlue;

            /// <summary>Firebrick</summary>
            public static readonly Color IsInUpdateMode = Color.Firebrick;

            /// <summary>Orange</summary>
            public static readonly Color UnidentifiedOrUnInitialized = Color.Orange;
        }
    }
}
