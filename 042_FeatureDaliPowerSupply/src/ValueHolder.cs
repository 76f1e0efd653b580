/// <summary>
/// Mutable holder for a single string, read and replaced through Value.
/// </summary>
internal class ValueHolder
{
    private string _value;

    public string Value
    {
        get { return _value; }
        set { _value = value; }
    }

    public ValueHolder(string value)
    {
        _value = value;
    }
}
