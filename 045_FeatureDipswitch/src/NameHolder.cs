/// <summary>
/// Holds a text value
/// </summary>
class NameHolder
{
    public string Text { get; set; }

    public NameHolder(string id)
    {
        Text = id;
    }
}
