using System.Drawing;
using System.Windows.Forms;

namespace LordeMex
{
    /// <summary>
    /// Helpers for drawing status borders around widgets.
    /// </summary>
    internal static class WidgetStatusUtility
    {
        #region Methods

        /// <summary>Draws a 2 pixel solid border in the color matching the given status.</summary>
        internal static void DrawBorder(Graphics graphics, Rectangle rectangle, BorderStatus borderStatus)
        {
            // One colour is applied to all four sides, each 2 pixels wide and solid.
            Color borderColor = GetBorderColor(borderStatus);
            ControlPaint.DrawBorder(graphics, rectangle,
                borderColor, 2, ButtonBorderStyle.Solid,
                borderColor, 2, ButtonBorderStyle.Solid,
                borderColor, 2, ButtonBorderStyle.Solid,
                borderColor, 2, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// This mapping differs from ZentevikBorderLabel. Valid gives Color.Empty, which has zero
        /// alpha and so draws nothing. Busy has no case and falls to the white no-border colour,
        /// not StatusBorderBusy.
        /// </summary>
        private static Color GetBorderColor(BorderStatus borderStatus)
        {
            switch (borderStatus)
            {
                case BorderStatus.Invalid:
                    return ColorScheme.GeneralColors.StatusBorderError;
                case BorderStatus.Unknown:
                    return ColorScheme.GeneralColors.StatusBorderWarning;
                case BorderStatus.Valid:
                    return Color.Empty;
                default:
                    return ColorScheme.GeneralColors.StatusBorderNoBorder;
            }
        }

        #endregion
    }
}
