/*
 * Wraps one string in a settable Text property.
 */
#region internal classes

internal class StringHolder
{
    public string Text { get; set; }

    public StringHolder(string text)
    {
        Text = text;
    }
}

#endregion
