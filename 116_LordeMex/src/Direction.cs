namespace LordeMex {

  /// <summary>
  /// Both is listed first, so it is the default value, not None.
  /// </summary>
  public enum Direction {
    Both,
    None,
    UpDown,
    LeftRight
  }
}
