/// <summary>
/// Wraps one mutable string that can be read and replaced.
/// </summary>
internal class TextHolder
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

	public TextHolder(string text)
	{
		this.text = text;
	}
}
