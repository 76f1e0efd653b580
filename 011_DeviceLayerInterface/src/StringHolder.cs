/// <summary>
/// Holds a single string value.
/// </summary>
internal class StringHolder
{
  /// <summary>
  /// No validation is done here; null is accepted and returned unchanged.
  /// </summary>
  private string value;

  /// <summary>
  /// Initializes a new instance of the <see cref="StringHolder"/> class.
  /// </summary>
  /// <param name="value">The value.</param>
  public StringHolder(string value)
  {
    this.value = value;
  }

  /// <summary>
  /// Gets or sets the value.
  /// </summary>
  public string Value
  {
    get
    {
      return this.value;
    }

    set
    {
      this.value = value;
    }
  }
}
