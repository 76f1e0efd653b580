/// <summary>
/// Wraps one string set by the constructor and replaceable through Text.
/// </summary>
internal class TextHolder
{
    private string text;

    public string Text
    {
        get { return text; }
        set { text = value; }
    }

    public TextHolder(string text)
    {
        this.text = text;
    }
}
