/// <summary>
/// Mutable wrapper holding a single string that callers can replace.
/// </summary>
class TextHolder
{
    private string _text;

    public string Text
    {
        get { return _text; }
        set { _text = value; }
    }

    public TextHolder(string text)
    {
        _text = text;
    }
}
