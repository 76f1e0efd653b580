/*
 * Keeps one string, set by the constructor and read or replaced through Text without checks.
 */
#pragma warning disable SA1137
internal class TextHolder
{
    private string text;

    public string Text
    {
        get { return this.text; }
        set { this.text = value; }
    }

    public TextHolder(string value)
    {
        this.text = value;
    }
}
#pragma warning restore SA1137
