/*
 * Holds the fixed palette for the dock panel theme as static read-only properties: a dock
 * background, start, end and text colors for captions, tabs and the dock strip, and gradient
 * directions for two tab groups. Each value is built once by its initializer and never changes.
 */
using System.Drawing.Drawing2D;

namespace MultiOne.Forms.Theme
{
    public static class MultiOneColorScheme
    {
        /// <summary>
        /// Three-argument FromArgb gives an opaque color, here gray 100; the dock strip uses the
        /// same value so the two blend together.
        /// </summary>
        public static System.Drawing.Color DockBackColor { get; } = System.Drawing.Color.FromArgb(100, 100, 100);

        // Active Caption
        public static System.Drawing.Color ActiveCaptionGradientEndColor { get; } = System.Drawing.Color.FromArgb(150, 150, 150);
        /// <summary>
        /// Start and end match here, as in every gradient pair of this class, so any gradient
        /// painted from them comes out as one flat color.
        /// </summary>
        public static System.Drawing.Color ActiveCaptionGradientStartColor { get; } = System.Drawing.Color.FromArgb(150, 150, 150);
        public static System.Drawing.Color ActiveCaptionGradientTextColor { get; } = System.Drawing.Color.White;

        // Inactive Caption
        public static System.Drawing.Color InactiveCaptionGradientEndColor { get; } = System.Drawing.Color.FromArgb(150, 150, 150);
        public static System.Drawing.Color InactiveCaptionGradientStartColor { get; } = System.Drawing.Color.FromArgb(150, 150, 150);
        public static System.Drawing.Color InactiveCaptionGradientTextColor { get; } = System.Drawing.Color.White;

        // Active Tab
        public static System.Drawing.Color ActiveTabGradientEndColor { get; } = System.Drawing.Color.FromArgb(225, 225, 225);
        /// <summary>
        /// The active tab uses light gray 225 to stand out from the 150 of inactive tabs, and its
        /// text turns dark (25) to stay readable on the lighter fill.
        /// </summary>
        public static System.Drawing.Color ActiveTabGradientStartColor { get; } = System.Drawing.Color.FromArgb(225, 225, 225);
        public static System.Drawing.Color ActiveTabGradientTextColor { get; } = System.Drawing.Color.FromArgb(25, 25, 25);
        /// <summary>
        /// Vertical mode blends top to bottom; with equal start and end colors the direction has no
        /// visible effect.
        /// </summary>
        public static System.Drawing.Drawing2D.LinearGradientMode ActiveTabGradientLinearGradientMode { get; } = System.Drawing.Drawing2D.LinearGradientMode.Vertical;

        // Inactive Tab
        public static System.Drawing.Color InactiveTabGradientEndColor { get; } = System.Drawing.Color.FromArgb(150, 150, 150);
        public static System.Drawing.Color InactiveTabGradientStartColor { get; } = System.Drawing.Color.FromArgb(150, 150, 150);
        public static System.Drawing.Color InactiveTabGradientTextColor { get; } = System.Drawing.Color.FromArgb(255, 255, 255);

        // Dock Strip
        public static System.Drawing.Color DockStripGradientStartColor { get; } = System.Drawing.Color.FromArgb(100, 100, 100);
        public static System.Drawing.Color DockStripGradientEndColor { get; } = System.Drawing.Color.FromArgb(100, 100, 100);

        // Tab
        public static System.Drawing.Color TabGradientEndColor { get; } = System.Drawing.Color.FromArgb(150, 150, 150);
        public static System.Drawing.Color TabGradientStartColor { get; } = System.Drawing.Color.FromArgb(150, 150, 150);
        public static System.Drawing.Drawing2D.LinearGradientMode TabGradientLinearGradientMode { get; } = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        public static System.Drawing.Color TabGradientTextColor { get; } = System.Drawing.Color.White;
    }
}
