/// <summary>
/// Holds one string that can be read and replaced through Text.
/// </summary>
internal class TextHolder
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
