/// <summary>
/// Holds a single text string, set when constructed and changeable afterwards through its public
/// property.
/// </summary>
class NamedLabel
{
    #region Properties

    public string Text { get; set; }

    #endregion

    #region Constructors

    public NamedLabel(string text)
    {
        Text = text;
    }

    #endregion
}
