/// <summary>
/// Holds one string that the constructor sets and the property reads or replaces.
/// </summary>
internal class ItemNameHolder
{
    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public ItemNameHolder(string name)
    {
        this.name = name;
    }
}
