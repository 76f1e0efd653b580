/// <summary>
/// Wraps one mutable string, set at construction and exposed through Value.
/// </summary>
internal class StringHolder
{
    private string Emergency;

    public string Value
    {
        get => Emergency;
        set => Emergency = value;
    }

    public StringHolder(string emergencyLevelName)
    {
        Emergency = emergencyLevelName;
    }
}
