/*
 * Label that shows FilePath shortened to fit its width, dropping characters from the end of the
 * directory part and putting an ellipsis before the file name. GetTrimmedText writes Content when
 * FilePath changes, when the label loads and on each resize after loading. Text is measured with
 * FormattedText, using the first typeface of the label's font family, its font size and its brush.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CalleNia
{
    public class ZentevikPathTrimmingLabel : Label
    {
        public static readonly DependencyProperty FilePathProperty =
            DependencyProperty.Register("FilePath",
                typeof(string),
                typeof(ZentevikPathTrimmingLabel),
                new UIPropertyMetadata(string.Empty));

        public ZentevikPathTrimmingLabel()
        {
            Loaded += ZentevikTrimmingLabelLoaded;
        }

        public string FilePath
        {
            get { return (string)GetValue(FilePathProperty); }
            set { SetValue(FilePathProperty, value); }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // This uses the current ActualWidth, which is 0 before layout; GetTrimmedText then
            // returns the path unchanged.
            if (e.Property == FilePathProperty)
            {
                Content = GetTrimmedText(ActualWidth);
            }

            base.OnPropertyChanged(e);
        }

        private void ZentevikTrimmingLabelLoaded(object sender, RoutedEventArgs e)
        {
            // Resizes are tracked only from the first Loaded on, so the starting width comes from
            // the call below.
            SizeChanged += ContainerSizeChanged;

            Content = GetTrimmedText(ActualWidth);
        }

        private void ContainerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Content = GetTrimmedText(ActualWidth);
        }
        
        private string GetTrimmedText(double width)
        {
            // Before layout ActualWidth is 0, so the untrimmed path is shown rather than being
            // measured against no width.
            if (width < 1)
            {
                return FilePath;
            }

            var fileNameWithExtension = string.Empty;
            var directoryName = string.Empty;

            // The path is split only if it names an existing file or directory. Otherwise both
            // parts stay empty, and the result is FilePath when "...\" fits, or "...\" alone when
            // it does not.
            if (System.IO.File.Exists(FilePath) || System.IO.Directory.Exists(FilePath))
            {
                fileNameWithExtension = System.IO.Path.GetFileName(FilePath);
                directoryName = System.IO.Path.GetDirectoryName(FilePath);
            }

            var isTrimmed = false;
            var isTrimmingRequired = false;
            while (!isTrimmed)
            {
                var formattedText = new System.Windows.Media.FormattedText(
                string.Format("{0}...\\{1}", directoryName, fileNameWithExtension),
                System.Globalization.CultureInfo.CurrentCulture,
                System.Windows.FlowDirection.LeftToRight,
                FontFamily.GetTypefaces().First(),
                FontSize,
                Foreground);
                
                // FontSize is added as a margin, so the text fits only if one font size of width
                // is left over.
                isTrimmed = formattedText.Width + FontSize < width;

                if (!isTrimmed)
                {
                    isTrimmingRequired = true;
                 
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        // Drops one trailing character per pass and measures again. For
                        // "C:\data\reports\a.txt", the candidates run "C:\data\reports...\a.txt",
                        // then "C:\data\report...\a.txt", and so on.
                        directoryName = directoryName.Substring(0, directoryName.Length - 1);

                        if (directoryName.Length == 0)
                        {
                            return "...\\" + fileNameWithExtension;
                        }
                    }
                    else
                    {
                        return "...\\" + fileNameWithExtension;
                    }
                }
            }

            // If the first measurement already fit, the original path is returned without any
            // ellipsis.
            if (!isTrimmingRequired)
            {
                return FilePath;
            }

            return string.Format("{0}...\\{1}", directoryName, fileNameWithExtension);
        }
    }
}
