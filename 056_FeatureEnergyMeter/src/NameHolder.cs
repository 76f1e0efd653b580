/// <summary>
/// Holds one mutable name, set in the constructor and changeable through Name.
/// </summary>
internal class NameHolder
{
    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public NameHolder(string name)
    {
        this.name = name;
    }
}
