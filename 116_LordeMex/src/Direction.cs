namespace LordeMex {

  /// <summary>
  /// Both is listed first, so it is the default value, not None.
  /// Up, Down, Left and Right are bits: a point may move along every direction whose bit is set.
  /// </summary>
  public enum Direction {
    Both,
    None,
    UpDown = Up | Down,
    LeftRight = Left | Right,
    Up = 4,
    Down = 8,
    Left = 16,
    Right = 32,
    Horizontal = LeftRight,
    Vertical = UpDown,
    VerticalAndHorizontal = UpDown | LeftRight,
    Free = Both
  }
}
