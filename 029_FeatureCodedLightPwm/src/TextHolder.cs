/// <summary>
/// Holds a text.
/// </summary>
internal class TextHolder
{
    /// <summary>
    /// The text
    /// </summary>
    private string _text;

    /// <summary>
    /// Gets or sets the text.
    /// </summary>
    /// <value>The text.</value>
    public string Text
    {
        get { return _text; }
        set { _text = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TextHolder"/> class.
    /// </summary>
    /// <param name="text">The text.</param>
    public TextHolder(string text)
    {
        // The text is stored as given, including null.
        _text = text;
    }
}
