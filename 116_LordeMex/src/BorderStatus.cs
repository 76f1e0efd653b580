namespace LordeMex {

  /// <summary>
  /// Unknown is the default value, so a new status field reads Unknown until it is set.
  /// </summary>
  public enum BorderStatus {
    Unknown,
    Busy,
    Valid,
    Invalid
  }
}
