namespace LblModule
{
    /// <summary>
    /// Font size (points) and label size (inches) a label is drawn with.
    /// </summary>
    public class CustomLabelSettings
    {
        public CustomLabelSettings(int fontSize, float labelWidth, float labelHeight)
        {
            FontSize = fontSize;
            LabelWidth = labelWidth;
            LabelHeight = labelHeight;
        }

        public int FontSize { get; set; }

        public float LabelWidth { get; set; }

        public float LabelHeight { get; set; }

        public string FontFamily { get; set; } = "Arial";
    }
}
