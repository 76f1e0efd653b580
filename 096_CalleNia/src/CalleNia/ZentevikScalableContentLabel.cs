/*
 * Label that refits its font size to its rendered size with the same search as the scalable
 * button, but with a floor of 12. Its string Content property hides the base one. The setter
 * stores the value in a private dependency property and copies it to the base content, which
 * GetScalableText measures. Loaded records the font-size ceiling, fits once and subscribes to
 * SizeChanged for later refits.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CalleNia
{
    public class ZentevikScalableContentLabel : Label
    {
        /// <summary>
        /// Backs the string Content property below.
        /// </summary>
        private static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content",
                typeof(string),
                typeof(ZentevikPathTrimmingLabel),
                new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Floor: once the search reaches this size or below, it stops and returns 12.
        /// </summary>
        private const int MINIMUM_FONTSIZE = 12;
        /// <summary>
        /// Ceiling captured on first load; zero until then.
        /// </summary>
        private double _maxFontSize;

        public ZentevikScalableContentLabel()
        {
            Loaded += ZentevikTrimmingLabelLoaded;
        }

        public new string Content
        {
            get
            {
                return (string)GetValue(ContentProperty);
            }
            set
            {
                SetValue(ContentProperty, value);
                // Copying to base.Content shows the text and gives GetScalableText something to
                // measure. Setting it does not refit the font; that happens only on load and
                // resize.
                base.Content = Content;
            }
        }

        private void ZentevikTrimmingLabelLoaded(object sender, RoutedEventArgs e)
        {
            // The font size at first load is the ceiling; sizes equal to it count as not fitting.
            if (_maxFontSize == 0)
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
            // With no base content there is nothing to measure, so the font size is left as it is.
            if (base.Content is null)
            {
                return FontSize;
            }

            var textToScaleWith = base.Content.ToString();
            var longestLine = string.Empty;

            // Only the longest piece between newline characters is measured, as in the button.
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

            // Example with a ceiling of 20, a start of 20 and a small label: 20 fails the ceiling
            // test, 19 fails the width test, and 18 fits, so the search returns 18.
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

                // Checked after each step, so any size at or below 12 ends the search at 12.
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

            // Strict comparisons: equal to the ceiling, or exactly as wide or tall as the label,
            // counts as not fitting.
            return formattedText.Width < maxWidth && formattedText.Height < maxHeight && fontSize < _maxFontSize;
        }
    }
}
