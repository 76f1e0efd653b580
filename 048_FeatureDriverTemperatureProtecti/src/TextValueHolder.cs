/// <summary>
/// Holds a text value for display.
/// </summary>
internal class TextValueHolder
{
    /// <summary>
    /// Holds the display text as given, including null.
    /// </summary>
    private string displayText;

    public string DisplayText
    {
        get
        {
            return displayText;
        }
        set
        {
            displayText = value;
        }
    }

    public TextValueHolder(string text)
    {
        displayText = text;
    }
}
