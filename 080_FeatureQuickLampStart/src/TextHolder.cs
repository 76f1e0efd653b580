/// <summary>
/// A mutable holder for one string, set when constructed and replaceable afterwards.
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
