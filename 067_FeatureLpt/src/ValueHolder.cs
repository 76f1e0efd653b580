/// <summary>
/// Holds one string, set by the constructor and read or replaced through Value.
/// </summary>
internal class ValueHolder
{
    private string _aString;

    public string Value
    {
        get { return _aString; }
        set { _aString = value; }
    }

    public ValueHolder(string name)
    {
        _aString = name;
    }
}
