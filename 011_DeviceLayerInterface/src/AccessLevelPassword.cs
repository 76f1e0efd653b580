namespace DeviceLayerInterface
{
  using System;

  /// <summary>
  /// The access level password class
  /// </summary>
  public abstract class AccessLevelPassword
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AccessLevelPassword"/> class.
    /// </summary>
    /// <param name="password">The password.</param>
    /// <param name="passwordLength">Length of the password.</param>
    /// <param name="exceptionMessage">The exception message.</param>
    protected AccessLevelPassword(byte[] password, int passwordLength, string exceptionMessage)
    {
      // The array must have exactly passwordLength entries. A null array throws
      // NullReferenceException here, before the length check can raise ArgumentException.
      if (password.Length != passwordLength)
      {
        // The exception message is a format string, and passwordLength fills its {0} placeholder.
        // For a length of 4, "Password must be {0} bytes" becomes "Password must be 4 bytes".
        throw new ArgumentException(string.Format(exceptionMessage, passwordLength));
      }

      // The caller's array is kept, not copied, so later changes the caller makes to it also
      // change PasswordBytes.
      this.PasswordBytes = password;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AccessLevelPassword"/> class.
    /// </summary>
    /// <param name="password">The password.</param>
    /// <param name="passwordLength">Length of the password.</param>
    /// <param name="exceptionMessage">The exception message.</param>
    protected AccessLevelPassword(string password, int passwordLength, string exceptionMessage)
    {
      // The text is split on single spaces only. Two spaces in a row produce an empty token, which
      // still counts toward the length and then fails to parse below.
      var hexpasswords = password.Split(' ');

      // The number of space-separated tokens must equal passwordLength. For example, "1 2 3 4"
      // passes only when the length is 4.
      if (hexpasswords.Length != passwordLength)
      {
        throw new ArgumentException(string.Format(exceptionMessage, passwordLength));
      }

      var bytePassword = new byte[passwordLength];

      for (var k = 0; k < passwordLength; k++)
      {
        // Each token is parsed as a base-10 integer, not as hex. The unchecked cast keeps only the
        // low 8 bits, so "256" becomes 0 and "-1" becomes 255. A token that is not a number, or is
        // empty, throws FormatException, and one outside the Int32 range throws OverflowException.
        bytePassword[k] = unchecked((byte)Convert.ToInt32(hexpasswords[k]));
      }

      // Unlike the byte[] constructor, this one always stores a new array that belongs only to
      // this instance.
      this.PasswordBytes = bytePassword;
    }

    /// <summary>
    /// Gets the password bytes.
    /// </summary>
    /// <value>
    /// The password bytes.
    /// </value>
    public byte[] PasswordBytes { get; private set; }
  }
}
