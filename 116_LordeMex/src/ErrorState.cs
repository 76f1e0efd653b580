/*
 * Three values; Normal is zero, so a new field reads Normal.
 */
namespace LordeMex {

  public enum ErrorState {
    Normal,
    Warning,
    Ok
  }
}
