using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using QRCoder;

namespace LblModule
{
    /// <summary>
    /// Lays out and draws a label: the text fields one per line on the left, the QR code (when it
    /// has a value) as a square on the right. Sizes are in inches.
    /// </summary>
    public class LabelModule
    {
        private const float DOTS_PER_INCH = 100f;
        private const float MARGIN = 0.05f;
        private const float QR_GAP = 0.05f;

        private readonly CustomLabelSettings _settings;

        public LabelModule(CustomLabelSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// The smallest label (width, height in inches) that holds the given items in the font of
        /// the settings. labelSize names the base size as "height x width in"; it is the size used
        /// when there is nothing to lay out.
        /// </summary>
        public SizeF CalculateMinimumLabelSize(string labelSize, List<LabelContentItem> items, Dictionary<LabelContentItem, string> displayValues)
        {
            var lines = GetTextLines(items, displayValues);
            var qrValue = GetQrValue(items, displayValues);
            if (lines.Count == 0 && string.IsNullOrEmpty(qrValue))
            {
                return ParseLabelSize(labelSize);
            }

            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = CreateFont(_settings))
            {
                var textWidth = 0f;
                var textHeight = 0f;
                foreach (var line in lines)
                {
                    var size = graphics.MeasureString(line, font);
                    textWidth = Math.Max(textWidth, size.Width / graphics.DpiX);
                    textHeight += size.Height / graphics.DpiY;
                }

                var qrSide = string.IsNullOrEmpty(qrValue) ? 0f : Math.Max(textHeight, font.GetHeight(graphics) / graphics.DpiY * 3);
                var width = textWidth + qrSide + (textWidth > 0 && qrSide > 0 ? QR_GAP : 0) + 2 * MARGIN;
                var height = Math.Max(textHeight, qrSide) + 2 * MARGIN;
                return new SizeF(width, height);
            }
        }

        /// <summary>
        /// Draws the label at the given size (inches) with the font of the settings.
        /// </summary>
        public Bitmap CreateLabel(SizeF labelSize, CustomLabelSettings settings, List<LabelContentItem> items, Dictionary<LabelContentItem, string> displayValues)
        {
            var widthPixels = Math.Max(1, (int)Math.Ceiling(labelSize.Width * DOTS_PER_INCH));
            var heightPixels = Math.Max(1, (int)Math.Ceiling(labelSize.Height * DOTS_PER_INCH));
            var bitmap = new Bitmap(widthPixels, heightPixels);
            bitmap.SetResolution(DOTS_PER_INCH, DOTS_PER_INCH);

            var lines = GetTextLines(items, displayValues);
            var qrValue = GetQrValue(items, displayValues);

            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = CreateFont(settings))
            {
                graphics.Clear(Color.White);
                var margin = MARGIN * DOTS_PER_INCH;
                var y = margin;
                var textRight = 0f;
                foreach (var line in lines)
                {
                    graphics.DrawString(line, font, Brushes.Black, margin, y);
                    var size = graphics.MeasureString(line, font);
                    y += size.Height;
                    textRight = Math.Max(textRight, margin + size.Width);
                }

                if (!string.IsNullOrEmpty(qrValue))
                {
                    var left = lines.Count > 0 ? textRight + QR_GAP * DOTS_PER_INCH : margin;
                    var side = Math.Min(widthPixels - left - margin, heightPixels - 2 * margin);
                    DrawQrCode(graphics, qrValue, left, margin, side);
                }
            }

            return bitmap;
        }

        private static Font CreateFont(CustomLabelSettings settings)
        {
            return new Font(settings.FontFamily, Math.Max(1, settings.FontSize), GraphicsUnit.Point);
        }

        private static List<string> GetTextLines(List<LabelContentItem> items, Dictionary<LabelContentItem, string> displayValues)
        {
            return items.Where(item => item != LabelContentItem.Qr)
                        .Select(item => displayValues.TryGetValue(item, out var value) ? value ?? string.Empty : string.Empty)
                        .ToList();
        }

        private static string GetQrValue(List<LabelContentItem> items, Dictionary<LabelContentItem, string> displayValues)
        {
            return items.Contains(LabelContentItem.Qr) && displayValues.TryGetValue(LabelContentItem.Qr, out var value) ? value : null;
        }

        /// <summary>
        /// "0.75 x 2 in" gives height 0.75 and width 2; anything else gives the size of the settings.
        /// </summary>
        private SizeF ParseLabelSize(string labelSize)
        {
            var parts = (labelSize ?? string.Empty).Replace("in", string.Empty).Split('x');
            if (parts.Length == 2
                && float.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var height)
                && float.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var width))
            {
                return new SizeF(width, height);
            }

            return new SizeF(_settings.LabelWidth, _settings.LabelHeight);
        }

        private static void DrawQrCode(Graphics graphics, string value, float left, float top, float side)
        {
            if (side <= 0)
            {
                return;
            }

            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(value, QRCodeGenerator.ECCLevel.M))
            {
                var modules = data.ModuleMatrix;
                var moduleSize = side / modules.Count;
                for (var row = 0; row < modules.Count; row++)
                {
                    for (var column = 0; column < modules[row].Count; column++)
                    {
                        if (modules[row][column])
                        {
                            graphics.FillRectangle(Brushes.Black, left + column * moduleSize, top + row * moduleSize, moduleSize, moduleSize);
                        }
                    }
                }
            }
        }
    }
}
