/*
 * None, Foreground or Background; None is zero and so the default.
 */
namespace LordeMex {

  public enum ZPosition {
    None,
    Foreground,
    Background
  }
}
