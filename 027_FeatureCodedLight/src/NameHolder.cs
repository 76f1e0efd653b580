/// <summary>
/// Holds a single mutable name string, set at construction.
/// </summary>
internal class NameHolder
{
    public string Name { get; set; }

    public NameHolder(string name)
    {
        Name = name;
    }
}
