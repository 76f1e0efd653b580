/// <summary>
/// Wraps one string that the constructor sets and Text reads or replaces with no checks, so null is
/// stored as given.
/// </summary>
class TextHolder
{
    private string _text;

    public string Text
    {
        get
        {
            return _text;
        }
        set
        {
            _text = value;
        }
    }

    public TextHolder(string text)
    {
        _text = text;
    }
}
