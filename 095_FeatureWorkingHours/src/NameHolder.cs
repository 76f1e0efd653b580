/// <summary>
/// Mutable holder for a single name string, set at construction.
/// </summary>
internal class NameHolder
{
    public string Name { get; set; }

    public NameHolder(string name)
    {
        Name = name;
    }
}
