/// <summary>
/// Wraps a single mutable string in a settable Value property.
/// </summary>
internal class StringHolder
{
    public string Value { get; set; }

    public StringHolder(string text)
    {
        Value = text;
    }
}
