/*
 * Button that refits its font size to its rendered size, measuring the longest line of its content
 * at one-point steps. Loaded records the ceiling, fits once and then subscribes to SizeChanged,
 * which refits on every resize. GetScalableText drives the search, and ScaleText judges each
 * candidate size.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CalleNia
{
    /// <summary>
    /// Button whose font size is refitted to its size on load and on every resize. The result stays
    /// between MINIMUM_FONTSIZE and the font size it had at first load.
    /// </summary>
    public class ZentevikScalableContentButton : Button
    {
        /// <summary>
        /// Floor: once the search reaches this size or below, it stops and returns 14.
        /// </summary>
        private const int MINIMUM_FONTSIZE = 14;
        /// <summary>
        /// Ceiling captured on first load; zero until then.
        /// </summary>
        private double _maxFontSize;

        public ZentevikScalableContentButton()
        {
            Loaded += ZentevikScalableContentButtonLoaded;
        }

        private void ZentevikScalableContentButtonLoaded(object sender, RoutedEventArgs e)
        {
            // The font size at first load becomes the ceiling; ScaleText rejects any size not strictly
            // below it.
            if (_maxFontSize <= 0)
            {
                _maxFontSize = FontSize;
            }

            FontSize = GetScalableText(ActualWidth, ActualHeight);
            SizeChanged += ContainerSizeChanged;
        }

        private void ContainerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            FontSize = GetScalableText(ActualWidth, ActualHeight);
        }

        private double GetScalableText(double width, double height)
        {
            // Without content there is nothing to measure, so the size stays as it is.
            if (Content is null)
            {
                return FontSize;
            }

            var textToScaleWith = Content.ToString();
            var longestLine = string.Empty;

            // Each newline character is split on separately, so "\r\n" also yields an empty piece;
            // that is harmless because only the longest piece is kept. Width is judged from that
            // line alone.
            foreach (string textString in textToScaleWith.Split(System.Environment.NewLine.ToCharArray()))
            {
                if (textString.Length > longestLine.Length)
                {
                    longestLine = textString;
                }
            }

            textToScaleWith = longestLine;

            var currentBestScaledFontSize = FontSize;
            var isScaleFound = false;
            var haveScaledUp = false;

            // The search grows the size while it fits, and once a size fails it shrinks until one
            // fits. With a ceiling of 24, a start of 18 and ample room, sizes 18 through 23 fit,
            // 24 fails the ceiling test, and the search returns 23. Empty text skips the loop and
            // keeps FontSize.
            while (!isScaleFound && !string.IsNullOrEmpty(textToScaleWith))
            {
                if (ScaleText(textToScaleWith, currentBestScaledFontSize, width, height))
                {
                    if (haveScaledUp)
                    {
                        isScaleFound = true;
                    }
                    else
                    {
                        currentBestScaledFontSize++;
                    }
                }
                else
                {
                    currentBestScaledFontSize--;
                    haveScaledUp = true;
                }
                
                // Checked after every step up or down, so a starting size at or below the floor
                // also returns the floor.
                if (currentBestScaledFontSize <= MINIMUM_FONTSIZE)
                {
                    return MINIMUM_FONTSIZE;
                }
            }

            return currentBestScaledFontSize.Equals(FontSize) ? FontSize : currentBestScaledFontSize;
        }

        private bool ScaleText(string text, double fontSize, double maxWidth, double maxHeight)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            var formattedText = new System.Windows.Media.FormattedText(
                text,
                System.Globalization.CultureInfo.CurrentCulture,
                System.Windows.FlowDirection.LeftToRight,
                FontFamily.GetTypefaces().First(),
                fontSize,
                Foreground);

            // All three comparisons are strict, so a size equal to the ceiling, or text exactly as
            // wide as the button, counts as too big.
            return formattedText.Width < maxWidth && formattedText.Height < maxHeight && fontSize < _maxFontSize;
        }
    }
}
