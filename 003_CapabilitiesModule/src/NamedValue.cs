internal class NamedValue
{
    private string name;

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public NamedValue(string name)
    {
        this.name = name;
    }
}
