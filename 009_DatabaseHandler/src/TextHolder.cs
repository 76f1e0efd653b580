/// <summary>
/// Mutable wrapper around one string, set at construction and changeable through Value.
/// </summary>
internal class TextHolder
{
    private string _value;

    public string Value
    {
        get { return _value; }
        set { _value = value; }
    }

    public TextHolder(string value)
    {
        _value = value;
    }
}
