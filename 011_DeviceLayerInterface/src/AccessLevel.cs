namespace DeviceLayerInterface
{
  /// <summary>
  /// The access level class
  /// </summary>
  public class AccessLevel
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AccessLevel"/> class.
    /// </summary>
    /// <param name="levelId">The level identifier.</param>
    /// <param name="name">The name.</param>
    /// <param name="password">The password.</param>
    /// <param name="custom">if set to <c>true</c> [custom].</param>
    public AccessLevel(byte levelId, string name, AccessLevelPassword password, bool custom)
    {
      // The level identifier is stored as given; this constructor does not check its range or
      // whether it is unique.
      this.LevelId = levelId;
      this.Name = name;
      this.Password = password;
      this.Custom = custom;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AccessLevel"/> class.
    /// </summary>
    /// <param name="levelId">The level identifier.</param>
    /// <param name="password">The password.</param>
    public AccessLevel(byte levelId, AccessLevelPassword password)
    {
      // This constructor leaves Name null and Custom false, so callers that show or filter levels
      // by name must allow for a null name.
      this.LevelId = levelId;
      // The password object is stored by reference, so the level and the caller share the same
      // instance.
      this.Password = password;
    }

    /// <summary>
    /// Gets the level identifier.
    /// </summary>
    /// <value>
    /// The level identifier.
    /// </value>
    public byte LevelId { get; private set; }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public string Name { get; private set; }

    /// <summary>
    /// Gets the password.
    /// </summary>
    /// <value>
    /// The password.
    /// </value>
    public AccessLevelPassword Password { get; private set; }

    /// <summary>
    /// Gets a value indicating whether this <see cref="AccessLevel"/> is custom.
    /// </summary>
    /// <value>
    ///   <c>true</c> if custom; otherwise, <c>false</c>.
    /// </value>
    public bool Custom { get; private set; }
  }
}
