/// <summary>
/// Wraps one mutable string, set in the constructor and read or replaced through Text without
/// checks.
/// </summary>
internal class TextHolder
{
    private string text;

    public string Text
    {
        get
        {
            return this.text;
        }
        set
        {
            this.text = value;
        }
    }

    public TextHolder(string text)
    {
        this.text = text;
    }
}
