namespace LordeMex {

  /// <summary>
  /// Unknown is the default value, so a new status field reads Unknown until it is set.
  /// The other names callers use stand for the same four statuses: an error (Invalid), a warning
  /// or not yet known (Unknown), and the plain looks the designers give (Valid).
  /// </summary>
  public enum BorderStatus {
    Unknown,
    Busy,
    Valid,
    Invalid,
    BORDERSTATUS_UNKNOWN = Unknown,
    Warning = Unknown,
    Error = Invalid,
    NonAcceptableLow = Invalid,
    NonAcceptableHigh = Invalid,
    OK = Valid,
    Ok = Valid,
    Passed = Valid,
    Normal = Valid,
    Default = Valid,
    Standard = Valid,
    None = Valid,
    Indifferent = Valid,
    Enabled = Valid,
    Active = Valid,
    Editable = Valid,
    DisplayOnly = Valid,
    EvaluationDisabled = Valid,
    Highlighted = Valid,
    Selected = Valid,
    FocusOut = Valid,
    FocusedControl = Valid,
    Lined = Valid,
    LinkEnabled = Valid,
    Tent = Valid,
    Transparent = Valid
  }
}
