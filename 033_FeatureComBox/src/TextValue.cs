/// <summary>
/// Mutable holder for one string, set in the constructor and replaceable through Text.
/// </summary>
internal class TextValue
{
    private string text;

    public string Text
    {
        get
        {
            return text;
        }
        set
        {
            text = value;
        }
    }

    public TextValue(string text)
    {
        this.text = text;
    }
}
